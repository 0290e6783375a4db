/*
 * Runs a VBScript through cscript.exe as a hidden child process and returns the resulting
 * ExitInfo. Execute asks formatParams for the quoted script path followed by one quoted value per
 * declared parameter, prefixes the host options, and hands the process to the inherited
 * runProcess. Each parameter value comes from the first caller variable with the same name, or
 * else from its non-empty default. An invalid value, or a parameter with neither a variable nor a
 * default, raises ArgumentException, which Execute turns into a FAILED ExitInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace Cash
{
    class VBScript_Function : Function
    {
        /*
        * This class is responsible for invoking User specified VBScripts as a child task
        *
        */
        public VBScript_Function(string aId)
            : base(aId)
        {
            Logger.Log("Lib", "DEBUG", "Creating VB Script Function '" + Id + "'");
            Type = TechnologyType.VB_SCRIPT;

        } // ctor

        // ========
        // Execute
        // ========
        // Builds argument string and launches process
        public override ExitInfo Execute(List<Variable> aArgList)
        {
            ExitInfo result = new ExitInfo(ReturnCode.NOT_SUPPORTED);

            Logger.Log("Lib", "DEBUG", "Executing VB Script Function '" + Id + "'");

            try
            {
                System.Diagnostics.Process childProcess = new System.Diagnostics.Process();
                ProcessStartInfo childPsScriptStartInfo = new ProcessStartInfo();

                // Set 'Off by Default' params
                childPsScriptStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // UseShellExecute must be false for the output and error redirection below to be
                // allowed.
                childPsScriptStartInfo.UseShellExecute = false;
                childPsScriptStartInfo.RedirectStandardOutput = true;
                childPsScriptStartInfo.RedirectStandardError = true;

                childPsScriptStartInfo.FileName = "cscript.exe";
                childPsScriptStartInfo.Arguments = formatParams(aArgList);
                // The host switches are added in front after formatting, so cscript sees them
                // before the script path; //B selects batch mode and //NoLogo suppresses the
                // banner.
                if (childPsScriptStartInfo.Arguments != null)
                {
                    // Add in the additional params
                    childPsScriptStartInfo.Arguments = "//B //NoLogo " + childPsScriptStartInfo.Arguments;
                    
                    childProcess.StartInfo = childPsScriptStartInfo;
                    result = runProcess(childProcess);
                }
                else
                {
                    // Thrown only to reach the FormatException handler below, which marks the
                    // result FAILED and records the message.
                    throw new FormatException("Failed to create argument string");
                }
            }
            catch (FormatException fEx)
            {
                result.Code = ReturnCode.FAILED;
                result.AddError(fEx.GetType() + " EXCEPTION caught.  Message: " + fEx.Message);

                Logger.Log("Lib", "ERROR", result.StdErr[0]);
            }
            catch (ArgumentException aEx)
            {
                result.Code = ReturnCode.FAILED;
                result.AddError(aEx.GetType() + " EXCEPTION caught.  Message: " + aEx.Message);

                Logger.Log("Lib", "ERROR", result.StdErr[0]);
            }

            // This is either the runProcess result or, after a caught exception, the original
            // object marked FAILED.
            return result;
        } // Execute

        // ===========
        // formatParams
        // ===========
        // Append the process parameters into a string
        private string formatParams(List<Variable> aArgList)
        {
            string result = "";
            bool varDefined = false;

            // Path is always 1 param
            result = "\"" + mPath + "\" ";

            // Each value is wrapped in a pair of double quotes as given, so script C:\s.vbs with
            // values 1 and x yields "C:\s.vbs" "1" "x" followed by a trailing space.
            if (mParamList.Count > 0)
            {
                // Add all params to string formatted as " <value/default> "
                foreach (Param tmpParam in mParamList)
                {
                    varDefined = false;
                    // Is the param foud in the privided list
                    foreach (Variable tmpVar in aArgList)
                    {
                        // Matching is by exact name, and the break keeps only the first matching
                        // variable; the output order follows mParamList, not the caller's list.
                        if (tmpVar.Name == tmpParam.Id)
                        {
                            // Is this a valid value
                            if (!tmpParam.IsValidValue(tmpVar.Value))
                            {
                                throw new ArgumentException("Variable name '" + tmpVar.Name + "' value '" + tmpVar.Value + "' is not a valid for param type '" + tmpParam.TypeName + "'");
                            }

                            // Is this a special keyword
                            if (LibUtils.IsLibKeyWord(tmpVar.Value))
                            {
                                // The substitution is written back into the caller's Variable
                                // object, so the new value persists after this call.
                                tmpVar.Value = LibUtils.LibKeyWordToStrValue(tmpVar.Value);
                            }

                            result = result + "\"" + tmpVar.Value + "\" ";
                            varDefined = true;
                            break;
                        }
                    }

                    // Neither defined or defaulted - Error
                    if (!varDefined)
                    {
                        // An empty default is treated as absent, so this parameter aborts
                        // formatting.
                        if (tmpParam.DefaultValue.Length > 0)
                        {
                            result = result + "\"" + tmpParam.DefaultValue + "\" ";
                        }
                        else
                        {
                            throw new ArgumentException("Param '" + tmpParam.Id + "' was not defined and does not have a default value");
                        }
                    }
                }
            }

            Logger.Log("Lib", "DEBUG",
                "Completed formatting params: path '" + Path + "' argument string '" + result + "'");

            return result;
        } // formatParams

    } // class
} // namespace
