// Stand-in for SAPBusinessObjects.WPF.Viewer.CrystalReportsViewer (the Crystal Reports WPF viewer, not served by
// NuGet). It shows the report as the text its ReportDocument exports (parameters and data rows), with zoom.
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace SAPBusinessObjects.WPF.Viewer
{
    public class CrystalReportsViewer : UserControl
    {
        public CrystalReportsViewer()
        {
            ViewerCore = new ViewerCore(this);
        }

        /// <summary>The window the viewer's dialogs belong to.</summary>
        public Window Owner { get; set; }

        public ViewerCore ViewerCore { get; }
    }

    public class ViewerCore
    {
        private readonly CrystalReportsViewer viewer;
        private readonly TextBox texto = new TextBox
        {
            IsReadOnly = true,
            FontFamily = new FontFamily("Consolas, Courier New"),
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
        };
        private object reportSource;

        internal ViewerCore(CrystalReportsViewer viewer)
        {
            this.viewer = viewer;
            viewer.Content = texto;
        }

        /// <summary>Parameters handed to the report when ReportSource is set.</summary>
        public ParameterFields ParameterFieldInfo { get; set; }

        public object ReportSource
        {
            get => reportSource;
            set
            {
                reportSource = value;
                var documento = value as ReportDocument;
                if (documento != null && ParameterFieldInfo != null)
                    foreach (var campo in ParameterFieldInfo.OfType<ParameterField>())
                        documento.SetParameterValue(campo.Name, campo.CurrentValues.OfType<ParameterDiscreteValue>().Select(v => v.Value).ToArray());
                if (documento == null)
                {
                    texto.Text = "";
                    return;
                }
                using (var leitor = new StreamReader(documento.ExportToStream(ExportFormatType.Text)))
                    texto.Text = leitor.ReadToEnd();
            }
        }

        /// <summary>Zoom in percent.</summary>
        public void Zoom(int percentual)
        {
            texto.LayoutTransform = new ScaleTransform(percentual / 100.0, percentual / 100.0);
        }
    }
}
