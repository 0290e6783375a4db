using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using System.Text.RegularExpressions;
using System.Diagnostics;		// *** For run script command

using Cash;

namespace Cash
{
  // Make sure thread is syncronized.  STD in, out, and err calls must be performed via property mutators to open stream across threads.
  public class Cli
  {
    private const String mRootMenuName = "__ROOT__";

    #region Cli fields/properties
    
    String mPrompt = "";
    String mPromptAnchor = "";
    String mSubPromptAnchor = "";
    String mWelcomeBanner = "";
    String mVerRelease = "";
    String mVerInterpreter = "";
    String mVerLibrary = "";
    
    public MenuTree<String> Root
    {
      get
      {
        return mRootMenu;
      }
      private set
      {
      }
    }

    public String[] Routines
    {
      get
      {
        return mCurrentMenu.Routines.Keys.ToArray();
      }
      private set
      {
      }
    }

    public Boolean IsReady
    {
      get
      {
        return mIsReady;
      }
      private set
      {
        mIsReady = value;
      }
    }
    
    private MenuTree<String> mRootMenu;
    private Boolean mIsReady = false;
    private MenuTree<String> mCurrentMenu;
    private List<String> mCmdHistory;
    private Dictionary<String, String> mVarsMap;
    private Dictionary<String, String> mCmdRefMap;
    private CLiExeMode mExecutionMode = CLiExeMode.PRODUCTION;
    private Boolean mDoEcho = false;
    private StreamWriter mTeeStream = null;
    private Thread mHCmdProcessingThread = null;    // Command loop thread
    private AutoResetEvent mHCmdProcessingReadyEvent = null;
    private AutoResetEvent mHCmdProcessingCompletedEvent = null;
    private CliStreamSource mStreamSource = CliStreamSource.CONSOLE;
    private TextReader mReader = null;
    private TextWriter mWriter = null;
    private TextWriter mError = null;
    
    #endregion Cli fields/properties



    #region constructor

    public Cli()
    {
      mRootMenu = new MenuTree<String>(Cli.mRootMenuName);
      mCmdHistory = new List<String>();
      mVarsMap = new Dictionary<String, String>();
      mCmdRefMap = new Dictionary<String, string>();
      mHCmdProcessingReadyEvent = new AutoResetEvent(false);
      mHCmdProcessingCompletedEvent = new AutoResetEvent(false);
    }

    #endregion constructor



    #region CLI commands


    // *** CLI command processors

    // *** Display the version information
    private ExitInfo doGetVersion(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);

      exitData.AddOutput("Cash version: Release '" + mVerRelease + "' Interpreter '" + mVerInterpreter + "' Library '" + mVerLibrary + "'");
      return exitData;
    }

    // *** list the directory contents (menus and commands)
    private ExitInfo doListDirContents(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      List<String> contentList = new List<String>();
      String contentStr = aCmdData.ArgList.Count > 0 ? aCmdData.ArgList[0] : "";
      MenuTree<String> menuTree = mCurrentMenu;

      if (contentStr != "")
      {
        menuTree = GetMenu(contentStr);
      }

      if (menuTree == null)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError("Path '" + contentStr + "' does not exist");
      }
      else
      {
        // Sub menus and routines are merged into one list and sorted together.
        contentList.AddRange(menuTree.Children.Keys.ToArray());
        contentList.AddRange(menuTree.Routines.Keys.ToArray());
        contentList.Sort();
        exitData.AddOutput(contentList.ToArray());
      }

