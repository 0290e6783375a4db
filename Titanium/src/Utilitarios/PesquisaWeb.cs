/*
 * Looks up address and company data from public web services and maps the replies onto a
 * RetornoPesquisaWeb. CEP lookups call ViaCEP, either by postal code in XML or by state and city
 * in JSON. CNPJ lookups call ReceitaWS, and each request has a five-second timeout. JSON replies
 * are not deserialised: punctuation is stripped and the text is split on commas into key:value
 * fragments matched by substring. Municipalities are resolved against the sistema_municipio table
 * of Login.ContextoTitanium, by IBGE code for a CEP and by accent-free name within the state for a
 * CNPJ.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Responsavel por pesquisar dados na web.
    /// </summary>
    public class PesquisaWeb
    {
        /// <summary>
        /// Responsavel por pesquisar o CEP na web.
        /// </summary>
        /// <param name="numeroCep">CEP para pesquisa</param>
        /// <returns>Retorna os dados do CEP</returns>
        public static RetornoPesquisaWeb CEP(string numeroCep)
        {
            /*Retorna se o CEP esta no padrão*/
            numeroCep = numeroCep.Replace(".", "").Replace("-", "");
            // Only the length is checked after removing dots and hyphens: "12.345-678" becomes
            // "12345678" and passes, and non-digit characters are not rejected.
            if (numeroCep.Length != 8) return null;
            /*Responsavel por pesquisar o CEP na web.*/
            var retornoPesquisaWeb = new RetornoPesquisaWeb();
            // The cleaned code replaces the @cep placeholder in the request path.
            var endereco = "http://viacep.com.br/ws/@cep/xml/".Replace("@cep", numeroCep);
            /*Realiza consulta no WebSite*/
            var wrq = WebRequest.Create(endereco) as HttpWebRequest;
            // Timeout is in milliseconds, so 5000 allows five seconds for the response.
            wrq.Timeout = 5000;
            HttpWebResponse hwrs;
            try
            {
                var wrs = wrq.GetResponse();
                hwrs = wrs as HttpWebResponse;
            }
            catch (Exception)
            {
                // Any network or HTTP error, including a timeout, returns null rather than an
                // object carrying StatusErro.
                return null;
            }
            /*Lê o XML*/
            using var xmlReader = new XmlTextReader(hwrs.GetResponseStream());
            // DTD processing is prohibited and no resolver is set, so the parser neither processes
            // a DTD nor resolves external resources named in the reply.
            xmlReader.DtdProcessing = DtdProcessing.Prohibit;
            xmlReader.XmlResolver = null;
            var xmlDocument = new XmlDocument();
            xmlDocument.Load(xmlReader);
            retornoPesquisaWeb.Bairro = GerenciadorXml.TryGetElementValue("xmlcep", "bairro", xmlDocument).ToUpper();
            retornoPesquisaWeb.Logradouro = GerenciadorXml.TryGetElementValue("xmlcep", "logradouro", xmlDocument).ToUpper();            
            var codigoIbge = GerenciadorXml.TryGetElementValue("xmlcep", "ibge", xmlDocument);
            // The IBGE code from the reply must match codi_ibge in the local table; otherwise the
            // whole result, street and district included, is discarded as null.
            retornoPesquisaWeb.Municipio = Login.ContextoTitanium.sistema_municipio.FirstOrDefault(p => p.codi_ibge == codigoIbge);
            if (retornoPesquisaWeb.Municipio == null)
                return null;
            return retornoPesquisaWeb;
        }
        /// <summary>
        /// Retorna o CEP pelo estado e Municipio
        /// </summary>
        /// <param name="uf">Estado</param>
        /// <param name="cidade">Cidade</param>
        /// <returns>Retorna os dados da pesquisa</returns>
        public static RetornoPesquisaWeb CEP(string uf,string cidade)
        {
            // The first query sends the accent-free city and a filler street term, and the reply
            // is read as a JSON array of addresses.
            var wrq = WebRequest.Create("http://viacep.com.br/ws/" + uf + "/"+TrataString.RemoveAcentos(cidade)+"/AJFLDJLASKFJKLASD/json/") as HttpWebRequest;
            wrq.Timeout = 5000;
            var retornoPesquisaWeb = new RetornoPesquisaWeb();
            try
            {
                using var wrs = wrq.GetResponse();
                var hwrs = wrs as HttpWebResponse;
                var stream = hwrs.GetResponseStream();
                var sr = new StreamReader(stream);
                // Strips braces, brackets, quotes, newlines and spaces so each comma-separated
                // fragment reads key:value. An entry "cep": "12345-678" becomes cep:12345-678 and
                // is stored below as 12345678.
                var texto = sr.ReadToEnd().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[", "").Replace("]", "").Replace("\n","").Replace(" ","");
                var informacoes = texto.Split(',');                
                retornoPesquisaWeb.ListaCep = new List<string>();
                // Every fragment containing "cep:" is taken, and the list is sorted as strings
                // before the prefix and hyphen are removed.
                informacoes.Where(p => p.Contains("cep:")).OrderBy(q => q).ToList().ForEach(p => retornoPesquisaWeb.ListaCep.Add(p.Replace("cep:", "").Replace("-", "")));
            }
            catch (Exception ex)
            {
                retornoPesquisaWeb.StatusErro = ex.Message;
                // Any failure in the first query returns null to the caller.
                return null;
            }
            /*Se retornar mais de um cep*/
            if (retornoPesquisaWeb.ListaCep.Count==1)
                return retornoPesquisaWeb;
            /*Deixa o campo rua em branco*/
            wrq = WebRequest.Create("http://viacep.com.br/ws/" + uf + "/" + cidade + "/Rua/json/") as HttpWebRequest;            
            // When the first query did not return exactly one CEP, a second query with "Rua" as
            // the street term replaces the list. Unlike the first query, this one sends the city
            // with its accents.
            wrq.Timeout = 5000;
            try
            {
                using var wrs = wrq.GetResponse();
                var hwrs = wrs as HttpWebResponse;
                var stream = hwrs.GetResponseStream();
                var sr = new StreamReader(stream);
                var texto = sr.ReadToEnd().Replace("{", "").Replace("}", "").Replace("\"", "").Replace("[", "").Replace("]", "").Replace("\n", "").Replace(" ", "");
                var informacoes = texto.Split(',');
                retornoPesquisaWeb.ListaCep = new List<string>();
                informacoes.Where(p => p.Contains("cep:")).OrderBy(q => q).ToList().ForEach(p => retornoPesquisaWeb.ListaCep.Add(p.Replace("cep:", "").Replace("-", "")));
            }
            catch (Exception ex)
            {
                retornoPesquisaWeb.StatusErro = ex.Message;
                return null;
            }
            // The result may hold zero, one or several CEPs in ListaCep; no address fields are
            // filled by this overload.
            return retornoPesquisaWeb;
        }

        /// <summary>
        /// Responsavel por pesquisar o CNPJ na web.
        /// </summary>
        /// <param name="cnpjPesquisar">CNPJ para pesquisa</param>
        /// <returns>Retorna os dados do CNPJ</returns>
        public static RetornoPesquisaWeb CNPJ(string cnpjPesquisar)
        {
            /*Retorna se o CNPJ esta no padrão*/
            cnpjPesquisar = TrataString.RemoveNaoNumeros(cnpjPesquisar);
            // Non-digits are removed first, so "12.345.678/0001-90" leaves 14 digits and passes;
            // any other count returns null.
            if (cnpjPesquisar.Length != 14)
                return null;
            /*AUTORIZA CONEXÃO HTTPS*/
            ServicePointManager.Expect100Continue = true;
            // ServicePointManager settings are process-wide, so this forces TLS 1.2 for every
            // later connection made through it, not only this request.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            /*Responsavel por pesquisar o CNPJ na web.*/
            var endereco = "https://www.receitaws.com.br/v1/cnpj/" + cnpjPesquisar;
            /*Realiza consulta no WebSite*/
            var wrq = WebRequest.Create(endereco) as HttpWebRequest;
            wrq.Timeout = 5000;
            var retornoPesquisaWeb = new RetornoPesquisaWeb();
            try
            {
                using var wrs = wrq.GetResponse();
                var hwrs = wrs as HttpWebResponse;
                var stream = hwrs.GetResponseStream();
                var sr = new StreamReader(stream);
                // Only braces and quotes are removed, so fragments keep their inner spacing and
                // newlines, which are cleaned per fragment below.
                var dados = sr.ReadToEnd().Replace("{", "").Replace("}", "").Replace("\"", "");
                
                // Known error replies are recognised by their text and returned with a message in
                // StatusErro and no data fields.
                if (dados.Contains("status:ERROR,message:CNPJ inválido"))
                {
                    retornoPesquisaWeb.StatusErro = "esse CNPJ é inválido.";
                    return retornoPesquisaWeb;
                }
                if (dados.Contains("status:ERROR,message:CNPJ rejeitado pela Receita Federal"))
                {
                    retornoPesquisaWeb.StatusErro = "esse CNPJ NÃO ESTÁ CADASTRADO na Receita Federal.";
                    return retornoPesquisaWeb;
                }
                // A company whose situation reason is extinction is reported the same way, before
                // any field is read.
                if (dados.Contains("motivo_situacao:EXTINÇÃO"))
                {
                    retornoPesquisaWeb.StatusErro = "ess CNPJ está INATIVO ou foi EXTINTO na Receita Federal.";
                    return retornoPesquisaWeb;
                }
                var uf = "";
                var municipio = "";
                var listaDadosRetorno = dados.Split(',');             
                foreach (var linha in listaDadosRetorno)
                {
                    var dado = linha.Replace("\n", "");
                    // Branches are tested in order, so a fragment fills at most one field.
                    // RazaoSocial takes only the first "nome:" fragment, and later ones are
                    // ignored once it is set.
                    if (dado.Contains("nome:") && string.IsNullOrEmpty(retornoPesquisaWeb.RazaoSocial))
                        retornoPesquisaWeb.RazaoSocial = dado.Replace("nome:", "").Trim();
                    else if (dado.Contains("fantasia:"))
                        retornoPesquisaWeb.NomeFantasia = dado.Replace("fantasia:", "").Trim();
                    else if (dado.Contains("logradouro:"))
                        retornoPesquisaWeb.Logradouro = dado.Replace("logradouro:", "").Trim();
                    else if (dado.Contains("numero:"))
                        retornoPesquisaWeb.Numero = dado.Replace("numero:", "").Trim();
                    else if (dado.Contains("complemento:"))
                        retornoPesquisaWeb.Complemento = dado.Replace("complemento:", "").Trim();
                    else if (dado.Contains("bairro:"))
                        retornoPesquisaWeb.Bairro = dado.Replace("bairro:", "").Trim();
                    else if (dado.Contains("municipio:") || dado.Contains("uf:"))
                    {
                        // Municipality and state can arrive in separate fragments, so each is
                        // remembered until both are present. After that, the lookup reruns on
                        // later municipio or uf fragments until a match is found.
                        if (retornoPesquisaWeb.Municipio == null)
                        {
                            if (dado.Contains("municipio:"))
                                municipio = TrataString.RemoveAcentos(dado.Replace("municipio:", "").ToUpper()).Trim();
                            if (dado.Contains("uf:"))
                                uf = dado.Replace("uf:", "").ToUpper().Trim();
                            if (!string.IsNullOrEmpty(uf) && !string.IsNullOrEmpty(municipio))
                            {
                                foreach (var mun in Login.ContextoTitanium.sistema_municipio.Where(p => p.esta_municipio == uf).ToList())
                                {
                                    // Names are compared uppercase and without accents, so "São
                                    // Paulo" in the reply matches a table entry "SAO PAULO".
                                    if (TrataString.RemoveAcentos(mun.nome_municipio.ToUpper()) == municipio)
                                    {
                                        retornoPesquisaWeb.Municipio = mun;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                    else if (dado.Contains("telefone:"))
                    {
                        var telefone = TrataString.FormataTelefone(TrataString.RemoveNaoNumeros(dado.Replace("telefone:", "")));
                        // The formatted phone's length decides the field: 14 characters go to
                        // TelefoneCelular, and any other length goes to TelefoneFixo.
                        if (telefone.Length == 14)
                            retornoPesquisaWeb.TelefoneCelular = telefone;
                        else
                            retornoPesquisaWeb.TelefoneFixo = telefone;
                    }
                    else if (dado.Contains("email:"))
                        retornoPesquisaWeb.Email = dado.Replace("email:", "").Trim();
                    else if (dado.Contains("abertura:"))
                    {
                        DateTime abertura;
                        // A date that fails to parse leaves DateTime.MinValue in Abertura; parsing
                        // follows the current culture.
                        DateTime.TryParse(dado.Replace("abertura:", "").Trim(), out abertura);
                        retornoPesquisaWeb.Abertura = abertura;
                    }
                    else if (dado.Contains("cep:"))
                        retornoPesquisaWeb.Cep = dado.Replace("cep:", "").Trim();
                    else if (dado.Contains("code:") && string.IsNullOrEmpty(retornoPesquisaWeb.Cnae))
                        retornoPesquisaWeb.Cnae = TrataString.RemoveNaoNumeros(dado.Replace("code:", ""));
                }
            }
            catch (Exception ex)
            {
                // Unlike the CEP lookups, errors here still return the object, with the exception
                // message in StatusErro and any fields filled before the failure.
                retornoPesquisaWeb.StatusErro = ex.Message;
            }
            return retornoPesquisaWeb;
        }
       /// <summary>
       /// Responsavel por retornar o IP da internet
       /// </summary>
       /// <returns>Retorna os dados com o IP da Internet</returns>
        public static RetornoPesquisaWeb IPINTERNET()
        {
            // Returns a new RetornoPesquisaWeb with no field set, IpInternet included.
            var retornoPesquisaWeb = new RetornoPesquisaWeb();
            return retornoPesquisaWeb;
        }
    }
}
