/*
 * Supplies the issuer fields to the generic detail screen through IDetalheGrid. It binds to the
 * context's issuer set and exposes that set's default view, the field container and the first
 * field to focus. It sets the company code on each new record. The hooks for before saving, after
 * saving, cancel and edit all return true, and the end-of-edit hook is empty.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Titanium;
using Titanium.Controles;

namespace Cash.Cadastro.Financeiro.EmitenteCheque
{
    /// <summary>
    /// Interação lógica para EmitenteCheque.xaml
    /// </summary>
    public partial class GridDetalheEmitenteCheque : IDetalheGrid
    {
        /// <summary>
        /// Per instance, so each screen keeps the view
        /// over its own context's set.
        /// </summary>
        BindingListCollectionView View;
        public Enum PermissaoTela { get { return Permissoes.Cash_Cadastro_EmitenteChequeTL; } }
        public List<string> ErrosValidacao { get; set; }
        public BindingListCollectionView ViewAtual { get { return View; } }
        public Panel ContainerCampos { get { return camposGrid; } }
        public UIElement PrimeiroCampo { get { return nomeTextBox; } }

        public GridDetalheEmitenteCheque(CashEntidades contexto)
        {            
            // Set before InitializeComponent, so the bindings that the XAML creates find the
            // issuer set already in place.
            DataContext = contexto.cash_cheque_proprio_emitente;
            InitializeComponent();
            ErrosValidacao = new List<string>();

            // The cast expects WPF to build a BindingListCollectionView for this source; any other
            // view type throws InvalidCastException here.
            View = (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(DataContext);      
        }  

        public void InicializaNovo(object itemPrevio)
        {
            // AddNew creates the record through the view, and the cast requires the view's items
            // to be issuer entities.
            var novo = (cash_cheque_proprio_emitente)View.AddNew();
            // The company code of the logged-in company is stamped on the record, so the new
            // issuer belongs to that company.
            novo.codi_empresa = Login.EmpresaRegistrada.codi_empresa;
        }       
                
        public bool AntesDeGravar()
        {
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