      return exitData;
    }
    
    // *** cd command.  Change current working directory to another location
    private ExitInfo doChangeDir(Command aCmdData)  
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      String dirStr = aCmdData.ArgList.Count > 0 ? aCmdData.ArgList[0] : "";
      
      if (dirStr == "")
      {
        // *** No call path defaults to the root menu
        mCurrentMenu = mRootMenu;
        mPrompt = mPromptAnchor;
      }
      else
      {
        MenuTree<String> menuTree = mCurrentMenu;
        String promptStr = mPrompt;
        
        // Backslashes are accepted as separators, and empty segments from repeated or leading or
        // trailing slashes are dropped. "/a//b/" walks a then b from the current menu.
        dirStr = dirStr.Replace('\\', '/');
        
        // *** Remove any empty string arrays
        List<String> dirList = new List<String>(dirStr.Split('/'));
        dirList.RemoveAll(delegate(String str) { return String.IsNullOrEmpty(str); });
        
        foreach (String dir in dirList)
        {
          if (dir == "..")
          {       
            // ".." at the root stays at the root instead of failing.
            if (menuTree.Parent == null)
            {
              // *** We are the root menu
              menuTree = mRootMenu;
              promptStr = mPromptAnchor;
            }
            else
            {
              menuTree = menuTree.Parent;
              // The prompt is rebuilt from the last '/' onward. Example: with anchor "> ", a
              // prompt of "/net/ip> " becomes "/net> " after "..".
              promptStr = promptStr.Remove(promptStr.LastIndexOf('/')) + mPromptAnchor;          
            }
          }
          else if (menuTree.SubTreeExists(dir))
          {
            menuTree = menuTree.Children[dir];
            promptStr.IndexOf(mPromptAnchor);
            // The new menu name is inserted just before the anchor. Example: "/net> " followed by
            // cd ip gives "/net/ip> ".
            promptStr = promptStr.Insert(promptStr.IndexOf(mPromptAnchor), '/' + dir);
          }
          else
          {
            exitData.Code = ReturnCode.FAILED;
            exitData.AddError("Sub menu '" + dir + "' is not defined");
            break;
          }
        }
      
        // The move applies only if every segment resolved, so a bad segment leaves both the menu
        // and the prompt unchanged.
        if (exitData.Code == ReturnCode.SUCCESS)
        {
          mCurrentMenu = menuTree;
          mPrompt = promptStr;
        }
      }
     
      return exitData;
    }
    
    // *** Display help for a command or all commands
    private ExitInfo doHelp(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);

      if (aCmdData.ArgList.Count == 0)
      {
        // *** Show a summary of all command
        foreach (String routineId in Routines)
        {
          // Help lists only the routines of the current menu, each with its summary.
          exitData.AddOutput(routineId + "\t" + GetRoutine(routineId).Help.Summary);
        }
      }
      else
      {
        // *** Only display the help for the supplied command 
        String routineName = aCmdData.ArgList[0];

        if (this.RoutineExists(routineName))
        {
          exitData.AddOutput(GetRoutine(routineName).Help.Doc);
        }
        else
        {
          exitData.Code = ReturnCode.FAILED;
          exitData.AddError("Routine '" + routineName + "' does not exist");
        }
      }

      return exitData;
    }
    
    // *** Display the command history
    private ExitInfo doPrintHistory()
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
 
      for (int i = 0; i < mCmdHistory.Count; i++)
      {
        // The numbering starts at 1 so an operator can pass the printed number straight to "!".
        exitData.AddOutput((i+1) + "\t" + mCmdHistory[i]);
      }

      return exitData;
    }
    
    // *** Run a command from the history
    private ExitInfo doExecuteHistoryCmd(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo();
      String commandStr = "";

      try
      {
        if (aCmdData.Name == "!!")
        {
          if (mCmdHistory.Count <= 0)
          {
            exitData.Code = ReturnCode.FAILED;
            exitData.AddError("Previous command does not exist");
          }
          else
          {
            // "!!" replays index 0, which is always the most recent command because addToHistory
            // inserts at the front.
            commandStr = mCmdHistory[0];
          }
        }
        else
        {
          int index = Int32.Parse(aCmdData.ArgList[0]);

          if (index > mCmdHistory.Count)
          {
            exitData.Code = ReturnCode.FAILED;
            exitData.AddError("Invalid index '" + index + "' supplied");
          }
          else
          {
            // *** Fetch the history command based on the supplied index
            commandStr = mCmdHistory[index - 1];
          }
        }

        if (commandStr.Length > 0)
        {
          // *** Recreate the command
          Command newCmd = Command.Parse(commandStr);

          if (newCmd == null)
          {
            throw new ArgumentException("Failed to create command from '" + commandStr + "'");
          }

          // *** Execute the command
          exitData = executeCmd(ref newCmd);
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }

      return exitData;
    }
    
    // *** Set a Cli variable
    private ExitInfo doSetVariable(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo();

      try
      {
        // *** Parse the command and get variable name/value tokens
        Variable parsedVar = Variable.Parse(String.Join(" ", aCmdData.ArgList.ToArray()), mVarsMap);
        
        if (mVarsMap.ContainsKey(parsedVar.Name))
        {
          // Setting an existing variable overwrites it. The old value only goes to the log.
          Logger.Log("CLI", "WARN", "Variable '" + parsedVar.Name + "' already assigned value '" + mVarsMap[parsedVar.Name] + "'.  The value will be overwritten.");
        }

        // *** Add the new or adjust the already existing CLI variable
        mVarsMap[parsedVar.Name] = parsedVar.Value;
       
        exitData.Code = ReturnCode.SUCCESS;
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }

      return exitData;
    }
    
    // *** Get a Cli variable
    private ExitInfo doGetVariable(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.FAILED);
      
      try
      {
        if (aCmdData.ArgList.Count == 0)
        {
          List<String> keyList = mVarsMap.Keys.ToList();
          
          keyList.Sort();
          
          foreach (String key in keyList)
          {
            // *** Do not display the hidden CLI variables
            if (key.StartsWith("****") || key.EndsWith("****"))
            {
              continue; 
            }

            exitData.AddOutput("$" + key + "\t" + mVarsMap[key]);
          }
          exitData.Code = ReturnCode.SUCCESS;
        }
        else
        {
          List<String> varNameList = new List<String>();

          foreach (String argStr in aCmdData.ArgList)
          {
            if (argStr.StartsWith("$"))
            {
              String varName = argStr.Substring(1);

              // *** Do not display the special hide variables
              if (varName.StartsWith("****") && varName.EndsWith("****"))
              {
                continue;
              }

              if (mVarsMap.ContainsKey(varName))
              {
                varNameList.Add(varName);
              }
              else
              {
                exitData.Code = ReturnCode.FAILED;
                exitData.AddError("Variable name '" + argStr + "' not found");
                varNameList.Clear();
                break;
              }
            }
            else if (argStr.StartsWith("/") && argStr.EndsWith("/"))
            {
              String varNameRegEx = argStr.Remove(0, 1);
              varNameRegEx = varNameRegEx.Remove(varNameRegEx.Length - 1);
              foreach (String varName in mVarsMap.Keys)
              {
                // *** Do not display the special hide variables
                if (varName.StartsWith("****") && varName.EndsWith("****"))
                {
                  continue;
                }

                if (Regex.Match(varName, varNameRegEx).Success)
                {
                  varNameList.Add(varName);
                }
              }

              exitData.Code = ReturnCode.SUCCESS;
            }
            else
            {
              throw new FormatException("Arguments to getvar() must start with '$' or assign a regex of the form '/pattern/'");
            }
          }

          if (varNameList.Count > 0)
          {
            // *** Found matching variables to return their values

            exitData.Code = ReturnCode.SUCCESS;
            foreach (String varName in varNameList)
            {
              exitData.AddOutput("$" + varName + "\t" + mVarsMap[varName]);
            }
          }
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      
      return exitData;
    }
    
    /// <summary>
    /// setcmdref operation.  Allows the Cli to run a command based on a value.
    /// </summary>
    private ExitInfo doSetCmdRef(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo();

      try
      {
        // *** Parse the command and get variable name/value tokens
        Variable parsedVar = Variable.Parse(String.Join(" ", aCmdData.ArgList.ToArray()), null);

        if (mCmdRefMap.ContainsKey(parsedVar.Name))
        {
          Logger.Log("CLI", "WARN", "Command reference '" + parsedVar.Name + "' already assigned value '" + mCmdRefMap[parsedVar.Name] + "'.  The value will be overwritten.");
        }

        // *** Add the new or adjust the already existing CLI variable
        mCmdRefMap[parsedVar.Name] = parsedVar.Value;

        exitData.Code = ReturnCode.SUCCESS;
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }

      return exitData;
    }
    
    // *** Get a command reference variable if no argument list is supplied, get all the defined command reference variables
    private ExitInfo doGetCmdRef(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo();

      try
      {
        String varName = aCmdData.ArgList.Count == 0 ? "" : aCmdData.ArgList[0];
        // *** Show variables based on supplied names.  Show all if names list is not supplied.
        if (varName == "")
        {
          exitData.Code = ReturnCode.SUCCESS;
          
          List<String> keyList = mCmdRefMap.Keys.ToList();
          
          keyList.Sort();
          
          foreach (String key in keyList)
          {
            exitData.AddOutput("&" + key + "\t" + mCmdRefMap[key]);
          }
        }
        else
        {

          foreach (String argStr in aCmdData.ArgList)
          {
            if (varName[0] != '&')
            {
              throw new FormatException("Variable name argument must start with a '$' character");
            }
          }

          foreach (String argMember in aCmdData.ArgList)
          {
            varName = argMember.Substring(1);

            if (mCmdRefMap.ContainsKey(varName))
            {
              exitData.Code = ReturnCode.SUCCESS;
              exitData.AddOutput(argMember + "\t" + mCmdRefMap[varName]);
            }
            else
            {
              exitData.Code = ReturnCode.FAILED;
              exitData.AddError("Command reference name '" + argMember + "' not found");
            }
          }
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      
      return exitData;
    }

    // *** Clear all variables if no argument is supplied otherwise, argument must be a valid variable name
    private ExitInfo doClearVariable(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo();
      
      try
      {
        String varName = aCmdData.ArgList.Count == 0 ? "" : aCmdData.ArgList[0];
        // *** Clear all variables if no arguments are supplied otherwise, clear the supplied variable name
        if (varName == "")
        {
          exitData.Code = ReturnCode.SUCCESS;
          mVarsMap.Clear();
        }
        else
        {
          // Only one variable is cleared per command. With no argument the whole map is cleared,
          // including global and hidden variables.
          if (varName[0] != '$')
          {
            throw new FormatException("Variable name argument must start with a '$' character");
          }
          
          varName = varName.Substring(1);

          if (mVarsMap.ContainsKey(varName))
          {
            exitData.Code = ReturnCode.SUCCESS;
            mVarsMap.Remove(varName);
          }
          else
          {
            exitData.Code = ReturnCode.FAILED;
            exitData.AddError("Variable name '" + varName + "' not found");
          }
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      
      return exitData;
    }
    
    // *** Set the mode of execution to production or test support functions for running without a loaded library
    private ExitInfo doSetExeMode(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo();

      try
      {
        // *** Verify number of arguments
        if (aCmdData.ArgList.Count < 1)
        {
          throw new FormatException("Missing mode argument");
        }
        
        CLiExeMode exeMode;
        // *** Set execution mode
        if (Enum.TryParse(aCmdData.ArgList[0], out exeMode))
        {
          mExecutionMode = exeMode;
          exitData.Code = ReturnCode.SUCCESS;
        }
        else
        {
          exitData.Code = ReturnCode.FAILED;
          exitData.AddError("Mode '" + aCmdData.ArgList[0] + "' is not a valid CLI mode");
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }

      return exitData;
    }

    // *** Enable or disable command echo
    private ExitInfo doSetEcho(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);

      try
      {
        // *** Verify number of arguments
        if (aCmdData.ArgList.Count <= 0)
        {
          throw new FormatException("Missing echo argument");
        }
        
        String echoArg = aCmdData.ArgList[0];
        
        // *** Set echo mode
        if (echoArg.ToLower() == "on")
        {
          mDoEcho = true;
        }
        else if (echoArg.ToLower() == "off")
        {
          mDoEcho = false;
        }
        else
        {
          exitData.Code = ReturnCode.FAILED;
          exitData.AddError("Echo mode '" + echoArg + "' is not a valid echo mode");
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      
      return exitData;
    }
    
    // *** Pause script
    private ExitInfo doPause(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      TextReader scriptReader = null;

      // ****************************
      // *** HACK to insure the Cli 
      // *** pauses waiting for the enter
      // *** key press from the console
      if (mStreamSource == CliStreamSource.SCRIPT_FILE)
      {
        scriptReader = this.Reader;
        this.Reader = Console.In;
      }

      write("Select the 'Enter' key to continue" + mSubPromptAnchor, false);
      read(-1);

      if (mStreamSource == CliStreamSource.SCRIPT_FILE)
      {
        this.Reader = scriptReader;
      }
      // ****************************

      return exitData;
    }

    // *** Split output to a file
    private ExitInfo doTee(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);

      try
      {
        // *** Verify number of arguments
        if (aCmdData.ArgList.Count <= 0)
        {
          throw new FormatException("Missing file path argument");
        }

        if (aCmdData.ArgList[0].ToLower() == "off")
        {
          if (mTeeStream != null)
          {
            mTeeStream.Close();
            mTeeStream.Dispose();
            mTeeStream = null;
          }
        }
        else
        {
          // Only one tee file can be open at a time. "tee off" must be given before starting a new
          // one.
          if (mTeeStream != null)
          {
            exitData.Code = ReturnCode.FAILED;
            exitData.AddError("Tee operation is already started");
          }
          else
          {
            mTeeStream = new StreamWriter(aCmdData.ArgList[0]);
            // AutoFlush keeps the tee file current after every write, without waiting for it to be
            // closed.
            mTeeStream.AutoFlush = true;
          }
        }
      }
      catch (IOException ioe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(ioe.Message);
      }
      catch (UnauthorizedAccessException uae)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(uae.Message);
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }

      return exitData;
    }
    
    // *** Send message.  Used in scripts mainly to send progression messages 
    private ExitInfo doSendMessage(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      String outputStr = "";

      try
      {
        // *** Verify number of arguments
        if (aCmdData.ArgList.Count <= 0)
        {
          throw new FormatException("Missing message argument");
        }
        
        // *** Fetch the message
        // *** NOTE: the sendmessage does not support variables containing space characters 
        if (aCmdData.ArgList.Count == 0)
        {
          throw new FormatException("Message argument is null or empty");
        }
        
        foreach (String member in aCmdData.ArgList)
        {
          // *** Ignore whitespace and empty array members
          if (Regex.Match(member, @"\S").Success)
          {
            if (member.StartsWith("$"))
            {
              String varName = member.Substring(1);
              
              if (mVarsMap.ContainsKey(varName))
              {
                // Each word is followed by a space, so the message always ends with one trailing
                // space.
                outputStr += mVarsMap[varName] + " ";
              }
              else
              {
                // An undefined variable is reported through the ArgumentException handler as
                // FATAL, not as FAILED.
                throw new ArgumentOutOfRangeException("Variable '" + member + "' not defined");
              }
            }
            else
            {
              outputStr += member + " ";
            }
          }
        }
        
        // *** Replace any new line feed characters in the message
        int newLineCharCount = Regex.Matches(outputStr, @"\\n").Count;
          
        outputStr = outputStr.Replace(@"\n", "");
        
        write(outputStr, true);
        
        // *** Write needed number of empty lines
        for (int i = 1; i < newLineCharCount; i++)
        {
          write("", true);
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }

      return exitData;
    }
    
    // **************************
    // *** Expect response user poll
    private ExitInfo doProceed_UserPoll()
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.NOT_SUPPORTED);
      
      try
      {
        // *** This command is only supported when the stream source is a script
        if (mStreamSource == CliStreamSource.SCRIPT_FILE)
        {
          exitData.Code = ReturnCode.SUCCESS;
          String[] expectResponses = {"yes", "no"};          
          String responseStr = promptUserPoll("Do you want to continue the script (yes|no)? ", expectResponses);
          
          // *** If the user responded to proceed with the script we are done, otherwise get a confirmed response   
          if (responseStr == "no")
          {
            responseStr = promptUserPoll("Are you sure you want to terminate the script (yes|no)? ", expectResponses);
            if (responseStr == "yes")
            {
              write("Terminating script!", true);
              exitData.Code = ReturnCode.EXIT;
            }
          }
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      
      return exitData;
    }
    
    // *** Run script
    private ExitInfo doRunScript(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.NOT_SUPPORTED);
      
      try
      {
        String scriptName = "";
        String scriptFilePath = "";
        String runMode = "";
        
        // *** Verify number of arguments
        if (aCmdData.ArgList.Count <= 0)
        {
          throw new FormatException("Missing script argument");
        }
        
        scriptName = aCmdData.ArgList[0];
     
        // *** Ensure script name ends with .csh
        if (!scriptName.EndsWith(".csh"))
        {
          scriptName += ".csh";
        }

        // *** Build the path to the script file as a string
        scriptFilePath = mVarsMap["__SCRIPT_PATH__"] + scriptName;

        // *** Determine if the script is to be run synchronously or asynchronously
        if (aCmdData.ArgList.Count == 1)
        {
          // *** Synchronous is now default
          runMode = "sync";
        }
        else
        {
          runMode = aCmdData.ArgList[1].ToLower();
        }

        // *** Ensure the script exists
        if (!File.Exists(scriptFilePath))
        {
          exitData.Code = ReturnCode.FAILED;
          exitData.AddError("Script '" + scriptFilePath + "' does not exist");
        }
        else if ((runMode != "sync"))
        {
          exitData.Code = ReturnCode.FAILED;
          exitData.AddError("Mode '" + runMode + "' is not supported");
        }
        else
        {
          // *** This case is for synchronous operations only

          // *** Create the process start info information 
          Process scriptProcess = new Process();
          ProcessStartInfo pStartInfo = new ProcessStartInfo();

          pStartInfo.WindowStyle = ProcessWindowStyle.Normal;
          
          // *** If running synchronously we need to be able to redirect the script output to the CLI reader
          if (runMode == "sync")
          {
            pStartInfo.UseShellExecute = false;
          }
          else
          {
            // *** If running without waiting for the script to complete we do not need to redirect input or output
            pStartInfo.UseShellExecute = true;
          }
          
          pStartInfo.FileName = System.Reflection.Assembly.GetEntryAssembly().Location;   // this program, whatever its file name
          // The child process receives the script name only, not the full path built above.
          pStartInfo.Arguments = "\"" + scriptName + "\"";

          
          scriptProcess.StartInfo = pStartInfo;

          // *** HACK: Give any console writes time to flush
          Thread.Sleep(1000);

          // *** Supply a status message for the console user when executing synchronously
          if (runMode == "sync")
          {
            write("******************************************************************", true);
            write("******************************************************************", true);
            write("STARTING script '" + scriptName + "' mode '" + runMode + "'\n\n", true);
          }
          
          scriptProcess.Start();

          // *** Wait for the script to complete and supply a message with the return from the script
          if (runMode == "sync")
          {
            // Sync mode blocks this command loop until the child process exits.
            scriptProcess.WaitForExit();
            
            write("\n\nCOMPLETED script '" + scriptName + "' mode '" + runMode + "'", true);
            write("******************************************************************", true);
            write("******************************************************************", true);
          }

          exitData.Code = ReturnCode.SUCCESS;
          exitData.AddOutput("Successfully executed script '" + scriptName + "' in mode '" + runMode + "'");
        }

      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (SystemException e)
      {
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        Logger.Log("CLI","ERROR",String.Join(Environment.NewLine, exitData.StdErr.ToArray()));
      }

      return exitData;
    }

    // *** Run script
    private ExitInfo doRunScript_UserPoll(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      
      try
      {
        // *** Verify number of arguments
        if (aCmdData.ArgList.Count <= 0)
        {
          throw new FormatException("Missing script argument");
        }
        
        // *** This poll asks the user whether to run the script before executing the runScript command
        Boolean doRun = true;
        String[] expectResponses = {"yes", "no"};
        
        String responseStr = promptUserPoll("Do you want to execute the '" + aCmdData.ArgList[0] + "' script (yes|no)? ", expectResponses);
          
        // "no" must be confirmed with "yes" to skip. Any other answer to the second question runs
        // the script.
        if (responseStr == "no")
        {
          responseStr = promptUserPoll("Are you sure you want to skip running the script (yes|no)? ", expectResponses);
          if (responseStr == "yes")
          {
            doRun = false;
          }
        }

        if (doRun)
        {
          exitData = doRunScript(aCmdData);
        }
        else
        {
          exitData.Code = ReturnCode.SUCCESS;
          exitData.AddOutput("User canceled run script operation");
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        Logger.Log("CLI","ERROR",String.Join(Environment.NewLine, exitData.StdErr.ToArray()));
      }

      return exitData;
    }
    
    // Sets a Cli variables for the user name and password
    private ExitInfo doUserCredentials_UserPoll(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      
      try
      {
        // *** HACK: temporary save the reader to reset after this device
        TextReader reader = this.Reader;

        this.Reader = Console.In;
        
        // Names wrapped in "****" keep the credentials out of getvar listings. The console is
        // forced for input here even when running a script.
        mVarsMap["****USER_NAME****"] = promptUserPoll("Enter the user name" + mSubPromptAnchor, null, true);
        mVarsMap["****USER_PASS****"] = promptUserPoll("Enter the user password" + mSubPromptAnchor, null, true, true);

        this.Reader = reader;
        
        // *** HACK: echo a newline
        write("", true);
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        Logger.Log("CLI","ERROR",String.Join(Environment.NewLine, exitData.StdErr.ToArray()));
      }
      
      return exitData;
    }
    
    /// <summary>
    /// Gets a loose response from the user for processing as part of script.  
    /// </summary>
		/// <remarks>
    /// First argument range: all
    /// First argument descr: The expected response string(s), The _NULL_ text is used to accept any value and array elements are comma delimited.  <expectedResponse> <splitMode>
    /// Second argument range: 
    /// Second argument descr: The split mode of the array. If not defined defaults to comma.
    /// Third argument range: all
    /// Third argument descr: The prompt text.  Defaults to "Enter a value$SUBPROMPTMODE$".
    /// Fourth argument range: _TRUE_ and _NULL_
    /// Fourth argument descr: The do confirm variable.  Defaults to _NULL_
    /// </remarks>
    private ExitInfo doGetUserResponse_UserPoll(Command aCmdData)
    {
      ExitInfo exitData = new ExitInfo(ReturnCode.SUCCESS);
      
      try
      {
        String responseStr = "";
        String promptStr = "Enter a value" + mSubPromptAnchor;
        String[] expectResponses = null;
        Boolean doConfirm = false;
        
        exitData.Code = ReturnCode.SUCCESS;

        // Arguments: 0 is the expected text or list, or _NULL_ for any answer. 1 is the split
        // characters. 2 is the prompt text. 3 is _TRUE_ to confirm. Any of them may be a
        // $variable.
        if (aCmdData.ArgList.Count > 0)
        {
          if (aCmdData.ArgList[0] != "_NULL_")
          {
            String expectResponseStr = aCmdData.ArgList[0];

            if (expectResponseStr.StartsWith("$"))
            {
              // *** This arg is a user variable
              expectResponseStr = getVariableValue(expectResponseStr);
              if (expectResponseStr == null)
              {
                exitData.Code = ReturnCode.FAILED;
                exitData.AddError("Variable '" + aCmdData.ArgList[0] + "' is not defined");                     
              }
            }
            
            if (aCmdData.ArgList.Count > 1 && aCmdData.ArgList[1] != "_NULL_")
            {
              String splitModeStr = aCmdData.ArgList[1];
              
              if (splitModeStr.StartsWith("$"))
              {
                // *** This arg is a user variable
                splitModeStr = getVariableValue(splitModeStr);
                if (splitModeStr == null)
                {
                  exitData.Code = ReturnCode.FAILED;
                  exitData.AddError("Variable '" + aCmdData.ArgList[1] + "' is not defined");                     
                }
              }
              
              if (exitData.Code == ReturnCode.SUCCESS)
              {

                List<String> responseList = new List<String>();

                // Each character of the split string acts as a separator, and members are trimmed.
                // Example: "a, b;c" with split ",;" gives a, b and c.
                foreach (String member in expectResponseStr.Split(splitModeStr.ToCharArray()))
                {        
                  responseList.Add(member.Trim());
                }
                
                expectResponses = responseList.ToArray();

                // A default prompt listing the options is built only when exactly two arguments
                // were given. A third argument always supplies the prompt.
                if (aCmdData.ArgList.Count == 2)
                {
                  // *** Only build a prompt if its not explicitly defined
                  promptStr = "Select a value from the following list of options: " + String.Join(",", expectResponses)
                    + mSubPromptAnchor;
                }
              }
            }
            else
            {
              expectResponses = new String[] { expectResponseStr };
              if (aCmdData.ArgList.Count == 2)
              {
                // *** Only build a prompt if its not explicitly defined
                promptStr = "Select a token from the following text '" + expectResponses[0] + "'" + mSubPromptAnchor;
              }
            }
          }
                     
          if (aCmdData.ArgList.Count > 2)
          {
            if (aCmdData.ArgList[2].StartsWith("$"))
            {
              promptStr = getVariableValue(aCmdData.ArgList[2]);  
              if (promptStr == null)
              {
                exitData.Code = ReturnCode.FAILED;
                exitData.AddError("Variable '" + aCmdData.ArgList[2] + "' is not defined");                     
              }
            }
            else
            {
              promptStr = aCmdData.ArgList[2];
            }
            
            // The sub prompt anchor is appended to a custom prompt unless it already ends with it.
            if (promptStr != null && !promptStr.EndsWith(mSubPromptAnchor))
            {
              promptStr += mSubPromptAnchor;
            }
          }
          
          if ((aCmdData.ArgList.Count > 3) && (aCmdData.ArgList[3].ToLower() == "_true_"))
          {
            doConfirm = true;
          }
        }

        if (exitData.Code == ReturnCode.SUCCESS)
        {
          responseStr = promptUserPoll(promptStr, expectResponses, doConfirm);
          exitData.AddOutput(responseStr);          
        }
      }
      catch (FormatException fe)
      {
        exitData.Code = ReturnCode.FAILED;
        exitData.AddError(fe.Message);
      }
      catch (ArgumentException e)
      {
        exitData.Code = ReturnCode.FATAL;
        exitData.AddError("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
        Logger.Log("CLI","ERROR",String.Join(Environment.NewLine, exitData.StdErr.ToArray()));
      }
      
      return exitData;
    }
    
    /// <summary>
    /// Queries the response from the user
    /// </summary>
    /// <remarks>
    /// aPrompt: if empty, the prompt text will streamed for the user
    /// aExpectResponses: If null, any response is valid otherwise the expected responses string array is enumerated
    /// abDoCondfirm: If true the user is queried to confirm the response, if false the response is not confirmed
    /// abIsSecret: If true the response is not written to the log
    /// </remarks>
    private String promptUserPoll(String aPrompt = "", String[] aExpectedResponses = null, Boolean abDoConfirm = false, Boolean abIsSecret = false)
    {
      // The caller's reader is saved and replaced by the console for the whole poll, so answers
      // never come from a script file. It is restored before returning.
      TextReader scriptReader = this.Reader;
      String responseStr = "";

      // *** HACK: Change the reader
      this.Reader = Console.In;
      
      // *** Poll user for response
      while (true)
      {
        if (aPrompt.Length > 0)
        {
          write(aPrompt, false);
        }

        responseStr = abIsSecret ? mReader.ReadLine() : read(-1);
        
        // Secret responses are masked in the log but are still returned and stored as
        // __LAST_USER_RESPONSE__.
        Logger.Log("CLI","INFO","Prompt '" + aPrompt + "' Response '" + (abIsSecret ? "********" : responseStr) + "'");
        
        // *** Var used as a gaurd from the confirm section below in case the user responded that the reponse string was not what they intended
        Boolean doParseResponse = true; 
        
        if (abDoConfirm)
        {
            
          write("You have entered the value '" + (abIsSecret ? "********" : responseStr) + "'.  Is this correct (yes|no)? ", false);
          if (read(-1).ToLower() != "yes")
          {
            doParseResponse = false;
          }
          else
          {
            doParseResponse = true;
          }
        }

        // *** Record the last user response in a Cli variable of greater lifespan than a local var in this routine
        if (doParseResponse)
        {
          // This is stored before the answer is checked against the expected list, so a rejected
          // answer also replaces the previous value.
          mVarsMap["__LAST_USER_RESPONSE__"] = responseStr;
          
          if (aExpectedResponses == null)
          {
            // ** The caller has asked for any response be accepted
            break;
          }
          else if (aExpectedResponses.Count() == 1)
          {
            // *** User response is used as a regex that must match the supplied text
            if(Regex.IsMatch(aExpectedResponses[0], responseStr))
            {
              break; 
            }
          }
          else
          {
            Boolean matchFound = false;

            // With two or more entries, the answer must equal one of them, ignoring case.
            foreach (String member in aExpectedResponses)
            {
              if (responseStr.ToLower() == member.ToLower())
              {
                matchFound = true;
                break;
              }        
            }
            
            if (matchFound)
            {
              break;
            }       
          }

          write("\nInvalid response '" + responseStr + "' supplied!", true);   
        }
      }
    
      this.Reader = scriptReader;
      
      // *** HACK: echo a newline to the console
      write("", true);

      return responseStr;
    }
    
    // *** Retrieve the value of a variable
    private String getVariableValue(String aVariableName)
    {
      String varValue = null;
        
      if (aVariableName.StartsWith("$"))
      {
        String varName = aVariableName.Substring(1);

        if (mVarsMap.ContainsKey(varName))
        {
          varValue = mVarsMap[varName];
        }
      }

      return varValue;
    }

    #endregion CLI commands



    #region Cli processing
    
    /// <summary>
    /// The first required method to be called.  Sets up the working state of the CLI.
    /// </summary>
    public bool Init(String aCfgFilePath, String aMenuDefPath)
    {
      Boolean retVal = false;

      Logger.Log("CLI", "DEBUG", "Begin initializing menus defined in '" + aMenuDefPath + "'");

      try
      {
        if (!File.Exists(aCfgFilePath))
        {
          throw new ArgumentException("Cfg file path does not exist");
        }
        
        if (setFields(aCfgFilePath))
        {
          // *** Parse menus
          // *** Load menu files
          //
          if (aMenuDefPath.Length <= 0)
          {
            throw new ArgumentException("Menu definition path argument must contain a valid string");
          }
          // *** Ensure the file path is the correct format for building a file path string
          if (!aMenuDefPath.EndsWith(@"\"))
          {
            aMenuDefPath += @"\";
          }

          MenuTree<String> subMenu;

          foreach (String file in Directory.EnumerateFiles(aMenuDefPath, "*.mnu"))
          {
            subMenu = parseMenuFile(file);

            if (subMenu == null)
            {
              // One unreadable menu file makes Init return false. Sub menus already added from
              // earlier files stay in the root.
              throw new FormatException("Failed to create a menu from file '" + file + "'");
            }
            
            mRootMenu.AddSubTree(subMenu);
          }

          retVal = true;
        }     

      }
      catch (ArgumentException e)
      {
        retVal = false;
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      catch (FormatException fe)
      {
        retVal = false;
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + fe.GetType() + " Message: " + fe.Message);
      }
      
      Logger.Log("CLI", "DEBUG", "Completed initializing the menus defined in '" + aMenuDefPath + "' Result: " + (retVal ? "SUCCESS" : "FAILED"));

      return retVal;
    }
    
    /// <summary>
    /// Validate the menus and routines.
    /// -	Calls Interpreter.FunctionExists() to ensure subroutines exist in the runtime
    /// -	Calls Interpreter.GetFunctionSearchPatternIds() to ensure the output match delegate names are defined within the subroutines of a particular routine.
    /// </summary>
    public bool Validate()
    {
      Boolean retVal = false;
      
      Logger.Log("CLI","DEBUG","Begin validating the CLI menus");
      
      retVal = validateMenu(mRootMenu);
      
      if (retVal)
      {
        // The current menu is set only after validation succeeds. Commands that use the current
        // menu need Validate to have succeeded first.
        mCurrentMenu = mRootMenu;
      }
      
      Logger.Log("CLI","INFO","Completed validating the CLI menus. Result: " + (retVal ? "SUCCESS" : "FAILED"));
      
      return retVal;
    }

    /// <summary>
    /// Sets the Cli variables map with the global vars defined in the Cli configuration file
    /// </summary>
    public Boolean SetGlobalVars(Dictionary<String, String> aVarMap)
    {
      Boolean retVal = false;
      
      Logger.Log("CLI", "DEBUG", "Begin setting global variable");
      
      foreach (var member in aVarMap)
      {
        // Global names are wrapped in double underscores. Example: SCRIPT_PATH becomes
        // __SCRIPT_PATH__, the name runscript reads.
        String tmpStr = "__" + member.Key + "__";
        mVarsMap[tmpStr] = member.Value;
        retVal = true;
      }

      Logger.Log("CLI", "INFO", "Completed setting global vars.  Result: SUCCESS");
      
      // Returns false when the map is empty, even though nothing failed.
      return retVal;
    }
    
    /// <summary>
    /// Begins command processing. The Cli config file must have specified a streamSource and menu path prior to this call.
    /// </summary>
    public void Start()
    {
      try
      {
        this.mHCmdProcessingThread = new Thread(this.cmdLoop);
        this.mHCmdProcessingThread.Name = "CommandProcessingThread";
        this.mHCmdProcessingThread.IsBackground = true;
        this.mHCmdProcessingThread.Start();

        // *** Wait for the command loop thread to initialize
        this.mHCmdProcessingReadyEvent.WaitOne();
        
        this.IsReady = true;
      }
      catch (ThreadInterruptedException te)
      {
        Logger.Log("CLI", "ERROR", te.GetType() + " EXCEPTION caught.  Message: " + te.Message);
      }
    }
    
    /// <summary>
    /// Stops command processing.
    /// </summary>
    public void Stop()
    {
      try
      {
        if (this.mHCmdProcessingThread != null)
        {
          // Interrupt only takes effect while the thread is blocked in a wait or sleep, not while
          // it reads a line, so the Join waits at most a second for the loop to end; a loop left in
          // its read is a background thread and does not keep the process alive.
          this.mHCmdProcessingThread.Interrupt();
          this.mHCmdProcessingThread.Join(1000);
          this.mHCmdProcessingThread = null;
          this.IsReady = false;
        }
      }
      catch (ThreadInterruptedException te)
      {
        Logger.Log("CLI", "ERROR", te.GetType() + " EXCEPTION caught.  Message: " + te.Message);
      }
      catch (ThreadStateException tse)
      {
        Logger.Log("CLI", "ERROR", tse.GetType() + " EXCEPTION caught.  Message: " + tse.Message);
      }
    }
    
    /// <summary>
    /// Runs a script. The Cli configuration file must have specified a streamSource and menu path prior to this call.
    /// </summary>        
    /// <param name="aScriptPath">The path to the script file</param>
    public Boolean RunScript(String aScriptPath)
    {
      Boolean retVal = false;

      try
      {
        if (File.Exists(aScriptPath))
        {
          using (FileStream fs = new FileStream(aScriptPath, FileMode.Open))
          {
            using (StreamReader sr = new StreamReader(fs))
            {
              Logger.Log("CLI", "INFO", "Begin running script '" + aScriptPath + "'");

              // *** Save the cli reader
              TextReader cliReader = this.mReader;

              this.mStreamSource = CliStreamSource.SCRIPT_FILE;
              this.mReader = sr;

              // *** Allow the cli to read from script file stream
              this.Start();

              // *** Wait for the cli to finish running the script
              this.WaitForExit();

              // *** Reset the cli reader
              this.mReader = cliReader;
              
              retVal = true;
            }
          }
        }
        else
        {
          Logger.Log("CLI", "ERROR", "Script '" + aScriptPath + "' does not exist");        
        }
      }
      catch (ArgumentException e)
      {
        aScriptPath = "";
        Logger.Log("Script", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      catch (IOException e)
      {
        aScriptPath = "";
        Logger.Log("Script", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }
      catch (FormatException e)
      {
        aScriptPath = "";
        Logger.Log("Script", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
      }

      return retVal;
    }
    
    /// <summary>
    /// Causes a run script operation to wait until the script has completed processing.
    /// </summary>
    public void WaitForExit()
    {
      try
      {
        this.mHCmdProcessingCompletedEvent.WaitOne();
      }
      catch (ObjectDisposedException ode)
      {
        Logger.Log("CLI", "ERROR", ode.GetType() + " EXCEPTION caught.  Message: " + ode.Message);
      }
      catch (InvalidOperationException ioe)
      {
        Logger.Log("CLI", "ERROR", ioe.GetType() + " EXCEPTION caught.  Message: " + ioe.Message);
      }
    }

    // *** Return information about the menu tree
    public Boolean MenuExists(String aPath)
    {
      if (this.GetMenu(aPath) == null)
      {
        return false;
      }

      return true;
    }
    
    public MenuTree<String> GetMenu(String aPath)
    {
      MenuTree<String> result = mCurrentMenu;
      
      // *** Need to parse the string to get sub menu but check for back reference menu operator (..) and skip empty array elements
      String[] menuArray = aPath.Split('/');
      
      foreach (String menuName in menuArray)
      {
        if (menuName.Length > 0)
        {
          if (menuName == "..")
          {
            result = result.Parent;
          }
          else
          {
            result = result.GetSubTree(menuName);
          }

          if (result == null)
          {
            break;
          }
        }
      }
      
      return result;
    }

    public Boolean RoutineExists(String aPath)
    {
      if (this.GetRoutine(aPath) == null)
      {
        return false;
      }

      return true;
    }

    // *** Return the routine if the supplied path is valid
    public Routine GetRoutine(String aPath)
    {
      Routine result = null;
      
      int lastPathSep = aPath.LastIndexOf('/');
      String menuPath = "";
      String routineName = "";
      MenuTree<String> menu = null;
      
      // A path with no '/' past the first character is treated as a routine name in the current
      // menu. "x/y" looks up routine y in sub menu x.
      if (lastPathSep <= 0)
      {
        // *** This is a top level call routine with no preceeding "/" character
        menu = mCurrentMenu;
        routineName = aPath;
      }
      else
      {
        // *** This is a call routine with a preceeding menu path
        menuPath = aPath.Substring(0, lastPathSep);
        menu = GetMenu(menuPath);
        routineName = aPath.Substring(lastPathSep + 1);
      }
      
      if (menu != null)
      {
        result = menu.GetRoutine(routineName);
      }
      
      return result;
    }
    
    public TextReader Reader
    {
      get
      {
        return mReader;
      }
      set
      {
        mReader = value;
      }
    }

    /// <summary>
    /// Process tags defined in the config file
    /// </summary>
    private Boolean setFields(String aCfgFilePath)
    {
      Boolean retVal = false;
      Boolean doParse = true;
      Boolean advanced = false;
      
      using (XmlReader reader = XmlReader.Create(aCfgFilePath))
      {
        try
        {
          // The version block is read first, on a separate reader over the same file, so $1, $2
          // and $3 in the welcome banner can be replaced with the release, interpreter and library
          // versions.
          if (setVersion(aCfgFilePath))
          {
            // *** Get to the root node
            reader.ReadToDescendant("cli");
            
            while (doParse && (advanced || reader.Read()))
            {
              advanced = false;
              switch (reader.NodeType)
              {
                case XmlNodeType.Element:

                  if (reader.Name == "promptAnchor")
                  {
                    mPromptAnchor = reader.ReadElementContentAsString();
                    advanced = true;
                    mPrompt = mPromptAnchor;
                  }
                  else if (reader.Name == "subPromptAnchor")
                  {
                    mSubPromptAnchor = reader.ReadElementContentAsString();
                    advanced = true;
                  }
                  else if (reader.Name == "maxHistory")
                  {
                    // maxHistory sets the List capacity, which addToHistory uses as its history
                    // limit.
                    mCmdHistory.Capacity = reader.ReadElementContentAsInt();
                    advanced = true;
                  }
                  else if (reader.Name == "streamSource")
                  {
                    // For "scriptfile", the caller must supply the reader.
                    retVal = setStreamSource(reader.ReadElementContentAsString());
                    advanced = true;
                    if (!retVal)
                    {
                      doParse = false;
                    }
                  }
                  else if (reader.Name == "welcomeBanner")
                  {
                    mWelcomeBanner = reader.ReadElementContentAsString();
                    advanced = true;
                    
                    mWelcomeBanner = mWelcomeBanner.Replace("$1",mVerRelease);
                    mWelcomeBanner = mWelcomeBanner.Replace("$2",mVerInterpreter);
                    mWelcomeBanner = mWelcomeBanner.Replace("$3",mVerLibrary);
                  }

                  break;

                case System.Xml.XmlNodeType.EndElement:

                  if (reader.Name == "cli")
                  {
                    doParse = false;
                    retVal = true;
                  }
                  break;
                // Any node type not listed below (for example an attribute or end-of-entity node)
                // aborts parsing with an XmlException that gives the line number.
                default:
                  
                  IXmlLineInfo lineInfo = (IXmlLineInfo)reader;
                  throw new XmlException("Unknown xml node type parsed in xml file '" + aCfgFilePath + "' at line number " + lineInfo.LineNumber);
  
                case System.Xml.XmlNodeType.Text:
                  break;

                case System.Xml.XmlNodeType.CDATA:
                  break;

                case System.Xml.XmlNodeType.EntityReference:
                  break;

                case System.Xml.XmlNodeType.ProcessingInstruction:
                  break;

                case System.Xml.XmlNodeType.Comment:
                  break;

                case System.Xml.XmlNodeType.Document:
                  break;

                case System.Xml.XmlNodeType.DocumentType:
                  break;

                case System.Xml.XmlNodeType.Whitespace:
                  break;

                case System.Xml.XmlNodeType.XmlDeclaration:
                  break;
              }
            }
          }
        }
        catch (System.IO.InvalidDataException uide)
        {
          Logger.Log("CLI", "FATAL", "EXCEPTION: " + uide.GetType() + " Message: " + uide.Message);
        }
        catch (XmlException xe)
        {
          Logger.Log("CLI", "FATAL", "EXCEPTION: " + xe.GetType() + " Message: " + xe.Message);
        }

      }

      return retVal;
    }
    
    // *** Set the cli version banner vars
    private Boolean setVersion(String aCfgFilePath)
    {
      Boolean retVal = false;
      Boolean doParse = true;
      Boolean advanced = false;
      
      using (XmlReader reader = XmlReader.Create(aCfgFilePath))
      {
        try
        {
          // *** Get to the root node
          reader.ReadToDescendant("version");
            
          while (doParse && (advanced || reader.Read()))
          {
            advanced = false;
            switch (reader.NodeType)
            {
              case XmlNodeType.Element:

                if (reader.Name == "release")
                {
                  mVerRelease = reader.ReadElementContentAsString();
                  advanced = true;
                }
                else if (reader.Name == "interpreter")
                {
                  mVerInterpreter = reader.ReadElementContentAsString();
                  advanced = true;
                }
                else if (reader.Name == "library")
                {
                  mVerLibrary = reader.ReadElementContentAsString();
                  advanced = true;
                }

                break;

              case System.Xml.XmlNodeType.EndElement:

                if (reader.Name == "version")
                {
                  doParse = false;
                  retVal = true;
                }
                break;
                
              default:
                
                IXmlLineInfo lineInfo = (IXmlLineInfo)reader;
                throw new XmlException("Unknown xml node type parsed in xml file '" + aCfgFilePath + "' at line number " + lineInfo.LineNumber);

              case System.Xml.XmlNodeType.Text:
                break;

              case System.Xml.XmlNodeType.CDATA:
                break;

              case System.Xml.XmlNodeType.EntityReference:
                break;

              case System.Xml.XmlNodeType.ProcessingInstruction:
                break;

              case System.Xml.XmlNodeType.Comment:
                break;

              case System.Xml.XmlNodeType.Document:
                break;

              case System.Xml.XmlNodeType.DocumentType:
                break;

              case System.Xml.XmlNodeType.Whitespace:
                break;

              case System.Xml.XmlNodeType.XmlDeclaration:
                break;
            }
          }
        }
        catch (System.IO.InvalidDataException uide)
        {
          Logger.Log("CLI", "FATAL", "EXCEPTION: " + uide.GetType() + " Message: " + uide.Message);
        }
        catch (XmlException xe)
        {
          Logger.Log("CLI", "FATAL", "EXCEPTION: " + xe.GetType() + " Message: " + xe.Message);
        }

      }

      return retVal;
    }
    
    // *** Assign the input stream to support operating off the console or scripts
    private Boolean setStreamSource(String aSource)
    {
      Boolean retVal = false;
      
      aSource = aSource.ToLower();
      
      if (aSource == "console")
      {
        mStreamSource = CliStreamSource.CONSOLE;
        // Console streams are wrapped as synchronized because the command loop runs on its own
        // thread.
        mReader = TextReader.Synchronized(Console.In);
        mWriter = TextWriter.Synchronized(Console.Out);   
        mError = TextWriter.Synchronized(Console.Error);   

        retVal = true;
      }
      else if (aSource == "scriptfile")
      {
        // *** NOTE: The cli input stream must be assigned by the caller
        mStreamSource = CliStreamSource.SCRIPT_FILE;
        mWriter = TextWriter.Synchronized(Console.Out);
        mError = TextWriter.Synchronized(Console.Error);

        retVal = true;
      }
      else
      {
        // An unknown source throws InvalidDataException, which setFields catches and logs, so Init
        // reports the config as not applied.
        throw new System.IO.InvalidDataException("Stream source '" + aSource + "' is not supported");
      }
      
      return retVal;
    }

    // *** Returns a menu tree representing a menuData/Cli menu definition file (*.mnu file)
    private MenuTree<String> parseMenuFile(String aMenuFilePath)
    {
      MenuTree<String> retSubMenu = null;
      
      Logger.Log("CLI", "DEBUG", "Begin parsing menu definition file '" + aMenuFilePath + "'");
      
      try
      {
        // *** Open the config file for reading
        using (XmlReader reader = XmlReader.Create(aMenuFilePath))
        {
          // *** Create the return MenuTree object
          String menuName = parseMenuName(reader);

          if (menuName == null)
          {
            // *** parseMenuName() will throw exceptions
            throw new InvalidOperationException("File '" + aMenuFilePath + "' is not a valid menu file");
          }

          retSubMenu = new MenuTree<String>(menuName);

          MenuTree<String> currentSubMenu = retSubMenu;
          
          while (reader.Read())
          {
            switch (reader.NodeType)
            {
              case XmlNodeType.Element:

                if (reader.Name == "submenu")
                {
                  // Nested submenu elements are tracked by moving down on a start tag and back up
                  // through Parent on the matching end tag.
                  currentSubMenu = currentSubMenu.AddSubTree(reader.GetAttribute("id"));

                  Logger.Log("CLI", "DEBUG", "Found sub menu '" + reader.GetAttribute("id") + "'");
                }
                else if (reader.Name == "routine")
                {
                  Routine routine = parseRoutine(reader);
                  
                  if (routine == null)
                  {
                    IXmlLineInfo lineInfo = (IXmlLineInfo)reader;
                    throw new FormatException("Failed to parse routine defined at line " + lineInfo.LineNumber);
                  }
                  currentSubMenu.AddRoutine(routine);
                }
                else
                {
                  Logger.Log("CLI", "WARN", "Unsupported element '" + reader.Name + "' found in file '" + aMenuFilePath + "'");
                }
                
                break;

              case System.Xml.XmlNodeType.EndElement:

                if (reader.Name == "submenu")
                {  
                  Logger.Log("CLI", "DEBUG", "Completed submenu element");
                  
                  currentSubMenu = currentSubMenu.Parent;
                }
                break;
                
              default:
                
                IXmlLineInfo lineInfo2 = (IXmlLineInfo)reader;
                throw new Exception("Unknown xml node type parsed in xml file '" + aMenuFilePath + "' at line number " + lineInfo2.LineNumber);

              case System.Xml.XmlNodeType.Text:
                break;

              case System.Xml.XmlNodeType.CDATA:
                break;

              case System.Xml.XmlNodeType.EntityReference:
                break;

              case System.Xml.XmlNodeType.ProcessingInstruction:
                break;

              case System.Xml.XmlNodeType.Comment:
                break;

              case System.Xml.XmlNodeType.Document:
                break;

              case System.Xml.XmlNodeType.DocumentType:
                break;

              case System.Xml.XmlNodeType.Whitespace:
                break;

              case System.Xml.XmlNodeType.XmlDeclaration:
                break;
            }
          }
        }
      }
      catch (XmlException xe)
      {
        retSubMenu = null;
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + xe.GetType() + " Message: " + xe.Message);
      }
      catch (FormatException fe)
      {
        retSubMenu = null;
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + fe.GetType() + " Message: " + fe.Message);
      }
      catch (InvalidOperationException ioe)
      {
        retSubMenu = null;
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + ioe.GetType() + " Message: " + ioe.Message);
      }
      catch (ArgumentException ae)
      {
        retSubMenu = null;
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + ae.GetType() + " Message: " + ae.Message);
      }

      if (retSubMenu == null)
      {
        Logger.Log("CLI", "ERROR", "Failed creating menu tree from cfg files found in '"+ aMenuFilePath + "'");
      }

      return retSubMenu;
    }
    
    // *** Returns the menu name for the menuData file being parsed
    private String parseMenuName(XmlReader aXmlReader)
    {
      String retMenuName = null;

      // The reader is moved onto the menu element here, and the loop in parseMenuFile continues
      // reading from that point.
      if (!aXmlReader.ReadToDescendant("menu"))
      {
        throw new FormatException("Root element 'menu' not found in xml document");
      }

      retMenuName = aXmlReader.GetAttribute("id");
      
      if (retMenuName == null || retMenuName == "")
      {
       throw new FormatException("Root element 'menu' does not have an id attribute assigned");
      }

      return retMenuName;
    }

    // *** NOTE: This method assumes the reader is pointing to a routine element in the XmlReader
    private Routine parseRoutine(XmlReader aXmlReader)
    {
      Routine retRoutine = null;
      Boolean doParse = true;
      String routineId = null;

      if (aXmlReader.Name != "routine" || aXmlReader.GetAttribute("id") == null)
      {
        throw new InvalidOperationException("XmlReader not set to a valid 'routine' element");
      }
      routineId = aXmlReader.GetAttribute("id");

      Logger.Log("CLI", "DEBUG", "Found routine '" + routineId + "'");

      // *** Parse the routine meta data
      retRoutine = new Routine(routineId);
      
      while (doParse && aXmlReader.Read())
      {
        switch (aXmlReader.NodeType)
        {
          case System.Xml.XmlNodeType.Element:

            if (aXmlReader.Name == "params")
            {
              retRoutine.AddParams(parseParams(aXmlReader));
            }
            else if (aXmlReader.Name == "help")
            {
              retRoutine.AddHelp(parseHelp(aXmlReader));
            }
            else if (aXmlReader.Name == "executionQueue")
            {
              if (!parseExecutionQueue(aXmlReader, ref retRoutine))
              {
                throw new FormatException("Failed parsing routine '" + routineId + "'");
              }
            }
            else
            {
              throw new FormatException("Unsupported element '" + aXmlReader.Name + "' found in routine '" + routineId + "' of xml document '" + aXmlReader.BaseURI + "'");
            }
            break;

          case System.Xml.XmlNodeType.EndElement:

            if (aXmlReader.Name == "routine")
            {
              Logger.Log("CLI", "DEBUG", "Completed parsing routine '" + routineId + "' element");

              doParse = false;
            }
            break;
            
          default:
            
            IXmlLineInfo lineInfo = (IXmlLineInfo)aXmlReader;
            throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + lineInfo.LineNumber);

          case System.Xml.XmlNodeType.Text:
            break;

          case System.Xml.XmlNodeType.CDATA:
            break;

          case System.Xml.XmlNodeType.EntityReference:
            break;

          case System.Xml.XmlNodeType.ProcessingInstruction:
            break;

          case System.Xml.XmlNodeType.Comment:
            break;

          case System.Xml.XmlNodeType.Document:
            break;

          case System.Xml.XmlNodeType.DocumentType:
            break;

          case System.Xml.XmlNodeType.Whitespace:
            break;

          case System.Xml.XmlNodeType.XmlDeclaration:
            break;
        }
      }
      
      return retRoutine;
    }

    // *** Returns a list of routine params
    private List<Param> parseParams(XmlReader aXmlReader)
    {
      List<Param> paramList = null;
      Boolean doParse = true;

      if (aXmlReader.Name != "params")
      {
        throw new InvalidOperationException("XmlReader not set to a valid 'params' element");
      }

      Logger.Log("CLI", "DEBUG", "Parsing Params");

      paramList = new List<Param>();
      
      while (doParse && aXmlReader.Read())
      {
        switch (aXmlReader.NodeType)
        {
          case System.Xml.XmlNodeType.Element:

            if (aXmlReader.Name == "param")
            {
              Logger.Log("CLI", "DEBUG", "Found arg '" + aXmlReader.GetAttribute("id") + "'");
              paramList.Add(new Param(aXmlReader.GetAttribute("id"), aXmlReader.GetAttribute("type"), aXmlReader.GetAttribute("defaultValue")));
            }
            else
            {
              throw new XmlException("Unsupported element '" + aXmlReader.Name + "' found in args element of xml document '" + aXmlReader.BaseURI + "'");
            }

            break;

          case System.Xml.XmlNodeType.EndElement:

            if (aXmlReader.Name == "params")
            {
              Logger.Log("CLI", "DEBUG", "Completed parsing params");

              doParse = false;
            }
            break;
            
          default:
            
            IXmlLineInfo lineInfo = (IXmlLineInfo)aXmlReader;
            throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + lineInfo.LineNumber);

          case System.Xml.XmlNodeType.Text:
            break;

          case System.Xml.XmlNodeType.CDATA:
            break;

          case System.Xml.XmlNodeType.EntityReference:
            break;

          case System.Xml.XmlNodeType.ProcessingInstruction:
            break;

          case System.Xml.XmlNodeType.Comment:
            break;

          case System.Xml.XmlNodeType.Document:
            break;

          case System.Xml.XmlNodeType.DocumentType:
            break;

          case System.Xml.XmlNodeType.Whitespace:
            break;

          case System.Xml.XmlNodeType.XmlDeclaration:
            break;
        }
      }
      
      return paramList;
    }
    
    // *** Returns the value of a help navigation element
    private static RoutineHelp parseHelp(XmlReader aXmlReader)
    {
      RoutineHelp retHelp = new RoutineHelp("", "");
      Boolean doParse = true;

      if (aXmlReader.Name != "help")
      {
        throw new InvalidOperationException("XmlReader not set to a valid 'help' element");
      }

      Logger.Log("CLI", "DEBUG", "Parsing help");
      
      while (doParse && aXmlReader.Read())
      {
        switch (aXmlReader.NodeType)
        {
          case System.Xml.XmlNodeType.Element:

            if (aXmlReader.Name == "summary")
            {
              retHelp.Summary = aXmlReader.ReadElementContentAsString();
            }
            else if (aXmlReader.Name == "doc")
            {
              retHelp.Doc = aXmlReader.ReadElementContentAsString();
            }
            else
            {
              throw new XmlException("Unsupported element '" + aXmlReader.Name + "' found in help element of xml document '" + aXmlReader.BaseURI + "'");
            }

            break;

          case System.Xml.XmlNodeType.EndElement:

            if (aXmlReader.Name == "help")
            {
              Logger.Log("CLI", "DEBUG", "Completed parsing help element");

              doParse = false;
            }
            break;
            
          default:
            
            IXmlLineInfo lineInfo = (IXmlLineInfo)aXmlReader;
            throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + lineInfo.LineNumber);
           
          case System.Xml.XmlNodeType.Text:
            break;

          case System.Xml.XmlNodeType.CDATA:
            break;

          case System.Xml.XmlNodeType.EntityReference:
            break;

          case System.Xml.XmlNodeType.ProcessingInstruction:
            break;

          case System.Xml.XmlNodeType.Comment:
            break;

          case System.Xml.XmlNodeType.Document:
            break;

          case System.Xml.XmlNodeType.DocumentType:
            break;

          case System.Xml.XmlNodeType.Whitespace:
            break;

          case System.Xml.XmlNodeType.XmlDeclaration:
            break;
        }
      }
      
      return retHelp;
    }
    
    // *** Parses the sub routine element, mutator on the aRouting reference argument
    private static Boolean parseExecutionQueue(XmlReader aXmlReader, ref Routine aRoutine)
    {
      Boolean retVal = false;
      Boolean doParse = true;

      if (aXmlReader.Name != "executionQueue")
      {
        throw new InvalidOperationException("XmlReader not set to a valid 'executionQueue' element");
      }

      Logger.Log("CLI", "DEBUG", "Parsing executionQueue");
      
      while (doParse && aXmlReader.Read())
      {
        switch (aXmlReader.NodeType)
        {
          case System.Xml.XmlNodeType.Element:
            
            if (aXmlReader.Name == "subRoutine")
            {
              // *** attribute: id
              String subRoutineId = aXmlReader.GetAttribute("id");

              if (subRoutineId == null)
              {
                throw new XmlException("subRoutine element missing mandatory 'id' attribute");
              }
              
              Logger.Log("CLI", "DEBUG", "Found sub-routine '" + subRoutineId + "'");
              
              SubRoutine subRoutine = new SubRoutine(subRoutineId);
              // Sub routine arguments are the element text split on any whitespace, including line
              // breaks. Tokens with no word character, such as empty pieces, are dropped.
              String[] tmpParams = System.Text.RegularExpressions.Regex.Split(aXmlReader.ReadElementContentAsString(), @"\s+");
              
              foreach (String routineParam in tmpParams)
              {
                // *** Check for whitespace across line breaks
                if (System.Text.RegularExpressions.Regex.IsMatch(routineParam, @"\w+"))
                {
                  Logger.Log("CLI", "DEBUG", "Enqueueing arg '" + routineParam + "'");
                  
                  subRoutine.AddArg(routineParam);
                }
              }
              
              aRoutine.AddSubRoutine(subRoutine);
            }
            else if (aXmlReader.Name == "output")
            {
              // *** attribut id is the match delegate value returned from user code
              String outputId = aXmlReader.GetAttribute("id");
              
              // element content is the cli output alias
              String outputVarAlias = aXmlReader.ReadElementContentAsString();

              if (outputId == null)
              {
                throw new XmlException("output element missing mandatory 'id' attribute");
              }              
              
              Logger.Log("CLI","DEBUG","Found output '" + outputId + "' subroutine output id '" + outputVarAlias);
              
              // The id is the library match id and the element text is the alias it is shown and
              // stored under. AddOutput receives them in that order.
              aRoutine.AddOutput(outputId, outputVarAlias);
            }
            else
            {
              throw new XmlException("Unsupported element '" + aXmlReader.Name + "' found in executionQueue element of xml document '" + aXmlReader.BaseURI + "'");            
            }
            break;

          case System.Xml.XmlNodeType.EndElement:

            if (aXmlReader.Name == "executionQueue")
            {
              Logger.Log("CLI", "DEBUG", "Completed parsing executionQueue element");

              doParse = false;
              retVal = true;
            }
            break;
            
          default:
            
            IXmlLineInfo lineInfo = (IXmlLineInfo)aXmlReader;
            throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + lineInfo.LineNumber);

          case System.Xml.XmlNodeType.Text:
            break;

          case System.Xml.XmlNodeType.CDATA:
            break;

          case System.Xml.XmlNodeType.EntityReference:
            break;

          case System.Xml.XmlNodeType.ProcessingInstruction:
            break;

          case System.Xml.XmlNodeType.Comment:
            break;

          case System.Xml.XmlNodeType.Document:
            break;

          case System.Xml.XmlNodeType.DocumentType:
            break;

          case System.Xml.XmlNodeType.Whitespace:
            break;

          case System.Xml.XmlNodeType.XmlDeclaration:
            break;
        }
      }

      return retVal;
    }
    
    // *** Validates the menu and all of its sub menus
    private static Boolean validateMenu(MenuTree<String> aMenu)
    {
      Boolean retVal = true;
      
      if (aMenu == null)
      {
        throw new ArgumentNullException("Menu argument is null");
      }
      
      // *** Validate the local routines
      retVal = validateRoutines(aMenu);
      
      // *** Only proceed down the menu tree if the current path was valid
      if (retVal)
      {
        // Depth-first: the menu's own routines are checked before its children, and the first
        // failure stops the whole walk.
        foreach (MenuTree<String> subMenu in aMenu.Children.Values)
        {
          retVal = validateMenu(subMenu);
          if (!retVal)
          {
            break;
          }
        }
      }
      
      return retVal;
    }
    
    // *** Ensure the subroutines and output match delegates are defined in the interpreter as functions
    private static Boolean validateRoutines(MenuTree<String> aMenu)
    {
      Boolean retVal = true;
           
      if (aMenu == null)
      {
        throw new ArgumentNullException("Menu argument is null");
      }

      String[] routineIdArray = aMenu.Routines.Keys.ToArray();
      
		List<String> functionIds;

      foreach (String routineId in routineIdArray)
      {
        if (!retVal)
        {
          break;
        }
        
        functionIds = new List<String>();
        // *** Verify the sub routines
				foreach (SubRoutine subRoutine in aMenu.Routines[routineId].SubRoutines)
        {
          // *** Verify the sub routine is a defined function in the library
          if (!Interpreter.FunctionExists(subRoutine.Id))
          {
            Logger.Log("CLI", "ERROR", "SubRoutine '" + subRoutine.Id + "' not defined in library");
            retVal = false;
            break;
          }
          
          // *** Save the function search pattern ids in a list for validating the output match delegate names in the subsequent operation
          functionIds.AddRange(Interpreter.GetFunctionSearchPatternIds(subRoutine.Id));
        }

        // ** Verify the match delegate method names are in the list of defined function ids.
        if (retVal)
        {
					foreach (KeyValuePair<String, String> matchPair in aMenu.Routines[routineId].Output)
          {
            if (!functionIds.Contains(matchPair.Value))
            {
              Logger.Log("CLI", "ERROR", "Output id '" + matchPair.Key + "' value '" + matchPair.Value + "' not found as a defined search pattern in the defined subroutines");
              retVal = false;
              break;
            }
          }
        }
      }
      
      return retVal;
    }

    /// <summary>
    /// Sets the new input stream
    /// </summary>
    public void SetReader(TextReader aReader)
    {
      // A reader set here is synchronized, unlike one assigned through the Reader property.
      mReader = TextReader.Synchronized(aReader);
    }

    /// <summary>
    /// The main processing loop of the CLI.  
    /// NOTE: all output to the cli must be done via property Writer to ensure the Console.In and Console.Out objects are synchronized with the writeline and read calls
    /// </summary>
    public void cmdLoop()
    {
      // *** Create a command processing state
      ExitInfo exitData = null;
      String inputLine = "";
      Command cmdData = null;
      
      try
      {
        // *** Signal the Cli init is complete
        this.mHCmdProcessingReadyEvent.Set();
        this.mIsReady = true;
        
        // *** Add a welcome banner to the cli
        write(mWelcomeBanner, true);

        while (true)
        {
          // In script mode the menu prompt is not written, so script output does not interleave
          // with prompt text.
          if (mStreamSource == CliStreamSource.CONSOLE)
          {
            // *** If running script, we never send the menuprompt = mPrompt
            write(mPrompt, false);
          }
          
          inputLine = read();
          
          // A null line means the reader reached end of stream, which ends the loop. An empty line
          // is just skipped.
          if (inputLine != null)
          {
            if (inputLine.Length > 0)
            {
              Logger.Log("CLI", "DEBUG", "Parsing command '" + inputLine + "'");
              
              // *** Attempt to create the command object based on the input line contents
              cmdData = Command.Parse(inputLine);
              
              if (cmdData != null)
              {
                // *** Echo the command to the console if enabled
                if (mDoEcho)
                {
                  write(inputLine, true);
                }
                
                // *** Replace any variables in the arguments
                exitData = null;
                for (int i = 0; exitData == null && i < cmdData.ArgList.Count; i++)
                {
                  // *** Look for 'text' enclosed arguments
                  if (cmdData.ArgList[i].StartsWith("'") && cmdData.ArgList[i].EndsWith("'"))
                  {
                    String parsedStr = cmdData.ArgList[i].Substring(1, cmdData.ArgList[i].Length-2);
                    
                    // *** NOTE: Only supporting one variable per word and variable must be surrounded by whitespaces
                    foreach (String member in parsedStr.Split(' '))
                    {
                      // *** Replace any variables in the parsedStr
                      Match matchMember = Regex.Match(member, @"\$[\*\w]+");
                      if (matchMember.Success)
                      {
                        // *** Strip off the variable notation
                        String varName = matchMember.Value.Substring(1);

                        // *** Check if the variable exists
                        if (!mVarsMap.ContainsKey(varName))
                        {
                          // An undefined variable inside a quoted argument fails this command
                          // only, and the command is not run.
                          exitData = new ExitInfo(ReturnCode.FAILED);
                          exitData.AddError("Variable '" + member + "' not defined");
                          break;
                        }

                        // *** Replace all occurances of the variable reference with its value
                        parsedStr = parsedStr.Replace(matchMember.Value, mVarsMap[varName]);
                      }
                    }
                    
                    cmdData.ArgList[i] = parsedStr;
                  }
                }
                
                if (exitData == null)
                {
                  exitData = executeCmd(ref cmdData);
                }
                
                // *** Write the results of the command
                outputResult(exitData);
                
                // *** Echo a newline 
                // *** STREAM_SOURCE_TYPE = CONSOLE
                if (mStreamSource == CliStreamSource.CONSOLE)
                {
                  write(Environment.NewLine, false);
                }
                
                // *** Check for error code
                if (exitData.Code == ReturnCode.EXIT)
                {
                  // *** exit command has been issued
                  break;    // ** Exit clause of while loop
                }
                else if (exitData.Code == ReturnCode.FATAL || 
                     mStreamSource == CliStreamSource.SCRIPT_FILE && exitData.Code < ReturnCode.SUCCESS)
                {
                  // *** STREAM_SOURCE_TYPE = SCRIPT_FILE
                  // *** Exit handler for script to prevent running subsequent cmds until user selects to proceed
                
                  if (doProceed_UserPoll().Code == ReturnCode.EXIT)
                  {
                    // *** Allow the user to exit the script
                    break;
                  }
                }
              }
            }
          }
          else
          {
            // *** End of the input stream
            break;
          }
        }   // *** while
      }
      catch (FormatException fe)
      {
        Logger.Log("CLI", "ERROR", fe.GetType() + " EXCEPTION caught.  Message: " + fe.Message);
      }
      catch (ArgumentException e)
      {
        Logger.Log("CLI", "ERROR", e.GetType() + " EXCEPTION caught.  Message: " + e.Message);
      }
      
      // *** Script has reached an exit condition
      this.mHCmdProcessingCompletedEvent.Set();
    }

    /// <summary>
    /// Runs a command.
    /// </summary>
    /// <param name="aCmdData">The command data container.</param>
    private ExitInfo executeCmd(ref Command aCmdData)
    {
      ExitInfo retData = new ExitInfo(ReturnCode.NOT_SUPPORTED);
      
      if (aCmdData == null)
      {
        throw new ArgumentNullException("Command argument is null");
      }
      
      // *** Check if the routine path is a variable reference
      if (aCmdData.Path.StartsWith("$"))
      {
        String varName = aCmdData.Path.Substring(1);
        
        if (!mVarsMap.ContainsKey(varName))
        {
          retData.Code= ReturnCode.FATAL;
          retData.AddError("Variable '" + aCmdData.Path + "' is not defined");
        }
        else
        {
          List<String> argList = aCmdData.ArgList;
          aCmdData = Command.Parse(mVarsMap[varName]);
          aCmdData.AddArgs(argList);
        }
      }
      else if (aCmdData.Path.StartsWith("&"))
      {
        String varName = aCmdData.Path.Substring(1);
        
        // *** Run the command reference only if the variable of the same name is defined
        if (mVarsMap.ContainsKey(varName))
        {
          if (mCmdRefMap.ContainsKey(varName))
          {
            aCmdData.Path = mCmdRefMap[varName];
            aCmdData.Name = mCmdRefMap[varName];
          }
          else
          {
            retData.Code = ReturnCode.FATAL;
            retData.AddError("Command reference'" + aCmdData.Path + "' is not defined");          
          }
        }
        else
        {
          // *** Default to a "noop" operation
          aCmdData.Path = "noop";
          aCmdData.Name = "noop";
        }
      }
      

      // FATAL at this point can only come from an unresolved $ variable or & reference above, so
      // dispatch is skipped for those.
      if (retData.Code != ReturnCode.FATAL)
      {
        // *** Determine if the call path is cli or routine based
        switch (aCmdData.Name.ToLower())
        {
          // ******************* List Folder Command ***********************
          case "dir":
          case "ls":
            retData = doListDirContents(aCmdData);
            break;
          // *************************** cd ****************************
          case "cd":
            retData = doChangeDir(aCmdData);
            break;
          
          // *** Cli variables
          case "setvar":
            retData = doSetVariable(aCmdData);
            break;
          case "getvar":
            retData = doGetVariable(aCmdData);
            break;
          case "setcmdref":
            retData = doSetCmdRef(aCmdData);
            break;
          case "getcmdref":
            retData = doGetCmdRef(aCmdData);
            break;
          case "clearvar":
            retData = doClearVariable(aCmdData);
            break;
            
          // *** Cli commands
          // ******************************** help ******************************
          case "help":
            retData = doHelp(aCmdData);
            break;

          // ************************* history ******************************
          case "history":
            retData = doPrintHistory();
            break;

          // *** ! or !! <historyIndex>
          case "!":
          case "!!":
            retData = doExecuteHistoryCmd(aCmdData);
            break;
            
          // ***************************** sendmessage ******************************
          case "sendmessage":
            retData = doSendMessage(aCmdData);
            break;
            
          // ******************* setEcho ON/OFF ****************************          
          case "setecho":
            retData = doSetEcho(aCmdData);
            break;
            
          // **************** setExeMode PRODUCTION|TEST *************************
          case "setexemode":
            retData = doSetExeMode(aCmdData);
            break;
            
          // ************************* tee ******************************
        case "tee":
            retData = doTee(aCmdData);
            break;
            
          // ************************* pause ******************************
				case "pause":
            retData = doPause(aCmdData);
            break;
		
	      // ************************* version ******************************
				case "version":
            retData = doGetVersion(aCmdData);
            break;
            
          // *** Asks the user whether to continue the script
          case "proceed?":
            retData = doProceed_UserPoll();
            break;
            
          case "runscript":
            retData = doRunScript(aCmdData);
            break;
          
          case "runscript?":
            retData = doRunScript_UserPoll(aCmdData);
            break;
          
          case "usercredentials?":
            retData = doUserCredentials_UserPoll(aCmdData);
            break;
            
          case "getuserinput?":
            retData = doGetUserResponse_UserPoll(aCmdData);
            break;

          case "noop":
            // *** Allow the operator to test CLI writes and add comments to scripts
            retData.Code = ReturnCode.SUCCESS;
            break;
            
          case "quit":
          case "exit":
          case "bye":
            retData.Code = ReturnCode.EXIT;
            break;
            
          // Anything that is not a built-in name is looked up as a routine path relative to the
          // current menu. Arguments are resolved and prompted first, and the routine runs only if
          // that step succeeded.
          default:
            if (RoutineExists(aCmdData.Path))
            {
              // *** Execute a routine
              retData = setRoutineArgs(ref aCmdData);
            
              if (retData.Code != ReturnCode.SUCCESS)
              {
                break;
              }
           
              retData = doRoutine(aCmdData);
            }
            else
            {
              retData.Code = ReturnCode.NOT_SUPPORTED;
              retData.AddError("Command '" + aCmdData.Path + "' is not supported");  
            }
            break;
        }
      }
      
      // *** Update the command history
      if (retData.Code != ReturnCode.UNKNOWN)
      {
        addToHistory(aCmdData);
      }
      
      Logger.Log("CLI", "DEBUG", "Finished command '" + aCmdData.Path + "' result '" + retData.Code + "'");

      return retData;
    }

    /// Put the call command in the call history
    private void addToHistory(Command aCmd)
    {
      // *** Serialize the command data container
      String cmdStr = aCmd.Path;
      
      // *** Do not save history type commands
      if (cmdStr.StartsWith("!") || cmdStr.ToLower() == "history")
      {
        return;
      }
      
      foreach (String member in aCmd.ArgList)
      {
        cmdStr += " " + member;
      }
      
      // *** Is command already in call history
      if (!mCmdHistory.Contains(cmdStr))
      {
        // *** Remove previous call if at capacity
        if (mCmdHistory.Count > 0 && mCmdHistory.Count == mCmdHistory.Capacity)
        {
          mCmdHistory.RemoveAt(mCmdHistory.Count - 1);
        }
      }
      else
      {
        // *** Remove the duplicate cmd from the history
        int index = mCmdHistory.IndexOf(cmdStr);
        mCmdHistory.RemoveAt(index);
      }
      
      // *** Write the newest command to the front of the view as the most recent executed
      mCmdHistory.Insert(0, cmdStr);
    }

    // *** Format the Cli output based on the return code
    private void outputResult(ExitInfo aExitData)
    {
      // Codes below SUCCESS count as failure, and only the code and error lines are shown. Output
      // lines are not printed in that case.
      if (aExitData.Code < ReturnCode.SUCCESS)
      {
        // *** Failed results go to error buffer
        write("  RESULT: " + aExitData.Code, true);
        write("  ERROR: " + String.Join("\n", aExitData.StdErr.ToArray()), true);
   
        return;
      }

      // When a routine produced named matches, those are shown instead of the plain output lines.
      if (aExitData.Matches.Count > 0)
      {
        foreach (KeyValuePair<String, String> m in aExitData.Matches)
        {
          write(m.Key + "\t'" + m.Value + "'", true);
        }
      }
      else
      {
        // *** Success and no variables go to normal output buffer
        foreach (String member in aExitData.StdOut)
        {
          write(member, true);
        }
      }
    }
    
    // *** Query the subroutine output
    private void setOutputVarsFromSubRoutine(Routine aRoutine, ExitInfo aExitData)
    {
      if (aExitData.Code == ReturnCode.SUCCESS && aRoutine.Output.Count > 0 && aExitData.Matches.Count() > 0)
      {
        // *** Get a snapshot of the subRoutine output mapping
        var outputDelegate = aRoutine.Output;
        
        foreach (KeyValuePair<String, String> exitMatch in aExitData.Matches)
        {
          foreach (KeyValuePair<String, String> outputPair in outputDelegate)
          {
            if (exitMatch.Key == outputPair.Value)
            {
              // *** Found a variable we should set
              Command cmd = new Command("setvar");
              // This goes through doSetVariable, so the value is parsed the same way as an
              // operator's "setvar $alias = value", and an existing variable is overwritten with a
              // warning.
              cmd.AddArgs("$" + outputPair.Key, "=", exitMatch.Value);
              this.doSetVariable(cmd);
            }
          }
        }
      }
    }
    
    // *** Navigates to a menu and executes the routine
    private ExitInfo doRoutine(Command aCmdData)
    {
      ExitInfo retData = new ExitInfo(ReturnCode.FATAL);
      Routine routine = null;
      String invoke = "";
      String retStr = "";
      
      try
      {
        routine = GetRoutine(aCmdData.Path);
  
         // *** Run the routine subroutine queue
        foreach (SubRoutine subRoutine in routine.SubRoutines)
        {
          EnterInfo enterData = new EnterInfo(subRoutine.Id);
          
          // *** Verify the number of required constructed call argument match the number of function params
          List<Param> subRoutineParamList = Interpreter.GetFunctionParams(subRoutine.Id);

          // *** Verify the function expected variables (child arguments excluding default args) against the parent routing's argument list
          Int32 tmpChildArgs = subRoutineParamList.Count;
          foreach (Param funcParam in subRoutineParamList)
          {
            if (funcParam.DefaultValue.Length > 0)
            {
              tmpChildArgs--;
            }
          }
          
          // *** Check that enough sub routine args were supplied for the required function params
          if (tmpChildArgs > subRoutine.ArgList.Count)
          {
            throw new FormatException("Subroutine '" + subRoutine.Id + "' has a mismatched number of supplied sub routine params vs expected function params");
          }
          
          if (subRoutineParamList.Count > 0)
          {
            // *** Map each function param to the routine argument named by the sub routine
            for (int index = 0; index < subRoutineParamList.Count && index < subRoutine.ArgList.Count; index++)
            {
              for (int argIndex = 0; argIndex < routine.Params.Count; argIndex++)
              {
                if (routine.Params[argIndex].Id == subRoutine.ArgList[index])
                {
                  // *** Parse the parent argument values for cli/libary mapped var query tokens and replace them with variable values
                  String argValue = aCmdData.ArgList[argIndex];
                  
                  // *** Do not confuse this with the substitute routing call arguments wrapped in dollar signs
                  MatchCollection libMaps = Regex.Matches(argValue, @"\$\w+\$");
                  if (libMaps.Count > 0)
                  {
                    foreach (Match libMap in libMaps)
                    {
                      // *** Strip off the variable notation
                      String libMapId = libMap.Value.Replace("$", "");
                
                      // *** Check if the variable exists
                      if (mVarsMap.ContainsKey(libMapId))
                      {
                        argValue = argValue.Replace(libMap.Value, mVarsMap[libMapId]);
                        break;
                      }
                    }
                  }
                  
                  // *** Check for script keywords
                  if (LibUtils.IsLibKeyWord(argValue))
                  {
                    // *** Replace the keyword alias with the library equivalent value
                    argValue = LibUtils.LibKeyWordToStrValue(argValue);
                  }
                  
                  // ** Arg name is the name of the function param.  Value is the actual value of the arg
                  enterData.AddVar(new Variable(subRoutineParamList[index].Id, argValue, true));
                  
                  break;
                }
              }
            }
          }

          // *** Send the query to the library
          invoke = enterData.Serialize();
          Logger.Log("CLI", "INFO", "Sending invocation '" + invoke + "'");
          
          // In TEST mode the invocation is only checked by the interpreter, not run. This lets
          // menus be exercised without a loaded library.
          if (mExecutionMode == CLiExeMode.TEST)
          {
            retStr = Interpreter.IsValidInvoke(invoke);
          }
          else
          {
            retStr = Interpreter.Invoke(invoke);
          }
      
          ExitInfo exitData = ExitInfo.DeSerialize(retStr);
          retData.Code = exitData.Code;
          // Output and errors from every subroutine that ran are collected into one result, in
          // execution order.
          retData.AddOutput(exitData.StdOut.ToArray());
          retData.AddError(exitData.StdErr.ToArray());
          

          if (retData.Code != ReturnCode.SUCCESS)
          {
            // *** Abort processing
            break;
          }
          
          // *** Query the subroutine output data for match delegates
          setOutputVarsFromSubRoutine(routine, exitData);

          // Match ids from the library are renamed to their output aliases for display. The first
          // alias mapped to each id wins.
          foreach (KeyValuePair<String, String> match in exitData.Matches)
          {
            foreach (KeyValuePair<String, String> outputPair in routine.Output)
            {
              if (match.Key == outputPair.Value)
              {
                // *** Match found add the output variable key and return data json value
                retData.AddMatch(outputPair.Key, match.Value);
                break;
              }
            }
          }
        }
      }
      catch (FormatException fe)
      {
        // *** NOTE: This is a driver internal error
        retData = new ExitInfo(ReturnCode.FATAL);
        retData.AddError(fe.Message);
        Logger.Log("CLI", "ERROR", "EXCEPTION: " + fe.GetType() + " Message: " + fe.Message);
      }
      
      return retData;
     }

    // *** replace parameter ids with variable values from the invoker if they are there and gather non positional params
    private ExitInfo setRoutineArgs(ref Command aCmdData)
    {
      ExitInfo retData = new ExitInfo(ReturnCode.SUCCESS);

      Routine routine = GetRoutine(aCmdData.Path);

      // Arguments are positional: command argument i fills routine param i. More arguments than
      // params is rejected, fewer are filled from defaults or prompts.
      List<Param> modelParamList = routine.Params;
      List<String> cmdParamList = new List<String>(aCmdData.ArgList);
      
      // *** Clear the argument list and store it in cmdParamList
      aCmdData.ArgList.Clear();
      
      // ***  verify the uses supplied correct number of arguments        
      if (modelParamList.Count < cmdParamList.Count)
      {
        retData.Code = ReturnCode.FAILED;
        retData.AddError("There were more arguments passed than supported for command '" + aCmdData.Path + "'");
      }
      else
      {
        // *** Save the previous argument values for default value re-assignment
        Dictionary<String,String> argHashTable = new Dictionary<String,String>();
      
        // *** for each arg contained in the routine, get the user supplied argument (either value or Cash variable name) 
        // *** or prompt the user for the arguement
        for (int index = 0; index < modelParamList.Count; index++)
        {
          // *** Check if the command supplied a value for this param
          if (cmdParamList.Count > index)
          {
            if (cmdParamList[index].StartsWith("$"))
            {
              // *** Parse from Cash variable call
              String varName = cmdParamList[index].Substring(1);

              if (mVarsMap.ContainsKey(varName))
              {
                // *** Replace the variable reference with the value
                cmdParamList[index] = mVarsMap[varName];
              }
              else
              {
                // An undefined $ argument is only reported. The raw "$name" text stays as the
                // value and is then checked by IsValidValue below, which may prompt for a new
                // value.
                write("Variable '" + cmdParamList[index] + "' is not defined", true);
              }
            }
          }
          else if (cmdParamList.Count < index + 1)
          {
            // *** No argument supplied, use the default value
            String defaultValue = modelParamList[index].DefaultValue;
            
            if (!String.IsNullOrEmpty(defaultValue))
            {
              MatchCollection libMaps = Regex.Matches(defaultValue, @"\$\w+\$");
              
              if (libMaps.Count > 0)
              {
                // *** 1)  Check the arg hash
                foreach (Match libMap in libMaps)
                {
                  // *** Strip off the variable notation
                  String libMapId = libMap.Value.Replace("$", "");

                  // Lookup order for a $id$ token is: earlier params of this call first, then the
                  // variables map, then the routine's output aliases.
                  if (argHashTable.ContainsKey(libMapId))
                  {
                    defaultValue = defaultValue.Replace(libMap.Value, argHashTable[libMapId]);
                  }
                  else
                  {
                    // *** 2)  Check the variables map
                    if (mVarsMap.ContainsKey(libMapId))
                    {
                      // When the token is found in the variables map, the whole default becomes
                      // that variable's value rather than substituting just the token.
                      defaultValue = mVarsMap[libMapId];
                    }
                    // *** 3)  Check for a output match delegate that may set the value at runtime
                    else
                    {
                      Boolean bMatchFound = false;
                      
                      foreach (KeyValuePair<String, String> match in routine.Output)
                      {
                        if (match.Key == libMapId)
                        {
                          Logger.Log("CLI", "WARNING", "Setting param '" + libMapId + "' based on runtime output");

                          bMatchFound = true;
                          break;
                        }
                      }
                      
                      // A token that only an output alias can supply has no value yet, so the
                      // default is left as is. A token found nowhere clears the default to "".
                      if (!bMatchFound)
                      {
                        // *** Set the default value to a non-null string since this condition could be dependendt on a runtime match
                        defaultValue = "";
                      }
                    }
                  }
                }
              }
              else if (defaultValue.StartsWith("$"))
              {
                // *** This default value is standalone so its value either lies within the variables map, or will be populated at runtime
                // *** 1)  Check the variables map
                String libMapId = defaultValue.Substring(1);
                if (mVarsMap.ContainsKey(libMapId))
                {
                  defaultValue = mVarsMap[libMapId];
                }
                // *** 2)  Check for a output match delegate that may set the value at runtime
                else
                {
                  Boolean bMatchFound = false;
                  
                  foreach (KeyValuePair<String, String> match in routine.Output)
                  {
                    if (match.Key == libMapId)
                    {
                      Logger.Log("CLI", "WARN", "Setting param '" + libMapId + "' based on runtime output");

                      bMatchFound = true;
                      break;
                    }
                  }
                  
                  if (!bMatchFound)
                  {
                    defaultValue = "";
                  }

                  // *** Set the default value to "" since this condition is dependendt on a runtime match
                  defaultValue = "";
                }
              }
              
              // *** Write a warning message when the default value was cleared to "" -> forces the user to enter a new value
              if (defaultValue == "")
              {
                write("Param '" + modelParamList[index].Id + "' defaultValue attribute defines value '" + modelParamList[index].DefaultValue + "' is not found defined in the routine params or the global variables.  Clearing the default value to \" to force a new value", true);                
              }
            }

            // *** Return the resolved or empty "" default param back to the params list
            cmdParamList.Add(defaultValue);
          }
          
          // ******************** BEGIN userinput prompt block ****************************
          // *** Prompt the user for any invalid values.  Prompts always read from the console.
          TextReader scriptReader = this.Reader;
          if (mStreamSource == CliStreamSource.SCRIPT_FILE)
          {
            // *** HACK: Change the reader
            this.Reader = Console.In;
          }
          
          // This loops until the value is valid, with no way out other than entering a valid
          // value. A null from read (end of stream) is passed to IsValidValue as is.
          while (!modelParamList[index].IsValidValue(cmdParamList[index]))
          {
            // *** Display the prompt and contents of the array as a string
            write("Param '" + modelParamList[index].Id + "' Value '" + cmdParamList[index] + "' is not valid.  Value must be an '" + modelParamList[index].TypeName + "'", true);
            write("Enter a value for param '" + modelParamList[index].Id + "'" + mSubPromptAnchor, false);

            // *** NOTE: If the mStreamSource == SCRIPT_FILE, insure the reader readline is poitned to the console
            cmdParamList[index] = read();
          }
          
          if (mStreamSource == CliStreamSource.SCRIPT_FILE)
          {
            // *** HACK: Reset the previous reader (either Console or script file)
            this.Reader = scriptReader;
          }
          // ******************** END userinput prompt block ****************************
          
          // *** Assign the user supplied argument to the routing 
          aCmdData.AddArg(cmdParamList[index]);
          
          // *** add the current param value to argument hash table for default value checking of subsequent default params
          argHashTable[modelParamList[index].Id] = cmdParamList[index];
        }
      }

      return retData;
    }
    #endregion Cli processing



    #region I/O handling

    /// <summary>
    /// Writes to the user or script depending on the console reader output state.
    /// </summary>
    private void write(String aBuffer, Boolean bDoLineTerminator = true)
    {
      if (bDoLineTerminator)
      {
        mWriter.WriteLine(aBuffer);
        
        if (mTeeStream != null)
        {
          mTeeStream.WriteLine(aBuffer);
        }
      }
      else
      {
        mWriter.Write(aBuffer);
        
        if (mTeeStream != null)
        {
          mTeeStream.Write(aBuffer);
        }
      }
    }
    
    /// <summary>
    /// Reads a line of text from the user or script file
    /// </summary>
    /// <param name="aMaxChars">Default: -1 (Readline), Can specify max number of characters for read buffer</param>
    private String read(int aMaxChars = -1)
    {
      String retStr = null;
      
      if (aMaxChars == -1)
      {
        retStr = mReader.ReadLine();
      }
      else
      {
        // A fixed-size read returns a string of exactly aMaxChars characters. Unread slots remain
        // '\0'.
        char[] readBuffer = new Char[aMaxChars];
        mReader.Read(readBuffer, 0, aMaxChars);
        retStr = new String(readBuffer);
      }
      
      if (!String.IsNullOrEmpty(retStr))
      {
        // Input is copied to the tee file only when echo is off, because with echo on the command
        // loop already writes the line through write, which tees it.
        if (mTeeStream != null && !mDoEcho)
        {
          // *** Only redundantly echo when the EchoMode is off
          mTeeStream.WriteLine(retStr);
        }
      }
      
      return retStr;
    }
    #endregion I/O handling
  }
}
