/*
 * Hosts a single user's record in a DetalheBase form with a GridDetalheUsuarios inside it. The
 * data view is filtered by the key of the item received. A null or non-user item starts insertion.
 * An existing user starts in view mode, with the alter button hidden when a termination date is
 * filled.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium.Controles;

namespace Titanium.Ambiente.Usuarios
{
    public class DetalheUsuarios : UserControl
    {
        private const string Titulo = "Usuário";

        public GridDetalheUsuarios detalhe;
        /// <summary>
        /// Static, so each new DetalheUsuarios replaces the view every instance shares.
        /// </summary>
        public static BindingListCollectionView View;
        private DetalheBase detalheBase;

        public DetalheUsuarios(TitaniumEntidades contexto, object ItemEdicao)
        {
            // Recupera o código (pk) passada para retornar
            var codigoItemEdicao = (ItemEdicao as sistema_usuario)?.codi_usuario ?? 0;
            
            View =
                (BindingListCollectionView)System.Windows.Data.CollectionViewSource.GetDefaultView(
                    contexto.sistema_usuario.Where(p => p.codi_usuario == codigoItemEdicao));
            
            detalhe = new GridDetalheUsuarios(contexto);
            
            detalheBase = new DetalheBase();
            
            this.AddChild(detalheBase);
            
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            
            detalheBase.Titulo = Titulo;
            
            // The context and view are handed to DetalheBase before iniciaInsercao or
            // iniciaVisualizacao, which follow it.
            detalheBase.inicializaBanco(contexto, View);

            if (!(ItemEdicao is sistema_usuario usuario))
            {
                // inserção de novo item
                detalheBase.iniciaInsercao(null);
            }
            else
            {
                detalheBase.iniciaVisualizacao(ItemEdicao);

                // Se está desligado, não pode gravar
                if (Utilitarios.GerenciadorObjetos.EstaPreenchido(usuario.data_desligamento))
                    detalheBase.alterarButton.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
