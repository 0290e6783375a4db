using System;
using System.Collections.Generic;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Resultado da pesquisa WEB
    /// </summary>
    public class RetornoPesquisaWeb
    {
        /// <summary>
        /// Razão Social
        /// </summary>
        public string RazaoSocial { get; set; }
        /// <summary>
        /// Nome Fantasia
        /// </summary>
        public string NomeFantasia { get; set; }
        /// <summary>
        /// Logradouro
        /// </summary>
        public string Logradouro { get; set; }
        /// <summary>
        /// Número
        /// </summary>
        public string Numero { get; set; }
        /// <summary>
        /// Complemento
        /// </summary>
        public string Complemento { get; set; }
        /// <summary>
        /// Bairro
        /// </summary>
        public string Bairro { get; set; }
        /// <summary>
        /// Municipio
        /// </summary>
        public sistema_municipio Municipio { get; set; }
        /// <summary>
        /// Código de Municípal
        /// </summary>
        public string Ibge { get; set; }
        /// <summary>
        /// Telefone Fixo
        /// </summary>
        public string TelefoneFixo { get; set; }
        /// <summary>
        /// Telefone Celular
        /// </summary>
        public string TelefoneCelular { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Data de abertura
        /// </summary>
        public DateTime Abertura { get; set; }
        /// <summary>
        /// Data de nascimento
        /// </summary>
        public string Nascimento { get; set; }
        /// <summary>
        /// CEP
        /// </summary>
        public string Cep { get; set; }
        /// <summary>
        /// CNAE
        /// </summary>
        public string Cnae { get; set; }
        /// <summary>
        /// IP da Internet
        /// </summary>
        public string IpInternet { get; set; }
        /// <summary>
        /// Status do Servidor e Erro
        /// </summary>
        public string StatusErro { get; set; }
        /// <summary>
        /// Lista de CEP
        /// </summary>
        public List<string> ListaCep { get; set; }
        /// <summary>
        /// Texto Bruto
        /// </summary>
        public string TextoBruto { get; set; }        
    }
}
