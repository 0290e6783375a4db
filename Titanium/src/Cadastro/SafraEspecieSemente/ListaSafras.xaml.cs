/*
 * Lists seasons by name with their species, MAPA registration name and producer, and opens
 * DetalheSafras for details. A delete asks only for confirmation before removing the record and
 * saving. The list's search is case-insensitive but does not strip accents. SafraAtual holds the
 * season chosen in SelecaoSafra for the rest of the program. ConversorEspecieNome turns a species
 * code into its name for the species column.
 */
using Titanium.Controles;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using Titanium.Utilitarios;
using System.Windows.Data;

namespace Titanium.Cadastro.SafraEspecieSemente
{
   public class ListaSafras : UserControl, ILista
   {
      private const string Titulo = "Safras";

      public TitaniumEntidades Contexto;

      public Enum PermissaoTela
      {
         get { return Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL; }
      }
      public IEnumerable<object> Colecao
      {
         get
         {
            var colecao = Contexto.farms_safra.OrderBy(p => p.nome_safra);
            // Filtro is a delegate, so a filter runs in memory and stays deferred. Without one,
            // the ordered rows are materialized into a list.
            return Filtro != null ? colecao.Where(Filtro) : colecao.ToList();
         }
      }
      public Func<object, bool> Filtro { get; set; }
      public ListaBase ListaBaseTela { get; private set; }

      /// <summary>
      /// This is static, so one current season is shared by every screen in the process.
      /// SelecaoSafra reads it and sets it.
      /// </summary>
      public static farms_safra SafraAtual { get; set; }

      public ListaSafras()
      {
         // Each list opens its own context, including lists opened as popups.
         Contexto = new TitaniumEntidades(Login.ConexaoStringTitanium);
         var colunas = new List<DataGridColumn>
                          {
                             new ColunaTexto("Safra", new Binding("nome_safra"), 1, AlinhamentoColuna.ESQUERDA),
                             new ColunaTexto("Espécie Cultivada", new Binding("codi_especie") { Converter = new ConversorEspecieNome() }, 1, AlinhamentoColuna.ESQUERDA),
                             new ColunaTexto("Nome Reg. M.A.P.A. (p/ Etiquetas)", new Binding("nome_registro_mapa"), 1, AlinhamentoColuna.ESQUERDA),
                             new ColunaTexto("Produtor", new Binding("nome_fantasia"), 1, AlinhamentoColuna.ESQUERDA),
                          };


         ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas) { TipoTelaDetalhe = typeof(DetalheSafras) };
         ListaBaseTela.ExcluiSelecionado += ListaBaseExcluiSelecionado;
         AddChild(ListaBaseTela);
      }
      private void ListaBaseExcluiSelecionado(object sender, EventArgs e)
      {
         // Unlike the department list, no exclusion rules are checked here. Confirmation alone
         // allows the delete.
         if (!MensagemAlerta.ConfirmaExclusao("a Safra selecionada "))
            return;
         ((TitaniumEntidades)ListaBaseTela.Contexto).farms_safra.DeleteObject((Titanium.farms_safra)ListaBaseTela.ItemSelecionado);
         ListaBaseTela.Contexto.SaveChanges();
         Microsoft.Windows.Controls.MessageBox.Show("Item excluído com sucesso");
      }
      public bool AplicaPesquisa(object o)
      {
         // Search text is trimmed and upper-cased before matching, and nome_safra is upper-cased
         // too, so the comparison ignores case.
         var textoPesquisa = ListaBaseTela.TextoPesquisa.Trim().ToUpper();
         // Example: the search " soja " becomes "SOJA", which matches "Soja Verão" upper-cased.
         // Accented and plain spellings do not match each other.
         return string.IsNullOrWhiteSpace(textoPesquisa) || ((Titanium.farms_safra)o).nome_safra.ToUpper().Contains(textoPesquisa);
      }

      public void AbrePesquisaComposta()
      {
      }
   }

   /// <summary>
   /// Shows the name of a season's species from its code (the model has no navigation from the season
   /// to its species); no code or no match shows empty.
   /// </summary>
   class ConversorEspecieNome : IValueConverter
   {
      public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         // A row with no species code shows empty text.
         if (value == null)
            return "";
         // Each conversion opens a new context and runs its own query, so every row displayed
         // causes one lookup.
         using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
         {
            // The bound code is unboxed as a short, so the value must arrive as a boxed short.
            var codigoEspecie = (short)value;
            var especie = contexto.farms_especie.FirstOrDefault(p => p.codi_especie == codigoEspecie);
            return especie == null ? "" : especie.nome_especie;
         }
      }

      public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
      {
         // The column is display-only, so the value is returned unchanged.
         return value;
      }
   }
}
