using System;
using System.Collections.Generic;
namespace Cash
{
    /// <summary>
    /// Placeholder technology type: Execute always returns NOT_SUPPORTED with an error message and
    /// starts no process.
    /// </summary>
    class PowerShell_V2_Function : Function
    {
        /*
        * This class is responsible for invoking User specified Power Shell V2 scripts as a child task
        *
        */
        public PowerShell_V2_Function(string aId)
            : base(aId)
        {
            Logger.Log("Lib", "DEBUG", "Creating PowerShell_V2 Function '" + Id + "'");
            Type = TechnologyType.POWERSHELL_V2;

        } // ctor

        // ========
        // Execute
        // ========
        // Reports that this technology type is not supported
        public override ExitInfo Execute(List<Variable> aArgList)
        {
            ExitInfo result = new ExitInfo(ReturnCode.NOT_SUPPORTED);

            Logger.Log("Lib", "DEBUG", "Executing PowerShell_V2 Function '" + Id + "'");

            // StdErr[0] becomes this message.
            result.AddError("Technology type 'PowerShell_V2' is not supported");

            return result;

        } // Execute

    } // class
} // namespace
