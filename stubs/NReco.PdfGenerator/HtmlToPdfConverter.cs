// Stands in for NReco.PdfGenerator's HtmlToPdfConverter (an HTML renderer over wkhtmltopdf, not served by NuGet):
// GeneratePdf lays the page's text out, line by line, on A4 pages of a plain PDF; it draws no HTML styling or images.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace NReco.PdfGenerator
{
    public class HtmlToPdfConverter
    {
        public byte[] GeneratePdf(string htmlContent)
        {
            var texto = Regex.Replace(htmlContent ?? "", @"<(br|/p|/tr|/h\d|hr|/div)[^>]*>", "\n", RegexOptions.IgnoreCase);
            texto = Regex.Replace(Regex.Replace(texto, @"<head.*?</head>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]+>", " ");
            var linhas = WebUtility.HtmlDecode(texto).Split('\n').Select(l => Regex.Replace(l, @"\s+", " ").Trim()).Where(l => l != "").ToList();
            var paginas = new List<List<string>>();
            for (var i = 0; i < linhas.Count || i == 0; i += 60) paginas.Add(linhas.Skip(i).Take(60).ToList());

            var latin1 = Encoding.GetEncoding(1252);
            var objetos = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            foreach (var pagina in paginas)
            {
                var conteudo = new StringBuilder("BT /F1 9 Tf 12 TL 40 800 Td\n");
                foreach (var l in pagina)
                    conteudo.Append("(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '\n");
                conteudo.Append("ET");
                objetos.Add("<< /Length " + latin1.GetByteCount(conteudo.ToString()) + " >>\nstream\n" + conteudo + "\nendstream");
                objetos.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objetos.Count) + " 0 R >>");
                kids.Add(objetos.Count + " 0 R");
            }
            objetos[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";

            var saida = new MemoryStream();
            void Escreve(string s) { var b = latin1.GetBytes(s); saida.Write(b, 0, b.Length); }
            Escreve("%PDF-1.4\n");
            var posicoes = new List<long>();
            for (var i = 0; i < objetos.Count; i++)
            {
                posicoes.Add(saida.Position);
                Escreve((i + 1) + " 0 obj\n" + objetos[i] + "\nendobj\n");
            }
            var xref = saida.Position;
            Escreve("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n" + string.Concat(posicoes.Select(p => p.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n")));
            Escreve("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return saida.ToArray();
        }
    }
}
