using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Titanium.Utilitarios.Impressoras
{
    /// <summary>
    /// Carrega a MP2064.dll da pasta do programa antes das chamadas de MP2064 (versão 64 bits), para
    /// que o Windows não procure outra cópia no PATH. Carrega uma vez; sem a DLL, nada faz.
    /// </summary>
    public static class MP2064DllLoader
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string caminho);

        private static IntPtr modulo = IntPtr.Zero;

        public static void LoadDll()
        {
            if (modulo != IntPtr.Zero) return;
            var caminho = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MP2064.dll");
            if (File.Exists(caminho))
                modulo = LoadLibrary(caminho);
        }
    }
}
