/*
 * Launches a Perl script as a hidden child process through the configured Perl executable and
 * returns the resulting ExitInfo. Execute sets up redirected output, gets its command line from
 * formatParams and hands the process to the inherited runProcess. formatParams puts the quoted
 * script path first, then one quoted value per declared parameter in mParamList order, each taken
 * from the caller's variables or the parameter default, with quoteArg escaping every value.
 * Argument errors are raised as ArgumentException, and Execute turns them into a FAILED ExitInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace Cash
{
    class PerlScript_Function : Function
    {
        /*
        * This class is responsible for invoking User specified PERL scripts as a child task
        *
        */
        private string mPerlExePath = "";

        /// <summary>
        /// The stored executable is what gets started; the script path reaches it only as the first
        /// argument.
        /// </summary>
        public PerlScript_Function(string aId, string aPerlExePath)
            : base(aId)
        {
            Logger.Log("Lib", "DEBUG", "Creating PERL script Function '" + Id + "'");
            Type = TechnologyType.PERL_SCRIPT;
            mPerlExePath = aPerlExePath;
        } // ctor

        // ========
        // Execute
        // ========
        // Builds argument string and launches process
        public override ExitInfo Execute(List<Variable> aArgList)
        {
            // Stays NOT_SUPPORTED unless runProcess replaces it; the handlers below mark this same
            // object FAILED.
            ExitInfo result = new ExitInfo(ReturnCode.NOT_SUPPORTED);

            Logger.Log("Lib", "DEBUG", "Executing PERL script Function '" + Id + "'");

            try
            {
                System.Diagnostics.Process childProcess = new System.Diagnostics.Process();
                ProcessStartInfo childPsScriptStartInfo = new ProcessStartInfo();

                // Set 'Off by Default' params
                childPsScriptStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // UseShellExecute must be false, otherwise Process.Start rejects the output and
                // error redirection set next.
                childPsScriptStartInfo.UseShellExecute = false;
                childPsScriptStartInfo.RedirectStandardOutput = true;
                childPsScriptStartInfo.RedirectStandardError = true;

                childPsScriptStartInfo.FileName = mPerlExePath;
                // A validation failure in formatParams arrives here as an ArgumentException, so no
                // process is started and the handler below reports it.
                childPsScriptStartInfo.Arguments = formatParams(aArgList);
                if (childPsScriptStartInfo.Arguments != null)
                {
                    childProcess.StartInfo = childPsScriptStartInfo;
                    result = runProcess(childProcess);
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
            result = quoteArg(mPath) + " ";

            if (mParamList.Count > 0)
            {
                // Add all params to string formatted as " <value/default> "
                foreach (Param tmpParam in mParamList)
                {
                    varDefined = false;
                    // Is the param foud in the privided list
                    foreach (Variable tmpVar in aArgList)
                    {
                        // The first variable named like the parameter wins; the break skips later
                        // duplicates, and variables that match no parameter are ignored.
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
                                // The keyword is replaced inside the caller's Variable object, so
                                // the substituted value remains after this call.
                                tmpVar.Value = LibUtils.LibKeyWordToStrValue(tmpVar.Value);
                            }

                            result = result + quoteArg(tmpVar.Value) + " ";
                            varDefined = true;
                            break;
                        }
                    }

                    // Neither defined or defaulted - Error
                    if (!varDefined)
                    {
                        // An empty default counts as none, so an unmatched parameter without a
                        // default aborts formatting.
                        if (tmpParam.DefaultValue.Length > 0)
                        {
                            result = result + quoteArg(tmpParam.DefaultValue) + " ";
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

        // Wraps a value in quotes so it is passed as a single argument
        private static string quoteArg(string aValue)
        {
            // A run of backslashes before a quote is doubled and the quote is escaped, so the
            // program reads a literal quote: say "hi" becomes say \"hi\".
            string tmp = System.Text.RegularExpressions.Regex.Replace(aValue, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so they cannot escape the closing quote: C:\dir\ is
            // returned as "C:\dir\\".
            tmp = System.Text.RegularExpressions.Regex.Replace(tmp, @"(\\+)$", "$1$1");
            return "\"" + tmp + "\"";
        } // quoteArg
    } // class
} // namespace
