using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Ambiente.Empresa;
using Titanium.Cadastro.CentroDeCustos;
using Titanium.Cadastro.ContaOperacional;
using Titanium.Cadastro.DepartamentoSetor;
using Titanium.Cadastro.Funcionarios;
using Titanium.Cadastro.MarcasFabricantes;
using Titanium.Cadastro.MotoristaOperador;
using Titanium.Cadastro.PontoAcesso;
using Titanium.Cadastro.Relacionamentos;
using Titanium.Cadastro.TabelasBase.Cargos;
using Titanium.Cadastro.TabelasBase.Cnae;
using Titanium.Cadastro.TabelasBase.Municipios;
using Titanium.Cadastro.TabelasBase.UnidadeMedida;
using Titanium.Cadastro.Transportadores;
using Titanium.Cadastro.VeiculosMaquinasImobilizado;
using Titanium.Cadastro.VeiculosMaquinasImoveis;
using Titanium.Cadastro.VendedoresRepresentantes;
using Titanium.Movimento.CartaFrete;
using Titanium.Movimento.MarcacaoPonto;
using Cash.Cadastro.BancosCaixa;
using Cash.Cadastro.BandeiraCartao;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Cadastro.Financeiro.EmitenteCheque;
using Cash.Cadastro.Financeiro.StatusCheque;
using Cash.Cadastro.FormaPagamento;

namespace CashTitanium
{
    /// <summary>
    /// Tela principal do CashTitanium: uma aba (Panorama) por sistema, um botão por grupo das permissões de tela
    /// (Ambiente, Cadastro, Movimento, ...) e, no submenu dele, um botão por permissão de tela (TL) que abre a sua lista
    /// no PainelPrincipal. As permissões cuja tela ainda não está no sistema ficam sem botão.
    /// </summary>
    public class PrincipalCashTitanium : Principal
    {
        public PrincipalCashTitanium()
        {
            Title = "CashTitanium - " + Login.VersaoSistema;
            WindowState = WindowState.Maximized;

            PanoramaAtual = new TabControl();
            PainelPrincipal = new Grid { Visibility = Visibility.Collapsed };
            var conteudo = new Grid();
            conteudo.Children.Add(PanoramaAtual);
            conteudo.Children.Add(PainelPrincipal);
            Content = conteudo;

            AdicionaPanorama("Titanium", new Dictionary<Enum, Func<UIElement>>
            {
                { Titanium.Permissoes.Titanium_Ambiente_EmpresasTL, () => new ListaEmpresas() },
                { Titanium.Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL, () => new Titanium.Ambiente.Usuarios.ListaUsuarios() },
                { Titanium.Permissoes.Titanium_Ambiente_PontoDeAcessoTL, () => new ListaPontoAcesso() },
                { Titanium.Permissoes.Titanium_Ambiente_TabelasBasicasTL, () => new ListaUnidadeMedida() },
                { Titanium.Permissoes.Titanium_Cadastro_CategoriaImobilizadoTL, () => new ListaCategoriaImobilizado(null) },
                { Titanium.Permissoes.Titanium_Cadastro_CnaeTL, () => new ListaCnae() },
                { Titanium.Permissoes.Titanium_Cadastro_CargosTL, () => new ListaCargos() },
                { Titanium.Permissoes.Titanium_Cadastro_CentroDeCustosTL, () => new ListaCentroDeCustos() },
                { Titanium.Permissoes.Titanium_Cadastro_ContaOperacionalTL, () => new ListaContaOperacional() },
                { Titanium.Permissoes.Titanium_Cadastro_DepartamentoSetorTL, () => new ListaDepartamentoSetor(null) },
                { Titanium.Permissoes.Titanium_Cadastro_FuncionariosTL, () => new ListaFuncionarios() },
                { Titanium.Permissoes.Titanium_Cadastro_MarcaFabricanteTL, () => new ListaMarcasFabricantes() },
                { Titanium.Permissoes.Titanium_Cadastro_MunicipiosTL, () => new ListaMunicipios("") },
                { Titanium.Permissoes.Titanium_Cadastro_Motorista_OperadorTL, () => new ListaMotoristaOperador() },
                { Titanium.Permissoes.Titanium_Cadastro_RelacionamentosTL, () => new ListaRelacionamentos('T') },
                { Titanium.Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL, () => new Titanium.Cadastro.SafraEspecieSemente.ListaSafras() },
                { Titanium.Permissoes.Titanium_Cadastro_TransportadoresTL, () => new ListaTransportadores() },
                { Titanium.Permissoes.Titanium_Cadastro_VeiculosMaquinasTL, () => new ListaVeiculosMaquinasImobilizado() },
                { Titanium.Permissoes.Titanium_Cadastro_VendedorRepresentantesTL, () => new ListaVendedoresRepresentantes() },
                { Titanium.Permissoes.Titanium_Movimento_CartaFreteTL, () => new ListaCartaFrete() },
                { Titanium.Permissoes.Titanium_Movimento_MarcacaoPontoTL, () => new ListaMarcacaoPonto() },
                { Titanium.Permissoes.Titanium_Cadastro_EventosFolhaDePagamentoTL, () => new Cash.Cadastro.EventosFolhaPagamento.ListaEventosFolhaPagamento() },
            });

            AdicionaPanorama("Cash", new Dictionary<Enum, Func<UIElement>>
            {
                { Cash.Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL, () => new ListaBancosCaixa() },
                { Cash.Permissoes.Cash_Cadastro_CarteiraCobrancaTL, () => new ListaCarteiraCobranca() },
                { Cash.Permissoes.Cash_Cadastro_CentroDeCustosTL, () => new Cash.Cadastro.InstituicaoFinanceira.Safra.ListaSafras() },
                { Cash.Permissoes.Cash_Cadastro_StatusChequeTL, () => new ListaStatusCheque() },
                { Cash.Permissoes.Cash_Cadastro_EmitenteChequeTL, () => new ListaEmitenteCheque() },
                { Cash.Permissoes.Cash_Movimento_BandeiraCartaoTL, () => new ListaBandeiraCartao() },
                { Cash.Permissoes.Cash_Cadastro_FormaPagamentoTL, () => new ListaFormaPagamento() },
                { Cash.Permissoes.Cash_Cadastro_ContaOperacionalTL, () => new Cash.Movimento.Contabilidade.ListaPlanoDeContasCentralizado.ListaPlanoDeContasCentralizado() },
                { Cash.Permissoes.Cash_Movimento_CaixaDiarioTL, () => new Cash.Movimento.CaixaDiario.ListaCaixaDiario() },
                { Cash.Permissoes.Cash_Movimento_ContasAReceberTL, () => new Cash.Movimento.ContasReceber.ListaContasReceber() },
                { Cash.Permissoes.Cash_Movimento_AgrupamentoDeContasAReceberTL, () => new Cash.Movimento.ContasReceberAgrupamentoSemNfe.ListaContasReceberAgrupamento() },
                { Cash.Permissoes.Cash_Movimento_ContasAPagarTL, () => new Cash.Movimento.ContasPagar.ListaContasPagar() },
                { Cash.Permissoes.Cash_Movimento_ProvisaoDeContasAPagarTL, () => new Cash.Movimento.ContasPagarProvisao.ListaProvisaoContasPagar() },
                { Cash.Permissoes.Cash_Movimento_ContaCorrenteTL, () => new Cash.Movimento.ContaCorrente.ListaContaCorrente() },
                { Cash.Permissoes.Cash_Movimento_ContaClienteFornecedorTL, () => new Cash.Movimento.ContaCliente.ListaContaCliente() },
                { Cash.Permissoes.Cash_Movimento_ChequesTL, () => new Cash.Movimento.ChequesRecebidos.ListaChequesRecebidos() },
                { Cash.Permissoes.Cash_Movimento_ChequesPropriosTL, () => new Cash.Movimento.ChequesEmitidos.ListaChequesProprios() },
                { Cash.Permissoes.Cash_Movimento_CartaoPrePagoTL, () => new Cash.Movimento.CartaoPrePago.ListaCartaoPrePago() },
                { Cash.Permissoes.Cash_Movimento_BalancoFinanceiroTL, () => new Cash.Movimento.BalancoFinanceiro.ListaBalancoFinanceiro() },
                { Cash.Permissoes.Cash_Movimento_ContaComissaoVendedorTL, () => new Cash.Movimento.ContaComissao.ListaContaComissao() },
                { Cash.Permissoes.Cash_Movimento_ControleDeValeHaverTL, () => new Cash.Movimento.ValeHaver.ListaValeHaver() },
                { Cash.Permissoes.Cash_Movimento_FolhaTL, () => new Cash.FolhaPagamento.FolhaMensal.ListaFolhaPagamento() },
            });
        }

