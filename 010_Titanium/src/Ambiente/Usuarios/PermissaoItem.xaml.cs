using System.ComponentModel;
using System.Windows.Controls;

namespace Titanium.Ambiente.Usuarios
{
    public partial class PermissaoItem : INotifyPropertyChanged
    {
        private short _valor;

        /// <summary>
        /// One row per right. The level values act as flags: 1 view, 2 include, 4 delete. For
        /// example, 3 is view plus include and 7 is full access.
        /// </summary>
        public PermissaoItem(string permissaoAtual, int posicao, short valor = 0)
        {
            InitializeComponent();
            nivelPermissaoComboBox.ItemsSource = new Utilitarios.NivelPermissaoItem().ListaItens;

            NomePermissao = permissaoAtual;
            Posicao = posicao;

            Valor = valor;

            // Bindings in the XAML resolve NomePermissao and Valor against this row itself.
            DataContext = this;
        }

        public string NomePermissao { get; set; }

        public int Posicao { get; set; }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public short Valor
        {
            get => _valor;
            set
            {
                _valor = value;
                // The combo box and the check box both bind Valor, so a change made in code
                // reaches both.
                OnPropertyChanged("Valor");
            }
        }
    }
}
