using System;
using System.Collections.Generic;

namespace Cash
{
    class JavaScript_Function : Function
    {
        /*
        * This class is responsible for invoking User specified JavaScripts as a child task
        *
        */
        public JavaScript_Function(string aId)
            : base(aId)
        {
            Logger.Log("Lib", "DEBUG", "Creating JavaScript Function '" + Id + "'");
            Type = TechnologyType.JAVA_SCRIPT;

        } // ctor

        // ========
        // Execute
        // ========
        // Reports that this technology type is not supported
        public override ExitInfo Execute(List<Variable> aArgList)
        {
            ExitInfo result = new ExitInfo(ReturnCode.NOT_SUPPORTED);

            Logger.Log("Lib", "DEBUG", "Executing JavaScript Function '" + Id + "'");

            result.AddError("Technology type 'JavaScript' is not supported");

            return result;
        } // Execute

    } // class
} // namespace
