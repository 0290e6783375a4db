/*
 * Builds the detail screen for a single transfer record. It points a shared collection view at the
 * record being edited, places a detail grid inside a generic detail frame, and opens that frame in
 * insert mode when no record is given or in view-only mode otherwise.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Titanium;
using Titanium.Utilitarios;
using Titanium.Controles;

namespace Cash.Movimento.TransferenciaFinanceira
{
    public sealed class DetalheTransferenciaFinanceira : UserControl
    {
        #region Atributos
        //Titulo na tela
        private const string Titulo = "Transferência Financeira";

        private readonly GridDetalheTransferenciaFinanceira detalhe;

        /// <summary>
        /// Static, so every instance and any outside reader share the view positioned by the most
        /// recently built screen.
        /// </summary>
        public static BindingListCollectionView View;

        private readonly DetalheBase detalheBase;
        #endregion
        #region Construtores

        public DetalheTransferenciaFinanceira(CashEntidades contexto, Object itemEdicao)
        {
            View = (BindingListCollectionView)CollectionViewSource.GetDefaultView(contexto.cash_conta_corrente_transferencia);
            // The current item is moved before the frame is bound so that the frame starts on the
            // edited record.
            View.MoveCurrentTo(itemEdicao);

            detalhe = new GridDetalheTransferenciaFinanceira(contexto);

            detalheBase = new DetalheBase();
            AddChild(detalheBase);
            detalheBase.GridDetalheDados.Children.Add(detalhe);
            detalheBase.Titulo = Titulo;
            detalheBase.inicializaBanco(contexto, View);
            if (itemEdicao == null)
            {
                // In insert mode the success notice is shown unless the company parameter reads
                // exactly "S"; any other value keeps the notice on.
                detalheBase.NotificaGravacaoSucesso = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_IMPRIME_AP_CTF_CCR_E_CONTROLES_DE_LANCAMENTOS_FINANCEIROS_SN) != "S";
                detalheBase.iniciaInsercao(null);
            }
            else
            {
                detalheBase.iniciaVisualizacao(itemEdicao);

                // The edit button is hidden so an existing transfer can only be viewed, and focus
                // is placed on cancel.
                detalheBase.alterarButton.Visibility = Visibility.Collapsed;
                detalheBase.cancelarButton.Focus();
            }
        }
        #endregion
    }
}
