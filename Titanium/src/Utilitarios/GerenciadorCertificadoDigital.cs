/*
 * Picks a certificate with a digital-signature key usage from the current user's personal store,
 * either through a Windows selection dialog or by thumbprint lookup. SelecionarCertificado keeps
 * the choice in the instance property oCertificado, which ExibirCertSel later reads. BuscaNome and
 * CarregarCertificadoDigital are static and return a certificate instead of storing it.
 * ErroCertificado maps known error texts to short messages for the user.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Unimake.Security.Platform;

namespace Titanium.Utilitarios
{
    public class GerenciadorCertificadoDigital
    {
        /// <summary>
        /// Null until SelecionarCertificado succeeds, and only that method sets it. A cancelled
        /// selection returns false and leaves any earlier certificate in place.
        /// </summary>
        public X509Certificate2 oCertificado { get; private set; }

        public bool SelecionarCertificado()
        {
            X509Certificate2 xCertificado = new X509Certificate2();

            X509Store store = new X509Store("MY", StoreLocation.CurrentUser);
            // OpenExistingOnly opens the store without creating it, so a missing store makes Open
            // throw rather than yield an empty collection.
            store.Open(OpenFlags.OpenExistingOnly);
            X509Certificate2Collection collection = store.Certificates;
            X509Certificate2Collection certificadosNoPrazo = collection.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
            X509Certificate2Collection certificadosAssinatura = collection.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);

            var mensagemSelecao = "Selecione o certificado digital para uso no aplicativo";
            var tituloSelecao = "Certif(s) Digital(is) disponível(is)";
            // Only certificates whose key usage includes DigitalSignature are offered, and
            // SingleSelection limits the result to at most one item.
            X509Certificate2Collection certificadosSelecionados = X509Certificate2UI.SelectFromCollection(certificadosAssinatura, tituloSelecao, mensagemSelecao, X509SelectionFlag.SingleSelection);
            // An empty result means the user cancelled or closed the dialog, so a warning is shown
            // and the property is left unchanged.
            if (certificadosSelecionados.Count == 0)
            {
                var strMSG = "Nenhum certificado digital foi selecionado ou o certificado selecionado está com problemas.";
                MessageBox.Show(strMSG, "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            xCertificado = certificadosSelecionados[0];
            oCertificado = xCertificado;
            return true;
        }

        /// <summary>
        /// Finds a signing certificate by thumbprint, and accepts text with a leading "CHAVE: "
        /// prefix. It returns an empty X509Certificate2, not null, in several cases: Nome is null
        /// or empty, nothing matches and exigeSelecao is false, the user cancels, or anything
        /// throws. Callers must test for that empty object.
        /// </summary>
        public static X509Certificate2 BuscaNome(string Nome, bool exigeSelecao = true)

        {
            X509Certificate2 xCertificado = new X509Certificate2();

            if (string.IsNullOrEmpty(Nome)) return xCertificado;

            try
            {
                using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
                {
                    store.Open(OpenFlags.OpenExistingOnly);

                    X509Certificate2Collection collection = store.Certificates;
                    X509Certificate2Collection certificadosAssinatura = collection.Find(X509FindType.FindByKeyUsage, X509KeyUsageFlags.DigitalSignature, false);
                    // Strips the prefix, so "CHAVE: ABC" is searched as "ABC".
                    Nome = Nome.Replace("CHAVE: ", "");
                    X509Certificate2Collection certificadosDaChave = certificadosAssinatura.Find(X509FindType.FindByThumbprint, Nome, false);
                    X509Certificate2Collection certificadosEncontrados = new X509Certificate2Collection();
                    certificadosEncontrados.AddRange(certificadosDaChave);

                    // A single hit is used directly. Two or more hits skip both branches, and the
                    // empty certificate is returned.
                    if (certificadosEncontrados.Count == 1)
                        xCertificado = certificadosEncontrados[0];

                    else if (certificadosEncontrados.Count == 0 & exigeSelecao)
                    {
                        X509Certificate2Collection certificadosValidos = new X509Certificate2Collection();
                        // The fallback scans the whole store, not the DigitalSignature subset. It
                        // offers any certificate that has a private key and whose validity window
                        // contains the current time.
                        foreach (X509Certificate2 cert in store.Certificates)
                        {
                            bool ePessoal = cert.HasPrivateKey;
                            bool eValido = DateTime.Now >= cert.NotBefore && DateTime.Now <= cert.NotAfter;

                            if (ePessoal && eValido)
                            {
                                certificadosValidos.Add(cert);
                            }
                        }

                        if (certificadosValidos.Count > 0)
                        {
                            X509Certificate2Collection selecionados = X509Certificate2UI.SelectFromCollection(
                                certificadosValidos,
                                "Seleção de Certificado Digital",
                                "Escolha um certificado pessoal válido para usar",
                                X509SelectionFlag.SingleSelection);

                            if (selecionados.Count > 0)
                            {
                                xCertificado = selecionados[0];
                            }
                        }
                    }

                    store.Close();
                }
                return xCertificado;
            }
            catch (Exception e)
            {
                // The error goes only to the console, and the caller gets the empty certificate.
                Console.WriteLine(e.Message);
                return xCertificado;
            }
        }

        public void ExibirCertSel()
        {
            if (oCertificado == null)
            {
                MessageBox.Show("Nenhum certificado foi selecionado.", "Advertência", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                X509Certificate2UI.DisplayCertificate(oCertificado);
            }
        }
        /// <summary>
        /// Checks substrings of a validation or connection error, and the first matching rule wins.
        /// The expiry case keeps the original text after a line break, and any other text comes
        /// back unchanged. A null erro throws.
        /// </summary>
        public static string ErroCertificado(string erro)
        {
            if ((erro.Contains("Erro: The element 'dest' in namespace 'http://www.portalfiscal.inf.br") || erro.Contains("has invalid child element 'xNome' in namespace 'http://www.portalfiscal.inf.br"))
                || erro.Contains("List of possible elements expected: 'CNPJ, CPF' in namespace 'http://www.portalfiscal.inf.br")) return "O Destinatário possui CPF, CNPJ ou Nome inválido ou em branco.";
            else if (erro.Contains("The request was aborted: Could not create SSL/TLS secure channel.")) return "O Certificado Digital do emissor é inválido ou não está instalado.";
            else if (erro.Contains("vencida.")) return "O Certificado Digital do emissor está vencido.\n" + erro;
            else return erro;
        }

        /// <summary>
        /// Delegates the lookup by key to CertificadoDigital. If that throws, it opens that class's
        /// selection screen and returns whatever the screen returns.
        /// </summary>
        public static X509Certificate2 CarregarCertificadoDigital(string chaveCertificado)
        {
            X509Certificate2 certificado;

            try
            {
                certificado = new CertificadoDigital().BuscarCertificadoDigital(chaveCertificado);
            }
            catch (Exception)
            {
                certificado = new CertificadoDigital().AbrirTelaSelecao();
            }

            return certificado;
        }

    }
}
