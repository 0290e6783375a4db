/*
 * Runs a Windows Update standalone installer executable as a hidden child process and translates
 * its exit codes. Execute starts the program at Path with the switches produced by formatParams.
 * formatParams reads only the variables named packagePath, mode and doRestart, and rejects any
 * other name that matches a declared parameter. The overridden processResult maps known installer
 * codes to readable messages. It turns informational codes into the configured success code
 * mExitCode and failures into -1, then passes everything to the base class processing. Argument
 * problems are raised as ArgumentException or FormatException and reported as a FAILED ExitInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace Cash
{
    /*
    * This class is responsible for invoking Windows Update Standalone Installer (WUSA) as a child task
    *
    */
    class WUSInstaller_Function : Function
    {
        public WUSInstaller_Function(string aId)
            : base(aId)
        {
            Logger.Log("Lib", "DEBUG", "Creating WSU (Windows Update Standalone) Installer Function '" + Id + "'");
            Type = TechnologyType.WUS_INSTALLER;

        } // ctor

        // ========
        // Execute
        // ========
        // Builds argument string and launches process
        public override ExitInfo Execute(List<Variable> aArgList)
        {
            // Remains NOT_SUPPORTED only until runProcess returns; the exception handlers reuse
            // this object, setting FAILED and adding the message to it.
            ExitInfo result = new ExitInfo(ReturnCode.NOT_SUPPORTED);

            Logger.Log("Lib", "DEBUG", "Executing WSU Installer Function '" + Id + "'");

            // Rejections from formatParams and the explicit FormatException both land in the catch
            // blocks below, so Execute returns an ExitInfo instead of throwing for these exception
            // types.
            try
            {
                System.Diagnostics.Process childProcess = new System.Diagnostics.Process();
                ProcessStartInfo childUsaStartInfo = new ProcessStartInfo();

                // Set 'Off by Default' params
                childUsaStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                // Must be false so that standard output and error can be redirected.
                childUsaStartInfo.UseShellExecute = false;
                childUsaStartInfo.RedirectStandardOutput = true;
                childUsaStartInfo.RedirectStandardError = true;

                // Unlike the script functions, Path itself is the program started, and no script
                // argument is inserted ahead of the switches.
                childUsaStartInfo.FileName = Path;
                // formatParams builds on an initial empty string, so an empty result is possible
                // here when no parameters are declared or none are supplied, and the process then
                // starts without arguments.
                childUsaStartInfo.Arguments = formatParams(aArgList);
                if (childUsaStartInfo.Arguments != null)
                {
                    childProcess.StartInfo = childUsaStartInfo;
                    result = runProcess(childProcess);
                }
                else
                {
                    // Routes to the FormatException handler below, which marks the result FAILED.
                    throw new FormatException("Failed to create argument string");
                }
            }
            catch (FormatException fEx)
            {
                // If an exception reaches this handler, the runProcess assignment never completed,
                // so this changes the object created at the top from NOT_SUPPORTED to FAILED.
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
            // Unlike the script variants, no path comes first and there is no default handling: a
            // declared parameter with no matching variable adds nothing.
            string result = "";

            if (mParamList.Count > 0)
            {
                // Translate each provided param into a wusa argument
                foreach (Param tmpParam in mParamList)
                {
                    // Is the param found in the provided list
                    foreach (Variable tmpVar in aArgList)
                    {
                        // There is no break after a match, so every variable with the parameter's
                        // name is processed, and a repeated name contributes its entry more than
                        // once.
                        if (tmpVar.Name == tmpParam.Id)
                        {
                            // Is this a valid value
                            if (!tmpParam.IsValidValue(tmpVar.Value))
                            {
                                // Type validation comes before keyword substitution, so the raw
                                // value, keyword included, must pass IsValidValue.
                                throw new ArgumentException("Variable name '" + tmpVar.Name + "' value '" + tmpVar.Value + "' is not a valid for param type '" + tmpParam.TypeName + "'");
                            }

                            // Is this a special keyword
                            if (LibUtils.IsLibKeyWord(tmpVar.Value))
                            {
                                // The substituted value is stored back into the caller's Variable
                                // object before it is checked against the names and values below.
                                tmpVar.Value = LibUtils.LibKeyWordToStrValue(tmpVar.Value);
                            }

                            if (tmpVar.Name == "packagePath")
                            {
                                // The path is quoted, so a path that contains spaces stays one
                                // argument.
                                result = result + "\"" + tmpVar.Value + "\" ";
                            }
                            else if (tmpVar.Name == "mode")
                            {
                                // Only the exact strings quiet and interactive are accepted; the
                                // comparison is case-sensitive, so Quiet throws.
                                if (tmpVar.Value == "quiet")
                                {
                                    // Each switch carries its own trailing space, keeping the
                                    // space-separated form used for every entry.
                                    result = result + "/quiet ";
                                }
                                else if (tmpVar.Value == "interactive")
                                {
                                    // default - do nothing
                                }
                                else
                                {
                                    // Any other mode aborts the whole argument string; Execute
                                    // catches the exception and does not start the process.
                                    throw new ArgumentException("Mode '" + tmpVar.Value + "' is not supported");
                                }
                            }
                            else if (tmpVar.Name == "doRestart")
                            {
                                // Likewise only exactly false or true is accepted; false maps to
                                // the /noRestart switch and true adds nothing.
                                if (tmpVar.Value == "false")
                                {
                                    result = result + "/noRestart ";
                                }
                                else if (tmpVar.Value == "true")
                                {
                                    // default - do nothing
                                }
                                else
                                {
                                    throw new ArgumentException("doRestart '" + tmpVar.Value + "' is not supported");
                                }
                            }
                            else
                            {
                                // A declared parameter whose id is not one of the three names
                                // fails here as soon as a matching variable is supplied.
                                throw new ArgumentException("Variable '" + tmpVar.Name + "' is not supported");
                            }
                        }
                    }
                }
            }

            // The logged string is exactly what becomes ProcessStartInfo.Arguments, trailing space
            // included.
            Logger.Log("Lib", "DEBUG", "Completed formatting param string '" + result + "'");

            return result;
        } // formatParams

        // ================
        // processResult
        // ================
        // Overrides base.  Handles processing wusa specific return codes
        protected override ExitInfo processResult(int aExitCode, string aStdOutput, string aStdError)
        {
            // Will be set to an appropriate value before return
            ExitInfo result = null;

            // Logged with the raw values before the switch below replaces them; the switch casts
            // the signed code to uint so negative codes match the unsigned labels, for example
            // -2145124329 becomes 0x80240017.
            Logger.Log("LIB", "DEBUG", "Processing WUSInstaller_Function() result: exit code '" + aExitCode + "' std out '" + aStdOutput + "' std err '" + aStdError + "'");

            // Slightly awkwardly, there is no case statement for these values so we have to translate
            switch ((uint)aExitCode)
            {
                // Informational codes replace the child's standard output with a fixed message and
                // the exit code with the configured success code mExitCode.Value; standard error
                // is passed on as the child wrote it.
                case 0x00000BC2:
                case 0x00240005:
                    aStdOutput = "The system must be restarted to complete installation of the update";
                    aExitCode = mExitCode.Value;
                    break;
                // 0x2 shares the already-installed message with 0x00240006, so a child exit code
                // of 2 is also passed on as the success code.
                case 0x00000002:
                case 0x00240006:
                    aStdOutput = "The update to be installed is already installed on the system";
                    aExitCode = mExitCode.Value;
                    break;
                case 0x00240001:
                    aStdOutput = "WindowsUpdate Windows Update Agent was stopped successfully";
                    aExitCode = mExitCode.Value;
                    break;
                case 0x00240002:
                    aStdOutput = "Windows Update Agent updated itself";
                    aExitCode = mExitCode.Value;
                    break;
                // This code reports errors in its message but still receives the success code,
                // like the other 0x0024 codes.
                case 0x00240003:
                    aStdOutput = "Operation completed successfully but there were errors applying the updates";
                    aExitCode = mExitCode.Value;
                    break;
                case 0x00240004:
                    aStdOutput = "A callback was marked to be disconnected later because the request to disconnect the operation came while a callback was executing";
                    aExitCode = mExitCode.Value;
                    break;
                case 0x00240007:
                    aStdOutput = "The update to be removed is not installed on the system";
                    aExitCode = mExitCode.Value;
                    break;
                case 0x00240008:
                    aStdOutput = "The update to be downloaded has already been downloaded";
                    aExitCode = mExitCode.Value;
                    break;
                // Failure codes replace standard error with a fixed message and set the exit code
                // to -1, while standard output keeps what the child wrote.
                case 0x80240001:
                    aStdError = "Windows Update Agent was unable to provide the service.";
                    // -1 is the single failure value handed to base processing, so the specific
                    // failure survives only in the standard error message.
                    aExitCode = -1;
                    break;
                case 0x80240002:
                    aStdError = "The maximum capacity of the service was exceeded.";
                    aExitCode = -1;
                    break;
                case 0x80240003:
                    aStdError = "An ID cannot be found.";
                    aExitCode = -1;
                    break;
                case 0x80240004:
                    aStdError = "The object could not be initialized.";
                    aExitCode = -1;
                    break;
                case 0x80240005:
                    aStdError = "The update handler requested a byte range overlapping a previously requested range.";
                    aExitCode = -1;
                    break;
                case 0x80240006:
                    aStdError = "The requested number of byte ranges exceeds the maximum number (2^31 - 1).";
                    aExitCode = -1;
                    break;
                case 0x80240007:
                    aStdError = "The index to a collection was invalid.";
                    aExitCode = -1;
                    break;
                case 0x80240008:
                    aStdError = "The key for the item queried could not be found.";
                    aExitCode = -1;
                    break;
                case 0x80240009:
                    aStdError = "Another conflicting operation was in progress. Some operations such as installation cannot be performed twice simultaneously.";
                    aExitCode = -1;
                    break;
                case 0x8024000A:
                    aStdError = "Cancellation of the operation was not allowed.";
                    aExitCode = -1;
                    break;
                case 0x8024000B:
                    aStdError = "Operation was cancelled.";
                    aExitCode = -1;
                    break;
                case 0x8024000C:
                    aStdError = "No operation was required.";
                    aExitCode = -1;
                    break;
                case 0x8024000D:
                    aStdError = "Windows Update Agent could not find required information in the update's XML data.";
                    aExitCode = -1;
                    break;
                case 0x8024000E:
                    aStdError = "Windows Update Agent found invalid information in the update's XML data.";
                    aExitCode = -1;
                    break;
                case 0x8024000F:
                    aStdError = "Circular update relationships were detected in the metadata.";
                    aExitCode = -1;
                    break;
                case 0x80240010:
                    aStdError = "Update relationships too deep to evaluate were evaluated.";
                    break;
                case 0x80240011:
                    aStdError = "An invalid update relationship was detected.";
                    aExitCode = -1;
                    break;
                case 0x80240012:
                    aStdError = "An invalid registry value was read.";
                    aExitCode = -1;
                    break;
                case 0x80240013:
                    aStdError = "Operation tried to add a duplicate item to a list.";
                    aExitCode = -1;
                    break;
                case 0x80240016:
                    aStdError = "Operation tried to install while another installation was in progress or the system was pending a mandatory restart.";
                    aExitCode = -1;
                    break;
                // Although reported through standard error, the no-applicable-updates case is
                // treated like the informational ones: the exit code becomes the configured
                // success code.
                case 0x80240017:
                    aStdError = "Operation was not performed because there are no applicable updates.";
                    aExitCode = mExitCode.Value;
                    break;
                case 0x80240018:
                    aStdError = "Operation failed because a required user token is missing.";
                    aExitCode = -1;
                    break;
                case 0x80240019:
                    aStdError = "An exclusive update cannot be installed with other updates at the same time.";
                    aExitCode = -1;
                    break;
                case 0x8024001A:
                    aStdError = "A policy value was not set.";
                    aExitCode = -1;
                    break;
                case 0x8024001B:
                    aStdError = "The operation could not be performed because the Windows Update Agent is self-updating.";
                    aExitCode = -1;
                    break;
                case 0x8024001D:
                    aStdError = "An update contains invalid metadata.";
                    aExitCode = -1;
                    break;
                case 0x8024001E:
                    aStdError = "Operation did not complete because the service or system was being shut down.";
                    aExitCode = -1;
                    break;
                case 0x8024001F:
                    aStdError = "Operation did not complete because the network connection was unavailable.";
                    aExitCode = -1;
                    break;
                case 0x80240020:
                    aStdError = "Operation did not complete because there is no logged-on interactive user.";
                    aExitCode = -1;
                    break;
                case 0x80240021:
                    aStdError = "Operation did not complete because it timed out.";
                    aExitCode = -1;
                    break;
                case 0x80240022:
                    aStdError = "Operation failed for all the updates.";
                    aExitCode = -1;
                    break;
                case 0x80240023:
                    aStdError = "The license terms for all updates were declined.";
                    aExitCode = -1;
                    break;
                case 0x80240024:
                    aStdError = "There are no updates.";
                    aExitCode = -1;
                    break;
                case 0x80240025:
                    aStdError = "Group Policy settings prevented access to Windows Update.";
                    aExitCode = -1;
                    break;
                case 0x80240026:
                    aStdError = "The type of update is invalid.";
                    aExitCode = -1;
                    break;
                case 0x80240027:
                    aStdError = "The URL exceeded the maximum length.";
                    aExitCode = -1;
                    break;
                case 0x80240028:
                    aStdError = "The update could not be uninstalled because the request did not originate from a WSUS server.";
                    aExitCode = -1;
                    break;
                case 0x80240029:
                    aStdError = "Search may have missed some updates before there is an unlicensed application on the system.";
                    aExitCode = -1;
                    break;
                case 0x8024002A:
                    aStdError = "A component required to detect applicable updates was missing.";
                    aExitCode = -1;
                    break;
                case 0x8024002B:
                    aStdError = "An operation did not complete because it requires a newer version of server.";
                    aExitCode = -1;
                    break;
                case 0x8024002C:
                    aStdError = "A delta-compressed update could not be installed because it required the source.";
                    aExitCode = -1;
                    break;
                case 0x8024002D:
                    aStdError = "A full-file update could not be installed because it required the source.";
                    aExitCode = -1;
                    break;
                case 0x8024002E:
                    aStdError = "Access to an unmanaged server is not allowed.";
                    aExitCode = -1;
                    break;
                case 0x8024002F:
                    aStdError = "Operation did not complete because the DisableWindowsUpdateAccess policy was set.";
                    aExitCode = -1;
                    break;
                case 0x80240030:
                    aStdError = "The format of the proxy list was invalid.";
                    aExitCode = -1;
                    break;
                case 0x80240031:
                    aStdError = "The file is in the wrong format.";
                    aExitCode = -1;
                    break;
                case 0x80240032:
                    aStdError = "The search criteria string was invalid.";
                    aExitCode = -1;
                    break;
                case 0x80240033:
                    aStdError = "License terms could not be downloaded.";
                    aExitCode = -1;
                    break;
                case 0x80240034:
                    aStdError = "Update failed to download.";
                    aExitCode = -1;
                    break;
                case 0x80240035:
                    aStdError = "The update was not processed.";
                    aExitCode = -1;
                    break;
                case 0x80240036:
                    aStdError = "The object's current state did not allow the operation.";
                    aExitCode = -1;
                    break;
                case 0x80240037:
                    aStdError = "The functionality for the operation is not supported.";
                    aExitCode = -1;
                    break;
                case 0x80240038:
                    aStdError = "The downloaded file has an unexpected content type.";
                    aExitCode = -1;
                    break;
                case 0x80240039:
                    aStdError = "Agent is asked by server to resync too many times.";
                    aExitCode = -1;
                    break;
                case 0x80240040:
                    aStdError = "WUA API method does not run on Server Core installation.";
                    aExitCode = -1;
                    break;
                case 0x80240041:
                    aStdError = "Service is not available while sysprep is running.";
                    aExitCode = -1;
                    break;
                case 0x80240042:
                    aStdError = "The update service is no longer registered with AU.";
                    aExitCode = -1;
                    break;
                // This code is a listed case, not the default, so it keeps its own message in
                // standard error.
                case 0x80240FFF:
                    aStdError = "An operation failed due to reasons not covered by another error code.";
                    aExitCode = -1;
                    break;
                // Success keeps 0 when no success code is configured (null), since then any
                // code counts as success.
                case 0x00000000:
                    // With mExitCode set to 3, for example, a child that exits with 0 is passed on
                    // as 3.
                    aExitCode = mExitCode ?? aExitCode;
                    break;
                // Any code not listed above lands here and is reported as an unknown error with -1.
                default:
                    // Unlike the failure cases, the unknown-code message goes to standard output
                    // and the child's standard error is passed through unchanged; an exit code of
                    // 5, for instance, lands here and becomes -1.
                    aStdOutput = "The update service encountered an unknown error.";
                    aExitCode = -1;
                    break;
            }

            // Pass result to base class for default processing
            result = base.processResult(aExitCode, aStdOutput, aStdError);

            // The base processing builds the result from the translated code and texts; only those
            // three values are changed in this override.
            return result;
        } // processResult
    } // class
} // namespace
