// Stand-in for CrystalDecisions.Shared (Crystal Reports runtime, not served by NuGet): the parameter,
// export, paper and connection types that Titanium's and Cash's report code names.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CrystalDecisions.Shared
{
    /// <summary>A report parameter: its name and the values it currently holds.</summary>
    public interface IParameterField
    {
        string Name { get; set; }
        ParameterValues CurrentValues { get; }
    }

    public class ParameterField : IParameterField
    {
        public string Name { get; set; }
        public ParameterValues CurrentValues { get; } = new ParameterValues();
    }

    /// <summary>A list of parameter fields (an ArrayList, as the callers cast it to one).</summary>
    public class ParameterFields : ArrayList
    {
        public new ParameterField this[int indice]
        {
            get => (ParameterField) base[indice];
            set => base[indice] = value;
        }

        /// <summary>The field of that name, or null.</summary>
        public ParameterField this[string nome] => this.OfType<ParameterField>().FirstOrDefault(p => p.Name == nome);
    }

    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
        public override string ToString() => Value?.ToString() ?? "";
    }

    public class ParameterValues : List<ParameterValue>
    {
    }

    /// <summary>Where a report goes and in which format (named by the generated report classes).</summary>
    public class ExportOptions
    {
    }

    public enum ExportFormatType
    {
        NoFormat,
        PortableDocFormat,
        Text,
    }

    public enum PaperOrientation
    {
        DefaultPaperOrientation,
        Portrait,
        Landscape,
    }

    public enum PaperSize
    {
        DefaultPaperSize,
        PaperA4,
    }

    /// <summary>The request a cached report is built for (handed to ICachedReport.GetCustomizedCacheKey).</summary>
    public class RequestContext
    {
    }

    /// <summary>Logon data of one data source connection.</summary>
    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }

        public void SetConnection(string servidor, string banco, string usuario, string senha)
        {
            ServerName = servidor;
            DatabaseName = banco;
            UserID = usuario;
            Password = senha;
        }
    }
}
