using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using Titanium.Ambiente.CopiasSeguranca;
using Titanium.Ambiente.Empresa;
using Titanium.Ambiente.LicensaSoftware;
using Titanium.Ambiente.Usuarios;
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
using Titanium.Movimento.PontoDeAcesso;
using Cash.Cadastro.BancosCaixa;
using Cash.Cadastro.BandeiraCartao;
using Cash.Cadastro.CarteiraCobranca;
using Cash.Cadastro.Financeiro.EmitenteCheque;
using Cash.Cadastro.Financeiro.StatusCheque;
using Cash.Cadastro.FormaPagamento;
using Cash.FolhaPagamento.Adiantamento;

namespace CashTitanium
{
    /// <summary>
    /// Tela principal do CashTitanium: uma aba (Panorama) por sistema, um botão por grupo das permissões de tela
    /// (Ambiente, Cadastro, Movimento, ...) e, no submenu dele, um botão por lista, com o título e a permissão de tela (TL)
    /// da própria lista, que a abre no PainelPrincipal. No alto, a imagem do usuário e as janelas da tela principal; no
    /// rodapé, o status (StatusAtual), a validade da licença e o boleto (ObterInformacoesRodape).
    /// </summary>
    public partial class PrincipalCashTitanium : Principal
    {
        PopupSair popupSair;

