/*
 * Field grid for one plant species, used by DetalheBase through IDetalheGrid. It binds to the
 * context's farms_especie default view, adds a new item when insertion starts, and blocks a save
 * when another species already has the same name. All other hooks accept the action and do nothing
 * else.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.SafraEspecieSemente
{
    public partial class GridDetalheEspecieSemente : UserControl, IDetalheGrid
    {
        public Enum PermissaoTela
        {
            get { return Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL; }
        }

        /// <summary>
        /// Static, so it is shared across instances and the most recently constructed grid's view
        /// wins.
        /// </summary>
        private static System.Windows.Data.BindingListCollectionView View;
        TitaniumEntidades Contexto;

        public List<string> ErrosValidacao { get; set; }
        public System.Windows.Data.BindingListCollectionView ViewAtual { get { return View; } }
        public System.Windows.Controls.Panel ContainerCampos { get { return camposGrid; } }
        public System.Windows.UIElement PrimeiroCampo { get { return nomeEspecieTextBox; } }


        public GridDetalheEspecieSemente(TitaniumEntidades contexto)
        {
            // DataContext is assigned before InitializeComponent so the XAML bindings resolve
            // against farms_especie from the start.
            this.DataContext = contexto.farms_especie;
            Contexto = contexto;
            InitializeComponent();
            ErrosValidacao = new List<string>();
            View = (System.Windows.Data.BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(this.DataContext);
        }

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew adds a blank species to the view and makes it the current item.
            View.AddNew();
        }

        public bool AntesDeGravar()
        {
            var especieAtual = (View.CurrentItem as farms_especie);
            int codigoAtual = 0;

            // If codi_especie's text does not parse as an int, the duplicate check is skipped and
            // saving goes ahead.
            if (int.TryParse(especieAtual.codi_especie.ToString(), out codigoAtual))
            {
                // Excludes the species' own code, so saving an unchanged name passes. Example:
                // editing code 5 as "Milho" while code 7 is already "Milho" fails and moves focus
                // back to the name box.
                if (Contexto.farms_especie.Any(p => p.nome_especie == especieAtual.nome_especie && p.codi_especie != codigoAtual))
                {
                    Microsoft.Windows.Controls.MessageBox.Show("Espécie já Existente.");
                    nomeEspecieTextBox.Focus();
                    return false;
                }
            }

            return true;
        }

        public bool DepoisDeGravar(bool isInsercao, object item)
        {
            return true;
        }

        public bool AoCancelar()
        {
            return true;
        }

        public bool AoAlterarOuIncluir()
        {
            return true;
        }

        public void AlteracaoEncerrada()
        {
        }
    }
}
