/*
 * Holds one client's access and installation status as a plain data object with only
 * auto-properties. It covers the certificate holder and its expiry, the installed system and
 * database, version, access and backup dates, authorized versus active license and company counts,
 * and five alert flags.
 */
using System;

namespace Titanium.Cadastro.Relacionamentos
{
    public class ItemAcessocli
    {
        public string nomeClienteValrazo { get; set; }
        public string nomeTitularCertificado { get; set; }
        public string nomeEmpresaFilial { get; set; }
        public string cnpjCpfEmpresaFilial { get; set; }
        public DateTime validadeCertificado { get; set; }
        public DateTime dataVersaoSistema { get; set; }
        public DateTime dataAcessoSistema { get; set; }
        public DateTime dataBackup { get; set; }
        public string nomeSistemaInstalado { get; set; }
        public string nomeBancoDeDados { get; set; }
        public short licencasAutorizadas { get; set; }
        public short licencasAtivas { get; set; }
        public short empresasAutorizadas { get; set; }
        public short empresasAtivas { get; set; }
        /// <summary>
        /// The alert flags are independent booleans: nothing in this class derives them from the
        /// counts or dates above, so whoever fills the object sets them.
        /// </summary>
        public bool alertaBackup { get; set; }
        public bool alertaSemLog { get; set; }
        public bool alertaLicenca { get; set; }
        public bool alertaEmpresas { get; set; }
        public bool alertaVersao { get; set; }
    }
}
