using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace Cash
{
    // ExitInfo
    //===========================================================================
    // The result of a Cli command or a library function: a return code, the
    // output and error lines, and the named search pattern matches. It crosses
    // from the Interpreter to the Cli as a string (Serialize/DeSerialize).
    //===========================================================================
    public class ExitInfo
    {
        public ReturnCode Code { get; set; }
        public List<String> StdOut { get; private set; }
        public List<String> StdErr { get; private set; }
        public Dictionary<String, String> Matches { get; private set; }

        // A result nobody has set yet is UNKNOWN
        public ExitInfo() : this(ReturnCode.UNKNOWN)
        {
        }

        public ExitInfo(ReturnCode aCode)
        {
            Code = aCode;
            StdOut = new List<String>();
            StdErr = new List<String>();
            Matches = new Dictionary<String, String>();
        }

        public void AddOutput(params String[] aLines)
        {
            StdOut.AddRange(aLines);
        }

        public void AddError(params String[] aLines)
        {
            StdErr.AddRange(aLines);
        }

        // AddMatch - a repeated id replaces the earlier value
        public void AddMatch(String aId, String aValue)
        {
            Matches[aId] = aValue;
        }

        public String Serialize()
        {
            XElement exit = new XElement("exit", new XAttribute("code", Code));
            foreach (String line in StdOut)
                exit.Add(new XElement("out", line));
            foreach (String line in StdErr)
                exit.Add(new XElement("err", line));
            foreach (KeyValuePair<String, String> match in Matches)
                exit.Add(new XElement("match", new XAttribute("id", match.Key), match.Value));
            return toXml(exit);
        }

        // DeSerialize - rebuilds an ExitInfo from Serialize's string; throws FormatException for anything else
        public static ExitInfo DeSerialize(String aData)
        {
            try
            {
                XElement exit = fromXml(aData);
                ExitInfo result = new ExitInfo((ReturnCode)Enum.Parse(typeof(ReturnCode), exit.Attribute("code").Value));
                foreach (XElement line in exit.Elements("out"))
                    result.AddOutput(line.Value);
                foreach (XElement line in exit.Elements("err"))
                    result.AddError(line.Value);
                foreach (XElement match in exit.Elements("match"))
                    result.AddMatch(match.Attribute("id").Value, match.Value);
                return result;
            }
            catch (Exception e) when (e is XmlException || e is ArgumentException || e is NullReferenceException)
            {
                throw new FormatException("Invalid exit data '" + aData + "'");
            }
        }

        // *** Output of tools may hold control characters, which are written as character references
        internal static String toXml(XElement aElement)
        {
            StringWriter text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { CheckCharacters = false, OmitXmlDeclaration = true }))
                aElement.WriteTo(writer);
            return text.ToString();
        }

        internal static XElement fromXml(String aText)
        {
            using (XmlReader reader = XmlReader.Create(new StringReader(aText), new XmlReaderSettings { CheckCharacters = false }))
                return XElement.Load(reader);
        }
    }
}
