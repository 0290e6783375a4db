using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Cash
{
    // EnterInfo
    //===========================================================================
    // A call of one library function with its named argument values, handed by
    // the Cli to the Interpreter as a string (Serialize/DeSerialize).
    //===========================================================================
    public class EnterInfo
    {
        public String Id { get; private set; }
        public List<Variable> Vars { get; private set; }

        public EnterInfo(String aFunctionId)
        {
            Id = aFunctionId;
            Vars = new List<Variable>();
        }

        public void AddVar(Variable aVar)
        {
            Vars.Add(aVar);
        }

        public String Serialize()
        {
            XElement enter = new XElement("enter", new XAttribute("id", Id));
            foreach (Variable var in Vars)
                enter.Add(new XElement("var", new XAttribute("name", var.Name), var.Value));
            return ExitInfo.toXml(enter);
        }

        // DeSerialize - throws FormatException for a string Serialize did not write
        public static EnterInfo DeSerialize(String aData)
        {
            try
            {
                XElement enter = ExitInfo.fromXml(aData);
                EnterInfo result = new EnterInfo(enter.Attribute("id").Value);
                foreach (XElement var in enter.Elements("var"))
                    result.AddVar(new Variable(var.Attribute("name").Value, var.Value, true));
                return result;
            }
            catch (Exception e) when (e is System.Xml.XmlException || e is NullReferenceException)
            {
                throw new FormatException("Invalid invocation '" + aData + "'");
            }
        }
    }
}
