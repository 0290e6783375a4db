using System.ComponentModel;
using System.Windows.Controls;

namespace Titanium.Ambiente.Usuarios
{
    public partial class PermissaoItem : INotifyPropertyChanged
    {
        private short _valor;

        /// <summary>
        /// One row per right. A screen right (TL) holds a level of NivelPermissaoItem: 0 none, 2 view,
        /// 3 include, 4 include and alter, 5 full access; a yes/no right (SN) holds 0 or 1.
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
