/*
 * Turns a script text file into an object file that the CLI executes. The constructor reads the
 * script section of the global config and fixes the script, include and obj directories. Compile
 * parses the script line by line into a queue of Command objects, and Link writes them with a
 * fixed prologue and epilogue to a .cso file under obj. Run hands that file to the CLI. The calls
 * must come in that order: Link serializes whatever Compile queued, and Run uses the object path
 * that only a successful Link sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace Cash
{
    public class Script
    {
        private string mScriptPath = "";
        private string mScriptDir = "";
        private string mScriptFileName = "";
        private string mIncludeDir = "";
        private string mObjectDir = "";
        private string mObjectPath = "";
        /// <summary>
        /// Format string for DateTime.ToString used in the tee log file name; an empty value means
        /// no timestamp.
        /// </summary>
        private string mTeeFileTimeStamp = "";
        /// <summary>
        /// Holds commands in script order. It stays null when the config section could not be read,
        /// which Compile checks for.
        /// </summary>
        private Queue<Command> mCmdLinkQueue;
        /// <summary>
        /// When true, the object file turns CLI echo on around the script's commands.
        /// </summary>
        private bool mDoCliEcho;

        public string FullPath
        {
            get
            {
                return this.mScriptPath;
            }
            private set
            {
            }
        }

        public string Directory
        {
            get
            {
                return this.mScriptDir;
            }
            private set
            {
            }
        }

        public string FileName
        {
            get
            {
                return this.mScriptFileName;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Empty until Link succeeds, and cleared again if Link or Run catches an exception.
        /// </summary>
        public string ObjPath
        {
            get 
            {
                return this.mObjectPath;
            }
            private set
            {
            }
        }


        /// <summary>
        /// Throws FormatException for a script file that does not exist. If the config's script
        /// section fails to parse, the fields keep their empty defaults and the queue stays null,
        /// so Compile reports the failure later. For C:\s\demo.txt the include directory is
        /// C:\s\include\ and the object directory is C:\s\obj\, which is created here if absent.
        /// </summary>
        public Script(string aCfgFilePath, string aScriptPath)
        {
            if (File.Exists(aScriptPath) == false)
                throw new FormatException("Script path '" + aScriptPath + "' is not a valid script path argument");

            if (setFields(aCfgFilePath) == true)
            {
                this.mCmdLinkQueue = new Queue<Command>();
                this.mScriptPath = aScriptPath;
                this.mScriptDir = Path.GetDirectoryName(aScriptPath) + "\\";
                this.mScriptFileName = Path.GetFileName(aScriptPath);
                this.mIncludeDir = this.mScriptDir + "include\\";
                this.mObjectDir = this.mScriptDir + "obj\\";

                if (System.IO.Directory.Exists(this.mObjectDir) == false)
                    System.IO.Directory.CreateDirectory(this.mObjectDir);
            }
        }

        /// <summary>
        /// Each trimmed line that is neither blank nor starting with // is split on whitespace and
        /// dispatched on its first word. #include pulls variable lines from the include directory.
        /// A leading $ queues a variable definition when Variable.IsValid accepts the whole line,
        /// and a plain command otherwise. A leading &amp; likewise queues a command reference or a
        /// plain command. Anything else becomes a command. Caught file and format exceptions end
        /// parsing with a false result.
        /// </summary>
        public bool Compile()
        {
            bool isSuccess = true;

            Logger.Log("Script", "DEBUG", "Begin compiling script '" + this.mScriptPath + "'");
            if (this.mCmdLinkQueue == null)
            {
                Logger.Log("Script", "ERROR", "Script settings could not be read from the config file; cannot compile script");
                return false;
            }
            try
            {
                string line = "";
                using (StreamReader file = File.OpenText(this.mScriptPath))
                {
                    while ((line = file.ReadLine()) != null)
                    {
                        line = line.Trim();
                        if ((line.Length > 0) && (line.StartsWith("//") == false))
                        {
                            Logger.Log("Script", "DEBUG", "Parsing line '" + line + "'");
                            List<string> words = new List<string>(line.Split());
                            words.RemoveAll(str => string.IsNullOrEmpty(str)); // removes whitespaces ret by split()

                            // words[0] exists here because a trimmed non-empty line keeps at least
                            // one non-space word.
                            if (words[0].Equals("#include") == true)
                            {
                                // A failed include stops compilation, while earlier lines stay
                                // queued; success moves on to the next script line.
                                isSuccess = parseIncludeFile(words[1]);
                                if (isSuccess == true)
                                   continue;
                                Logger.Log("Script", "ERROR", "Failed to parse include file '" + words[1] + "'");
                                break;
                            }
                            else if (words[0].StartsWith("$"))
                            {
                                if (Variable.IsValid(line) == true)
                                {
                                    enqVar(line);
                                }
                                else
                                {
                                    // A variable line that fails validation is kept as a command,
                                    // with a warning.
                                    Logger.Log("Script", "WARN", "Using a runtime variable '" + words[0] + "' will be invoked as a command at runtime");
                                    enqCommand(line);
                                }
                            }
                            else if (words[0].StartsWith("&"))
                            {
                                if (Variable.IsValid(line) == true)
                                {
                                    Logger.Log("Script", "WARN", "Setting a command reference for runtime variable '" + words[0] + "'.  This command will be invoked as a command at runtime if the variable is defined");
                                    enqCmdRef(line);
                                }
                                else
                                {
                                    enqCommand(line);
                                }
                            }
                            else
                            {
                                enqCommand(line);
                            }
                        }
                    }
                }
            }
            catch (FileNotFoundException exc)
            {
                isSuccess = false;
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }
            catch (FormatException exc)
            {
                isSuccess = false;
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }
            catch (IOException exc)
            {
                isSuccess = false;
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }

            Logger.Log("Script", "INFO", "Completed parsing script '" + this.mScriptPath + "'.  Result: " + ((isSuccess == true) ? "SUCCESS" : "FAILED"));

            return isSuccess;
        }

        /// <summary>
        /// Writes the object file into the obj directory under the script's name with a .cso
        /// extension, so demo.txt becomes obj\demo.cso, overwriting any existing file. The file
        /// starts with a tee to a per-script log, a version line and, when echo is enabled, setecho
        /// on. Every queued command follows in queue order via Serialize. It ends with the matching
        /// setecho off, then tee off, pause and exit.
        /// </summary>
        public bool Link()
        {
            bool isSuccess = false;

            try
            {
                this.mObjectPath = this.mObjectDir + this.mScriptFileName;
                this.mObjectPath = Path.ChangeExtension(this.mObjectPath, ".cso");

                using (StreamWriter write = new StreamWriter(this.mObjectPath))
                {
                    write.WriteLine("tee " + generateTeeFilePath());

                    // Do some common initial script things
                    write.WriteLine("version");
                    if (this.mDoCliEcho == true)
                        write.WriteLine("setecho on");
                    
                    foreach (Command cmd in this.mCmdLinkQueue)
                    {
                        write.WriteLine(cmd.Serialize());
                    }

                    if (this.mDoCliEcho == true)
                        write.WriteLine("setecho off");

					write.WriteLine("tee off");

                    write.WriteLine("pause");
                    write.WriteLine("exit");

                    write.Flush();
                    write.Close();

                    Logger.Log("Script", "DEBUG", "Created object file '" + this.mObjectPath + "'");
                }
                isSuccess = true;
            }
            catch (IOException exc)
            {
                this.mObjectPath = "";
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }
            catch (FormatException exc)
            {
                this.mObjectPath = "";
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }

            Logger.Log("Script", "INFO", "Completed linking script '" + this.mScriptPath + "'.  Result: " + ((isSuccess == true) ? "SUCCESS" : "FAILED"));

            return isSuccess;
        }

        /// <summary>
        /// Delegates execution of the object file to the CLI and returns its result. The listed
        /// file and argument exceptions are logged, clear the object path and yield false.
        /// </summary>
        public bool Run(Cli aCli)
        {
            bool isSuccess = false;

            try
            {
                isSuccess = aCli.RunScript(this.mObjectPath);
            }
            catch (ArgumentException exc)
            {
                this.mObjectPath = "";
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }
            catch (IOException exc)
            {
                this.mObjectPath = "";
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }
            catch (NotSupportedException exc)
            {
                this.mObjectPath = "";
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }
            catch (UnauthorizedAccessException exc)
            {
                this.mObjectPath = "";
                Logger.Log("Script", "ERROR", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
            }

            return isSuccess;
        }

        /// <summary>
        /// Reads the config's script section: teeFileTimeStamp is taken verbatim, doCliEcho must be
        /// true or false in any letter case, and other element names are ignored. Only reaching
        /// &lt;/script&gt; returns true. A bad doCliEcho value or an unexpected node type is logged
        /// as FATAL and returns false.
        /// </summary>
        private bool setFields(string aCfgFilePath)
        {
            bool isSuccess = false;
            bool isContentElementFound = true;
            bool advanced = false;


            using (XmlReader reader = XmlReader.Create(aCfgFilePath))
            {
                try
                {
                    reader.ReadToDescendant("script");
                    while (isContentElementFound == true && (advanced || reader.Read()))
                    {
                        advanced = false;
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (reader.Name == "teeFileTimeStamp")
                                {
                                    this.mTeeFileTimeStamp = reader.ReadElementContentAsString();
                                    // ReadElementContentAsString already moved the reader past the
                                    // element, so the next loop pass must not call Read again, or
                                    // it would skip a node.
                                    advanced = true;
                                }
                                else if (reader.Name == "doCliEcho")
                                {
                                    string temp = reader.ReadElementContentAsString().ToLower();
                                    advanced = true;
                                    if (temp == "false")
                                    {
                                        this.mDoCliEcho = false;
                                    }
                                    else if (temp == "true")
                                    {
                                        this.mDoCliEcho = true;
                                    }
                                    else
                                    {
                                        throw new InvalidDataException("doCliEcho element can only be set to true | false");
                                    }
                                }
                                break;

                            case XmlNodeType.EndElement:
                                if (reader.Name == "script")
                                {
                                    isContentElementFound = false;
                                    isSuccess = true;
                                }
                                break;

                            default:
                                IXmlLineInfo info = (IXmlLineInfo)reader;
                                throw new XmlException("Unknown xml node type parsed in xml file '" + aCfgFilePath + "'"
                                                        + " at line number " + info.LineNumber);

                            case XmlNodeType.Text:
                            case XmlNodeType.CDATA:
                            case XmlNodeType.EntityReference:
                            case XmlNodeType.ProcessingInstruction:
                            case XmlNodeType.Comment:
                            case XmlNodeType.Document:
                            case XmlNodeType.DocumentType:
                            case XmlNodeType.Whitespace:
                            case XmlNodeType.XmlDeclaration:
                                break;
                        }
                    }
                }
                catch (InvalidDataException exc)
                {
                    Logger.Log("CLI", "FATAL", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
                }
                catch (XmlException exc)
                {
                    Logger.Log("CLI", "FATAL", "EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
                }

            }

            return isSuccess;
        }

        /// <summary>
        /// Reads the named file from the include directory and queues only lines beginning with $
        /// as variable definitions. Every other line is ignored, and lines are not trimmed, so an
        /// indented variable is skipped too. A FormatException from a bad variable is logged and
        /// rethrown for Compile to catch. A missing file returns false.
        /// </summary>
        private bool parseIncludeFile(string aFilePath)
        {
            bool isValid = false;

            string filePath = this.mIncludeDir + aFilePath;

            Logger.Log("Script", "DEBUG", "Begin parsing include file '" + aFilePath + "'");

            if (File.Exists(filePath) == true)
            {
                using (StreamReader reader = new StreamReader(filePath))
                {
                    string line = "";
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.StartsWith("$"))
                        {
                            try
                            {
                                enqVar(line);
                            }
                            catch (FormatException exc)
                            {
                                Logger.Log("Script", "ERROR", "Failed to parse arg from line '" + line + "'.  ERROR: " + exc.Message);
                                throw;
                            }

                        }
                    }
                    reader.Close();
                    isValid = true;
                }
            }
            else
            {
                Logger.Log("Script", "ERROR", "Path '" + filePath + "' not found");
            }
            return isValid;
        }

        /// <summary>
        /// Variable.Parse runs first, so a line it rejects by throwing is never queued. The
        /// accepted line is queued as a command with setVar in front, so '$x ...' becomes 'setVar
        /// $x ...'.
        /// </summary>
        public void enqVar(string aLine)
        {
            Variable.Parse(aLine, null);
            aLine = "setVar " + aLine;
            enqCommand(aLine);
        }

		/// <summary>
		/// Same as enqVar, but the queued command is prefixed with setCmdRef.
		/// </summary>
		public void enqCmdRef(string aLine)
		{
			Variable.Parse(aLine, null);
			aLine = "setCmdRef " + aLine;
			enqCommand(aLine);
		}

        /// <summary>
        /// Command.Parse builds the command from the whole line, and queue order is the order Link
        /// later writes.
        /// </summary>
        private void enqCommand(string aLine)
        {
            Command cmd = null;

            cmd = Command.Parse(aLine);
            this.mCmdLinkQueue.Enqueue(cmd);
            Logger.Log("Script", "DEBUG", "Enqueued command '" + cmd.Path + "' arguments '"
                        + string.Join(",", cmd.ArgList.ToArray()) + "'");
        }

        /// <summary>
        /// Puts the tee log in the logger's directory, named after the script with a .log
        /// extension. When a timestamp format is configured, an underscore plus the current time in
        /// that format is inserted before the extension. Script demo.txt with format HHmm gives
        /// demo_ followed by four digits, then .log.
        /// </summary>
        private string generateTeeFilePath()
        {
            string teefile = System.IO.Path.GetDirectoryName(Logger.Path) + "\\" + this.mScriptFileName;

            teefile = System.IO.Path.ChangeExtension(teefile, ".log");

            teefile = teefile.Insert(teefile.LastIndexOf('.'),
                                    (this.mTeeFileTimeStamp == "") ? "" : "_" + DateTime.Now.ToString(this.mTeeFileTimeStamp));

            return teefile;
        }
    }
}
