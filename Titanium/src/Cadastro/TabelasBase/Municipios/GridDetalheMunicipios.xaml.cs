using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Titanium.Controles;
using Titanium.Cadastro.TabelasBase.Municipios;

namespace Titanium.Cadastro.TabelasBase.Municipios
{
    /// <summary>
    /// Interaction logic for GridDetalheMunicipios.xaml
    /// </summary>
    public partial class GridDetalheMunicipios : UserControl, IDetalheGrid
    {
        /// <summary>
        /// Never assigned in this class, so it stays null.
        /// </summary>
        public Enum PermissaoTela { get; private set; } // Todas as telas devem implementar a sua propriedade de permissões

        /// <summary>
        /// Never assigned here, so it stays null until set from outside.
        /// </summary>
        public List<string> ErrosValidacao { get; set; }// Importante sempre inicializar com = new List<string>(); antes de realizar validações

        public BindingListCollectionView ViewAtual { get; private set; }

        public Panel ContainerCampos { get; private set; } // Responsável por indicar o painel que contém os campos, servirá para ajuste de dimensões
        /// <summary>
        /// Returns null, so there is no field to receive focus on edit.
        /// </summary>
        public UIElement PrimeiroCampo { get { return null; } } // Esse campo é informado para setar o foco quando o usuário estiver editando a tabela

        public void InicializaNovo(object itemPrevio)
        {
                   
        }
        public void AlteracaoEncerrada()
        {
            
        }

        public bool AntesDeGravar() { return true; }

        public bool DepoisDeGravar(bool isInsercao, Object item) { return true; }

        public bool AoCancelar() { return true; }

        public bool AoAlterarOuIncluir() { return true; }
    }
}
