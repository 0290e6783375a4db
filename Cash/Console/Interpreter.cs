using System;
using System.Collections.Generic;
using System.Linq;

namespace Cash
{
    // Interpreter
    //===========================================================================
    // Holds the library (Lib) and runs its functions for the Cli.  Calls come in
    // as serialized EnterInfo strings and results go back as serialized
    // ExitInfo strings.
    //===========================================================================
    public static class Interpreter
    {
        private static Lib mLib = null;

        // Init - loads every lib file in aLibPath; tools named by functions are looked for in aLibUtilsPath
        public static bool Init(String aCfgFilePath, String aLibPath, String aLibUtilsPath)
        {
            Lib lib = new Lib();
            bool isSuccess = lib.Init(aLibPath, aLibUtilsPath, aCfgFilePath);

            mLib = isSuccess ? lib : null;
            Logger.Log("Interpreter", "INFO", "Completed initializing the interpreter.  Result: " + (isSuccess ? "SUCCESS" : "FAILED"));
            return isSuccess;
        }

        // Start - the interpreter is ready once its library is loaded
        public static bool Start()
        {
            return mLib != null;
        }

        public static bool FunctionExists(String aId)
        {
            return mLib != null && mLib.FunctionExists(aId);
        }

        public static List<String> GetFunctionSearchPatternIds(String aId)
        {
            return mLib[aId].Output.SearchPatternIds;
        }

        public static List<Param> GetFunctionParams(String aId)
        {
            return mLib[aId].Params;
        }

        // Invoke - runs the function the invocation names
        public static String Invoke(String aInvoke)
        {
            EnterInfo enterData = EnterInfo.DeSerialize(aInvoke);
            ExitInfo exitData = checkFunction(enterData.Id);

            if (exitData == null)
            {
                exitData = mLib[enterData.Id].Execute(enterData.Vars);
            }
            return exitData.Serialize();
        }

        // IsValidInvoke - checks the invocation against the function's params without running it
        public static String IsValidInvoke(String aInvoke)
        {
            EnterInfo enterData = EnterInfo.DeSerialize(aInvoke);
            ExitInfo exitData = checkFunction(enterData.Id);

            if (exitData == null)
            {
                exitData = new ExitInfo(ReturnCode.SUCCESS);
                foreach (Param param in mLib[enterData.Id].Params)
                {
                    Variable arg = enterData.Vars.FirstOrDefault(v => v.Name == param.Id);

                    if (arg == null ? param.DefaultValue.Length == 0 : !param.IsValidValue(arg.Value))
                    {
                        exitData.Code = ReturnCode.INVALID_PARAM_VALUE;
                        exitData.AddError("Param '" + param.Id + "' value '" + (arg == null ? "" : arg.Value) + "' is not a valid '" + param.TypeName + "'");
                    }
                }
                if (exitData.Code == ReturnCode.SUCCESS)
                {
                    exitData.AddOutput("Invocation of function '" + enterData.Id + "' is valid");
                }
            }
            return exitData.Serialize();
        }

        // *** null when the function is defined, otherwise the failed result
        private static ExitInfo checkFunction(String aId)
        {
            ExitInfo exitData = null;

            if (!FunctionExists(aId))
            {
                exitData = new ExitInfo(ReturnCode.FAILED);
                exitData.AddError("Function '" + aId + "' is not defined in the library");
            }
            return exitData;
        }
    }
}
