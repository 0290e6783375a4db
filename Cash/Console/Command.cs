using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cash
{
    // Command
    //===========================================================================
    // One line of Cli input: the command or routine path followed by its
    // arguments.  Words are split on whitespace; a 'quoted text' stays one
    // argument with its quotes, which the Cli command loop strips.
    //===========================================================================
    public class Command
    {
        // *** A quote runs to the closing quote, or to the end of the line when there is none
        private static readonly Regex mToken = new Regex(@"'[^']*'?|\S+");

        public String Path { get; set; }
        public String Name { get; set; }
        public List<String> ArgList { get; private set; }

        public Command(String aPath)
        {
            Path = aPath;
            Name = aPath;
            ArgList = new List<String>();
        }

        public void AddArg(String aArg)
        {
            ArgList.Add(aArg);
        }

        public void AddArgs(IEnumerable<String> aArgs)
        {
            ArgList.AddRange(aArgs);
        }

        public void AddArgs(params String[] aArgs)
        {
            ArgList.AddRange(aArgs);
        }

        // Parse - returns null for an empty or blank line
        public static Command Parse(String aLine)
        {
            if (aLine == null)
            {
                return null;
            }

            MatchCollection tokens = mToken.Matches(aLine);
            if (tokens.Count == 0)
            {
                return null;
            }

            Command cmd = new Command(tokens[0].Value);
            for (int i = 1; i < tokens.Count; i++)
            {
                cmd.AddArg(tokens[i].Value);
            }
            return cmd;
        }

        // Serialize - the command line again, as Parse reads it
        public String Serialize()
        {
            return String.Join(" ", new[] { Path }.Concat(ArgList));
        }
    }
}
