// Stand-in for the PayGo Web TEF library (PGWLib over the vendor's PGWebLib.dll, with its PIN pad), which is not
// available here. No PIN pad or PayGo library can be reached, so every operation answers with the failure code
// COD_RET_LIB_SEM_BIBLIOTECA and nothing is charged, installed or confirmed.
using PayGoWebLib.Enums;
using Titanium.Modelos.TEF.Enumerados;

namespace Titanium.Utilitarios.TefPayGo.PayGoWebLib
{
    public class PGWLib
    {
        /// <summary>Shows the message on the PIN pad's display; without the PayGo library, COD_RET_LIB_SEM_BIBLIOTECA.</summary>
        public int DisplayOnPP(string mensagem)
        {
            return (int) PGWLib_RetornoLib.COD_RET_LIB_SEM_BIBLIOTECA;
        }

        /// <summary>Runs the operation (the name of an E_PWOPER value) for the amount; without the PayGo library,
        /// COD_RET_LIB_SEM_BIBLIOTECA.</summary>
        public int ExecutaTransacao(string operacao, decimal valor)
        {
            return (int) PGWLib_RetornoLib.COD_RET_LIB_SEM_BIBLIOTECA;
        }
    }
}

namespace PayGoWebLib
{
    /// <summary>Calls into the PayGo library.</summary>
    public static class Interop
    {
        /// <summary>Confirms or undoes the pending transaction those references name; without the PayGo library the
        /// pending transaction stays as it is and the answer is COD_RET_LIB_SEM_BIBLIOTECA.</summary>
        public static short PW_iConfirmation(uint status, string reqNum, string locRef, string extRef, string virtMerch, string authSyst)
        {
            return (short) PGWLib_RetornoLib.COD_RET_LIB_SEM_BIBLIOTECA;
        }
    }
}

namespace PayGoWebLib.Enums
{
    /// <summary>Operations PGWLib.ExecutaTransacao runs.</summary>
    public enum E_PWOPER
    {
        PWOPER_INSTALL,
        PWOPER_CONFIG,
        PWOPER_ADMIN,
        PWOPER_SALE,
    }

    /// <summary>What to do with a pending transaction: confirm it, or undo it.</summary>
    public enum E_PWCNF
    {
        PWCNF_CNF,
        PWCNF_REV_ABORT,
    }
}

namespace Titanium.Modelos.TEF.Enumerados
{
    /// <summary>Return codes of PGWLib.</summary>
    public enum PGWLib_RetornoLib
    {
        COD_RET_LIB_SUCESS = 0,
        COD_RET_LIB_SEM_BIBLIOTECA = -1,
    }
}
