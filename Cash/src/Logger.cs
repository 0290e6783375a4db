/*
 * Buffers log lines in a concurrent queue and writes them to one file from a background thread.
 * Init creates the single instance, whose constructor builds the queue and the component table. It
 * then reads the logger config section, which registers components with their allowed tokens and
 * opens the log file. Log enqueues a line only when the component is registered with that token.
 * Start launches the thread that empties the queue every mQueueFlushDelay milliseconds, and Stop
 * ends the thread and writes what is left. Log needs Init to have run first, because the component
 * table does not exist before then.
 */
using System;
using System.Runtime;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Threading;
using System.Collections.Concurrent;

namespace Cash
{    
    // Logger 
    //===========================================================================
    // The Logger module is responsible for the printing of general output to the
    // log file.
    //===========================================================================
    public sealed class Logger
    {
        // Fields ----------------------------------------------------------------
        private static Logger mInstance = null;
        /// <summary>
        /// Maps a component name to the tokens it may log; lookups are case-sensitive, so "Lib" and
        /// "LIB" are separate entries.
        /// </summary>
        private static Dictionary<String, List<String>> mComponents;
        /// <summary>
        /// Non-null only between startPrintQueueThread and stopPrintQueueThread.
        /// </summary>
        private static Thread mHPrintQueueThread = null;
        /// <summary>
        /// Shared by every thread that calls Log and by the print thread that drains it.
        /// </summary>
        private static ConcurrentQueue<String> mPrintQueue;
        /// <summary>
        /// Checked by the print loop on each pass; Start and Stop use it so that repeated calls do
        /// nothing.
        /// </summary>
        private static bool mIsRunning = false;
        /// <summary>
        /// Opened by setFields with AutoFlush on. Only flushPrintQueue writes to it.
        /// </summary>
        private static StreamWriter mLogStream = null;
        /// <summary>
        /// Milliseconds to sleep between queue drains; it stays 0 when the config omits
        /// queueFlushDelay.
        /// </summary>
        private static int mQueueFlushDelay = 0;


        // Properties ------------------------------------------------------------
        public static String Path { get; private set; }
        public static String Name { get; private set; }
        /// <summary>
        /// Set only after setFields succeeds; nothing in Logger clears it again.
        /// </summary>
        public static bool IsReady { get; private set; }

        public static Logger Instance
        { get { return mInstance; } private set { } }

        
        // Constructors ----------------------------------------------------------
        private Logger()
        {
            // Each Init attempt creates a new queue and component table, so entries from an
            // earlier failed attempt are discarded.
            mPrintQueue = new ConcurrentQueue<String>();
            mComponents = new Dictionary<String, List<String>>();
            mComponents.Clear();
        }
        
        
        // Methods ----------------------------------------------------------------
        
