/*
 * Starts the shell by finding the configuration directory, walking up from the executable's
 * folder, and reading the directory paths it names. It then brings up the logger, the interpreter
 * and the command-line interface in that order, each only after the previous step succeeded. With
 * a command-line argument it compiles, links and runs that script from the script directory;
 * otherwise it runs the interactive CLI until it exits. The static path dictionary filled by
 * setPaths feeds every later step. An exception escaping Main is written to a timestamped log file
 * before the logger is stopped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;


namespace Cash
{
	class Program
	{
        /// <summary>
        /// File name of the global configuration, joined to CFG_PATH by both init and runScript.
        /// </summary>
        static string mCfgFileName = "global.xml";
        /// <summary>
        /// Maps a path id to an absolute directory ending in a backslash; filled by setPaths and
        /// getPaths.
        /// </summary>
        static Dictionary<string, string> mDirPaths = null;
        static Cli mCLI = null;

		static void Main(string[] args)
		{
            try
            {
                mCLI = new Cli();
                if (init() == true)
                {
                    if (args.Length > 0)
                    {
                        // The argument is a file name relative to SCRIPT_PATH, so 'demo.txt'
                        // becomes SCRIPT_PATH + 'demo.txt'.
                        runScript(mDirPaths["SCRIPT_PATH"] + args[0], mCLI);
                    }
                    else
                    {
                        mCLI.Start();
                        // The finally block, and so Logger.Stop, runs only after WaitForExit
                        // returns.
                        mCLI.WaitForExit();
                    }
                }
            }
            catch (Exception exc)
            {
                List<string> lines = new List<string>();
                string pathname = "";

               	// Uses the log directory if setPaths got that far; otherwise the file lands in the
               	// current directory.
               	if (mDirPaths.ContainsKey("LOG_PATH"))
               	{
               	    pathname = mDirPaths["LOG_PATH"];
                }
                else
                {
                    pathname = Directory.GetCurrentDirectory() + "\\";
				}

                // The name carries a timestamp down to the second, so failures in different
                // seconds get separate files.
                pathname = pathname + "MAIN_EXCEPTION" + DateTime.Now.ToString("yyyy_MM_dd_HHmmss") + ".log";

                lines.Add("!! EXCEPTION CAUGHT IN MAIN() !!");
                lines.Add("  Type: " + exc.GetType());
                lines.Add("  Message: " + exc.Message);
                lines.Add("  Stack: " + exc.StackTrace);
                File.WriteAllLines(pathname, lines.ToArray());

                if (Logger.IsReady == true)
                    Logger.Log("Main", "ERROR", String.Join(Environment.NewLine, lines) + Environment.NewLine + Environment.NewLine);

				System.Console.WriteLine("EXCEPTION IN MAIN() CAUGHT!  See file '" + pathname + "' for details");
                Console.ReadLine();
            }
            finally
            {
                Logger.Stop();
            }
        }

        /// <summary>
        /// Each step runs only when every earlier one returned true. The logger needs the config
        /// file and LOG_PATH, and the interpreter needs the two library paths. The CLI is
        /// initialised, validated and given the path dictionary as global variables, and only then
        /// are the common variables added.
        /// </summary>
        private static bool init()
        {
            bool isSuccess = false;
            
            isSuccess = setPaths();
            if (isSuccess == true)
            {
                string cfgFilePath = "";
                cfgFilePath = mDirPaths["CFG_PATH"] + mCfgFileName;

                isSuccess = Logger.Init(cfgFilePath, mDirPaths["LOG_PATH"]);
                if (isSuccess == true)
                    isSuccess = Logger.Start();

                if (isSuccess == true)
                    isSuccess = Interpreter.Init(cfgFilePath, mDirPaths["LIB_PATH"], mDirPaths["LIB_UTILS_PATH"]);
                if (isSuccess == true)
                    isSuccess = Interpreter.Start();

                if (isSuccess == true)
                    isSuccess = mCLI.Init(cfgFilePath, mDirPaths["MENU_PATH"]);
                if (isSuccess == true)
                    isSuccess = mCLI.Validate();
				if (isSuccess == true)
					isSuccess = mCLI.SetGlobalVars(mDirPaths);
                if (isSuccess == true)
                    isSuccess = initCommonVars();

            }
            return isSuccess;
        }

        /// <summary>
        /// Searches from the executable's directory upward. In each directory, the first
        /// subdirectory whose path ends in 'cfg' makes that directory ROOT_PATH and the
        /// subdirectory CFG_PATH, and the paths file inside it is then parsed. A parse failure or a
        /// missing path surfaces as FormatException, which is printed and gives a false result
        /// after the user presses Enter.
        /// </summary>
        private static bool setPaths()
        {
            bool isSuccess = false;
            string exePath = "";
            // Stays true while no cfg directory has been found; it keeps the loop climbing one
            // level at a time.
            bool doesCfgExist = true;

            mDirPaths = new Dictionary<string, string>();

            try
            {
                exePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                do
                {
                    foreach (string item in Directory.GetDirectories(exePath))
                    {
						if (item.EndsWith("cfg"))
						{
							mDirPaths["ROOT_PATH"] = exePath + "\\";
							mDirPaths["CFG_PATH"] = item + "\\";
							doesCfgExist = false;
							if (getPaths(mDirPaths["CFG_PATH"] + "\\" + "global.xml", exePath) == false)
								throw new FormatException("Failed to set paths from file'" + exePath + "\\" + "global.xml" + "'");
							break;
						}

                    }

                    if (doesCfgExist == true)
                        exePath = Directory.GetParent(exePath).FullName;

                } while (doesCfgExist == true);

                // The result depends only on every path existing; a missing one throws and leaves it
                // false.
                isSuccess = validatePaths();
            }
            catch(FormatException exc)
            {
                System.Console.WriteLine("Main ERROR EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
                System.Console.ReadLine();
            }
            catch(ArgumentNullException exc)
            {
                System.Console.WriteLine("Main ERROR EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
                System.Console.ReadLine();
            }
            catch(System.Security.SecurityException exc)
            {
                System.Console.WriteLine("Main ERROR EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
                System.Console.ReadLine();
            }
             catch(ArgumentException exc)
            {
                System.Console.WriteLine("Main ERROR EXCEPTION: " + exc.GetType() + " Message: " + exc.Message);
                System.Console.ReadLine();
            }
            return isSuccess;
        }

        /// <summary>
        /// Stores each path element inside the paths element under its id attribute, as aBasePath +
        /// backslash + element text + backslash. For example, base C:\app with &lt;path
        /// id="LOG_PATH"&gt;log&lt;/path&gt; gives C:\app\log\. ROOT_PATH entries are skipped so
        /// the value from setPaths stays. Any other element or an unexpected node type raises
        /// XmlException, reported on standard error. The result is true only when the closing paths
        /// tag is reached.
        /// </summary>
        private static bool getPaths(string aCfgFilePath, string aBasePath)
        {
            bool isSuccess = false;

                using (XmlReader reader = XmlReader.Create(aCfgFilePath))
                {
					bool isContentElementFound = true;
					// Set after ReadElementContentAsString, which already leaves the reader on the
					// following node. The loop then skips its own Read, so that node, often the
					// next path element, is not passed over.
					bool advanced = false;
					try
					{
	                    reader.ReadToDescendant("paths");
	                    while (isContentElementFound == true && (advanced || reader.Read()))
	                    {
	                        advanced = false;
	                        switch (reader.NodeType)
	                        {
	                            case XmlNodeType.Element:
	                                if (reader.Name == "path")
	                                {
	                                    string key = reader.GetAttribute("id");
										if (key != "ROOT_PATH")
										{
											mDirPaths[key] = aBasePath + "\\" + reader.ReadElementContentAsString() + "\\";
											advanced = true;
										}
	                                }
	                                else
	                                {
	                                    throw new XmlException("Unsupported element parsed in xml file");
	                                }
	                                break;

	                            case XmlNodeType.EndElement:
	                                if (reader.Name == "paths")
	                                {
	                                    isContentElementFound = false;
										isSuccess = true;
	                                }
	                                break;

									default:
	                                throw new XmlException("Unknown xml node type parsed in xml file");

	                            case XmlNodeType.Text:
	                                break;
	                            case XmlNodeType.CDATA:
	                                break;
	                            case XmlNodeType.EntityReference:
	                                break;
	                            case XmlNodeType.ProcessingInstruction:
	                                break;
	                            case XmlNodeType.Comment:
	                                break;
	                            case XmlNodeType.Document:
	                                break;
	                            case XmlNodeType.DocumentType:
	                                break;
	                            case XmlNodeType.Whitespace:
	                                break;
	                            case XmlNodeType.XmlDeclaration:
	                                break;
	                        }
	                    }
					}
					catch(XmlException exc)
					{
						System.Console.Error.WriteLine("EXCEPTION: " + exc.GetType() + " Message: " + exc.Message + " Line: " + ((IXmlLineInfo)reader).LineNumber);
					}
                }
            return isSuccess;
        }

        /// <summary>
        /// Every stored directory must exist. Only the log directory is created when missing; any
        /// other missing one throws FormatException.
        /// </summary>
        private static bool validatePaths()
        {
            foreach(KeyValuePair<string, string> pair in mDirPaths)
            {
                if (Directory.Exists(pair.Value) == false)
                {
                    if (pair.Value == mDirPaths["LOG_PATH"])
                        Directory.CreateDirectory(pair.Value);
                    else
                        throw new FormatException("Path '" + pair.Value + "' does not exist");
                }
            }
            return true;
        }

        /// <summary>
        /// Registers each CommonVars member before the __LAST__ marker as a global CLI variable
        /// with an empty value; with the current members this yields LAST_USER_RESPONSE = "". The
        /// loop relies on __LAST__ being enumerated after the real members.
        /// </summary>
        private static bool initCommonVars()
        {
            bool isSuccess = true;
            Dictionary<string, string> vars = new Dictionary<string, string>();

            foreach (CommonVars varEnum in Enum.GetValues(typeof(CommonVars)))
            {
                if (varEnum == CommonVars.__LAST__)
                    break;
                vars[varEnum.ToString()] = "";
            }
            isSuccess = mCLI.SetGlobalVars(vars);

            return isSuccess;
        }

        /// <summary>
        /// Compile, Link and Run run in sequence, each only if the previous one succeeded, and the
        /// first failure is logged with its stage name.
        /// </summary>
        private static bool runScript(string aPathName, Cli aCli)
        {
            bool isSuccess = false;
            Script script = new Script(mDirPaths["CFG_PATH"] + mCfgFileName, aPathName);
            
            isSuccess = script.Compile();
            if (isSuccess == false)
                Logger.Log("Main", "ERROR", "Failed compiling script '" + aPathName + "'");

            if (isSuccess == true)
            {
                isSuccess = script.Link();
                if (isSuccess == false)
                    Logger.Log("Main", "ERROR", "Failed linking script '" + aPathName + "'");

            }

            if (isSuccess ==  true)
            {
                isSuccess = script.Run(aCli);
                if (isSuccess == false)
                    Logger.Log("Main", "ERROR", "Failed running script '" + aPathName + "'");
            }

            return isSuccess;
        }
	}
}
