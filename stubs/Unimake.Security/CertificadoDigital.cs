// Stand-in for Unimake.Security.Platform.CertificadoDigital (Unimake's security library, not served by NuGet
// here): finds a digital certificate in the current user's personal store, by serial number or thumbprint, or
// lets the user pick one.
using System;
using System.Security.Cryptography.X509Certificates;

namespace Unimake.Security.Platform
{
    public class CertificadoDigital
    {
        /// <summary>The certificate whose serial number or thumbprint is the given key; throws when there is none.</summary>
        public X509Certificate2 BuscarCertificadoDigital(string chave)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                var encontrados = store.Certificates.Find(X509FindType.FindBySerialNumber, chave ?? "", false);
                if (encontrados.Count == 0) encontrados = store.Certificates.Find(X509FindType.FindByThumbprint, chave ?? "", false);
                if (encontrados.Count == 0) throw new Exception("Certificado digital " + chave + " não encontrado.");
                return encontrados[0];
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>Shows the valid certificates of the store for the user to pick one; null when none is picked.</summary>
        public X509Certificate2 AbrirTelaSelecao()
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
            try
            {
                var validos = store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, false);
                var escolhidos = X509Certificate2UI.SelectFromCollection(validos, "Certificados digitais", "Selecione o certificado digital", X509SelectionFlag.SingleSelection);
                return escolhidos.Count > 0 ? escolhidos[0] : null;
            }
            finally
            {
                store.Close();
            }
        }
    }
}
