/*
 * Runs an external program for one named function and turns its exit code and output into an
 * ExitInfo result. The abstract base holds the function's id, a path that can be set only once, an
 * optional expected exit code, an ordered list of Param definitions and an Output that holds
 * search patterns. Each subclass handles one TechnologyType. Its Execute matches every Param to a
 * caller Variable of the same name, builds a command line, then calls runProcess, which calls
 * processResult, which calls getReturnCode and processSearchPatterns. Path and params must be set
 * before Execute. Errors from building arguments become a FAILED ExitInfo instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Cash
{
   /// <summary>
   /// Base type shared by every technology. The constructor creates an empty param list and a fresh
   /// Output, so AddParam and processSearchPatterns can run before any other setup.
   /// </summary>
   public abstract class Function
   {
      public string Id { get; private set; }
      
      /// <summary>
      /// The constructor sets this to _LAST_, and each subclass constructor then overwrites it with
      /// its own technology.
      /// </summary>
      public TechnologyType Type { get; protected set; }
      
      /// <summary>
      /// Write-once: the first non-empty value is accepted, and any later set throws
      /// InvalidOperationException. Subclasses that must change the path write mPath directly,
      /// which skips this check.
      /// </summary>
      public string Path 
      { 
         get
         {
            return mPath; 
         }
         set
         {
            if (mPath != "")
            {
               throw new InvalidOperationException("Path property already set");
            }

            if (value == "")
            {
               throw new ArgumentException("Path property cannot be empty"); 
            }
            mPath = value;
         }
      }

      /// <summary>
      /// Null means every process exit code counts as success. Any other value must equal the exit
      /// code exactly (see getReturnCode).
      /// </summary>
      public int? ExitCode
      {
         get
         {
            return mExitCode;
         }
         set
         {
            mExitCode = value; 
         }
      }

      /// <summary>
      /// Returns the live list, so the order of entries here is the order in which subclasses emit
      /// or substitute arguments.
      /// </summary>
      public List<Param> Params
      {
         get
         {
            return mParamList;
         }
         private set
         {
         }
      }

      public Output Output
      {
         get
         {
            return mOutput;
         }
         private set
         {
         }
      }

      protected string mPath = "";
      protected int? mExitCode = null;
      protected List<Param> mParamList;
      protected Output mOutput;     
      
      /// <summary>
      /// Only an empty id is rejected, with ArgumentException. The Id setter is private, so the id
      /// is fixed after construction.
      /// </summary>
      public Function(string aId)
      {
         if (aId.Length <= 0)
         {
            throw new ArgumentException("Id must be a non-empty string");
         }
         Id = aId;

         Type = TechnologyType._LAST_;
         mPath = "";
         mExitCode =  null;

         mParamList = new List<Param>();
         mOutput = new Output();
      }
      
      /// <summary>
      /// Params are kept in insertion order, and formatParams walks them in that order.
      /// </summary>
      public void AddParam(Param aParam)
      {
         mParamList.Add(aParam);
      }

      public void AddParams(IEnumerable<Param> aParams)
      {
         mParamList.AddRange(aParams);
      }

      /// <summary>
      /// Replaces the default empty Output, and with it the search patterns applied to successful
      /// output.
      /// </summary>
      public void AddOutput(Output aOutput)
      {

         if (aOutput == null)
         {
            throw new ArgumentNullException("Output variable is null");
         }

         mOutput = aOutput;         
      }

      /// <summary>
      /// Implementations throw nothing for bad parameters. They return an ExitInfo whose Code is
      /// FAILED and whose error text holds the exception message.
      /// </summary>
      public abstract ExitInfo Execute(List<Variable> aArgList);

      // Both pipes are drained while the process runs, so a child that fills a pipe buffer does not
      // block before it exits.
      protected ExitInfo runProcess(System.Diagnostics.Process aProcess)
      {
         // Reading stderr is started asynchronously before the blocking stdout read. ExitCode is
         // read only after WaitForExit, when it is valid.
         aProcess.Start();
         var lStdErrTask = aProcess.StandardError.ReadToEndAsync();
         string lStdOut = aProcess.StandardOutput.ReadToEnd();
         aProcess.WaitForExit();

         // Result blocks until stderr reaches end of stream, so both texts are complete before
         // they are processed.
         return processResult(aProcess.ExitCode, lStdOut, lStdErrTask.Result);
      }

      /// <summary>
      /// Maps the exit code to SUCCESS or FAILED and attaches stdout and stderr. Only on SUCCESS
      /// does it run the search patterns, which can still downgrade the result to FAILED.
      /// Subclasses can override it. The EXE installer calls it directly with empty output strings.
      /// </summary>
      protected virtual ExitInfo processResult(int aExitCode, string aStdOutput, string aStdError)
      {
         ExitInfo result = new ExitInfo(getReturnCode(aExitCode));

         Logger.Log("LIB", "DEBUG", "Processing result: exit code '" + aExitCode + "' std out '" + aStdOutput + "' std err '" + aStdError);
         
         result.AddOutput(aStdOutput);
         result.AddError(aStdError);

         // Example: with ExitCode set to 3, a process exiting with 3 is SUCCESS and its stdout is
         // searched. Exit 0 would be FAILED and its stdout would not be searched.
         if (result.Code == ReturnCode.SUCCESS)
         {
            processSearchPatterns(ref result, aStdOutput);
         }

         return result;
      }

      /// <summary>
      /// Applies every search pattern in the Output to the buffer and records each key/value pair
      /// as a match. If there are no patterns, the buffer is not examined.
      /// </summary>
      protected void processSearchPatterns(ref ExitInfo arExitInfo, string aSearchBuf)
      {         
         if (mOutput.SearchPatternIds.Count > 0)
         {
            Logger.Log("LIB", "DEBUG", "Processing '" + mOutput.SearchPatternIds.Count + "' searchPatterns");
            try
            {
               // Process returns before any AddMatch runs, so a thrown FormatException leaves no
               // matches from this call in the ExitInfo.
               Dictionary<string, string> lResult = mOutput.Process(aSearchBuf);

               foreach (KeyValuePair<string, string> lEntry in lResult)
               {
                  arExitInfo.AddMatch(lEntry.Key, lEntry.Value);
               }
            }
            catch (FormatException e)
            {
               // A pattern that does not match turns a successful exit into FAILED. The exception
               // message is used as the name of the missing pattern.
               arExitInfo.Code = ReturnCode.FAILED;
               arExitInfo.AddError("Search pattern '" + e.Message + "' was not found in output");               
               Logger.Log("Lib", "ERROR", string.Join(Environment.NewLine, arExitInfo.StdErr));
            }
         }
         else
         {
            Logger.Log("LIB", "DEBUG", "Function does not define any searchPatterns");
         }
      }

      /// <summary>
      /// Example: with mExitCode 0, an exit code of 0 gives SUCCESS and 2 gives FAILED. With
      /// mExitCode null, both give SUCCESS.
      /// </summary>
      protected ReturnCode getReturnCode(int aExitCode)
      {
         ReturnCode lRet = ReturnCode.SUCCESS;

         if (mExitCode == null || aExitCode == mExitCode)
         {
            lRet = ReturnCode.SUCCESS;
         }
         else
         {
            lRet = ReturnCode.FAILED;
         }

         return lRet;
      }
   }

   /// <summary>
   /// Runs the path as a cmd.exe command line. Variables either fill %name% placeholders inside the
   /// path or are appended after it, with cmd metacharacters escaped by carets.
   /// </summary>
   internal class DosCmd_Function : Function
   {
      /// <summary>
      /// The path with placeholders filled in, rebuilt from mPath on every formatParams call so
      /// values from an earlier Execute do not persist.
      /// </summary>
      private string mExePath = "";

      public DosCmd_Function(string aId) : base(aId)
      {
         Logger.Log("Lib", "DEBUG", "Creating DosCmd Function '" + Id + "'");
         Type = TechnologyType.DOS_CMD;
      }

      public override ExitInfo Execute(List<Variable> aArgList)
      {
         // Starts as NOT_SUPPORTED and is replaced by the runProcess result, or set to FAILED when
         // argument formatting throws.
         ExitInfo lResult = new ExitInfo(ReturnCode.NOT_SUPPORTED);

         Logger.Log("Lib", "DEBUG", "Executing DosCmd Function '" + Id + "'");
         try
         {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
         
            System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();
            procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            procInfo.UseShellExecute = false;
            procInfo.RedirectStandardOutput = true;
            procInfo.RedirectStandardError = true;

            // The command runs through cmd.exe /C, so the escaping done in formatParams applies to
            // cmd's parsing of the line.
            procInfo.FileName = "cmd.exe";

            // formatParams must run before the Arguments line below is built, because it also
            // produces mExePath.
            procInfo.Arguments = formatParams(aArgList);

            if (procInfo.Arguments != null)
            {
               // Example: path "dir %folder%" with folder = "a&b" and no other params gives "/C
               // dir a^&b " (the trailing space comes from the empty appended argument string).
               procInfo.Arguments = "/C " + mExePath + " " +  procInfo.Arguments;

               process.StartInfo = procInfo;
               lResult = runProcess(process);
            }
            else
            {
               throw new FormatException("Failed to create argument string");
            }
         }
         catch(FormatException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (ArgumentException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }

         return lResult;
      }

      /// <summary>
      /// Resolves each Param in order. The first Variable with the same name wins, and Variables
      /// that match no Param are ignored. A value goes into the path when the path contains %Id%.
      /// Otherwise it is appended, escaped as unquoted text, with a trailing space.
      /// </summary>
      private string formatParams(List<Variable> aArgList)
      {
         bool lFoundParam = false;
         string lParamStr = "";

         // Reset here so placeholders are filled against the unmodified path each time.
         mExePath = mPath;
         
         if (mParamList.Count > 0)
         {
            string lTmp;
            
            foreach (Param lParam in mParamList)
            {
               lFoundParam = false;
               lTmp = "";

               foreach (Variable lArg in aArgList)
               {
                  if (lArg.Name == lParam.Id)
                  {
                     // Validation checks the raw value before any keyword transformation, so the
                     // transformed value is never validated.
                     if (!lParam.IsValidValue(lArg.Value))
                     {
                        throw new ArgumentException("Variable name '" + lArg.Name + "' value '" + lArg.Value +
                                                    "' is not a valid for param type '" + lParam.TypeName + "'");
                     }

                     // Apply library keyword transformation
                     if(LibUtils.IsLibKeyWord(lArg.Value))
                     {
                        // Writes back to the caller's Variable object, so the caller sees the
                        // transformed value after Execute.
                        lArg.Value = LibUtils.LibKeyWordToStrValue(lArg.Value);
                     }
                     
                     lTmp = "%" + lArg.Name + "%";

                     if (mExePath.Contains(lTmp))
                     {
                        // Replaced with quote awareness, so a value inside double quotes in the
                        // path is escaped differently from one outside them.
                        mExePath = replacePlaceholder(mExePath, lTmp, lArg.Value);
                     }
                     else
                     {                     
                        lParamStr += escapeCmdValue(lArg.Value, false) + " ";                        
                     }

                     lFoundParam = true;
                     break;
                  }
               }

               if (!lFoundParam)
               {
                  if (lParam.DefaultValue.Length > 0)
                  {
                     lTmp = "%" + lParam.Id + "%";

                     if (mExePath.Contains(lTmp))
                     {
                        // Defaults fill placeholders with a plain Replace and are appended
                        // unescaped, unlike caller values.
                        mExePath = mExePath.Replace(lTmp, lParam.DefaultValue);
                     }
                     else
                     {                     
                        lParamStr += lParam.DefaultValue + " ";
                     }
                  }
                  else
                  {
                     // A Param with no matching Variable and an empty default aborts formatting.
                     // Execute reports it as FAILED.
                     throw new ArgumentException("Param '" + lParam.Id + "' was not found in variable list");
                  }
               }
            }                           
         }
         else
         {
            lParamStr = "";
         }

         Logger.Log("Lib", "DEBUG", "Completed formatting params: path '" + mExePath + "' argument string '" + lParamStr + "'");
         
         return lParamStr;
      }

      /// <summary>
      /// Scans the command once from left to right, tracking whether the scan is inside double
      /// quotes, and replaces every occurrence of the placeholder with the escaped value. Inserted
      /// text is not scanned again in this pass, so a value containing the placeholder text is not
      /// expanded a second time.
      /// </summary>
      private static string replacePlaceholder(string aCommand, string aPlaceholder, string aValue)
      {
         StringBuilder lResult = new StringBuilder();
         bool lInQuotes = false;
         int lPos = 0;

         while (lPos < aCommand.Length)
         {
            // Placeholder matching is checked before quote and caret handling, so a placeholder
            // directly after a caret is still replaced.
            if (string.CompareOrdinal(aCommand, lPos, aPlaceholder, 0, aPlaceholder.Length) == 0)
            {
               lResult.Append(escapeCmdValue(aValue, lInQuotes));
               lPos += aPlaceholder.Length;
               continue;
            }

            char lChar = aCommand[lPos];

            // Outside quotes, a caret and the character after it are copied as a pair. A
            // caret-escaped quote (^") therefore does not toggle quote state, which keeps quote
            // tracking correct in text produced by escapeCmdValue.
            if (lChar == '^' && !lInQuotes && lPos + 1 < aCommand.Length)
            {
               lResult.Append(lChar).Append(aCommand[lPos + 1]);
               lPos += 2;
               continue;
            }

            // Example: in echo "%a%" %b%, %a% is replaced while lInQuotes is true and %b% after
            // the closing quote while it is false.
            if (lChar == '"')
            {
               lInQuotes = !lInQuotes;
            }

            lResult.Append(lChar);
            lPos++;
         }

         return lResult.ToString();
      }

      /// <summary>
      /// Inside quotes the value is returned unchanged but must not contain a double quote. Outside
      /// quotes, each of ^ &amp; | &lt; &gt; ( ) " gets a caret prefix, so "a&amp;(b)" becomes
      /// "a^&amp;^(b^)".
      /// </summary>
      private static string escapeCmdValue(string aValue, bool aInQuotes)
      {
         if (aInQuotes)
         {
            if (aValue.IndexOf('"') >= 0)
            {
               throw new ArgumentException("Value '" + aValue + "' cannot contain a double quote inside a quoted argument");
            }
            return aValue;
         }

         StringBuilder lResult = new StringBuilder();
         foreach (char lChar in aValue)
         {
            if ("^&|<>()\"".IndexOf(lChar) >= 0)
            {
               lResult.Append('^');
            }
            lResult.Append(lChar);
         }
         return lResult.ToString();
      }
      
   }

   /// <summary>
   /// Runs the script file at Path directly, with caret-escaped caller arguments appended in param
   /// order. No placeholders are supported.
   /// </summary>
   internal class BatchScript_Function : Function
   {
      public BatchScript_Function(string aId) : base(aId)
      {
         Logger.Log("Lib", "DEBUG", "Creating BatchScript Function '" + Id + "'");
         Type = TechnologyType.BATCH_SCRIPT;
      }

      public override ExitInfo Execute(List<Variable> aArgList)
      {
         ExitInfo lResult = new ExitInfo(ReturnCode.NOT_SUPPORTED);

         Logger.Log("Lib", "DEBUG", "Executing BatchScript Function '" + Id + "'");
         try
         {
            // Checked up front so a missing script gives a FileNotFoundException, which is
            // reported as FAILED.
            if (System.IO.File.Exists(this.Path))
            {
               System.Diagnostics.Process process = new System.Diagnostics.Process();
         
               System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();
               procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
               procInfo.CreateNoWindow = true;
               procInfo.UseShellExecute = false;
               procInfo.RedirectStandardOutput = true;
               procInfo.RedirectStandardError = true;

               procInfo.Arguments = formatParams(aArgList);
               procInfo.FileName = this.Path;

               if (procInfo.Arguments != null)
               {
                  process.StartInfo = procInfo;
                  lResult = runProcess(process);
               }
               else
               {
                  throw new FormatException("Failed to create argument string");
               }
            }
            else
            {
               throw new System.IO.FileNotFoundException("Executable path '" + this.Path + "' does not exists");
            }
         }
         catch (System.IO.FileNotFoundException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }         
         catch(FormatException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (ArgumentException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }

         return lResult;
      }

      /// <summary>
      /// Same matching and validation rules as the DosCmd version, but every value is appended and
      /// none is substituted into the path.
      /// </summary>
      private string formatParams(List<Variable> aArgList)
      {
         bool lFoundParam = false;
         string lParamStr = "";
         
         if (mParamList.Count > 0)
         {
            foreach (Param lParam in mParamList)
            {
               lFoundParam = false;

               foreach (Variable lArg in aArgList)
               {
                  if (lArg.Name == lParam.Id)
                  {
                     if (!lParam.IsValidValue(lArg.Value))
                     {
                        throw new ArgumentException("Variable name '" + lArg.Name + "' value '" + lArg.Value +
                                                    "' is not a valid for param type '" + lParam.TypeName + "'");
                     }

                     // Apply library keyword transformation
                     if(LibUtils.IsLibKeyWord(lArg.Value))
                     {
                        lArg.Value = LibUtils.LibKeyWordToStrValue(lArg.Value);
                     }
                     
                     // Caller values are caret-escaped, while defaults on the next branch are
                     // appended unchanged.
                     lParamStr += escapeCmdValue(lArg.Value) + " ";
                     lFoundParam = true;
                     break;
                  }
               }

               if (!lFoundParam)
               {
                  if (lParam.DefaultValue.Length > 0)
                  {
                     lParamStr += lParam.DefaultValue + " ";
                  }
                  else
                  {
                     throw new ArgumentException("Param '" + lParam.Id + "' was not found in variable list");
                  }
               }
            }                           
         }
         else
         {
            lParamStr = "";
         }

         Logger.Log("Lib", "DEBUG", "Completed formatting params: path '" + mPath + "' argument string '" + lParamStr + "'");
         
         return lParamStr;
      }

      /// <summary>
      /// Uses the same character set as DosCmd's unquoted escaping, with no quote-state handling.
      /// </summary>
      private static string escapeCmdValue(string aValue)
      {
         StringBuilder lResult = new StringBuilder();
         foreach (char lChar in aValue)
         {
            if ("^&|<>()\"".IndexOf(lChar) >= 0)
            {
               lResult.Append('^');
            }
            lResult.Append(lChar);
         }
         return lResult.ToString();
      }
   }

   /// <summary>
   /// Starts Path in a normal window with unescaped arguments. Because runProcess waits for exit,
   /// Execute blocks until the application closes.
   /// </summary>
   internal class GuiApplication_Function : Function
   {
      public GuiApplication_Function(string aId) : base(aId)
      {
         Logger.Log("Lib", "DEBUG", "Creating Gui Function '" + Id + "'");
         Type = TechnologyType.GUI_APPLICATION;
      }

      public override ExitInfo Execute(List<Variable> aArgList)
      {
         ExitInfo lResult = new ExitInfo(ReturnCode.NOT_SUPPORTED);

         Logger.Log("Lib", "DEBUG", "Executing Gui Function '" + Id + "'");
         try
         {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
         
            System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();

            var os = System.Environment.OSVersion.ToString();

            procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            procInfo.UseShellExecute = false;
            procInfo.RedirectStandardOutput = true;
            procInfo.RedirectStandardError = true;
            
            procInfo.Arguments = formatParams(aArgList);
            procInfo.FileName = this.Path;

            if (procInfo.Arguments != null)
            {
               process.StartInfo = procInfo;
               lResult = runProcess(process);
            }
            else
            {
               throw new FormatException("Failed to create argument string");
            }
         }
         catch (System.IO.FileNotFoundException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (FormatException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (ArgumentException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }

         return lResult;
      }

      /// <summary>
      /// Values and defaults are appended as they are, space-separated in param order, with no
      /// escaping or placeholder substitution.
      /// </summary>
      private string formatParams(List<Variable> aArgList)
      {
         bool lFoundParam = false;
         string lParamStr = "";
         
         if (mParamList.Count > 0)
         {
            foreach (Param lParam in mParamList)
            {
               lFoundParam = false;

               foreach (Variable lArg in aArgList)
               {
                  if (lArg.Name == lParam.Id)
                  {
                     if (!lParam.IsValidValue(lArg.Value))
                     {
                        throw new ArgumentException("Variable name '" + lArg.Name + "' value '" + lArg.Value +
                                                    "' is not a valid for param type '" + lParam.TypeName + "'");
                     }
                     
                     // Apply library keyword transformation
                     if(LibUtils.IsLibKeyWord(lArg.Value))
                     {
                        lArg.Value = LibUtils.LibKeyWordToStrValue(lArg.Value);
                     }
                     
                     lParamStr += lArg.Value + " ";
                     lFoundParam = true;
                     break;
                  }
               }

               if (!lFoundParam)
               {
                  if (lParam.DefaultValue.Length > 0)
                  {
                     lParamStr += lParam.DefaultValue + " ";
                  }
                  else
                  {
                     throw new ArgumentException("Param '" + lParam.Id + "' was not found in variable list");
                  }
               }
            }                           
         }
         else
         {
            lParamStr = "";
         }

         Logger.Log("Lib", "DEBUG", "Completed formatting params: path '" + mPath + "' argument string '" + lParamStr + "'");
         
         return lParamStr;
      }
      
   }

   /// <summary>
   /// Handles paths that include trailing arguments. It splits the path at the first space where
   /// the prefix is an existing file, then fills %name% placeholders in that tail or appends values
   /// after it.
   /// </summary>
   internal class Executable_Function : Function
   {
      /// <summary>
      /// The argument text split off the configured path. It is the starting point of the argument
      /// string that formatParams builds.
      /// </summary>
      private string mArgStr = "";
     
      public Executable_Function(string aId) : base(aId)
      {
         Logger.Log("Lib", "DEBUG", "Creating Executable Function '" + Id + "'");
         Type = TechnologyType.EXECUTABLE;
      }

      public override ExitInfo Execute(List<Variable> aArgList)
      {
         ExitInfo lResult = new ExitInfo(ReturnCode.NOT_SUPPORTED);

         Logger.Log("Lib", "DEBUG", "Executing Executable Function '" + Id + "'");

         try
         {
            // Example: "C:\Program Files\t.exe -v %lvl%" is tested first with prefix "C:\Program",
            // which is not a file, then with "C:\Program Files\t.exe", which is. lPos stops at
            // that second space. If no prefix exists, lPos ends at -1 and the path is left whole.
            int lPos = mPath.IndexOf(" ");
            while (lPos != -1 && !System.IO.File.Exists(mPath.Substring(0, lPos)))
            {
               lPos = mPath.IndexOf(" ", lPos + 1);
            }

             if (lPos != -1)
             {
                mArgStr = mPath.Substring(lPos + 1);

                // A tail with no word character, such as only spaces, is dropped so it adds no
                // arguments.
                if (!System.Text.RegularExpressions.Regex.IsMatch(mArgStr, @"\w+"))
                {
                   mArgStr = "";
                }

                // Writes the field directly, which bypasses the write-once Path setter, so the
                // executable path no longer includes the split-off tail.
                mPath = mPath.Remove(lPos);
             }

            if (System.IO.File.Exists(this.Path))
            {
               System.Diagnostics.Process process = new System.Diagnostics.Process();
               System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();

               procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
               procInfo.UseShellExecute = false;
               procInfo.RedirectStandardOutput = true;
               procInfo.RedirectStandardError = true;

               procInfo.Arguments = formatParams(aArgList);
               procInfo.FileName = this.Path;

               if (procInfo.Arguments != null)
               {
                  process.StartInfo = procInfo;
                  lResult = runProcess(process);
               }
               else
               {
                  throw new FormatException("Failed to create argument string");
               }
            }
            else
            {
               throw new System.IO.FileNotFoundException("Executable path '" + this.Path + "' does not exists");
            }
         }
         catch (System.IO.FileNotFoundException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (FormatException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (ArgumentException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }

         return lResult;
      }

      private string formatParams(List<Variable> aArgList)
      {
         bool lFoundParam = false;
         // Starts from the tail split off the path, so configured arguments come first and caller
         // values are substituted into or appended after them.
         string lParamStr = mArgStr;

         if (mParamList.Count > 0)
         {
            string lTmp;

            foreach (Param lParam in mParamList)
            {
               lFoundParam = false;
                 lTmp = "";

               foreach (Variable lArg in aArgList)
               {
                  if (lArg.Name == lParam.Id)
                  {
                     if (!lParam.IsValidValue(lArg.Value))
                     {
                        throw new ArgumentException("Variable name '" + lArg.Name + "' value '" + lArg.Value +
                                                    "' is not a valid for param type '" + lParam.TypeName + "'");
                     }
                     
                     // Apply library keyword transformation
                     if(LibUtils.IsLibKeyWord(lArg.Value))
                     {
                        lArg.Value = LibUtils.LibKeyWordToStrValue(lArg.Value);
                     }

                    lTmp = "%" + lArg.Name + "%";

                    // With mArgStr "-v %lvl%" and lvl = "3", this becomes "-v 3". A param with no
                    // placeholder is appended with a trailing space instead.
                    if (lParamStr.Contains(lTmp))
                    {
                       lParamStr = lParamStr.Replace(lTmp, lArg.Value);
                    }
                    else
                    {
                       lParamStr += lArg.Value + " ";
                    }

                     lFoundParam = true;
                     break;
                  }
               }

               if (!lFoundParam)
               {
                  if (lParam.DefaultValue.Length > 0)
                  {
                     // Defaults are always appended, even when the argument tail contains a
                     // matching placeholder.
                     lParamStr += lParam.DefaultValue + " ";
                  }
                  else
                  {
                     throw new ArgumentException("Param '" + lParam.Id + "' was not found in variable list");
                  }
               }
            }                           
         }
         else
         {
            lParamStr = mArgStr;
         }

         Logger.Log("Lib", "DEBUG", "Completed formatting params: path '" + mPath + "' argument string '" + lParamStr + "'");
         
         return lParamStr;
      }      
   }

   /// <summary>
   /// Builds command-line switches for Path from exactly two known variable names, package and
   /// mode. Other matched names are rejected.
   /// </summary>
   internal class MSIInstaller_Function : Function
   {
      public MSIInstaller_Function(string aId) : base(aId)
      {
         Logger.Log("Lib", "DEBUG", "Creating MSI Installer Function '" + Id + "'");
         Type = TechnologyType.MSI_INSTALLER;
      }
 
      public override ExitInfo Execute(List<Variable> aArgList)
      {
         ExitInfo lResult = new ExitInfo(ReturnCode.NOT_SUPPORTED);

         Logger.Log("Lib", "DEBUG", "Executing MSI Installer Function '" + Id + "'");

         try
         {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
         
            System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();
            procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            procInfo.UseShellExecute = false;
            procInfo.RedirectStandardOutput = true;
            procInfo.RedirectStandardError = true;
            
            procInfo.FileName = this.Path;
            procInfo.Arguments = formatParams(aArgList);

            if (procInfo.Arguments != null)
            {
               // An empty switch string is treated as a formatting failure, so the program is
               // never started without arguments.
               if (procInfo.Arguments != "")
               {
                  process.StartInfo = procInfo;
                  lResult = runProcess(process);
               }
               else
               {
                  throw new FormatException("Failed to create argument string");
               }
            }
         }
         catch(FormatException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (ArgumentException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }

         return lResult;
      }

      /// <summary>
      /// Emits switches in Param order, taken from matching Variables. Unlike the other formatters,
      /// it uses no defaults, does not stop at the first match, and does not fail when a Param has
      /// no Variable.
      /// </summary>
      private string formatParams(List<Variable> aArgList)
      {
         string lParamStr = "";

         if (mParamList.Count > 0)
         {
            foreach (Param lParam in mParamList)
            {
               foreach (Variable lArg in aArgList)
               {
                  if (lArg.Name == lParam.Id)
                  {
                     if (!lParam.IsValidValue(lArg.Value))
                     {
                        throw new ArgumentException("Variable name '" + lArg.Name + "' value '" + lArg.Value +
                                                    "' is not a valid for param type '" + lParam.TypeName + "'");
                     }
                     
                     // Apply library keyword transformation
                     if(LibUtils.IsLibKeyWord(lArg.Value))
                     {
                        lArg.Value = LibUtils.LibKeyWordToStrValue(lArg.Value);
                     }

                     // Example: with Id "InstallMSI", package = "C:\a.msi" and mode = "quiet", in
                     // that param order, the result is /package "C:\a.msi" /quiet followed by a
                     // space.
                     switch (lArg.Name)
                     {
                        case "package": 
                           // Only the id InstallMSI gets /package. Every other id gets /uninstall
                           // for the same variable.
                           if(this.Id == "InstallMSI")
                           {
                              lParamStr += "/package \"" + lArg.Value + "\" "; 
                              break;                              
                           }
                           else
                           {
                              lParamStr += "/uninstall \"" + lArg.Value + "\" ";
                              break;
                           }
                        case "mode": 
                           if (lArg.Value == "quiet")
                           {
                              lParamStr += "/quiet ";
                           }
                           else if (lArg.Value == "passive")
                           {
                              lParamStr += "/passive ";
                           }
                           else
                           {
                              throw new ArgumentException("Mode '" + lArg.Value + "' is not supported");
                           }
                           break;
                        default: 
                           // A variable that matches a Param but is neither package nor mode
                           // aborts formatting, which Execute reports as FAILED.
                           throw new ArgumentException("Variable '" + lArg.Name + "' is not supported");
                     }
                  }
               }
            }
         }

         Logger.Log("Lib", "DEBUG", "Completed formatting param string '" + lParamStr + "'");
         
         return lParamStr;
      }
   }

   /// <summary>
   /// Waits up to a configured number of seconds for the installer file to appear, then runs it and
   /// waits for it to exit. Success depends only on the exit code.
   /// </summary>
   internal class EXEInstaller_Function : Function
   {
      /// <summary>
      /// Number of seconds to poll for the file. Zero or a negative value means no check is made
      /// and the result is FAILED.
      /// </summary>
      private int mWaitForFile;
      /// <summary>
      /// The installer path with placeholders filled in, produced by formatParams and then polled
      /// and started by Execute.
      /// </summary>
      private string mAbsPath = "";

      public EXEInstaller_Function(string aId, int aWaitForFile) : base(aId)
      {
         Logger.Log("Lib", "DEBUG", "Creating EXE Installer Function '" + Id + "'");
         Type = TechnologyType.EXE_INSTALLER;

         mWaitForFile = aWaitForFile;
      }

      public override ExitInfo Execute(List<Variable> aArgList)
      {
         ExitInfo lResult = new ExitInfo(ReturnCode.NOT_SUPPORTED);

         Logger.Log("Lib", "DEBUG", "Executing EXE Installer Function '" + Id + "'");

         try
         {
            bool lFoundFile = false;
            
            // Must run before the wait loop, because it computes mAbsPath, which the loop polls.
            string lArgs = this.formatParams(aArgList);

            // Each pass checks once and then sleeps 2 seconds, and the counter advances by 2. With
            // mWaitForFile 10, checks run at about 0, 2, 4, 6 and 8 seconds, and the loop gives up
            // after the fifth 2-second sleep.
            for (int lI = 0; lI < mWaitForFile; lI += 2)
            {
               if (System.IO.File.Exists(mAbsPath))
               {
                  lFoundFile = true;
                  break;
               }

               System.Threading.Thread.Sleep(2000);
            }

            if (lFoundFile)
            {
               System.Diagnostics.Process process = new System.Diagnostics.Process();

               System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();
               // Output is not redirected here. processResult gets empty strings, so search
               // patterns are applied to empty text.
               procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
               procInfo.FileName = mAbsPath;
               procInfo.Arguments = lArgs;

               process.StartInfo = procInfo;
               process.Start();
               process.WaitForExit();

               lResult = processResult(process.ExitCode, "", "");
            }
            else
            {
               lResult.Code = ReturnCode.FAILED;
               lResult.AddError("File '" + Path + "' not found after waiting for '" + mWaitForFile + "' seconds");
            }
         }
         catch (FormatException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }
         catch (ArgumentException e)
         {
            lResult.Code = ReturnCode.FAILED;
            lResult.AddError(e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
            Logger.Log("Lib", "ERROR", lResult.StdErr[0]);
         }

         return lResult;
      }

      /// <summary>
      /// Copies mPath into mAbsPath, then fills %name% placeholders there from caller values or
      /// defaults. Values with no placeholder are appended unescaped as arguments.
      /// </summary>
      private string formatParams(List<Variable> aArgList)
      {
         bool lFoundParam = false;
         string lParamStr = "";

         mAbsPath = mPath;

         if (mParamList.Count > 0)
         {
            string lTmp;

            foreach (Param lParam in mParamList)
            {
               lFoundParam = false;
               lTmp = "";

               foreach (Variable lArg in aArgList)
               {
                  if (lArg.Name == lParam.Id)
                  {
                     if (!lParam.IsValidValue(lArg.Value))
                     {
                        throw new ArgumentException("Variable name '" + lArg.Name + "' value '" + lArg.Value +
                                                    "' is not a valid for param type '" + lParam.TypeName + "'");
                     }

                     // Apply library keyword transformation
                     if(LibUtils.IsLibKeyWord(lArg.Value))
                     {
                        lArg.Value = LibUtils.LibKeyWordToStrValue(lArg.Value);
                     }
                     
                     lTmp = "%" + lArg.Name + "%";

                     // The placeholder test uses the unmodified path, while the replacement is
                     // applied to the partly filled mAbsPath.
                     if (mPath.Contains(lTmp))
                     {
                        mAbsPath = mAbsPath.Replace(lTmp, lArg.Value);
                     }
                     else
                     {
                        lParamStr += lArg.Value + " ";
                     }

                     lFoundParam = true;
                     break;
                  }
               }

               if (!lFoundParam)
               {
                  if (lParam.DefaultValue.Length > 0)
                  {
                     lTmp = "%" + lParam.Id + "%";

                     if (Path.Contains(lTmp))
                     {
                        mAbsPath = mAbsPath.Replace(lTmp, lParam.DefaultValue);
                     }
                     else
                     {
                        lParamStr += lParam.DefaultValue + " ";
                     }

                  }
                  else
                  {
                     throw new ArgumentException("Param '" + lParam.Id + "' was not found in variable list");
                  }
               }
            }                           
         }
         else
         {
            lParamStr = "";
         }

         Logger.Log("Lib", "DEBUG", "Completed formatting params: path '" + this.Path + "' argument string '" + lParamStr + "'");
         
         return lParamStr;
      }
   }
}
