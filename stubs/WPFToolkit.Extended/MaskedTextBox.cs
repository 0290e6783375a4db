// Stand-in for Xceed.Wpf.Toolkit.MaskedTextBox (Extended WPF Toolkit, not served by NuGet here): a TextBox that
// keeps its Text in the shape of Mask (System.ComponentModel.MaskedTextProvider syntax, '_' for empty places),
// typing into the free places in overwrite or insert mode.
using System.ComponentModel;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
    public enum InsertKeyMode
    {
        Default,
        Insert,
        Overwrite,
    }

    public class MaskedTextBox : TextBox
    {
        private MaskedTextProvider mascara;
        private string mask = "";

        public InsertKeyMode InsertKeyMode { get; set; }

        public string Mask
        {
            get => mask;
            set
            {
                mask = value;
                mascara = string.IsNullOrEmpty(value) ? null : new MaskedTextProvider(value, CultureInfo.CurrentCulture) { PromptChar = '_' };
                if (mascara == null) return;
                mascara.Set(Text ?? "");
                Text = mascara.ToDisplayString();
            }
        }

        /// <summary>Text given from code or a binding is fitted into the mask when it fits; otherwise it stays as given.</summary>
        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            if (mascara != null && Text != mascara.ToDisplayString() && mascara.Set(Text ?? ""))
            {
                Text = mascara.ToDisplayString();
                return;
            }
            base.OnTextChanged(e);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            if (mascara == null || IsReadOnly)
            {
                base.OnPreviewTextInput(e);
                return;
            }
            foreach (var c in e.Text) Digita(c);
            e.Handled = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Handled || mascara == null || IsReadOnly) return;
            if (e.Key == Key.Space) Digita(' ');
            else if (e.Key == Key.Back || e.Key == Key.Delete) Apaga(e.Key == Key.Back);
            else return;
            e.Handled = true;
        }

        private void Digita(char c)
        {
            var copia = (MaskedTextProvider) mascara.Clone();
            if (SelectionLength > 0) copia.RemoveAt(SelectionStart, SelectionStart + SelectionLength - 1);
            int posicao;
            MaskedTextResultHint dica;
            bool aceito = InsertKeyMode == InsertKeyMode.Overwrite
                ? copia.Replace(c, SelectionStart, out posicao, out dica)
                : copia.InsertAt(c, SelectionStart, out posicao, out dica);
            if (!aceito) return;
            Atualiza(copia, posicao + 1);
        }

        private void Apaga(bool anterior)
        {
            var copia = (MaskedTextProvider) mascara.Clone();
            int inicio = SelectionStart, fim = SelectionStart + SelectionLength - 1;
            if (SelectionLength == 0)
            {
                inicio = anterior ? copia.FindEditPositionFrom(SelectionStart - 1, false) : copia.FindEditPositionFrom(SelectionStart, true);
                if (inicio < 0) return;
                fim = inicio;
            }
            if (InsertKeyMode != InsertKeyMode.Overwrite) copia.RemoveAt(inicio, fim);
            else
                for (int i = inicio; i <= fim; i++)
                    if (copia.IsEditPosition(i)) copia.Replace(copia.PromptChar, i);
            Atualiza(copia, inicio);
        }

        private void Atualiza(MaskedTextProvider copia, int cursor)
        {
            mascara = copia;
            Text = mascara.ToDisplayString();
            Select(System.Math.Min(System.Math.Max(cursor, 0), Text.Length), 0);
        }
    }
}
