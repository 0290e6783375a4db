// Stand-in for CrystalDecisions.CrystalReports.Engine (Crystal Reports runtime, not served by NuGet).
// It renders nothing: a ReportDocument keeps the data sources, parameters, connection and print options the
// program gives it, and its exports and prints write that data as plain text (parameters, then each table's rows).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();
        public Database Database { get; } = new Database();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public DataSourceConnections DataSourceConnections { get; } = new DataSourceConnections();

        /// <summary>Data source of the report's first table.</summary>
        public void SetDataSource(object dados) => Database.Tables[0].SetDataSource(dados);

        /// <summary>Gives the parameter of that name its value (an array gives one value per element).</summary>
        public void SetParameterValue(string nome, object valor)
        {
            var campo = DataDefinition.ParameterFields[nome];
            if (campo == null)
                DataDefinition.ParameterFields.Add(campo = new ParameterField { Name = nome });
            campo.CurrentValues.Clear();
            var valores = valor is Array lista ? lista.Cast<object>() : new[] { valor };
            foreach (var item in valores)
                campo.CurrentValues.Add(item as ParameterValue ?? new ParameterDiscreteValue { Value = item });
        }

        public Stream ExportToStream(ExportFormatType formato) => new MemoryStream(Encoding.UTF8.GetBytes(ComoTexto()));

        public void ExportToDisk(ExportFormatType formato, string arquivo) => File.WriteAllText(arquivo, ComoTexto(), Encoding.UTF8);

        /// <summary>Prints the text of the report on PrintOptions.PrinterName (the default printer when empty).</summary>
        public void PrintToPrinter(int copias, bool agrupar, int paginaInicial, int paginaFinal)
        {
            var linhas = ComoTexto().Split('\n');
            using (var documento = new PrintDocument())
            using (var fonte = new Font(FontFamily.GenericMonospace, 8))
            {
                if (!string.IsNullOrEmpty(PrintOptions.PrinterName)) documento.PrinterSettings.PrinterName = PrintOptions.PrinterName;
                documento.PrinterSettings.Copies = (short) Math.Max(1, copias);
                documento.PrinterSettings.Collate = agrupar;
                documento.DefaultPageSettings.Landscape = PrintOptions.PaperOrientation == PaperOrientation.Landscape;
                int linha = 0, pagina = 1;
                documento.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top, altura = fonte.GetHeight(e.Graphics);
                    while (linha < linhas.Length && y + altura <= e.MarginBounds.Bottom)
                    {
                        if (pagina >= paginaInicial) e.Graphics.DrawString(linhas[linha], fonte, Brushes.Black, e.MarginBounds.Left, y);
                        linha++;
                        y += altura;
                    }
                    pagina++;
                    e.HasMorePages = linha < linhas.Length && pagina <= paginaFinal;
                };
                documento.Print();
            }
        }

        /// <summary>The report as text: its name, each parameter with its values, then each table's rows.</summary>
        private string ComoTexto()
        {
            var texto = new StringBuilder();
            texto.AppendLine(GetType().Name);
            foreach (var campo in DataDefinition.ParameterFields.OfType<ParameterField>())
                texto.AppendLine(campo.Name + ": " + string.Join(", ", campo.CurrentValues));
            foreach (var tabela in Database.Tables.Where(t => t.Fonte != null))
            {
                texto.AppendLine();
                foreach (var linha in tabela.Linhas()) texto.AppendLine(string.Join("\t", linha));
            }
            return texto.ToString();
        }
    }

    /// <summary>Base of the generated typed report classes.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual string FullResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
    }

    public class Section
    {
    }

    public class Sections : List<Section>
    {
    }

    public class DataDefinition
    {
        public ParameterFields ParameterFields { get; } = new ParameterFields();
    }

    public class Database
    {
        public Tables Tables { get; } = new Tables();
    }

    /// <summary>The report's tables; asking for one past the end adds it.</summary>
    public class Tables : IEnumerable<Table>
    {
        private readonly List<Table> lista = new List<Table>();

        public Table this[int indice]
        {
            get
            {
                while (lista.Count <= indice) lista.Add(new Table());
                return lista[indice];
            }
        }

        public IEnumerator<Table> GetEnumerator() => lista.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => lista.GetEnumerator();
    }

    public class Table
    {
        public object Fonte { get; private set; }

        public void SetDataSource(object dados) => Fonte = dados;

        /// <summary>Header and rows of the data source: a DataSet's first table, a DataTable, a list of objects
        /// (one column per public property) or a single object.</summary>
        internal IEnumerable<IEnumerable<object>> Linhas()
        {
            object fonte = Fonte is DataSet conjunto && conjunto.Tables.Count > 0 ? conjunto.Tables[0] : Fonte;
            if (fonte is DataTable dt)
            {
                yield return dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
                foreach (DataRow r in dt.Rows) yield return r.ItemArray;
                yield break;
            }
            var itens = fonte is IEnumerable lista && !(fonte is string) ? lista.Cast<object>().ToList() : new List<object> { fonte };
            var tipo = itens.FirstOrDefault(i => i != null)?.GetType();
            if (tipo == null) yield break;
            var propriedades = TypeDescriptor.GetProperties(tipo).Cast<PropertyDescriptor>().ToList();
            if (tipo.IsPrimitive || tipo == typeof(string) || propriedades.Count == 0)
            {
                foreach (var item in itens) yield return new[] { item };
                yield break;
            }
            yield return propriedades.Select(p => p.Name);
            foreach (var item in itens) yield return propriedades.Select(p => item == null ? null : p.GetValue(item));
        }
    }

    public class DataSourceConnections
    {
        private readonly List<ConnectionInfo> lista = new List<ConnectionInfo>();

        /// <summary>Connection of the report's data source at that position; asking past the end adds it.</summary>
        public ConnectionInfo this[int indice]
        {
            get
            {
                while (lista.Count <= indice) lista.Add(new ConnectionInfo());
                return lista[indice];
            }
        }
    }

    public class PrintOptions
    {
        public PaperOrientation PaperOrientation { get; set; } = PaperOrientation.Portrait;
        public Shared.PaperSize PaperSize { get; set; }
        public string PrinterName { get; set; }
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }
        public int PageContentWidth { get; set; }
        public int PageContentHeight { get; set; }
    }
}