        public PrincipalCashTitanium()
        {
            InitializeComponent();
            PanoramaAtual = panoramaTabControl;
            PainelPrincipal = painelGrid;
            Title = "CashTitanium - " + Login.VersaoSistema;
            WindowState = WindowState.Maximized;
            StatusAtualAlterado += (o, e) => statusTextBlock.Text = StatusAtual;
            Loaded += Window_Loaded;
            Closing += Window_Closing;
            boletoButton.Click += (o, e) => GerenciadorHttp.DownloadBoletoValrazo();
            AdicionaJanela("Meu Perfil", () => new MeuPerfil(Login.ContextoTitanium) { Owner = this }.ShowDialog());
            AdicionaJanela("Trocar Empresa", TrocaEmpresa);
            AdicionaJanela("Relatórios Gerenciais", () =>
            {
                if (GerenciadorPermissoes.UsuarioAtualPossui(Cash.Permissoes.Cash_Movimento_RelatoriosGerenciaisSN, TipoPermissao.Sim, this, false, true))
                    new Cash.Movimento.RelatoriosGerenciais.RelatorioWindowAsync { Owner = this }.ShowDialog();
            });
            AdicionaJanela("Reprocessar Limite de Clientes", () => new Cash.Movimento.Reprocessamento.JanelaReprocessaLimiteCliente { Owner = this }.ShowDialog());
            AdicionaJanela("Marcação de Ponto", () => new PopupPonto(this).ShowDialog());
            AdicionaJanela("Gerenciador TEF", () =>
            {
                var selecao = new SelecaoGerenciadorTef(Login.PontoDeAcesso) { Owner = this };
                selecao.SelecaoSucesso += (o, e) => Login.ContextoTitanium.SaveChanges();
                selecao.ShowDialog();
            });
            AdicionaJanela("Cópia de Segurança", () => new JanelaCopia { Owner = this }.ShowDialog());
            AdicionaJanela("Restaurar Cópia", () => new JanelaRestaura { Owner = this }.ShowDialog());
            AdicionaJanela("Liberação de Licença", () => new LiberacaoLicencaOffLine { Owner = this }.ShowDialog());
            AdicionaJanela("Sair", Close);

            AdicionaPanorama("Titanium", new List<(string titulo, Enum permissao, Func<UIElement> criaTela)>
            {
                ("Empresas/Filiais", Titanium.Permissoes.Titanium_Ambiente_EmpresasTL, () => new ListaEmpresas()),
                ("Usuários", Titanium.Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL, () => new Titanium.Ambiente.Usuarios.ListaUsuarios()),
                ("Cadastros de Pontos de Acesso", Titanium.Permissoes.Titanium_Ambiente_PontoDeAcessoTL, () => new ListaPontoAcesso()),
                ("Unidade de Medida", Titanium.Permissoes.Titanium_Ambiente_TabelasBasicasTL, () => new ListaUnidadeMedida()),
                ("Categorias do Imobilizado", Titanium.Permissoes.Titanium_Cadastro_CategoriaImobilizadoTL, () => new ListaCategoriaImobilizado(null)),
                ("CNAE", Titanium.Permissoes.Titanium_Cadastro_CnaeTL, () => new ListaCnae()),
                ("Cargos", Titanium.Permissoes.Titanium_Cadastro_CargosTL, () => new ListaCargos()),
                ("Centros de Custo", Titanium.Permissoes.Titanium_Cadastro_CentroDeCustosTL, () => new ListaCentroDeCustos()),
                ("Contas Operacionais", Titanium.Permissoes.Titanium_Cadastro_ContaOperacionalTL, () => new ListaContaOperacional()),
                ("Departamentos / Setores", Titanium.Permissoes.Titanium_Cadastro_DepartamentoSetorTL, () => new ListaDepartamentoSetor(null)),
                ("Funcionários", Titanium.Permissoes.Titanium_Cadastro_FuncionariosTL, () => new ListaFuncionarios()),
                ("Marca / Fabricante", Titanium.Permissoes.Titanium_Cadastro_MarcaFabricanteTL, () => new ListaMarcasFabricantes()),
                ("Estados e Municipios", Titanium.Permissoes.Titanium_Cadastro_MunicipiosTL, () => new ListaMunicipios("")),
                ("Motoristas de Veículos e Operadores de Máquinas", Titanium.Permissoes.Titanium_Cadastro_Motorista_OperadorTL, () => new ListaMotoristaOperador()),
                ("Relacionamentos", Titanium.Permissoes.Titanium_Cadastro_RelacionamentosTL, () => new ListaRelacionamentos('T')),
                ("Safras", Titanium.Permissoes.Titanium_Cadastro_Safras_Especies_SementesTL, () => new Titanium.Cadastro.SafraEspecieSemente.ListaSafras()),
                ("Transportadores", Titanium.Permissoes.Titanium_Cadastro_TransportadoresTL, () => new ListaTransportadores()),
                ("Veículos, Máquinas e Imobilizado", Titanium.Permissoes.Titanium_Cadastro_VeiculosMaquinasTL, () => new ListaVeiculosMaquinasImobilizado()),
                ("Vendedores, Representantes, Gerentes", Titanium.Permissoes.Titanium_Cadastro_VendedorRepresentantesTL, () => new ListaVendedoresRepresentantes()),
                ("Carta Frete", Titanium.Permissoes.Titanium_Movimento_CartaFreteTL, () => new ListaCartaFrete()),
                ("Marcações de Ponto", Titanium.Permissoes.Titanium_Movimento_MarcacaoPontoTL, () => new ListaMarcacaoPonto()),
                ("Eventos - Proventos e Descontos", Titanium.Permissoes.Titanium_Cadastro_EventosFolhaDePagamentoTL, () => new Cash.Cadastro.EventosFolhaPagamento.ListaEventosFolhaPagamento()),
            });

            AdicionaPanorama("Cash", new List<(string titulo, Enum permissao, Func<UIElement> criaTela)>
            {
                ("Bancos e Contas de Caixa", Cash.Permissoes.Cash_Cadastro_BancosEContasDeCaixaTL, () => new ListaBancosCaixa()),
                ("Carteiras de Cobrança", Cash.Permissoes.Cash_Cadastro_CarteiraCobrancaTL, () => new ListaCarteiraCobranca()),
                ("Safras", Cash.Permissoes.Cash_Cadastro_CentroDeCustosTL, () => new Cash.Cadastro.InstituicaoFinanceira.Safra.ListaSafras()),
                ("Status de Cheque", Cash.Permissoes.Cash_Cadastro_StatusChequeTL, () => new ListaStatusCheque()),
                ("Emitentes de Cheque", Cash.Permissoes.Cash_Cadastro_EmitenteChequeTL, () => new ListaEmitenteCheque()),
                ("Bandeiras de Cartão", Cash.Permissoes.Cash_Movimento_BandeiraCartaoTL, () => new ListaBandeiraCartao()),
                ("Formas de Pagamento", Cash.Permissoes.Cash_Cadastro_FormaPagamentoTL, () => new ListaFormaPagamento()),
                ("Plano de Contas Centralizado", Cash.Permissoes.Cash_Cadastro_ContaOperacionalTL, () => new Cash.Movimento.Contabilidade.ListaPlanoDeContasCentralizado.ListaPlanoDeContasCentralizado()),
                ("Caixa Diário", Cash.Permissoes.Cash_Movimento_CaixaDiarioTL, () => new Cash.Movimento.CaixaDiario.ListaCaixaDiario()),
                ("Contas a Receber", Cash.Permissoes.Cash_Movimento_ContasAReceberTL, () => new Cash.Movimento.ContasReceber.ListaContasReceber()),
                ("Boletos de Cobrança Bancária", Cash.Permissoes.Cash_Movimento_ContasAReceberTL, () => new Cash.Movimento.ContasReceberBoleto.ListaContasReceberBoletos()),
                ("Agrupamentos de Contas a Receber", Cash.Permissoes.Cash_Movimento_AgrupamentoDeContasAReceberTL, () => new Cash.Movimento.ContasReceberAgrupamentoSemNfe.ListaContasReceberAgrupamento()),
                ("Contas a Pagar", Cash.Permissoes.Cash_Movimento_ContasAPagarTL, () => new Cash.Movimento.ContasPagar.ListaContasPagar()),
                ("Agrupamentos de Contas a Pagar", Cash.Permissoes.Cash_Movimento_ContasAPagarTL, () => new Cash.Movimento.ContasPagarAgrupamento.ListaContasPagarAgrupamento()),
                ("Provisão de Contas a Pagar", Cash.Permissoes.Cash_Movimento_ProvisaoDeContasAPagarTL, () => new Cash.Movimento.ContasPagarProvisao.ListaProvisaoContasPagar()),
                ("Movimentação de Conta Corrente / Caixa", Cash.Permissoes.Cash_Movimento_ContaCorrenteTL, () => new Cash.Movimento.ContaCorrente.ListaContaCorrente()),
                ("Transferências Financeiras", Cash.Permissoes.Cash_Movimento_ContaCorrenteTL, () => new Cash.Movimento.TransferenciaFinanceira.ListaTransferenciaFinanceira()),
                ("Conta Corrente de Cliente", Cash.Permissoes.Cash_Movimento_ContaClienteFornecedorTL, () => new Cash.Movimento.ContaCliente.ListaContaCliente()),
                ("Cheques Recebidos", Cash.Permissoes.Cash_Movimento_ChequesTL, () => new Cash.Movimento.ChequesRecebidos.ListaChequesRecebidos()),
                ("Cheques Emitidos", Cash.Permissoes.Cash_Movimento_ChequesPropriosTL, () => new Cash.Movimento.ChequesEmitidos.ListaChequesProprios()),
                ("Cartão Pré-Pago", Cash.Permissoes.Cash_Movimento_CartaoPrePagoTL, () => new Cash.Movimento.CartaoPrePago.ListaCartaoPrePago()),
                ("Balanço Financeiro", Cash.Permissoes.Cash_Movimento_BalancoFinanceiroTL, () => new Cash.Movimento.BalancoFinanceiro.ListaBalancoFinanceiro()),
                ("Comissões de Vendedores e Representantes", Cash.Permissoes.Cash_Movimento_ContaComissaoVendedorTL, () => new Cash.Movimento.ContaComissao.ListaContaComissao()),
                ("Controle de Vale Haver", Cash.Permissoes.Cash_Movimento_ControleDeValeHaverTL, () => new Cash.Movimento.ValeHaver.ListaValeHaver()),
                ("Folha de Pagamentos", Cash.Permissoes.Cash_Movimento_FolhaTL, () => new Cash.FolhaPagamento.FolhaMensal.ListaFolhaPagamento()),
                // a lista mostra os adiantamentos do tipo em TipoAdiantamento; "Q" (quinzena) é o que ela mesma lança
                ("Adiantamentos a Funcionários", Cash.Permissoes.Cash_Movimento_FolhaTL, () => { ListaAdiantamentos.TipoAdiantamento = "Q"; return new ListaAdiantamentos(); }),
                ("13o. Salário", Cash.Permissoes.Cash_Movimento_FolhaTL, () => new Cash.FolhaPagamento.DecimoTerceiro.ListaDecimoTerceiro()),
            });
        }

