/*
 * Runs one built-in file system, registry, zip archive, shortcut or release-data operation, chosen
 * by the function id and driven by the string values of the argument list. Execute lowercases the
 * id and picks a case. That case checks the argument count, splits any comma-separated lists,
 * reads optional flags, then calls FileSystem, RegistryModification or Management and turns the
 * integer result into an ExitInfo code. Data-producing cases (token search and directory or file
 * listings) add their results to the ExitInfo standard output. Only a SUCCESS result is then
 * passed, with its output joined, to processSearchPatterns. An IOException thrown anywhere inside
 * turns the result into FAILED, with the exception message recorded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cash.CoreUtils;

namespace Cash
{
    /// <summary>
    /// Function subclass that keeps no state of its own; the Id inherited from the base class is
    /// the only thing that decides which operation Execute performs.
    /// </summary>
    class DotNet_Function : Function
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aId">Function id</param>
        public
        DotNet_Function( String aId ) : base( aId )
        {
            Logger.Log( "Lib", "DEBUG", "Creating .NET Function '" + Id + "'" );
            // Tags the instance with the .NET technology type, so code that holds it as a plain
            // Function can tell which kind it is.
            Type = TechnologyType.DOT_NET;
        }

        /// <summary>
        /// executes the function. Logs accordingly.
        /// </summary>
        /// <param name="aArgList">function params</param>
        /// <returns>exit info</returns>
        override
        public ExitInfo
        Execute( List<Variable> aArgList )
        {
            // The starting code matters: every case overwrites it, but the registry case checks
            // for FAILED before doing any work. So this initial value must stay something other
            // than FAILED, or that case would skip key creation.
            ExitInfo exitInfo = new ExitInfo( ReturnCode.NOT_SUPPORTED );
            Logger.Log( "Lib", "DEBUG", "Executing .NET Function '" + Id + "'" );

            try
            {
                // The id is compared case-insensitively by lowercasing it, so every case label
                // below must be written in lowercase or it can never match.
                switch ( Id.ToLower() )
                {

                    case "createdirectory":
                        {
                            // Expects the directory list and the root; a third argument is read as
                            // the hide flag, and any arguments after that are ignored.
                            if ( aArgList.Count < 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                // The literal text "null", in any letter case, means no root, and
                                // the directory names are then used exactly as given.
                                String root = ( aArgList[ 1 ].Value.ToLower() == "null" ) ? "" : aArgList[ 1 ].Value;

                                List<String> directories = new List<string>();
                                // The first argument is a comma-separated list, trimmed per entry;
                                // for example "logs, temp" yields "logs" and "temp".
                                String[] unvalidatedDirs = aArgList[ 0 ].Value.Split( ',' ).Select( t => t.Trim( ) ).ToArray( );

                                bool hide = false;

                                // A backslash is appended so root and name join correctly; for
                                // example root "C:\App" with "logs, temp" gives "C:\App\logs" and
                                // "C:\App\temp". An empty root leaves the names unchanged.
                                if ( root != "" && !root.EndsWith( "\\" ) )
                                {
                                    root += "\\";
                                }

                                foreach ( String dir in unvalidatedDirs )
                                {
                                    directories.Add( root + dir.Trim() );
                                }

                                // Only the text "true", in any letter case, hides the directories;
                                // a missing third argument or any other value leaves them visible.
                                if ( aArgList.Count > 2 && aArgList[ 2 ].Value.ToLower() == "true" )
                                {
                                    hide = true;
                                }

                                Logger.Log( "Lib", "DEBUG", "Creating directory(s) '" + String.Join( ", ",directories.ToArray() ) + "Hide '" + hide + "'" );
                                // Success is assumed up front and is only downgraded when a
                                // creation call reports failure.
                                exitInfo.Code = ReturnCode.SUCCESS;

                                foreach ( String dir in directories )
                                {
                                    // A result of zero or less counts as failure. The loop stops
                                    // at the first failure, so later directories are not
                                    // attempted, while ones already created are left in place.
                                    if ( FileSystem.CreateDirectory( dir, hide ) <= 0 )
                                    {
                                        exitInfo.Code = ReturnCode.FAILED;
                                        exitInfo.AddError( "Failed creating directory '" + dir + "'" );
                                        break;
                                    }
                                }
                            }

                            break;
                        }

                    case "createsecuredirectory":
                        {
                            // Needs the directory and a comma-separated list of paths, which is
                            // passed on as the white list; extra arguments are ignored.
                            if ( aArgList.Count < 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                String directory = aArgList[ 0 ].Value;
                                // Each white-list entry is trimmed; for example "a, b" yields "a"
                                // and "b".
                                String[ ] paths = aArgList[ 1 ].Value.Split( ',' ).Select( t => t.Trim( ) ).ToArray( );

                                Logger.Log( "Lib", "DEBUG", "Creating secure directory '" + directory + "' white list '" + String.Join( ", ", paths ) + "'" );

                                exitInfo.Code = ReturnCode.SUCCESS;

                                // A single call covers the directory and its whole white list; a
                                // result of zero or less marks the call as failed.
                                if ( FileSystem.CreateSecureDirectory( directory, paths ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                    exitInfo.AddError( "Failed creating secure directory '" + directory + "'" );
                                }
                                
                            }

                            break;
                        }

                    case "removedirectory":
                        {
                            // Exactly one argument is accepted; it may hold several directories
                            // separated by commas.
                            if ( aArgList.Count != 1 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                // remove the specified directory
                                exitInfo.Code = ReturnCode.SUCCESS;

                                Logger.Log( "Lib", "DEBUG", "Removing directory(s) '" + aArgList[ 0 ].Value + "'" );

                                List<String> directories = new List<string>();
                                // Entries are split here but trimmed only inside the loop below,
                                // just before each removal.
                                String[] unvalidatedDirs = aArgList[ 0 ].Value.Split(',');
                                directories.AddRange( ( unvalidatedDirs ).ToArray( ) );

                                foreach ( String unvalidatedDir in directories )
                                {
                                    String dir = unvalidatedDir.Trim();
                                    // Removal stops at the first failure, so earlier directories
                                    // in the list stay removed and later ones are left untouched.
                                    if ( FileSystem.RemoveDirectory( dir ) <= 0 )
                                    {
                                        exitInfo.Code = ReturnCode.FAILED;
                                        exitInfo.AddError( "Failed removing directory '" + dir + "'" );
                                        break;
                                    }
                                }
                            }
                            break;
                        }

                    case "createfile":
                        {
                            // Exactly one argument, the file path; a second argument makes the
                            // call fail rather than being ignored.
                            if ( aArgList.Count != 1 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Creating file '" + aArgList[ 0 ].Value + "'" );

                                // On failure only the code is set and no error text is added, so
                                // callers see FAILED with an empty error list for this case.
                                if ( FileSystem.CreateFile( aArgList[ 0 ].Value ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }
                            break;
                        }

                    case "removefile":
                        {
                            if ( aArgList.Count != 1 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Removing file '" + aArgList[ 0 ].Value + "'" );

                                // Same mapping as file creation: a result of zero or less gives
                                // FAILED and adds no message.
                                if ( FileSystem.RemoveFile( aArgList[ 0 ].Value ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "copyfile":
                        {
                            // Requires exactly a source and a destination path.
                            if ( aArgList.Count != 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Copying file '" + aArgList[ 0 ].Value + "' to '" + aArgList[ 1 ].Value + "'" );

                                // The source is argument 0 and the destination is argument 1; a
                                // result of zero or less gives FAILED and adds no message.
                                if ( FileSystem.CopyFile( aArgList[ 0 ].Value, aArgList[ 1 ].Value ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "trycopyfile":
                        {
                            if ( aArgList.Count != 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Try copying file '" + aArgList[ 0 ].Value + "' to '" + aArgList[ 1 ].Value + "'" );

                                // Uses the same argument order and result mapping as copyfile, but
                                // goes through the separate TryCopyFile routine.
                                if ( FileSystem.TryCopyFile( aArgList[ 0 ].Value, aArgList[ 1 ].Value ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "appendtofile":
                        {
                            // Requires exactly the file path and the line to append, in that
                            // order.
                            if ( aArgList.Count != 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Appending line '" + aArgList[ 1 ].Value + "' to file '" + aArgList[ 0 ].Value + "'" );

                                // The third argument to AppendToFile is always true for this
                                // function; the result threshold is the same as for the other file
                                // cases.
                                if ( FileSystem.AppendToFile( aArgList[ 0 ].Value, aArgList[ 1 ].Value, true ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "gettokensinfile":
                        {
                            // Requires the file path and the token to search for.
                            if ( aArgList.Count != 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Retrieving all tokens '" + aArgList[ 1 ].Value + "' in file '" + aArgList[ 0 ].Value + "'" );

                                // A null list is the only failure signal. Any non-null list counts
                                // as success, even an empty one.
                                List<String> containers = FileSystem.GetTokensInFile( aArgList[ 0 ].Value, aArgList[ 1 ].Value );

                                if ( containers != null )
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                    // Each token found becomes its own output entry, in the order
                                    // returned.
                                    foreach ( String container in containers )
                                    {
                                        exitInfo.AddOutput(container);
                                    }
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                    exitInfo.AddError( "Failed to search file '" + aArgList[ 0 ] + "'" );
                                }
                            }
                            break;
                        }

                    case "replacetokensinfile":
                        {
                            // Requires exactly three arguments: the file, the pattern to replace
                            // and its replacement.
                            if ( aArgList.Count != 3 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Logger.Log( "Lib", "DEBUG", "Replacing all patterns '" + aArgList[ 1 ].Value + "' to '" + aArgList[ 2 ].Value + "' in file '" + aArgList[ 0 ].Value + "'" );

                                // A result of zero or less counts as failure; no message is added
                                // in that case.
                                if ( FileSystem.ReplaceTokensInFile( aArgList[ 0 ].Value, aArgList[ 1 ].Value, aArgList[ 2 ].Value ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "createregistrykey":
                        {
                            // Needs the root key and the key path; a third argument is optional
                            // and picks the registry view.
                            if ( aArgList.Count < 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                String rootKey = aArgList[ 0 ].Value;
                                String keyToCreate = aArgList[ 1 ].Value;
                                RegistryModification.RegView view = RegistryModification.RegView.DEFAULT;

                                // The view is read only when there are exactly three arguments.
                                // With four or more arguments it is not read, and DEFAULT is used.
                                if ( aArgList.Count == 3 )
                                {
                                    String strView = aArgList[ 2 ].Value.ToLower();

                                    // Accepted view values, in any letter case: "reg32" for the
                                    // 32-bit view, "reg64" for the 64-bit view and "default". Any
                                    // other value fails before the registry is touched.
                                    if ( strView == "reg32" )
                                    {
                                        view = RegistryModification.RegView.KEY_WOW64_32KEY;
                                    }
                                    else if ( strView == "reg64" )
                                    {
                                        view = RegistryModification.RegView.KEY_WOW64_64KEY;
                                    }
                                    else if ( strView != "default" )
                                    {
                                        exitInfo.Code = ReturnCode.FAILED;
                                        exitInfo.AddError( "Invalid view param value '" + aArgList[ 2 ].Value + "' supplied for function id '" + Id + "'" );
                                    }
                                }

                                // Relies on Code still holding its initial NOT_SUPPORTED value
                                // unless the view check above set FAILED.
                                if ( exitInfo.Code != ReturnCode.FAILED )
                                {
                                    Logger.Log( "Lib", "DEBUG", "Creating registry key '" + keyToCreate + "' in root key '" + rootKey + "' in view '" + view.ToString() + "'" );

                                    // Unlike most cases here, success is tested as greater than
                                    // zero, which is the same threshold expressed the other way
                                    // round.
                                    if ( RegistryModification.CreateKey( rootKey, keyToCreate, view ) > 0 )
                                    {
                                        exitInfo.Code = ReturnCode.SUCCESS;
                                    }
                                    else
                                    {
                                        exitInfo.Code = ReturnCode.FAILED;
                                    }
                                }
                            }

                            break;
                        }

                    case "createziparchive":
                        {
                            // Needs the archive path and a comma-separated list of items; extra
                            // arguments are ignored.
                            if ( aArgList.Count < 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                String zipPath = aArgList[ 0 ].Value;
                                List<String> items = new List<String>();

                                // Items are split on commas but not trimmed, so "a.txt, b.txt"
                                // passes " b.txt" with its leading space.
                                items.AddRange( aArgList[ 1 ].Value.Split( ',' ) );

                                // The logged count is the number of comma-separated pieces; for
                                // example "a,b,c" logs 3 items.
                                Logger.Log( "Lib", "DEBUG", "Creating zip archive '" + zipPath + "' with '" + items.Count + "' items" );

                                if ( FileSystem.CreateZipArchive( zipPath, items ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "extractziparchive":
                        {
                            // Requires exactly the archive path and the extraction location.
                            if ( aArgList.Count != 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                String zipPath = aArgList[ 0 ].Value;
                                String extractLocation = aArgList[ 1 ].Value;

                                Logger.Log( "Lib", "DEBUG", "Extracting zip archive '" + zipPath + "' to '" + extractLocation + "'" );

                                // A result of zero or less counts as failure; no message is added.
                                if ( FileSystem.ExtractZipArchive( zipPath, extractLocation ) <= 0 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "initreleasedata":
                        {
                            // Requires exactly three arguments, in this order: the release id, the
                            // file that defines it and the root path.
                            if( aArgList.Count != 3 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                String id =  aArgList[ 0 ].Value;
                                String file =  aArgList[ 1 ].Value;
                                String rootPath =  aArgList[ 2 ].Value;
                                Logger.Log( "Lib", "DEBUG", "Initializing release data id '" + id + "' defined in file '" + file + "' using root path '" + rootPath + "'" );

                                // The arguments are passed as id, root path, file, which differs
                                // from the order they arrive in. Only a result of exactly 1 counts
                                // as success here, not any positive value.
                                if ( Management.SetReleaseData( id, rootPath, file ) != 1 )
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }

                            break;
                        }

                    case "getdirectories":
                        {
                            // The folder to list is required. An optional second argument holds a
                            // comma-separated filter list.
                            if ( aArgList.Count > 0 )
                            {
                                List<string> paths = null;
                                // The filter is used only when there are exactly two arguments.
                                // The match against "NULL" is case-sensitive, so only that exact
                                // spelling means no filter, and lowercase "null" becomes a
                                // one-entry list.
                                if ( aArgList.Count == 2 && aArgList[ 1 ].Value != "NULL" )
                                {
                                    paths = aArgList[ 1 ].Value.Split( ',' ).Select( s => s.Trim() ).ToList();
                                }

                                Logger.Log( "Lib", "DEBUG", "Retrieving all directories in '" + aArgList[ 0 ].Value + "'" );

                                // A null result marks failure; any other list, including an empty
                                // one, is treated as success.
                                List<String> directories = FileSystem.GetDirectories( aArgList[ 0 ].Value, paths );

                                if ( directories != null )
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                    String output = "";

                                    // Joins the names with ", " and no trailing separator; for
                                    // example a, b and c become "a, b, c". For an empty list
                                    // endIndex is -1, the loop never runs, and an empty string is
                                    // output.
                                    int endIndex = directories.Count - 1;
                                    for ( int i = 0; i < directories.Count; i++ )
                                    {
                                        output += directories[ i ];

                                        if ( i < endIndex )
                                        {
                                            output += ", ";
                                        }
                                    }

                                    // The whole listing goes into a single output entry, not one
                                    // entry per directory.
                                    exitInfo.AddOutput( output );
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                    exitInfo.AddError( "Failed to find directory '" + aArgList[ 0 ] + "'" );
                                }
                            }
                            else
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }

                            break;
                        }

                    case "getfiles":
                        {
                            if ( aArgList.Count > 0 )
                            {
                                List<string> extensions = null;
                                Logger.Log( "Lib", "DEBUG", "Retrieving all files in '" + aArgList[ 0 ].Value + "'" );

                                // The same optional filter rule as getdirectories applies, but
                                // here the list is passed on as extensions; only the exact text
                                // "NULL" turns it off.
                                if ( aArgList.Count == 2 && aArgList[ 1 ].Value != "NULL" )
                                {
                                    extensions = aArgList[ 1 ].Value.Split( ',' ).Select( s => s.Trim() ).ToList();
                                }

                                List<String> names = FileSystem.GetFiles( aArgList[ 0 ].Value, extensions );

                                if ( names != null )
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                    String output = "";

                                    // Same joining as for directories: entries x and y produce "x,
                                    // y", and an empty result produces an empty output string.
                                    int endIndex = names.Count - 1;
                                    for( int i = 0; i < names.Count; i++ )
                                    {
                                        output += names[ i ];

                                        if( i < endIndex )
                                        {
                                            output += ", ";
                                        }
                                    }

                                    exitInfo.AddOutput( output );
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                    exitInfo.AddError( "Failed to find directory '" + aArgList[ 0 ] + "'" );
                                }
                            }
                            else
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }

                            break;
                        }

                    case "createshortcut":
                        {
                            // The link path and target path are required. Arguments, description
                            // and working directory follow in that order, and each missing one
                            // becomes an empty string.
                            if ( aArgList.Count < 2 )
                            {
                                exitInfo.Code = ReturnCode.FAILED;
                                exitInfo.AddError( "Invalid number of params supplied for function id '" + Id + "'" );
                            }
                            else
                            {
                                Shortcut sh = new Shortcut();
                                sh.linkPath = aArgList[ 0 ].Value;
                                sh.targetPath = aArgList[ 1 ].Value;
                                sh.arguments = ( aArgList.Count > 2 ) ? aArgList[ 2 ].Value : "";
                                sh.description = ( aArgList.Count > 3 ) ? aArgList[ 3 ].Value : "";
                                sh.workingDir = ( aArgList.Count > 4 ) ? aArgList[ 4 ].Value : "";
                                // The hot key is always empty; no argument can set it.
                                sh.hotKey = "";

                                Logger.Log( "Lib", "DEBUG", "Creating shortcut targetPath '" + sh.targetPath + "' linkPath '" + sh.linkPath +
                                    "' arguments '" + sh.arguments + "' descr '" + sh.description + "' workingDir '" + sh.workingDir + "' hotKey '" + sh.hotKey + "'" );
                                // Only a result of exactly 1 counts as success, and a failure adds
                                // a fixed message.
                                if (FileSystem.CreateShortCut(sh) != 1)
                                {
                                    exitInfo.Code = ReturnCode.FAILED;
                                    exitInfo.AddError("Failed creating shortcut");
                                }
                                else
                                {
                                    exitInfo.Code = ReturnCode.SUCCESS;
                                }
                            }
                            break;
                        }

                    default:
                        {
                            // Unknown ids fail and are logged as errors; StdErr[0] is this message
                            // because nothing was added to the error list before it.
                            exitInfo.Code = ReturnCode.FAILED;
                            exitInfo.AddError( "Function id '" + Id + "' not supported" );
                            Logger.Log( "Lib", "ERROR", exitInfo.StdErr[ 0 ] );
                            break;
                        }
                }

                // Post-processing runs only on success. All output entries are concatenated with
                // no separator, so tokens "a" and "b" arrive as "ab". The ExitInfo is passed by
                // reference, so the call may change it.
                if ( exitInfo.Code == ReturnCode.SUCCESS )
                {
                    processSearchPatterns( ref exitInfo, String.Join( "", exitInfo.StdOut.ToArray() ) );
                }
            }
            catch ( IOException e )
            {
                // Only IOException is caught; any other exception leaves Execute and reaches the
                // caller.
                exitInfo.Code = ReturnCode.FAILED;
                exitInfo.AddError( "Function id '" + Id + " failed.  Error: " + e.Message );
                // Logs the first recorded error, which is this message unless the case had already
                // added an error before the exception was thrown.
                Logger.Log( "Lib", "ERROR", exitInfo.StdErr[ 0 ] );
            }

            // The returned ExitInfo always carries the code set by a case or by the handler above,
            // never the initial placeholder.
            return exitInfo;
        }
    }
}