        // setFields - sets some static logger values
        private static bool setFields(String aCfgFilePath, String aLogFilePath)
        {
            // Result is true only when the closing logger tag is read and the log file has been
            // opened.
            bool result = false;
            using (XmlReader reader = XmlReader.Create(aCfgFilePath))
            {
                bool isParsing = true;
                bool advanced = false;
                String tempName = "";
                String tempFormat = "";
                try
                {
                    // If there is no logger element, the reader reaches end of file, the loop
                    // exits and the result stays false.
                    reader.ReadToDescendant("logger");
                    while (isParsing && (advanced || reader.Read()))
                    {
                        advanced = false;
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (reader.Name == "fileNamePrepend")
                                {
                                    // Prefix of the log file name.
                                    tempName = reader.ReadElementContentAsString();
                                    advanced = true;
                                }
                                else if (reader.Name == "fileNameTimeStamp")
                                {
                                    // Optional DateTime format; when empty, no time stamp is added
                                    // to the name.
                                    tempFormat = reader.ReadElementContentAsString();
                                    advanced = true;
                                }
                                else if (reader.Name == "queueFlushDelay")
                                {
                                    // Non-numeric text makes Convert throw FormatException, which
                                    // the handlers below do not catch, so it passes up to Init's
                                    // catch and then to Init's caller.
                                    mQueueFlushDelay = Convert.ToInt32(reader.ReadElementContentAsString());
                                    advanced = true;
                                }
                                else if (reader.Name == "component")
                                {
                                    // The element text is split on single spaces. For example,
                                    // <component id="Lib">DEBUG INFO WARN</component> lets
                                    // Log("Lib", "INFO", ...) through and drops "ERROR". The
                                    // Register message is kept only if the Logger component has
                                    // already been registered with INFO, so the order of component
                                    // elements matters.
                                    Logger.Register(reader.GetAttribute("id"), reader.ReadElementContentAsString().Split(' '));
                                    advanced = true;
                                }

                                break;
                            case XmlNodeType.EndElement:
                                if (reader.Name == "logger")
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
                                IXmlLineInfo info = (IXmlLineInfo)reader;
                                throw new XmlException("Unknown xml node type parsed in xml file '" + aCfgFilePath + "' at line number " + info.LineNumber);
                        }//switch
                    }

                    // The log file is created only after the whole section has parsed.
                    if (result)
                    {
                        //Create the logger stream
                        if (!aLogFilePath.EndsWith("\\"))
                        { aLogFilePath += "\\"; }
                        // A trailing backslash is added so that Name can be appended directly.
                        Logger.Path = aLogFilePath;
                        
                        // The name is prefix + "_" + DateTime.Now.ToString(format) + ".log". With
                        // an empty format, a prefix of "cash" gives "cash.log".
                        Logger.Name = tempName;
                        if (tempFormat != "")
                        {
                            Logger.Name = Logger.Name + "_" + DateTime.Now.ToString(tempFormat);
                        }
                        Logger.Name = Logger.Name + ".log";

                        if (!Directory.Exists(Logger.Path))
                        {
                            Directory.CreateDirectory(Logger.Path);
                        }
                        //Open the log stream
                        mLogStream = new StreamWriter(Logger.Path + Logger.Name);
                        // Lines go to disk on each WriteLine instead of waiting for the stream
                        // buffer to fill.
                        mLogStream.AutoFlush = true;
                    }
                }//try
                catch (XmlException e)
                {
                    result = false;
                    // Errors go to standard error, because the log file may not be open yet.
                    Console.Error.WriteLine("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
                }
                catch (IOException e)
                {
                    result = false;
                    Console.Error.WriteLine("EXCEPTION: " + e.GetType() + " Message: " + e.Message);
                }

            }//using
            return result;
        }

        // startPrintQueueThread - starts the high priority print queue thread
        private static void startPrintQueueThread()
        {
            // The thread runs processPrintQueue, which loops while mIsRunning is true.
            Logger.mHPrintQueueThread = new Thread(Logger.processPrintQueue);
            Logger.mHPrintQueueThread.Name = "PrintQueueThread";
            // As a background thread it does not keep the process alive. Lines still in the queue
            // when the process exits without Stop are not written.
            Logger.mHPrintQueueThread.IsBackground = true;
            Logger.mHPrintQueueThread.Start();
        }

        // stopPrintQueueThread - joins and nulls the high priority print thread
        private static void stopPrintQueueThread()
        {
            if (Logger.mHPrintQueueThread != null)
            {
                // Interrupt wakes the thread from Sleep with ThreadInterruptedException, so Stop
                // does not wait out a full delay.
                Logger.mHPrintQueueThread.Interrupt();
                Logger.mHPrintQueueThread.Join();
                Logger.mHPrintQueueThread = null;
                // Runs on the calling thread after Join, so it never writes at the same time as
                // the print thread. It picks up lines queued after the thread's last pass,
                // including "Stopping Logger".
                Logger.flushPrintQueue();
            }
        }

        // processPrintQueue - the print queue monitoring and printing loop thread method; sleeps for the queue flush delay
        private static void processPrintQueue()
        {
            try
            {
                // Drains before sleeping, so lines queued before Start are written on the first
                // pass. A delay of 0 only gives up the time slice.
                while (mIsRunning)
                {
                    flushPrintQueue();
                    //Sleep a bit
                    Thread.Sleep(mQueueFlushDelay);
                }
            }
            catch (ThreadInterruptedException)
            {
                //Do nothing
            } 
        }

