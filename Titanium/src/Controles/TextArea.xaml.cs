/*
 * Shows read-only multi-line text that the user switches into an edit mode, then confirms or
 * cancels. EditarButton_OnClick saves the current text in textoAnterior and makes the box
 * writable. confirmarButton_OnClick keeps the edit and moves focus onward. cancelarButton_OnClick
 * restores textoAnterior. Keyboard shortcuts in textoTextBox_OnPreviewKeyDown drive these steps,
 * and the tooltip text changes with each mode. Leaving the box while still editing cancels the
 * edit, so only a confirmed change is kept.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
	/// <summary>
	/// Interação lógica para TextArea.xaml
	/// </summary>
	public partial class TextArea : UserControl, IControleValrazo
	{
		public TextArea()
		{
			this.InitializeComponent();
		}

		public string Text
		{
			// Backed by BindingProperty, which is registered under the name "Text".
			get { return (string)GetValue(BindingProperty); }
			set { SetValue(BindingProperty, value); }
		}

		// Using a DependencyProperty as the backing store for Binding.  This enables animation, styling, binding, etc...
		public static readonly DependencyProperty BindingProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(TextArea), new PropertyMetadata(default(string)));

		public int Linhas
		{
			get
			{
				// Line count is derived from a fixed 20-unit line height, e.g. Height 60 gives 3.
				return int.Parse((textoTextBox.Height/20).ToString());
			}
			set
			{
				// Each line is 20 units tall, so Linhas = 4 makes the box, the edit button and the
				// confirm panel 80 units high.
				editarButton.Height=encerrarEdicaoPanel.Height=textoTextBox.Height = value*20;
				textoTextBox.MaxLines = value;
			}
		}

		public double Colunas { get; set; }

		public int MaxLength
		{
			get { return textoTextBox.MaxLength; }
			set { textoTextBox.MaxLength = value; }
		}

		public double LarguraTextBox
		{
			get { return textoTextBox.Width; }
			set
			{
				textoTextBox.Width = value;
				// Colunas must already be set, because the padding is computed only here. For
				// example, width 200 with Colunas 10 gives 200 - 82 = 118 units of right padding.
				double paddingDireita = value - Colunas*8.2;
				textoTextBox.Padding = new Thickness(0, 0, paddingDireita, 0);
			}
		}

		public bool Editavel { get; set; }

		private void textoTextBox_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// In read-only mode with editing allowed, Space or Right enters edit mode instead of
			// typing.
			if ((e.Key == Key.Space || e.Key == Key.Right)  && textoTextBox.IsReadOnly && editarButton.IsEnabled)
			{
				e.Handled = true;
				EditarButton_OnClick(null, null);
			}
			else if(textoTextBox.IsReadOnly)
			{
				textoTextBox.SobrescreveTabulacao = false;
			}
			else if (e.Key == Key.Return && !textoTextBox.IsReadOnly)
			{
				e.Handled = true;
				// Lines are counted by splitting on '\n'. With MaxLines 3, "a\nb" has 2 parts and
				// gets a new line, while "a\nb\nc" has 3 and confirms instead.
				if (textoTextBox.Text.Split('\n').Length < textoTextBox.MaxLines)
				{
					textoTextBox.Text += "\n";
					// Moves the caret to the end, because appending to Text does not place it
					// there.
					textoTextBox.CaretIndex = textoTextBox.Text.Length;
				}
				else
				{
					confirmarButton_OnClick(null, null);
				}
			}
			else if(e.Key==Key.F9 && !textoTextBox.IsReadOnly)
			{
				e.Handled = true;
				confirmarButton_OnClick(null,null);
			}
			else if (e.Key == Key.Escape && !textoTextBox.IsReadOnly)
			{
				e.Handled = true;
				cancelarButton_OnClick(null, null);
			}
		}

		private void SelectionBox_OnGotFocus(object sender, RoutedEventArgs e)
		{
			textoTextBox.Focus();
		}

		private void SelectionBox_OnLostFocus(object sender, RoutedEventArgs e)
		{
			// Only asks while editing; answering No leaves edit mode open.
			if (!textoTextBox.IsReadOnly)
			{
				if (MessageBoxResult.Yes == MessageBox.Show("Deseja abandonar a edição do registro?", "Confirmação", MessageBoxButton.YesNo))
					cancelarButton_OnClick(null, null);
			}
		}

		private void textoTextBox_OnGotFocus(object sender, RoutedEventArgs e)
		{
			// The hint tooltip is created only when editing is allowed; the edit and cancel
			// handlers later cast ToolTip and depend on it.
			if (editarButton.IsEnabled)
			{
				var t = new ToolTip
				{
					Content = ("Pressione '→' ou a barra de espaços para alterar o texto.")
				};
				t.PlacementTarget = textoTextBox;
				t.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				ToolTip = t;
				t.IsOpen = true;
			}
			textoTextBox.Background = (Brush)new BrushConverter().ConvertFromString("#856BEF6B");
			textoTextBox.FontWeight = FontWeights.Bold;
		}

		private void textoTextBox_OnLostFocus(object sender, RoutedEventArgs e)
		{
			// Losing focus while still writable discards the edit, so unconfirmed text is not
			// kept.
			if (!textoTextBox.IsReadOnly)
				cancelarButton_OnClick(null, null);
			try
			{
				// Errors while closing the tooltip or restyling are discarded by the catch.
				if (ToolTip != null) ((ToolTip)ToolTip).IsOpen = false;
				textoTextBox.Background = Brushes.White;
				textoTextBox.FontWeight = FontWeights.Normal;
			}
			catch
			{
				// ignored
			}
		}

		public string getMensagemErro()
		{
			return "";
		}

		public void ModificaBordas(object sender, RoutedEventArgs e)
		{
		}

		public bool getValid()
		{
			return true;
		}

		public void defineEditavel(bool b)
		{
			editarButton.IsEnabled = confirmarButton.IsEnabled = cancelarButton.IsEnabled  =  b ;
		}

		private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
		{
			if(!textoTextBox.IsReadOnly)
			{
				textoTextBox.IsReadOnly = true;
				editarButton.Visibility = Visibility.Visible;
				encerrarEdicaoPanel.Visibility = Visibility.Hidden;
				// Restores the text saved when edit mode began.
				textoTextBox.Text = textoAnterior;
				textoTextBox.SobrescreveTabulacao = false;
				((ToolTip)ToolTip).IsOpen = false;
				((ToolTip)ToolTip).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
				((ToolTip)ToolTip).Content = ("Pressione '→' ou a barra de espaços para editar o texto.");
				((ToolTip)ToolTip).IsOpen = true;
			}
		}

		private void confirmarButton_OnClick(object sender, RoutedEventArgs e)
		{
			// Read-only is set before focus moves, so the resulting LostFocus does not cancel the
			// confirmed text.
			textoTextBox.IsReadOnly = true;
			editarButton.Visibility = Visibility.Visible;
			encerrarEdicaoPanel.Visibility = Visibility.Hidden;
			this.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
		}

		private void EditarButton_OnClick(object sender, RoutedEventArgs e)
		{
			((ToolTip)ToolTip).Content = ("Pressione 'F9' para confirmar a edição do texto ou 'Esc' para cancelá-la.");
			((ToolTip)ToolTip).Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
			this.textoTextBox.IsReadOnly = false;
			encerrarEdicaoPanel.Visibility = Visibility.Visible;
			editarButton.Visibility = Visibility.Hidden;
			// Focus is called while the handler is running; textoAnterior is saved afterwards,
			// from the unchanged text.
			textoTextBox.Focus();
			textoTextBox.SobrescreveTabulacao = true;
			textoAnterior = textoTextBox.Text;

		}

		private void TextArea_OnLoaded(object sender, RoutedEventArgs e)
		{
			
		}

		/// <summary>
		/// Holds the text from the start of the current edit, for cancel to restore.
		/// </summary>
		private string textoAnterior = "";
		private void textoTextBox_KeyDown(object sender, KeyEventArgs e)
		{

		}
	}
}
