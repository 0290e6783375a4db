/*
 * Builds the screen for adding or viewing one company/branch record. It narrows the shared
 * collection view to that record and places a GridDetalheEmpresa inside a DetalheBase frame, then
 * gives the frame the context and the view. A null item starts insertion under the fixed title.
 * Otherwise, an item with no corporate name first gets a start date and default tax codes, and the
 * frame opens in view mode with a title showing its code and start date.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;


namespace Titanium.Ambiente.Empresa
{
    public class DetalheEmpresa : UserControl
    {
        const string Titulo = "Inclusão de Empresa/Filial";
        private GridDetalheEmpresa detalhe;
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheEmpresa(TitaniumEntidades contexto, object ItemEdicao)
        {
        
            int codigoItemEdicao = (ItemEdicao as sistema_empresa)?.codi_empresa ?? 0;

            // Only rows whose code matches are kept. A new record uses code 0. View is static, so
            // each new screen replaces the view set by an earlier one.
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.sistema_empresa.Where(p => p.codi_empresa == codigoItemEdicao));
            if (codigoItemEdicao > 0) View.MoveCurrentTo((sistema_empresa)ItemEdicao);

            detalhe = new GridDetalheEmpresa(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.FechaAposInsercao = true;
            detalheBase.inicializaBanco(contexto, View);

            if (ItemEdicao == null)
            {
                detalheBase.iniciaInsercao(null);
            }
            else
            {

                // preenche os campos com dados do registro selecionado
                if (string.IsNullOrEmpty(((sistema_empresa)ItemEdicao).nome_razao_social))
                {
                    ((sistema_empresa)ItemEdicao).data_inicio = DateTime.Now;
                    ((sistema_empresa)ItemEdicao).codi_regime_tributario = "1";
                    ((sistema_empresa)ItemEdicao).tipo_tributacao_lucro = "0";
                    
                }
                // When data_inicio is null, the title shows the registration date of
                // Login.ClienteValrazo instead.
                detalheBase.Titulo = "Empresa/Filial nº " + ((sistema_empresa)ItemEdicao).codi_empresa + " Cadastrada em " + (((sistema_empresa)ItemEdicao).data_inicio ?? Login.ClienteValrazo.data_cadastro).ToString();
                detalheBase.iniciaVisualizacao(ItemEdicao);
            }
        }
    
            
    }
}