        /// <summary>
        /// Uma aba por sistema; as telas se agrupam pelo segundo nome da permissão (Titanium_Cadastro_CargosTL: Cadastro),
        /// e o título de cada uma vem do resto do nome (Cargos).
        /// </summary>
        private void AdicionaPanorama(string titulo, Dictionary<Enum, Func<UIElement>> telas)
        {
            var panorama = new Panorama();
            foreach (var grupo in telas.GroupBy(p => p.Key.ToString().Split('_')[1]))
            {
                var botao = new PrincipalButton { Titulo = "_" + grupo.Key };
                foreach (var tela in grupo)
                {
                    var nome = Regex.Replace(string.Join(" ", tela.Key.ToString().Split('_').Skip(2)), "TL$", "");
                    var subBotao = new PrincipalSubButton { Titulo = "_" + Regex.Replace(nome, "(\\p{Ll})(\\p{Lu})", "$1 $2") };
                    var permissao = tela.Key;
                    var criaTela = tela.Value;
                    subBotao.Click += (o, e) => AbreTela(permissao, criaTela);
                    botao.SubMenu.Add(subBotao);
                }
                panorama.Principal.Add(botao);
            }
            PanoramaAtual.Items.Add(new TabItem { Header = titulo, Content = panorama });
        }

        /// <summary>
        /// Abre a lista no PainelPrincipal no lugar do Panorama, se a licença não bloqueou o sistema e o usuário pode
        /// visualizá-la; o Fechar da lista (ListaBase.FecharButton_OnClick) esvazia o painel e mostra o Panorama de novo.
        /// </summary>
        private void AbreTela(Enum permissao, Func<UIElement> criaTela)
        {
            if (GerenciadorLicenca.SistemaBloqueado()) return;
            if (!GerenciadorPermissoes.UsuarioAtualPossui(permissao, TipoPermissao.Visualizar, this, false, true)) return;
            try
            {
                Mouse.OverrideCursor = App.AraraCursor;
                PainelPrincipal.Children.Clear();
                PainelPrincipal.Children.Add(criaTela());
                PanoramaAtual.Visibility = Visibility.Collapsed;
                PainelPrincipal.Visibility = Visibility.Visible;
            }
            catch (Exception excecao)
            {
                ExcecaoValrazo.mostrarMensagem("Falha ao abrir a tela.", null, excecao);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }
    }
}
