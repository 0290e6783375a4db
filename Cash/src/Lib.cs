/*
 * Builds an in-memory map of Function objects from XML lib files. Init first reads the lib section
 * of a config file to get the installer wait value and the Perl interpreter path. It then checks
 * the lib and utilities directories and parses the *.lib files in the lib directory, stopping at
 * the first one that fails. Each lib file is read with one forward-only XmlReader that is passed
 * down the parse methods, each of which reads up to its own element's end tag. Config values and
 * the utilities path must be set before any lib file is parsed, because allocateFunction and
 * parseFunction read them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Cash
{
    //Lib
    //===========================================================================
    // The Lib module is resposible for the parsing and management of functional 
    // code.
    //===========================================================================
    public class Lib
    {
        // Fields ---------------------------------------------------------------
        private String mLibPath;
        /// <summary>
        /// Prefix for the paths of utility-based functions; Init stores it with a trailing
        /// backslash before any lib file is parsed, since parseFunction builds and checks paths
        /// from it.
        /// </summary>
        private String mLibUtilsPath;
        /// <summary>
        /// Shared by every lib file, so a function id must be unique across all of them; keys use
        /// the default ordinal comparison, so ids are case-sensitive.
        /// </summary>
        private Dictionary<String, Function> mFunctionMap;
        /// <summary>
        /// Passed to every EXE_INSTALLER function that allocateFunction creates; it stays 0 if the
        /// config has no waitForFile element.
        /// </summary>
        private int mWaitForFile;
        /// <summary>
        /// Passed to every PERL_SCRIPT function; it stays empty if the config has no perlExePath
        /// element.
        /// </summary>
        private String mPerlExePath = "";


        // Properties -----------------------------------------------------------

        // Function - indexer based on the function Id.  Function being retrieved must exist
        // in the library, otherwise it returns null
        public Function this[String aId] { 
            // A missing id gives null rather than an exception, so callers must null-check or call
            // FunctionExists first.
            get
            { 
                if (!mFunctionMap.ContainsKey(aId))
                { 
                    return null;
                }
                return mFunctionMap[aId];
            } 
            // Overwrites an existing entry after logging a warning; parseLibFile writes to
            // mFunctionMap directly and rejects duplicates instead.
            private set 
            { 
                if (mFunctionMap.ContainsKey(aId))
                { 
                    Logger.Log("Lib", "WARN", "Function '" + aId + "' exists and will be overwritten");
                } 
                mFunctionMap[aId] = value;
            } 
        }

        
        // Constructors ---------------------------------------------------------
        public Lib()
        {
            // Leaves the object empty; nothing can be looked up until Init has filled the map.
            this.mLibPath = "";
            this.mLibUtilsPath = "";
            this.mFunctionMap = new Dictionary<String, Function>();
        }


        // Methods --------------------------------------------------------------

        // Init - parses the Lib subsystem config file and sets the fields, the library xml files
        // and populates the function map.
        // PRECONDITIONS: aLibCfgPath must exist, aLibUtilsPath must exist, aCfgFilePath must exist
        public bool Init(String aLibCfgPath, String aLibUtilsPath, String aCfgFilePath)
        {

            // Holds the combined result: false if setFields fails, otherwise the result of the
            // last lib file parsed.
            bool isInitialized = false;
            Logger.Log("Lib", "DEBUG", "Begin initializing library at path '" + aLibCfgPath + "'");
            try
            {

                // Set the fields first
                isInitialized = setFields(aCfgFilePath);
                
                // When setFields returns false, the directories are not checked and no lib file is
                // read.
                if (isInitialized)
                {
                    // Check the paths
                    if (!Directory.Exists(aLibCfgPath) || !Directory.Exists(aLibUtilsPath))
                    {
                        // Only FormatException is caught below, so this ArgumentException goes to
                        // the caller of Init. A missing config file also reaches the caller,
                        // because XmlReader.Create throws before setFields' try block.
                        throw new ArgumentException("Lib paths must be valid directory paths");
                    }
                
                    // Assign the lib paths to the fields
                    if (!aLibCfgPath.EndsWith("\\"))
                    { aLibCfgPath += "\\"; }
                    // For example, a lib path of "L" is stored as "L\", so later code can append
                    // file names directly.
                    this.mLibPath = aLibCfgPath;

                    if (!aLibUtilsPath.EndsWith("\\"))
                    { aLibUtilsPath += "\\"; }
                    this.mLibUtilsPath = aLibUtilsPath;
                
                    //Initialize the function map; iterate through all lib xml files
                    foreach (String libFilePath in Directory.EnumerateFiles(aLibCfgPath, "*.lib"))
                    {
                       // Files are parsed in enumeration order. Functions from files that parsed
                       // before a failure stay in the map, because nothing removes them.
                       isInitialized = this.parseLibFile(libFilePath);
                       if (!isInitialized)
                        {
                            // Turns a false result into an exception so that the handler below
                            // logs it and the remaining lib files are skipped.
                            throw new FormatException("Failed to parse functions in lib file '" + libFilePath + "'");
                        }
                    }
                }
            }
            catch (FormatException e)
            {
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }
            // Logged for every outcome that is not an uncaught exception, including a failed
            // setFields.
            Logger.Log("Lib", "INFO", "Completed initializing library at path '" + aLibCfgPath + "'.  Result: " + ((isInitialized) ? "SUCCESS" : "FAILED"));
            
            return isInitialized;
        }

        // FunctionExists - returns true if a function with the id exists in the lib
        public bool FunctionExists(String aId)
        {
            // Uses the same case-sensitive lookup as the indexer.
            if (mFunctionMap.ContainsKey(aId))
            {
                return true;
            }
            return false;
        }

        // setFields - sets some static lib values
        private bool setFields(String aCfgFilePath)
        {
            
            // Result is true only when the closing lib tag is reached; a file without a lib
            // element, or one cut short, returns false.
            bool result = false;
            bool isParsing = true;
            bool advanced = false;
            // The reader is created outside the try block below, so a missing or unreadable file
            // throws out of this method instead of returning false.
            using (XmlReader reader = XmlReader.Create(aCfgFilePath))
            {
                try
                {
                    // Places the reader on the lib start element. If there is none, the reader
                    // ends up at end of file and the loop's first Read returns false.
                    reader.ReadToDescendant("lib");
                    // advanced skips the Read when ReadElementContent already moved the reader, so
                    // that node is not lost.
                    while (isParsing && (advanced || reader.Read()))
                    {
                        advanced = false;
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                // ReadElementContentAsInt leaves the reader on the node after the
                                // element, so that node is handled without another Read.
                                if (reader.Name == "waitForFile")
                                {
                                    // Non-numeric content makes the XmlReader throw instead of
                                    // returning a value.
                                    mWaitForFile = reader.ReadElementContentAsInt();
                                    advanced = true;
                                }
                                else if (reader.Name == "perlExePath") 
                                {
                                    mPerlExePath = reader.ReadElementContentAsString();
                                    advanced = true;
                                }
                                // Other elements under lib are ignored, and so is their content,
                                // since only the two names above are acted on.
                                break;
                            case XmlNodeType.EndElement:
                                // Closing tags of nested elements are ignored; only the closing
                                // lib tag ends the scan and marks success.
                                if (reader.Name == "lib")
                                {
                                    isParsing = false;
                                    result = true;
                                }
                                break;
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
                            default:
                                // Node types not listed above, such as significant whitespace,
                                // stop the parse and report the line number.
                                IXmlLineInfo info = (IXmlLineInfo)reader;
                                throw new XmlException("Unknown xml node type parsed in xml file '" + aCfgFilePath + "' at line number " + info.LineNumber);
                        }//switch
                    }
                }
                catch (System.IO.InvalidDataException e)
                {
                    // Errors are logged and swallowed, so the caller sees only a false result.
                    Logger.Log("LIB", "FATAL", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
                }
                catch (XmlException e)
                {
                    Logger.Log("LIB", "FATAL", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
                }
            }

            return result;
        }

        // parseLibFile - parses a lib file and populates the function map
        private bool parseLibFile(String aLibFile)
        {
            // Result becomes true only when the closing lib tag is read, so a truncated file
            // returns false even if some of its functions were added.
            bool result = false;
            
            Logger.Log("Lib", "DEBUG", "Begin parsing lib file '" + aLibFile + "'");
            try //Guard against xml exceptions and other exceptions
            {
                using ( XmlReader reader = XmlReader.Create(aLibFile) ) //auto call close when reader goes out of scope
                {
                    // Places the reader on the root lib element; it throws FormatException if that
                    // element or its id is missing.
                    String libId = this.parseLibName(reader);
                    if (libId == null)
                    {
                        throw new InvalidOperationException("File '" + aLibFile + "' is not a valid lib file");
                    }
                    
                    // Reads to end of file. Each function subtree is consumed inside
                    // parseFunction, so this loop sees only nodes between functions.
                    while( reader.Read() )
                    {
                        switch ( reader.NodeType )
                        {
                            case XmlNodeType.Element:
                                    //We found some unparsed functions
                                    if (reader.Name == "function") //Try to parse the functions function
                                    {
                                        // A null result means parseFunction logged an error or
                                        // found no type element.
                                        Function function = this.parseFunction(reader);
                                        if (function == null)
                                        {
                                            throw new FormatException("Failed to parse function defined at line " + ((IXmlLineInfo)reader).LineNumber);
                                        }
                                        // The check spans all lib files parsed so far, not only
                                        // this one; a repeated id fails the whole file.
                                        if (mFunctionMap.ContainsKey(function.Id))
                                        {
                                            throw new ArgumentException("Function Id '" + function.Id + "' already defined in lib '" + libId + "'");
                                        }
                                        mFunctionMap[function.Id] = function;
                                    }
                                    else
                                    {
                                        // The loop keeps reading into an unsupported element, so
                                        // any child elements it has are each warned about in turn.
                                        Logger.Log("Lib", "WARN", "Unsupported element '" + reader.Name + "' found in file '" + aLibFile + "'");
                                    }
                                break;
                            case XmlNodeType.EndElement:
                                if (reader.Name == "lib")
                                {
                                    Logger.Log("Lib", "DEBUG", "Completed parsing lib element");
                                    // Closing tags of other elements, including unsupported ones,
                                    // are passed over.
                                    result = true;
                                }
                                break;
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
                            default:
                                IXmlLineInfo info = (IXmlLineInfo)reader;
                                // This is a plain Exception, which none of the catch blocks below
                                // handle, so it reaches Init and then Init's caller.
                                throw new Exception("Unknown xml node type parsed in xml file '" + aLibFile + "' at line number " + info.LineNumber);
                        }//switch
                    }//while
                }//using
            }//try
            catch (XmlException e)
            {
                // Each handled exception is logged, and result stays false so that Init stops.
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }
            catch (FormatException e)
            {
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }
            catch (InvalidOperationException e)
            {
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }
            catch (ArgumentException e)
            {
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }

            Logger.Log("Lib", "INFO", "Completed parsing lib file '" + aLibFile + "'.  Result: " + ((result) ? "SUCCESS" : "FAILED"));
            
            return result;
        }

        // parseLibName - parses the root start element 'lib' for the 'id' attribute
        private String parseLibName(XmlReader aXmlReader)
        {
            // Leaves the reader on the lib start element, so the caller's next Read moves to its
            // first child.
            String libId = null;
            //Read to the 'lib' start element; this is what we expect to find.
            if (!aXmlReader.ReadToDescendant("lib"))
            {
                throw new FormatException("Root element 'lib' not found in xml document");
            }

            // GetAttribute returns null when the attribute is absent, so both an absent id and
            // id="" are rejected.
            libId = aXmlReader.GetAttribute("id");
            if ((libId == null) || (libId == ""))
            {
                throw new FormatException("Root element 'lib' does not have an id attribute assigned");
            }

            return libId;
        }

        // parseFunction - parses a 'function' element 
        private Function parseFunction(XmlReader aXmlReader)
        {
            // Returns null on every handled error, and also when no type element is present,
            // because the Function object is created only when type is read.
            Function function = null;
            bool isParsing = true;
            try
            {
                if (aXmlReader.Name != "function")
                {
                    throw new InvalidOperationException("XmlReader not set to a valid 'function' element");
                }

                // The id is read before the loop because the reader leaves the start element as
                // soon as Read is called.
                String id = aXmlReader.GetAttribute("id");
                // GetAttribute returns null when the id attribute is absent, so a missing or empty
                // id is rejected here as a format error.
                if (id == null || id.Length <= 0)
                {
                    throw new FormatException("XmlReader not set to a valid 'function' element");
                }
                Logger.Log("Lib", "DEBUG", "Begin parsing function '" + id + "'");

                String path = "";
                // An omitted exitCode element leaves 0, and the text "null" in any letter case
                // gives null.
                Nullable<int> exitCode = 0;
                List<Param> args = null;
                Output output = null;
                // Reads child elements in any order. Values are held in locals until the closing
                // function tag, where they are applied to the object created from type.
                while (isParsing && aXmlReader.Read())
                {
                    switch (aXmlReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (aXmlReader.Name == "path")
                            {
                                // Holds the raw text until the type is known, since the type
                                // decides how the path is used.
                                path = aXmlReader.ReadElementContentAsString();
                            }
                            else if (aXmlReader.Name == "type")
                            {
                                // A second type element would replace the earlier Function object.
                                function = this.allocateFunction(id, aXmlReader.ReadElementContentAsString());
                            }
                            else if (aXmlReader.Name == "exitCode")
                            {
                                String exitType = aXmlReader.ReadElementContentAsString();
                                if (exitType.ToLower() == "null")
                                {
                                    exitCode = null;
                                }
                                else
                                {
                                    // Text that is not an integer throws FormatException, which is
                                    // caught below and gives a null result.
                                    exitCode = int.Parse(exitType);
                                }
                            }
                            else if (aXmlReader.Name == "params")
                            {
                                // parseParams returns with the reader on the closing params tag,
                                // so parsing continues from there.
                                args = this.parseParams(aXmlReader);
                            }
                            else if (aXmlReader.Name == "output")
                            {
                                output = this.parseOutput(aXmlReader);
                            }
                            else
                            {
                                // Any child name other than the five handled above rejects the
                                // whole function.
                                throw new XmlException("Unsupported element '" + aXmlReader.Name + "' found in help element of xml document '" + aXmlReader.BaseURI + "'");
                            }
                            break;
                        case XmlNodeType.EndElement:
                            if (aXmlReader.Name == "function")
                            {
                                Logger.Log("Lib", "DEBUG", "Completed parsing function '" + id + "'");
                                //Assign the path and the args here because we need the type
                                if (function != null)
                                {
                                    // DOS_CMD, EXE_INSTALLER and GUI_APPLICATION keep the raw
                                    // path. Utility types are resolved against mLibUtilsPath.
                                    // MSI_INSTALLER and WUS_INSTALLER get a fixed program name.
                                    // Types not listed here, such as DOT_NET, get no Path
                                    // assigned.
                                    if (function.Type == TechnologyType.DOS_CMD)
                                    {
                                        function.Path = path;
                                    }
                                    //Exe path check
                                    else if (function.Type == TechnologyType.EXECUTABLE
                                         || function.Type == TechnologyType.VB_SCRIPT
                                         || function.Type == TechnologyType.BATCH_SCRIPT
                                         || function.Type == TechnologyType.POWERSHELL_V2
                                         || function.Type == TechnologyType.PERL_SCRIPT
                                         || function.Type == TechnologyType.JAVA_SCRIPT)
                                    {
                                        // The path may carry arguments after the first space, and
                                        // only the program part is checked. For example, with
                                        // utils path "U\" and path "tool.exe /q", the file checked
                                        // is "U\tool.exe" and Path becomes "U\tool.exe /q".
                                        int exeIndex = path.IndexOf(" ");
                                        String testExePath = "";
                                        if (exeIndex != -1)
                                        {
                                            testExePath = this.mLibUtilsPath + path.Substring(0, exeIndex);
                                        }
                                        else
                                        {
                                            testExePath = this.mLibUtilsPath + path;
                                        }
                                        if (!File.Exists(testExePath))
                                        {
                                            // A missing utility is caught below, so this function
                                            // returns null and its lib file fails.
                                            throw new FileNotFoundException("Utility '" + testExePath + "' not found");
                                        }
                                        function.Path = this.mLibUtilsPath + path;
                                    }
                                    else if (function.Type == TechnologyType.EXE_INSTALLER)
                                    {
                                        function.Path = path; //Assign whole path
                                    }
                                    else if (function.Type == TechnologyType.MSI_INSTALLER)
                                    {
                                        // The path text is ignored for this type.
                                        function.Path = "msiexec.exe";
                                    }
                                    else if (function.Type == TechnologyType.GUI_APPLICATION)
                                    {
                                        function.Path = path;
                                    }
                                    else if (function.Type == TechnologyType.WUS_INSTALLER)
                                    {
                                        function.Path = "wusa.exe";
                                    }
                                    // This is applied for every created type, so a Function object
                                    // always ends up with 0, null or the parsed number.
                                    function.ExitCode = exitCode;
                                    if (args != null)
                                    {
                                        function.AddParams(args);
                                    }
                                    if (output != null)
                                    {
                                        function.AddOutput(output);
                                    }
                                }
                                // Stops at the function's own closing tag, leaving the reader
                                // there for parseLibFile's next Read.
                                isParsing = false;
                            }
                            break;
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
                        default:
                            IXmlLineInfo info = (IXmlLineInfo)aXmlReader;
                            throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + info.LineNumber);
                    }//switch
                }//while
            }//try
            catch (FileNotFoundException e)
            {
                // Clears any partly built object so that the caller can treat null as failure.
                function = null;
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }
            catch (FormatException e)
            {
                function = null;
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }
            catch (XmlException e)
            {
                function = null;
                Logger.Log("Lib", "ERROR", "EXCEPTION: " + e.GetType() + " Message: " + e.Message);
            }

            return function;
        }

        // allocateFunction - returns a valid function based on the aTechType argument
        private Function allocateFunction(String aId, String aTechType)
        {
            // Maps the type text to a concrete Function subclass and passes in the config values
            // that setFields stored.
            Function function = null;
            TechnologyType type = TechnologyType._LAST_;

            // Enum.TryParse here is case-sensitive, so upper-casing the text makes the match
            // case-insensitive. For example, "perl_script" becomes PERL_SCRIPT.
            aTechType = aTechType.ToUpper();//To be case insensitive
            // TryParse also accepts numeric text and the _LAST_ name. Values that parse but have
            // no case below end up in the default branch.
            if (!Enum.TryParse<TechnologyType>(aTechType, out type))
            {
                throw new FormatException("Function '" + aId + "' Type '" + aTechType + "' is not a valid technology type");
            }

            switch (type)
            {
                case TechnologyType.DOS_CMD:
                    function = new DosCmd_Function(aId);
                    break;
                case TechnologyType.POWERSHELL_V2:
                    function = new PowerShell_V2_Function(aId);
                    break;
                case TechnologyType.BATCH_SCRIPT:
                    function = new BatchScript_Function(aId);
                    break;
                case TechnologyType.EXECUTABLE:
                    function = new Executable_Function(aId);
                    break;
                case TechnologyType.VB_SCRIPT:
                    function = new VBScript_Function(aId);
                    break;
                case TechnologyType.JAVA_SCRIPT:
                    function = new JavaScript_Function(aId);
                    break;
                case TechnologyType.PERL_SCRIPT:
                    // Passes the interpreter path read by setFields; it is empty if the config had
                    // none.
                    function = new PerlScript_Function(aId, mPerlExePath);
                    break;
                case TechnologyType.DOT_NET:
                    function = new DotNet_Function(aId);
                    break;
                case TechnologyType.MSI_INSTALLER:
                    function = new MSIInstaller_Function(aId);
                    break;
                case TechnologyType.EXE_INSTALLER:
                    // Passes the waitForFile value from the config; it is 0 if that element was
                    // missing.
                    function = new EXEInstaller_Function(aId, this.mWaitForFile);
                    break;
                case TechnologyType.GUI_APPLICATION:
                    function = new GuiApplication_Function(aId);
                    break;
                case TechnologyType.WUS_INSTALLER:
                    function = new WUSInstaller_Function(aId);
                    break;
                default:
                    // Reached by enum values that parse but have no Function class here, such as
                    // _LAST_.
                    throw new FormatException("Function '" + aId + "' Type '" + aTechType + "' is not a valid technology type");
            }

            return function;
        }

        // parseParams - parses a 'params' element into a list <Param>; assumes presence of an Xml document and focused on the 
        // 'params' element
        private List<Param> parseParams(XmlReader aXmlReader)
        {
            // Requires the reader to be on the params start element, and returns with it on the
            // matching closing tag.
            List<Param> result = null;
            bool isParsing = true;
            if (aXmlReader.Name != "params")
            {
                throw new InvalidOperationException("XmlReader not set to a valid 'params' element");
            }
            
            Logger.Log("Lib", "DEBUG", "Begin parsing params");
            // The list is created before the loop, so a params element with no param children
            // gives an empty list, not null.
            result = new List<Param>();
            while (isParsing && aXmlReader.Read())
            {
                switch (aXmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (aXmlReader.Name == "param")
                        {
                            // Missing attributes are passed as null, since GetAttribute returns
                            // null for an absent attribute; Param order follows document order.
                            result.Add(new Param(aXmlReader.GetAttribute("id"), aXmlReader.GetAttribute("type"), aXmlReader.GetAttribute("defaultValue")));
                            Logger.Log("Lib", "DEBUG", "Found Param Id '" + aXmlReader.GetAttribute("id") + "' Type '" + aXmlReader.GetAttribute("type") + "' Default Value '" + aXmlReader.GetAttribute("defaultValue") + "'");
                        }
                        else
                        {
                            // Only param elements are allowed inside params.
                            throw new XmlException("Unsupported element '" + aXmlReader.Name + "' found in args element of xml document '" + aXmlReader.BaseURI + "'");
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (aXmlReader.Name == "params")
                        {
                            Logger.Log("Lib", "DEBUG", "Completed parsing params");
                            // Closing param tags are passed over; only the closing params tag ends
                            // the loop.
                            isParsing = false;
                        }
                        break;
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
                    default:
                        IXmlLineInfo info = (IXmlLineInfo)aXmlReader;
                        throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + info.LineNumber);
                }
            }

            return result;
        }

        // parseOutput - parses an output element and stores its search patterns
        private Output parseOutput(XmlReader aXmlReader)
        {
            // Requires the reader to be on the output start element, and returns with it on the
            // closing output tag.
            Output result = null;
            bool isParsing = true;
            if (aXmlReader.Name != "output")
            {
                throw new InvalidOperationException("XmlReader not set to a valid 'output' element");
            }
            
            Logger.Log("Lib", "DEBUG", "Begin parsing Output");
            result = new Output();
            while (isParsing && aXmlReader.Read())
            {
                switch (aXmlReader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (aXmlReader.Name == "searchPattern")
                        {
                            // The id must be read before ReadElementContentAsString, which moves
                            // the reader off the element and its attributes.
                            String id = aXmlReader.GetAttribute("id");
                            String pattern = aXmlReader.ReadElementContentAsString();
                            // Only an id given as an empty value is rejected by this check.
                            if (id == string.Empty)
                            {
                                throw new FormatException("SearchPattern element does not have a valid id attribute");
                            }
                            if (pattern == string.Empty)
                            {
                                throw new FormatException("SearchPattern element does not have a valid pattern content");
                            }

                            Logger.Log("Lib", "DEBUG", "Found SearchPattern Id '" + id + "' Pattern '" + pattern + "'");
                            // Patterns are stored in document order under their ids.
                            result.AddSearchPattern(id, pattern);
                        }
                        else
                        {
                            throw new XmlException("Unsupported element '" + aXmlReader.Name + "' found in args element of xml document '" + aXmlReader.BaseURI + "'");
                        }
                        break;
                    case XmlNodeType.EndElement:
                        if (aXmlReader.Name == "output")
                        {
                            Logger.Log("Lib", "DEBUG", "Completed parsing output");
                            isParsing = false;
                        }
                        break;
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
                    default:
                        IXmlLineInfo info = (IXmlLineInfo)aXmlReader;
                        throw new XmlException("Unknown xml node type parsed in xml file '" + aXmlReader.BaseURI + "' at line number " + info.LineNumber);
                }
            }

            // An output element with no searchPattern children still gives a non-null, empty
            // Output.
            return result;
        }

    }//Lib
}//namespace