        /// <summary>
        /// Uma aba por sistema; as telas se agrupam pelo segundo nome da permissão (Titanium_Cadastro_CargosTL: Cadastro).
        /// </summary>
        private void AdicionaPanorama(string titulo, List<(string titulo, Enum permissao, Func<UIElement> criaTela)> telas)
        {
            var panorama = new Panorama();
            foreach (var grupo in telas.GroupBy(p => p.permissao.ToString().Split('_')[1]))
            {
                var botao = new PrincipalButton { Titulo = "_" + grupo.Key };
                foreach (var tela in grupo)
                {
                    var subBotao = new PrincipalSubButton { Titulo = "_" + tela.titulo };
                    subBotao.Click += (o, e) => AbreTela(tela.permissao, tela.criaTela);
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

        /// <summary>
        /// Depois do login: a imagem e o fundo do usuário, o rodapé e o aviso de aniversariantes, que se fecha se não houver avisos.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            usuarioImage.Source = Imagem(Login.UsuarioRegistrado.path_imagem);
            fundoImageBrush.ImageSource = Imagem(Login.UsuarioRegistrado.path_fundo);
            usuarioTextBlock.Text = Login.UsuarioRegistrado.nome_usuario + " - " + Login.EmpresaRegistrada.nome_fantasia;
            var rodape = ObterInformacoesRodape();
            licencaLabel.Content = rodape.MensagemValidadeLicenca;
            licencaLabel.Background = rodape.CorFundo;
            licencaLabel.Foreground = rodape.CorTexto;
            licencaLabel.Visibility = rodape.MostrarLicenca ? Visibility.Visible : Visibility.Collapsed;
            boletoButton.Content = rodape.MensagemBoleto;
            boletoButton.Visibility = rodape.MostrarBoleto ? Visibility.Visible : Visibility.Collapsed;
            new AvisoAniversariantes(this, true) { Owner = this }.Show();
        }

        private static BitmapImage Imagem(string caminho)
        {
            if (string.IsNullOrEmpty(caminho)) return null;
            try
            {
                var imagem = new BitmapImage();
                imagem.BeginInit();
                imagem.CacheOption = BitmapCacheOption.OnLoad;
                imagem.UriSource = new Uri(caminho);
                imagem.EndInit();
                return imagem;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Fechar a tela principal passa pelo PopupSair (trocar usuário, continuar, sair, fim do dia), aberto depois do
        /// Closing; enquanto ele está aberto, a janela fecha sem perguntar de novo (Sair e Fim do Dia encerram o sistema).
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (popupSair != null) return;
            e.Cancel = true;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                popupSair = new PopupSair { Owner = this };
                popupSair.NotificaSaidaSistema += (o, a) =>
                {
                    new LoginCashTitanium(false).Show();
                    Close();
                };
                popupSair.Closed += (o, a) => popupSair = null;
                popupSair.ShowDialog();
            }));
        }

        /// <summary>Um botão no alto da tela principal que abre uma das suas janelas.</summary>
        private void AdicionaJanela(string titulo, Action abre)
        {
            var botao = new System.Windows.Controls.Button { Content = titulo, Margin = new Thickness(4), Padding = new Thickness(8, 4, 8, 4) };
            botao.Click += (o, e) => abre();
            ferramentasPanel.Children.Add(botao);
        }

        private void TrocaEmpresa()
        {
            if (!GerenciadorPermissoes.UsuarioAtualPossui(Titanium.Permissoes.Titanium_TrocaEmpresaAtivaSN, TipoPermissao.Sim, this, false, true)) return;
            var selecao = new SelecaoTrocaEmpresa(Login.EmpresaRegistrada.codi_empresa) { Owner = this };
            selecao.SelecaoSucesso += (o, e) => usuarioTextBlock.Text = Login.UsuarioRegistrado.nome_usuario + " - " + Login.EmpresaRegistrada.nome_fantasia;
            selecao.ShowDialog();
        }
    }
}