        // FlushPrintQueue - pops and prints the contents of the queue
        private static void flushPrintQueue()
        {
            // Lines enqueued while this loop runs are written in the same call. A failed
            // TryDequeue just retries the Count check.
            while (mPrintQueue.Count > 0)
            {
                String msg = "";
                if (mPrintQueue.TryDequeue(out msg))
                {
                    Logger.mLogStream.WriteLine(msg);
                }
            }
        }

        
        // Init - parses the logger.cfg file and sets the fields
        public static bool Init(String aCfgFilePath, String aLogFilePath)
        {
            bool result = false;
            // A second Init call only logs a warning and returns false, leaving the existing setup
            // in place.
            if (Logger.mInstance != null)
            {
                Logger.Log("Logger", "WARN", "Logger already initialized");
                return result;
            }
            Logger.mInstance = new Logger();
            try
            {
                // Exceptions that setFields does not handle, such as a missing config file, clear
                // the instance and are rethrown, so Init can be called again.
                result = setFields(aCfgFilePath, aLogFilePath);
            }
            catch
            {
                mInstance = null;
                throw;
            }
            if (result)
            {
                // Everything initialized properly; print the init msg now.
                Logger.Log("Logger", "INFO", "Successfully initialized Logger component");
                // Lines queued from this point on are written only after Start.
                Logger.IsReady = true;
            }//if result
            else
            {
                // A false result also clears the instance, so a later Init call can retry.
                mInstance = null;
            }
            return result;
        }

        // Start - starts the logger
        public static bool Start()
        {
            bool result = true;
            // Calling Start while the thread runs has no effect, and it always returns true.
            if (!mIsRunning)
            {
                Logger.Log("Logger", "INFO", "Starting Logger");
                // This line is queued before the thread starts and is written on its first pass.
                mIsRunning = true;
               
                //Start the print thread off
                startPrintQueueThread();
            }
            return result;
        }


        // Stop - stops the logger
        public static bool Stop()
        {
            bool result = true;
            if (mIsRunning)
            {
                Logger.Log("Logger", "INFO", "Stopping Logger");
                // Cleared before stopping the thread, so the loop also exits on its next check if
                // the interrupt arrives outside Sleep.
                mIsRunning = false;
                //Stop and join the print thread off
                Logger.stopPrintQueueThread();
            }
            return result;
        }

        // Register - registers a component to the mComponents dict
        public static bool Register(String aComponentName, String[] aLabels)
        {
            bool result = true;
            // Registering an existing name replaces its token list.
            mComponents[aComponentName] = new List<String>(aLabels);
            // Aggregate throws on an empty label array, and that happens after the component has
            // already been stored.
            Logger.Log("Logger", "INFO", "Registering component '" + aComponentName + "' with labels '" + aLabels.Aggregate((i, j) => i + " " + j) + "'");
            return result;
        }

        // UnRegister - un-registers a component from the mComponents dict
        public static bool UnRegister(String aComponentName)
        {
            bool result = true;
            if (mComponents.ContainsKey(aComponentName))
            {
                Logger.Log("Logger", "INFO", "Un-Registering component '" + aComponentName + "'");
                mComponents.Remove(aComponentName);
            }
            return result;
        }

        // Log - pushes msg into the print queue
        public static bool Log(String aComponentName, String aToken, String aMsg)
        {
            bool result = false;
            // Messages from unknown components or tokens are dropped silently and return false.
            // Calling Log before any Init throws, because the component table is created in the
            // constructor.
            if (mComponents.ContainsKey(aComponentName) && mComponents[aComponentName].Contains(aToken))
            {
                // Each line has the form "time component token message", for example "14:30:05 Lib
                // INFO Completed parsing lib file ...".
                mPrintQueue.Enqueue(DateTime.Now.ToString("HH:mm:ss") + " " + aComponentName + " " + aToken + " " + aMsg);
                result = true;
            }
            return result;
        }

    }//Logger
}//namespace
