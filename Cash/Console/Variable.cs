using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Cash
{
    // Variable
    //===========================================================================
    // A named value: a Cli variable ("$name = value"), a command reference
    // ("&name = value") or a function argument.
    //===========================================================================
    public class Variable
    {
        // *** "$name = value" or "&name = value"; names may hold '*' so hidden variables (****NAME****) parse too
        private static readonly Regex mDefinition = new Regex(@"^\s*[\$&]([\*\w]+)\s*=\s*(.*?)\s*$");
        private static readonly Regex mName = new Regex(@"^[\*\w]+$");

        public String Name { get; private set; }
        public String Value { get; set; }

        // abDoValidate: the name must be a valid variable name, otherwise FormatException
        public Variable(String aName, String aValue, Boolean abDoValidate)
        {
            if (abDoValidate && (aName == null || !mName.IsMatch(aName)))
            {
                throw new FormatException("Variable name '" + aName + "' is not valid");
            }
            Name = aName;
            Value = aValue;
        }

        public static Boolean IsValid(String aDefinition)
        {
            return aDefinition != null && mDefinition.IsMatch(aDefinition);
        }

        // Parse - splits a definition into name and value.  With a variables map, a value of the form
        // "$other" takes the value of that variable, which must be defined.
        public static Variable Parse(String aDefinition, Dictionary<String, String> aVarsMap)
        {
            if (!IsValid(aDefinition))
            {
                throw new FormatException("'" + aDefinition + "' is not a valid variable definition.  Expected '$name = value'");
            }

            Match match = mDefinition.Match(aDefinition);
            String value = match.Groups[2].Value;

            if (aVarsMap != null && value.StartsWith("$"))
            {
                if (!aVarsMap.ContainsKey(value.Substring(1)))
                {
                    throw new FormatException("Variable '" + value + "' is not defined");
                }
                value = aVarsMap[value.Substring(1)];
            }

            return new Variable(match.Groups[1].Value, value, false);
        }
    }
}
