/*
 * Edits one department/sector record inside a shared detail frame, which drives it through the
 * IDetalheGrid hooks. The grid binds to the context's department set and keeps that set's default
 * collection view, so AddNew and CurrentItem work on the view the frame shares. Before a save, a
 * name already used by another record blocks the save. On load, and whenever the cost center
 * changes, the operational-account combo is rebuilt with debit ("D") accounts whose fourth level
 * is non-zero, and the earlier selection is put back. Two search buttons open popup lists that
 * write the chosen item back into a combo box.
 */
using Titanium.Controles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.DepartamentoSetor
{
   public partial class GridDetalheDepartamentoSetor : IDetalheGrid
   {
      public Enum PermissaoTela
      {
         get { return Permissoes.Titanium_Cadastro_DepartamentoSetorTL; }
      }

      /// <summary>
      /// Per-instance view, so each grid works against its own department set.
      /// </summary>
      private BindingListCollectionView View;
      public List<string> ErrosValidacao { get; set; }
      TitaniumEntidades Contexto;
      public Boolean UtilizaSpedContribuicoes;
      public BindingListCollectionView ViewAtual { get { return View; } }

      public Panel ContainerCampos { get { return camposGrid; } }
      public UIElement PrimeiroCampo { get { return nomeDepartamentoSetorTextBox; } }

      public GridDetalheDepartamentoSetor(TitaniumEntidades contexto)
      {
         Contexto = contexto;
         // DataContext is set before InitializeComponent, so the XAML bindings resolve against the
         // department set as soon as they are created.
         DataContext = contexto.geral_departamento_setor;

         InitializeComponent();
         ErrosValidacao = new List<string>();
         // This is the default view of the set bound as DataContext, so the current item here is
         // the record being added or shown.
         View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(DataContext);

      }

      private void UserControl_Loaded(object sender, RoutedEventArgs e)
      {
         // Replacing ItemsSource can drop the selection, so the old value is kept and then
         // reapplied. If that value is no longer in the new list, it stays unselected.
         var itemSelecionadoAnteriormente = contaOperacionalComboBox.SelectedValue;
         // On load, the accounts are not narrowed by cost center. Only the debit nature and a
         // non-zero fourth level are required.
         contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.tipo_natureza_conta == "D" && p.nume_nivel_quarto != default(short), "").ListaItens;
         contaOperacionalComboBox.SelectedValue = itemSelecionadoAnteriormente;
      }

      public void InicializaNovo(object itemPrevio)
      {
         // itemPrevio is ignored. AddNew adds a new entity to the view and makes it the current
         // item.
         View.AddNew();
      }


      public bool AntesDeGravar()
      {
         var itemAtual = View.CurrentItem as geral_departamento_setor;
         // The current record's own code is excluded from the check, so saving it under its
         // unchanged name passes. Example: record 5 renamed to the name of record 7 is blocked,
         // while record 5 keeping its own name is not.
         var jaExisteDepartamento = Contexto.geral_departamento_setor.Any(p => p.nome_departamento_setor == itemAtual.nome_departamento_setor && p.codi_departamento_setor != itemAtual.codi_departamento_setor);
         if (jaExisteDepartamento)
         {
            // The message starts with the logged-in user's name. Returning false tells the frame
            // to stop the save.
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", este DEPARTAMENTO/SETOR já está cadastrado.", CorFundo.CINZA);
            return false;
         }

         return true;
      }

      /// <summary>
      /// These hooks accept every step as is, so the frame's default save, cancel and edit flow
      /// runs unchanged.
      /// </summary>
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

      private void CentroDeCustosEntradaPesquisaButton_Click(object sender, RoutedEventArgs e)
      {
         // The cost-center list opens as a modal popup, and the chosen center is written into
         // centroCustoComboBox as a CentroDeCustosItem.
         var pesquisa = new Cadastro.CentroDeCustos.ListaCentroDeCustos { ListaBaseTela = { AbertaComoPopup = true, ComboBoxRetornoPesquisa = centroCustoComboBox, TipoComboBoxItem = typeof(CentroDeCustosItem) } };
         new Popup(pesquisa, Window.GetWindow(this)).ShowDialog();
      }

      private void ContaOperacionalPesquisaButton_OnClick(object sender, RoutedEventArgs e)
      {
         // Accounts offered depend on the department's current cost center; nothing is offered
         // when no department is current.
         var departamentoAtual = View.CurrentItem as geral_departamento_setor;
         if (departamentoAtual == null)
            return;
         var centroCustoAtual = departamentoAtual.codi_centro_custo;
         // The popup lists debit accounts with no default cost center (0) or the department's own
         // center. FiltroComboBoxItem narrows what fills the combo further, to accounts with a
         // non-zero fourth level. Example: for cost center 12, accounts defaulting to 0 or 12 are
         // listed.
         var pesquisa = new Cadastro.ContaOperacional.ListaContaOperacional(p => (p as cash_conta_operacional).tipo_natureza_conta == "D" && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == (int?)centroCustoAtual))
         {
            ListaBaseTela =
            {
               AbertaComoPopup = true,
               ComboBoxRetornoPesquisa = contaOperacionalComboBox,
               TipoComboBoxItem = typeof (ContaOperacionalItem),
               FiltroComboBoxItem = p => (p as cash_conta_operacional).tipo_natureza_conta == "D"  && (p as cash_conta_operacional).nume_nivel_quarto != 0 && ((p as cash_conta_operacional).codi_centro_custo_padrao == 0 || (p as cash_conta_operacional).codi_centro_custo_padrao == (int?)centroCustoAtual),
               ItemPesquisaValido = o =>
                  {
                     // A fourth level of 0 marks a group account. The pick is refused with a red
                     // alert and the combo is left unchanged.
                     if ((o as cash_conta_operacional).nume_nivel_quarto == 0)
                     {
                        MensagemAlerta.Exibe("A conta selecionada corresponde a um grupo, e portanto não aceita lançamentos.", CorFundo.VERMELHO);
                        return false;
                     }
                     return true;
                  }
            }
         };
         new Popup(pesquisa, Window.GetWindow(this)).ShowDialog();
      }

      private void CentroDeCustosComboBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // SelectionChanged can fire while the XAML is being built, before View is assigned at the
         // end of the constructor. It can also fire when no record is current. In either case
         // there is nothing to filter.
         if( View == null || View.CurrentItem == null || contaOperacionalComboBox == null )
            return;

         var itemAtual = View.CurrentItem as geral_departamento_setor;
         // The cost center is read from the current entity, not from the combo itself.
         var codigoCentroDeCustos = itemAtual.codi_centro_custo;
         var itemSelecionadoAnteriormente = contaOperacionalComboBox.SelectedValue;
         // Unlike the load filter, this one also keeps only accounts whose default cost center is
         // 0 or matches the department's center.
         contaOperacionalComboBox.ItemsSource = new ContaOperacionalItem(p => p.nume_nivel_quarto != 0 && p.tipo_natureza_conta == "D" && (p.codi_centro_custo_padrao == 0 || p.codi_centro_custo_padrao == (int?)codigoCentroDeCustos), "").ListaItens;
         contaOperacionalComboBox.SelectedValue = itemSelecionadoAnteriormente;
      }
   }
}
