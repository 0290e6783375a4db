using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Titanium.Utilitarios {
    public class GerenciadorMemoria {

        [DllImport("KERNEL32.DLL")]
        static extern Int32 SetProcessWorkingSetSize(IntPtr process, IntPtr minimumWorkingSetSize, IntPtr maximumWorkingSetSize);
        /// <summary>
        /// O problema deste método é que a medida que ela acessa as telas o GC vai mais mais rapido do que
        /// um outro caso, Exemplo.: Entra na Academia, o GC consome 80mb, entra no CRM, sobe 20 mb, entra na
        /// fichatreinamento sobe 30mb, gerenciamento consome 10 mb, ao final o aplicativo consome 150mb de ram.
        /// Não funcionou com Academia e CRM pois ao entrar nos modulos iniciais 80MB do processo principal ir para 100MB
        /// </summary>
        public static void LimpaLixo() {
        }


        public static void ColetaLixo() {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // After a full collection with finalizers done, passing -1,-1 asks Windows to trim the
            // process working set.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, new IntPtr(-1), new IntPtr(-1));
        }
    }
}
