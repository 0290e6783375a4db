/*
 * Returns the inner text of the first direct child element named elementName under the first node
 * tagged tagName, or an empty string when either is absent.
 */
using System;
using System.Linq;
using System.Xml;

namespace Titanium.Utilitarios {
    public class GerenciadorXml {

        public static String TryGetElementValue(string tagName, string elementName, XmlDocument xmlDocument) {
            XmlNodeList chave = xmlDocument.GetElementsByTagName(tagName);

            if (chave.Count == 0)
                return "";
            return ((XmlNode)chave[0])
                .OfType<XmlElement>()
                .Where(e => e.Name == elementName)
                .Select(e => e.InnerText)
                .FirstOrDefault() ?? "";
        }
    }
}
