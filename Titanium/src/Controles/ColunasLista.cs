using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Coluna de texto das listas (ListaBase): título, valor ligado, largura proporcional às outras
    /// colunas (0 ajusta ao conteúdo) e alinhamento do texto. Só leitura.
    /// </summary>
    public class ColunaTexto : DataGridTextColumn
    {
        public ColunaTexto(string titulo, BindingBase binding, double largura = 1, AlinhamentoColuna alinhamento = AlinhamentoColuna.ESQUERDA)
        {
            Header = titulo;
            Binding = binding;
            IsReadOnly = true;
            Width = ColunasLista.Largura(largura);
            var estilo = new Style(typeof(TextBlock));
            estilo.Setters.Add(new Setter(TextBlock.TextAlignmentProperty, ColunasLista.Alinhamento(alinhamento)));
            ElementStyle = estilo;
        }
    }

    /// <summary>
    /// Coluna das listas cujo texto (BindingTexto), cor do texto (BindingFrente) e fundo (BindingFundo)
    /// vêm cada um da sua ligação; a ordenação segue o campo informado.
    /// </summary>
    public class ColunaComposta : DataGridColumn
    {
        public BindingBase BindingTexto { get; set; }
        public BindingBase BindingFrente { get; set; }
        public BindingBase BindingFundo { get; set; }
        public TextAlignment ValorAlinhamentoTexto { get; set; }

        public ColunaComposta(string titulo, string campo, double largura = 1, AlinhamentoColuna alinhamento = AlinhamentoColuna.ESQUERDA)
        {
            Header = titulo;
            SortMemberPath = campo.Trim();
            IsReadOnly = true;
            Width = ColunasLista.Largura(largura);
            ValorAlinhamentoTexto = ColunasLista.Alinhamento(alinhamento);
            BindingTexto = new Binding(campo.Trim());
        }

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var texto = new TextBlock { TextAlignment = ValorAlinhamentoTexto, Padding = new Thickness(2, 0, 2, 0) };
            if (BindingTexto != null) texto.SetBinding(TextBlock.TextProperty, BindingTexto);
            if (BindingFrente != null) texto.SetBinding(TextBlock.ForegroundProperty, BindingFrente);
            if (BindingFundo != null) texto.SetBinding(TextBlock.BackgroundProperty, BindingFundo);
            return texto;
        }

        protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem)
        {
            return GenerateElement(cell, dataItem);
        }
    }

    internal static class ColunasLista
    {
        internal static DataGridLength Largura(double largura)
        {
            return largura > 0 ? new DataGridLength(largura, DataGridLengthUnitType.Star) : DataGridLength.Auto;
        }

        internal static TextAlignment Alinhamento(AlinhamentoColuna alinhamento)
        {
            return alinhamento == AlinhamentoColuna.DIREITA ? TextAlignment.Right
                 : alinhamento == AlinhamentoColuna.CENTRO ? TextAlignment.Center
                 : TextAlignment.Left;
        }
    }
}
