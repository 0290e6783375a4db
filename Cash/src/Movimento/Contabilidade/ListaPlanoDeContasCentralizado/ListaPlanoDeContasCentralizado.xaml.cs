/*
 * Lists the centralized chart of accounts, read straight from MySQL instead of through
 * CashEntidades. Each time Colecao is read it rebuilds the static ListaContas. Every row becomes
 * "NAME - Código Reduzido: CODE" in upper case, and the getter returns the rows sorted. The
 * constructor reads Colecao once to feed a single-column ListaBase, and AplicaPesquisa filters
 * that list by accent-free search text.
 */
namespace Cash.Movimento.Contabilidade.ListaPlanoDeContasCentralizado
{
   using System;
   using System.Collections.Generic;
   using System.Data.Objects;
   using System.Linq;
   using System.Windows.Controls;
   using System.Windows.Data;
   using Titanium;
   using Titanium.Controles;
   using Titanium.Utilitarios;

   public sealed class ListaPlanoDeContasCentralizado: UserControl, ILista
   {
      #region Propriedade
      private const string Titulo = "Plano de Contas Centralizado";

      /// <summary>
      /// Static and replaced on every read of Colecao.
      /// </summary>
      public static List<string> ListaContas;
      #endregion

      public CashEntidades Contexto;

      public Enum PermissaoTela
      {
         get { return Cash.Permissoes.Cash_Cadastro_ContaOperacionalTL; }
      }

      public ListaBase ListaBaseTela { get; private set; }

      public IEnumerable<Object> Colecao
      {
         get
         {
            Titanium.Controles.MensagemStatus.ExibeStatus("Carregando Plano de Contas...", Titanium.Controles.CorFundo.VERMELHO);

            ListaContas = new List<string>();

            //define string de conexão 
            String servidor = "";
            // Both values start empty, so the server and database always come from the default
            // settings.
            servidor = String.IsNullOrEmpty(servidor) ? Titanium.Settings.Default.enderecoBanco : servidor;
            String banco = "";
            banco = String.IsNullOrEmpty(banco) ? Titanium.Settings.Default.nomeBanco : banco;
            // When the configured server name matches this computer's name, compared without
            // accents and case-insensitively, the connection goes to LOCALHOST instead.
            if (Titanium.Settings.Default.enderecoBanco.ToUpper() == TrataString.RemoveAcentos(System.Windows.Forms.SystemInformation.ComputerName).ToUpper()) servidor = "LOCALHOST";
            // No database is named here, so the query below qualifies the table with the schema.
            String conString = "server=" + servidor + "; uid=" + Titanium.Login.UserBanco + "; password=" + Titanium.Login.PasswordBanco + "; port=" + Titanium.Login.PortaMySqlServer;

            MySql.Data.MySqlClient.MySqlConnection conexaoMySQL = new MySql.Data.MySqlClient.MySqlConnection(conString);
            try
            {
               conexaoMySQL.Open();


               // Doubling backticks keeps the database name a single quoted identifier.
               MySql.Data.MySqlClient.MySqlCommand command = new MySql.Data.MySqlClient.MySqlCommand("Select nome_conta, nume_codigo_reduzido FROM `" + (banco ?? "").Replace("`", "``") + "`.contacerta_plano_de_contas;", conexaoMySQL);
               command.CommandType = System.Data.CommandType.Text;
               command.ExecuteNonQuery();

               var reader = command.ExecuteReader();
               string contaCerta;
               while (reader.Read())
               {
                  contaCerta = "";
                  // Joins the fields of a row. For example, "Caixa" and "101" become "CAIXA -
                  // Código Reduzido: 101". If the first value is empty, the separator is skipped.
                  for (int i = 0; i < reader.FieldCount; i++)
                  {
                     if(!string.IsNullOrEmpty(contaCerta))
                        contaCerta += " - Código Reduzido: " ;
                     contaCerta += reader.GetValue(i).ToString().ToUpper();
                  }
                  ListaContas.Add(contaCerta);
               }

               conexaoMySQL.Close();
            }
            catch (Exception erro)
            {
               // After an error the message is shown and whatever accounts were read before the
               // failure are still returned.
               conexaoMySQL.Close();
               ExcecaoValrazo.mostrarMensagem("Erro na Conexão", null, erro);
            }

            return ListaContas.OrderBy(p => p).ToList();
         }
      }

      public Func<object, bool> Filtro { get; set; }

      public ListaPlanoDeContasCentralizado()
      {
         Opacity = 1;

         var colunas = new List<DataGridColumn>
                       {
                           new ColunaTexto("Conta Contábil", new Binding("."), 0.2)
                       };

         // Reading Colecao here runs the MySQL query as soon as the control is constructed.
         ListaBaseTela = new ListaBase(Titulo, Contexto, Colecao, colunas);
         AddChild(ListaBaseTela);
      }

      public bool AplicaPesquisa(object o)
      {
         // Se não há dados pesquisados retorna true;
         if (String.IsNullOrWhiteSpace(ListaBaseTela.TextoPesquisa))
            return true;
         // List items were upper-cased when loaded, so upper-casing the search text makes the
         // match case-insensitive.
         string pesquisaSemAcento = TrataString.RemoveAcentos(ListaBaseTela.TextoPesquisa).ToUpper();

         string p = o as string;

         return TrataString.RemoveAcentos(p).Contains(pesquisaSemAcento);
      }

   }
}
