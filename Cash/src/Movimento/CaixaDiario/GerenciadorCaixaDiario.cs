/*
 * Manages daily cash registers (cash_caixa_diario_controle rows), which move from pending (no
 * opening time) to open to closed. ObterCaixaParaAbrir finds or creates the pending register and
 * AbrirCaixaDiario opens it. ObterOuAbrirCaixaAtual chains these with ObterCaixaAbertoAtual to
 * give GeraCaixaDiario and GeraEstorno a register code, with zero or negative codes meaning
 * failure. FecharCaixaDiario validates the close, asks the operator to confirm, posts
 * pump-difference and balance-transfer entries, saves, and prepares the next register. Account
 * choice follows one order: the access point's register, then a configured reduced code, then the
 * user's permitted accounts.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Cash.Movimento.ContasReceber;
using Titanium;
using Titanium.Controles;
using Titanium.Utilitarios;
using static Titanium.Login;

namespace Cash.Movimento.CaixaDiario
{
    /// <summary>
    /// Stateless static helpers that all work on a CashEntidades context passed in by the caller,
    /// except ObterCaixaAbertoAtual and VerificarStatusCaixa, which open their own context from
    /// Login.ConexaoStringCash. Operator messages and confirmation dialogs are raised from inside
    /// these methods, so callers only receive a boolean, a code or null.
    /// </summary>
    public class GerenciadorCaixaDiario
    {
        #region Abrir Caixa Diario

        /// <summary>
        /// Solicita ao Contexto para abrir o Caixa Diario Selecionado
        /// </summary>
        /// <param name="contexto">Referência do Contexto</param>
        /// <param name="codigoCaixaDiarioControleAtual">Codigo da Tabela de Controle do Caixa Diário a ser ABERTO</param>
        public static Boolean AbrirCaixaDiario(CashEntidades contexto, int codigoCaixaDiarioControleAtual, DateTime dataAbertura, DateTime dataMovimento)
        {
            // Looks the register up in the caller's context, so the changes below are tracked
            // there and written by the SaveChanges further down.
            cash_caixa_diario_controle cashCaixaDiarioControle = contexto.cash_caixa_diario_controle.FirstOrDefault(
                p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual);

            // A missing row stops the method with an alert and false, and nothing is changed in
            // the context.
            if (cashCaixaDiarioControle == null)
            {
                MensagemAlerta.Exibe("Opa ! Esse Caixa FOI REMOVIDO DO BANCO DE DADOS. Acione o SUPORTE TÉCNICO URGENTE.");
                return false;
            }

            // Verifica se o Caixa já não foi aberto
            if (cashCaixaDiarioControle.data_hora_abertura.HasValue)
            {
                // An opening time that is already set means the register is open or closed, so it
                // is never reopened. The alert shows who opened it and when.
                MensagemAlerta.Exibe("Opa ! Esse Caixa já foi ABERTO em "
                    + cashCaixaDiarioControle.data_hora_abertura.Value.ToString() + " " + cashCaixaDiarioControle.usua_abertura);
                return false;
            }

            // DateTime.MinValue stands for "not given": the opening time falls back to the current
            // clock. ObterOuAbrirCaixaAtual always passes MinValue for both dates.
            cashCaixaDiarioControle.data_hora_abertura = dataAbertura == DateTime.MinValue ? DateTime.Now : dataAbertura;
            // The user name is cut to 30 characters, the same length used for usua_fechamento when
            // the register is closed.
            cashCaixaDiarioControle.usua_abertura = Titanium.Utilitarios.TrataString.Trunca(UsuarioRegistrado.nome_usuario, 30);
            // With no movement date given, the movement date copies the opening timestamp just
            // set, time of day included. For example, an opening at 08:15 on the 3rd gives a
            // movement date of the 3rd at 08:15.
            cashCaixaDiarioControle.data_movimento = dataMovimento == DateTime.MinValue ? cashCaixaDiarioControle.data_hora_abertura : dataMovimento;

            // The opening is saved before the receivables settlement runs. Any exception in the
            // save or the settlement returns false and shows no message.
            try
            {
                contexto.SaveChanges();

                DateTime dataBaixaContasReceber = DateTime.Today;

                // Settlement runs only in single-day mode (parameter "S") and only when exactly
                // one account is flagged as a daily register. The same test decides in
                // FecharCaixaDiario whether the financial balance is closed too.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S" && contexto.cash_banco_caixa.Count(p => p.stat_caixa_diario) == 1)
                {
                    // The register's movement date, not today, is used as the settlement date for
                    // GerenciadorContasReceber.BaixaAutomaticaContasReceber.
                    dataBaixaContasReceber = cashCaixaDiarioControle.data_movimento.Value;
                    GerenciadorContasReceber.BaixaAutomaticaContasReceber(contexto, dataBaixaContasReceber);
                }
            }
            catch (Exception)
            {
                // Returning false here reports the failure to the caller without an alert.
                return false;
            }
            return true;
        }

        #endregion

        #region Fechar Caixa diario

        /// <summary>
        /// Closes one register and returns true once the close is saved. It runs in this order:
        /// existence and already-closed checks, sale and return checks for some systems, up to
        /// three confirmations, optional stock snapshot, pump-difference entry, balance transfer,
        /// closing fields and save, then preparing the next register and optionally closing the
        /// financial balance. A false return before the try block changes nothing, except the sale
        /// date written in the pending-sale check.
        /// </summary>
        public static Boolean FecharCaixaDiario(CashEntidades contexto, int codigoCaixaDiarioControleAtual, decimal saldoFinal)
        {
            // ObjectContext.CommandTimeout is in seconds. It is raised for this context because
            // closing may read every product, sale, sale item and pump-map item of the register.
            contexto.CommandTimeout = 780;

            // Loaded in the caller's context, so the closing fields set later are saved with the
            // other entries added in the try block.
            cash_caixa_diario_controle caixaDiarioControleAtual = contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual);

            if (caixaDiarioControleAtual == null)
            {
                MensagemAlerta.Exibe("Opa ! Esse Caixa FOI REMOVIDO DO BANCO DE DADOS. Acione o SUPORTE TÉCNICO URGENTE.");
                return false;
            }

            // Caso o Caixa já tenha sido fechado, aborta a interface
            if (caixaDiarioControleAtual.data_hora_fechamento.HasValue)
            {
                // A register with a closing time is final. The alert names the current operator,
                // the closing time and the user who closed it.
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", esse Caixa já foi FECHADO em "
                        + caixaDiarioControleAtual.data_hora_fechamento.Value + " "
                        + caixaDiarioControleAtual.usua_fechamento);
                return false;
            }

            // Compared in upper case, so the "SUPRA"/"SAWER" test below matches any casing of the
            // system name.
            string nomeSistema = Titanium.Login.NomeSistema.ToUpper();

            #region ### VALIDAÇÕES INICIAIS, SE É SSO, DEVE SER VALIDAÇÃO SAWER ####

            // Blocks the close while this register has a sale that is neither "F" nor "C", or
            // while any sales return anywhere has status "A" or "N". The return check is not
            // limited to this register.
            if (nomeSistema.Contains("SUPRA") || nomeSistema.Contains("SAWER"))
            {
                // Verifica se há venda finalizada para esse caixa diário, caso haja, não pode fechar
                supra_venda supraVendaCaixaDiario = contexto.supra_venda.FirstOrDefault(
                        p => p.codi_caixa_diario_controle == caixaDiarioControleAtual.codi_caixa_diario_controle
                            && p.situ_venda != "F" && p.situ_venda != "C");

                if (supraVendaCaixaDiario != null)
                {
                    // A pending sale may have no date. It is given the register's movement date
                    // and saved so the alert below can print a date. This write happens even
                    // though the close is refused.
                    if (GerenciadorObjetos.EstaNullOuMinValue(supraVendaCaixaDiario.data_venda))
                    {
                        supraVendaCaixaDiario.data_venda = caixaDiarioControleAtual.data_movimento;
                        contexto.SaveChanges();
                    }
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a VENDA nº " + supraVendaCaixaDiario.nume_venda_empresa.ToString()
                        + " de " + supraVendaCaixaDiario.data_venda.Value.ToShortDateString()
                        + " está EM ANDAMENTO.\nSomente depois que todas as vendas estiverem FINALIZADAS o Caixa poderá ser fechado.");
                    return false;
                }

                // A return with status "A" or "N" in the whole table blocks the close, whatever
                // register it belongs to.
                if (contexto.supra_devolucao_venda.Any(p => p.situ_devolucao == "A" || p.situ_devolucao == "N"))
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", existe DEVOLUÇÃO EM ANDAMENTO.\nSomente depois que todas as DEVOLUÇÕES forem FINALIZADAS o Caixa poderá ser fechado.");
                    return false;
                }
            }

            #endregion

            // verifica se balanço financeiro
            Boolean temBalancoFinanceiro = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S" && contexto.cash_banco_caixa.Count(p => p.stat_caixa_diario) == 1;

            // Pergunta para o Operador se realmente deseja FECHAR o Caixa
            if (temBalancoFinanceiro && MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario
                + ", o Balanço Financeiro também será FECHADO.\nVamos continuar ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == Titanium.Controles.BotaoSelecao.NAO)
                return false;

            // The confirmations run in this order: the financial-balance warning (only when
            // temBalancoFinanceiro is true), then the irreversibility question, then a red final
            // question naming the register number. Answering NAO to any of them returns false
            // before anything is written.
            if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario
                + ", o Fechamento é irreversível.\nVamos continuar ?", CorFundo.AMARELO, BotoesVisiveis.SIM_NAO) == Titanium.Controles.BotaoSelecao.NAO)
                return false;

            if (MensagemAlerta.Pergunta(UsuarioRegistrado.nome_usuario + ", essa é a última chance.\nVocê tem certeza que posso FECHAR o Caixa Diário nº "
                    + caixaDiarioControleAtual.nume_caixa_diario_controle + " ?", Titanium.Controles.CorFundo.VERMELHO, BotoesVisiveis.SIM_NAO) == Titanium.Controles.BotaoSelecao.NAO)
                return false;

            // Everything from here to the final SaveChanges is inside one try block. An exception
            // shows "Erro ao Fechar o Caixa" and returns false, except for a failure while closing
            // the financial balance, which is handled separately.
            try
            {
                // One timestamp is used both for the closing time and for the text in
                // caixaAuditoriaDescricao, so the entries and the register show the same moment.
                DateTime caixaDataHoraFechamento = DateTime.Now;

                // The parameter holds the reduced code of the audit account that receives balances
                // and differences. An empty value turns off both the pump-difference entry and the
                // balance transfer.
                string caixaAuditoriaAmbiente = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_PARA_TRANSFERIR_SALDO_NO_FECHAMENTO_CAIXA_DIARIO);

                // This may be null when the parameter is empty or names no account. The two
                // branches below that need it check for null and abort with an alert.
                cash_banco_caixa caixaAuditoria = contexto.cash_banco_caixa.FirstOrDefault(p => p.nume_codigo_reduzido == caixaAuditoriaAmbiente);

                // Builds the text "code-name Fechamento:time - user" for the register being
                // closed. It is used in the history lines and, cut to 45 characters, as the payee
                // name of the current-account entries.
                string caixaAuditoriaDescricao = caixaDiarioControleAtual.cash_banco_caixa.nume_codigo_reduzido + "-" + caixaDiarioControleAtual.cash_banco_caixa.nome_banco_caixa + " Fechamento:" + caixaDataHoraFechamento.ToString() + " - " + Titanium.Login.UsuarioRegistrado.nome_usuario; ;

                #region ### SE CONTROLE DE ESTOQUE POR CAIXA, GRAVA DEP.BALCÃO NO FECHAMENTO DO CAIXA ####

                // When stock is tracked per register, the balcony stock of every product is copied
                // into cash_caixa_diario_estoque_produto for this register. The rows are only
                // added here and are written by the closing SaveChanges.
                if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CONTROLE_DE_ESTOQUE_POR_CAIXA_DIARIO_SN) == "S")
                {
                    // Products are read without tracking because only their values are copied.
                    // Each product gives one snapshot row.
                    foreach (supra_produto produto in contexto.supra_produto.AsNoTracking().ToList())
                    {
                        contexto.cash_caixa_diario_estoque_produto.AddObject(
                            new cash_caixa_diario_estoque_produto()
                            {
                                codi_caixa_diario_controle = codigoCaixaDiarioControleAtual,
                                codi_produto = produto.codi_produto,
                                codi_departamento_produto = produto.codi_departamento_produto,
                                qtde_estoque = produto.qtde_estoque_balcao
                            }
                        );
                    }
                }

                #endregion

                #region ### SE SSO, FAZ AJUSTE NA TABELA DO CAIXA: cash_conta_corrente ####

                // The pump-map reconciliation runs only for fuel-station activity with an audit
                // account configured. A configured code with no matching account aborts the close
                // here.
                if (Login.AtividadePostoCombustivel && !string.IsNullOrEmpty(caixaAuditoriaAmbiente))
                {
                    if (caixaAuditoria == null)
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Caixa " + caixaAuditoriaAmbiente + " p/ Transferência do Saldo  NÃO ESTÁ CADASTRADO.");
                        return false;
                    }

                    #region ### INICIALIZA PARAMETROS ####

                    // Soma o valor das vendas de todos os que estão abertos e finalizadoss

                    #region ### DESMEMBRA AS VENDAS A PARTIR DO CONTEXTO ####

                    List<supra_venda> listaDeVendas = contexto.supra_venda.AsNoTracking().Where(
                        p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual && p.situ_venda != "C").ToList();

                    // Zero for both codes means no sales, so the sale-item range below covers only
                    // code 0.
                    int codigoPrimeiraVenda = 0;
                    int codigoUltimaVenda = 0;

                    // The sale-item query uses the lowest and highest sale codes of this register
                    // as a range. The range can also take in items of sales from other registers,
                    // but the inner loop later keeps only items whose sale is in listaDeVendas.
                    if (listaDeVendas.Any())
                    {
                        codigoPrimeiraVenda = listaDeVendas.Min(p => p.codi_venda);
                        codigoUltimaVenda = listaDeVendas.Max(p => p.codi_venda);
                    }

                    // The sale items are loaded once, untracked, so the per-product loop below
                    // filters them in memory instead of querying for each pump.
                    List<supra_venda_item> listaDeVendaItem = contexto.supra_venda_item.AsNoTracking().Where(
                        p => p.codi_venda >= codigoPrimeiraVenda && p.codi_venda <= codigoUltimaVenda).ToList();

                    #endregion

                    /* Parâmetros do cálculo do Mapa de Bomba */

                    #region ### DESMEMBRA A TABELA DO MAPA DE BOMBA PARA CALCULAR DIFERENÇAS DE ITENS ####

                    supra_mapa_bomba supraMapaBomba = contexto.supra_mapa_bomba.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControleAtual);

                    // Zero is used when the register has no pump map, so the item query below
                    // looks for map code 0.
                    int codigoMapaBomba = supraMapaBomba == null ? 0 : supraMapaBomba.codi_mapa_bomba;

                    List<int> listaCodigoBombaCombustivelParaProdutoAdicionado = new List<int>();

                    // totalGeralValoresQtdeProdutoPrecoUnitario is the sales value priced at the
                    // pump map's unit price. somaValorTotalSaidaTodosOsItensDoMapaDeBomba is the
                    // total output of every map item. totalGeralDesconto collects the sale
                    // discounts.
                    Decimal totalGeralValoresQtdeProdutoPrecoUnitario = 0,
                            totalGeralDesconto = 0,
                            somaValorTotalSaidaTodosOsItensDoMapaDeBomba = 0;

                    List<supra_mapa_bomba_item> listaDeMapaBombaItem = contexto.supra_mapa_bomba_item.AsNoTracking().Where(p => p.codi_mapa_bomba == codigoMapaBomba).ToList();

                    #endregion

                    #endregion

                    #region ### VERIFICA A DIFERENÇA NO MAPA DE BOMBA, CASO HAJA, GRAVA LANÇAMENTO PARA ACERTO ####

                    // Every map item adds its output to the pump total, but sales are added only
                    // once per product. So with two pumps selling the same fuel, both outputs are
                    // counted while that fuel's sales are priced once, at the first pump's unit
                    // price.
                    foreach (supra_mapa_bomba_item mapaDeBombaItem in listaDeMapaBombaItem)
                    {
                        supra_bomba_combustivel supraBombaCombustivel = contexto.supra_bomba_combustivel.FirstOrDefault(p => p.codi_bomba_combustivel == mapaDeBombaItem.codi_bomba_combustivel);

                        int codigoProduto = 0;
                        // A map item whose pump is not found keeps product code 0, and its sales
                        // lookup then matches items with product code 0.
                        if (supraBombaCombustivel != null)
                            codigoProduto = supraBombaCombustivel.codi_produto.Value;

                        // Pega o valor total da bomba
                        somaValorTotalSaidaTodosOsItensDoMapaDeBomba += mapaDeBombaItem.valo_total_saida;

                        // Products are compared through their string forms. A repeated product
                        // skips the sales sum but has already added its output to the pump total
                        // above.
                        if (listaCodigoBombaCombustivelParaProdutoAdicionado.Exists(p => p.ToString() == codigoProduto.ToString())) continue; // se o item de bomba já foi adicionado, passa para a próxima iteração

                        /* Adiciona o valor da venda */
                        foreach (supra_venda venda in listaDeVendas)
                            foreach (supra_venda_item itemDaVenda in listaDeVendaItem.Where(p => p.codi_venda == venda.codi_venda && p.codi_produto == codigoProduto))
                            {
                                // Each item is rounded to cents before being added. For example,
                                // 40.123 litres at 5.79 gives 232.31213, which adds 232.31.
                                totalGeralValoresQtdeProdutoPrecoUnitario += Math.Round(itemDaVenda.qtde_produto.GetValueOrDefault() * mapaDeBombaItem.prec_unitario, 2);
                                totalGeralDesconto += itemDaVenda.valo_desconto.GetValueOrDefault();
                            }
                        listaCodigoBombaCombustivelParaProdutoAdicionado.Add(codigoProduto);
                    }

                    // Diferença entre o valor das vendas e o total de saída do mapa de bomba
                    Decimal diferenca = totalGeralValoresQtdeProdutoPrecoUnitario - somaValorTotalSaidaTodosOsItensDoMapaDeBomba;

                    // A difference of zero writes nothing. Otherwise one current-account entry for
                    // the absolute difference goes to the audit account.
                    if (diferenca != 0)
                    {
                        String histMovi = "";
                        // A negative difference means the pumps put out more than was sold, such
                        // as sales of 1000.00 against output of 1020.50, giving -20.50. That is
                        // recorded as a "C" entry of 20.50 with the FALTANDO history text.
                        String tipoMoviDC = "C";

                        // Indica que os operadores ESQUECERAM de ACERTAR no mapa de bomba o valor a mais ou a menor
                        if (diferenca < 0)
                            histMovi = "DIFERENÇA FALTANDO NO MAPA DE BOMBAS";
                        else if (diferenca > 0)
                        {
                            // A positive difference, where sales are above the pump output,
                            // switches the entry to "D" with the SOBRANDO history text.
                            histMovi = "DIFERENÇA SOBRANDO NO MAPA DE BOMBAS";
                            tipoMoviDC = "D";
                        }

                        histMovi = histMovi + " " + caixaAuditoriaDescricao;

                        // Lança lqueles valores que estão faltando como Auditoria
                        cash_conta_corrente contaCorrenteAcertoAditoria = new cash_conta_corrente()
                        {
                            codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa,
                            codi_banco_caixa = caixaAuditoria.codi_banco_caixa,
                            data_movimento = DateTime.Today,
                            tipo_movimento = tipoMoviDC,
                            valo_movimento = Math.Abs(diferenca),
                            nume_documento = "FECH." + caixaDiarioControleAtual.cash_banco_caixa.nume_codigo_reduzido + " " + caixaDiarioControleAtual.codi_caixa_diario_controle.ToString(),
                            hist_movimento = Titanium.Utilitarios.TrataString.Trunca(histMovi, 150),
                            tipo_conta_origem = "D", // Caixa Diário
                            tipo_origem_favorecido = "T",
                            nome_origem_favorecido = TrataString.Trunca(caixaAuditoriaDescricao, 45)
                        };

                        // Only added to the context. It is written by the closing SaveChanges
                        // together with the register's closing fields.
                        contexto.cash_conta_corrente.AddObject(contaCorrenteAcertoAditoria);
                    }
                }

                #endregion

                #endregion

                #region ### TRANSFERÊNCIA DE SALDOS PARA AUDITORIA DE TROCO ####

                // Transfere os saldos para o caixa de auditora do Ambiente
                if (!string.IsNullOrEmpty(caixaAuditoriaAmbiente) && saldoFinal != 0)
                {
                    // A nonzero final balance with an audit account configured is moved out of the
                    // register. The close aborts if the configured account does not exist.
                    if (caixaAuditoria == null)
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", o Caixa " + caixaAuditoriaAmbiente + " p/ Transferência do Saldo  NÃO ESTÁ CADASTRADO.");
                        return false;
                    }

                    string nomeCaixa = caixaAuditoria.nume_codigo_reduzido + "-" + caixaAuditoria.nome_banco_caixa;
                    // The text depends on the sign of the balance. A negative balance reads as a
                    // supply of the negative balance coming from the audit account, and a positive
                    // one as a transfer of the positive balance to it.
                    string histMoviCaixaDiario = "TRANSF.AUTOMÁTICA " + (saldoFinal < 0 ? "P/ SUPRIMENTO DO SALDO NEGATIVO" : "DO SALDO POSITIVO")
                                        + (saldoFinal > 0 ? " PARA O CAIXA " : " PROVENIENTE DO CAIXA ") + nomeCaixa;


                    // The register entry zeroes the balance. A negative balance gets an "E" entry
                    // and a positive one an "S" entry, both for the absolute value. For example, a
                    // balance of 350.00 produces an exit of 350.00.
                    cash_caixa_diario lancamentoStatusCaixaOrigem = new cash_caixa_diario()
                    {
                        codi_caixa_diario_controle = codigoCaixaDiarioControleAtual,
                        data_movimento = DateTime.Today,
                        tipo_movimento = saldoFinal < 0 ? "E" : "S",
                        tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.TransferenciaFinanceira,
                        valo_movimento = Math.Abs(saldoFinal),
                        nume_documento = "FECH." + caixaDiarioControleAtual.codi_caixa_diario_controle.ToString() + " " + caixaDiarioControleAtual.cash_banco_caixa.nume_codigo_reduzido,
                        hist_movimento = Titanium.Utilitarios.TrataString.Trunca(histMoviCaixaDiario, 150)
                    };

                    contexto.cash_caixa_diario.AddObject(lancamentoStatusCaixaOrigem);

                    // Lançamento no caixa Banco
                    string histMovimentoCaixaBanco = "TRANSF.AUTOMÁTICA " + (saldoFinal < 0 ? "P/ SUPRIMENTO DO SALDO NEGATIVO" : "DO SALDO POSITIVO")
                                    + (saldoFinal > 0 ? " PROVENIENTE DO CAIXA " : " PARA O CAIXA ") + caixaAuditoriaDescricao;

                    // The mirror entry in the audit account uses the opposite side. A positive
                    // balance is credited there ("C") and a negative one is debited ("D"), so a
                    // balance of 350.00 shows as a 350.00 credit on the audit account.
                    cash_conta_corrente contaCorrenteCaixaOrigem = new cash_conta_corrente()
                    {
                        codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa,
                        codi_banco_caixa = caixaAuditoria.codi_banco_caixa,
                        data_movimento = DateTime.Today,
                        tipo_movimento = saldoFinal < 0 ? "D" : "C",
                        valo_movimento = Math.Abs(saldoFinal),
                        nume_documento = "FECH." + caixaDiarioControleAtual.cash_banco_caixa.nume_codigo_reduzido + " " + caixaDiarioControleAtual.codi_caixa_diario_controle.ToString(),
                        hist_movimento = Titanium.Utilitarios.TrataString.Trunca(histMovimentoCaixaBanco, 150),
                        tipo_conta_origem = "D", // Caixa Diário
                        tipo_origem_favorecido = "T",
                        nome_origem_favorecido = TrataString.Trunca(caixaAuditoriaDescricao, 45)
                    };

                    contexto.cash_conta_corrente.AddObject(contaCorrenteCaixaOrigem);

                    // After the transfer the closed register keeps a final balance of zero, and
                    // zero is also what the next register receives as its opening balance below.
                    saldoFinal = 0;
                }

                #endregion

                #region ### FECHAMENTO DO CAIXA DIARIO ####

                // The closing time, user and final balance are set together and saved with all
                // entries added above in one SaveChanges.
                caixaDiarioControleAtual.data_hora_fechamento = caixaDataHoraFechamento;
                caixaDiarioControleAtual.usua_fechamento = TrataString.Trunca(UsuarioRegistrado.nome_usuario, 30);
                caixaDiarioControleAtual.saldo_final = saldoFinal;

                // Grava todas as solicitações em aberto no sistema
                contexto.SaveChanges();

                #endregion

                #region ### CRIAÇÃO AUTOMÁTICA DO NOVO CX DIÁRIO + SALDO ####

                // Runs after the close is saved, so the register just closed no longer counts as
                // open. ObterCaixaAbertoAtual uses its own context, returns 0 when this account
                // has no open register, and may show a choice dialog when it finds several.
                int codigoCaixaDiarioAbertoAtual = ObterCaixaAbertoAtual(caixaDiarioControleAtual.codi_banco_caixa.Value);

                // Caso não haja caixa diário ABERTO para o dia de hoje cria
                if (codigoCaixaDiarioAbertoAtual == 0 && ObterCaixaParaAbrir(contexto, caixaDiarioControleAtual.codi_banco_caixa.Value) == 0)
                {
                    // The next register number is the highest number of this account plus one. For
                    // example, numbers up to 41 give 42. The new register is pending, with no
                    // opening time, and starts with saldoFinal.
                    int novoNumeroCaixaDiarioControle = contexto.cash_caixa_diario_controle.Where(
                            p => p.codi_banco_caixa == caixaDiarioControleAtual.codi_banco_caixa)
                                .Max(q => q.nume_caixa_diario_controle) + 1;

                    cash_caixa_diario_controle cashCaixaDiarioControle = new cash_caixa_diario_controle();

                    cashCaixaDiarioControle.nume_caixa_diario_controle = novoNumeroCaixaDiarioControle;
                    cashCaixaDiarioControle.codi_empresa = caixaDiarioControleAtual.codi_empresa;
                    cashCaixaDiarioControle.codi_banco_caixa = caixaDiarioControleAtual.codi_banco_caixa;
                    cashCaixaDiarioControle.saldo_inicial = saldoFinal;

                    contexto.cash_caixa_diario_controle.AddObject(cashCaixaDiarioControle);
                }
                else if (codigoCaixaDiarioAbertoAtual > 0)
                {
                    // When a register of this account is already open, its opening balance is
                    // overwritten with the balance just closed, which is zero if a transfer ran
                    // above.
                    cash_caixa_diario_controle caixaAberto = contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioAbertoAtual);
                    if (caixaAberto != null)
                    {
                        caixaAberto.saldo_inicial = saldoFinal;
                        contexto.SaveChanges();
                    }
                }

                #endregion

                // Fecha o Balanco Financeiro se usar Cx. Diário c/ Data única
                if (temBalancoFinanceiro)
                {
                    // Only the financial-balance control with the highest code is closed, and only
                    // when one exists.
                    if (contexto.cash_balanco_financeiro_controle.Any())
                    {
                        try
                        {
                            // The highest code is taken as the current balance period and passed
                            // to GerenciadorBalancoFinanceiro.FecharBalancoFinanceiro with the
                            // same context.
                            cash_balanco_financeiro_controle cashBalancoFinanceiroControle = contexto.cash_balanco_financeiro_controle.OrderByDescending(p => p.codi_balanco_financeiro_controle).First();
                            Cash.Movimento.BalancoFinanceiro.GerenciadorBalancoFinanceiro.FecharBalancoFinanceiro(contexto, cashBalancoFinanceiroControle.codi_balanco_financeiro_controle);
                        }
                        catch (Exception excp)
                        {
                            ExcecaoValrazo.mostrarMensagem("O Caixa foi Fechado, mas o houve erro no Fechamento do Balanço Financeiro.", null, excp);
                            // The register close is already saved at this point, so a failure here
                            // only warns and still returns true.
                            return true;
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                // Any exception before or during the closing save returns false. Entries added to
                // the context before the exception are not removed here.
                ExcecaoValrazo.mostrarMensagem("Erro ao Fechar o Caixa", null, excp);
                return false;
            }

            // A last SaveChanges writes anything still pending in the context, such as a new
            // register added in the branch above, before true is returned.
            contexto.SaveChanges();

            return true;

        }

        #endregion



        /// <summary>
        /// Obtém o codigo do Caixa Diario controle ABERTO para determinado caixaBanco
        /// </summary>
        /// <param name="codigoCaixaBanco">Codigo do caixaBanco Cadastrado na tabela CASH</param>
        /// <returns>Caso exista Caixa Aberto é devolvido o codigo, caso contrário devolve Zero ou um valor negativo</returns>
        public static int ObterCaixaAbertoAtual(short codigoCaixaBanco, DateTime dataMovimento = default(DateTime))
        {
            // Return codes: a positive value is the open register. 0 means the account has no open
            // register, or no daily account exists. -1 means several registers matched and none
            // was chosen in the dialog. -3 means nothing open was found.
            int codigoCaixaDiarioControle = 0;

            // Uses a separate context, so entities it loads are not tracked by the caller's
            // context.
            using (CashEntidades contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                List<cash_banco_caixa> listaBancosCaixa = new List<cash_banco_caixa>();

                // Se o codigoBanco é Zero, usa o caixa diário do estação posto de trabalho, ou pesquisa
                if (codigoCaixaBanco == 0)
                {
                    // Usa o caixa diário do ponto de acesso
                    if (Titanium.Login.PontoDeAcesso.codi_caixa_diario > 0)
                    {
                        // Account 0 means "choose for me". The access point's configured register
                        // comes first and fixes the account.
                        codigoCaixaBanco = Titanium.Login.PontoDeAcesso.codi_caixa_diario;
                        listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.codi_banco_caixa == codigoCaixaBanco).ToList();
                    }
                    // Usa o caixa com o parâmetro CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO
                    else if (!String.IsNullOrEmpty(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO)))
                    {
                        // Without an access-point register, the reduced code from the parameter
                        // picks the account. An unknown code leaves the account at 0 with an empty
                        // list, which ends in the "no account" alert below.
                        string codigoReduzidoCaixa = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO);
                        cash_banco_caixa cash_banco_caixa = contexto.cash_banco_caixa.FirstOrDefault(p => p.nume_codigo_reduzido == codigoReduzidoCaixa);
                        if (cash_banco_caixa != null)
                        {
                            codigoCaixaBanco = cash_banco_caixa.codi_banco_caixa;
                            // An empty permission list means no restriction. That happens when the
                            // user has a permission row with account 0 or has no rows at all.
                            // Nullable permission codes count as 0.
                            listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.codi_banco_caixa == codigoCaixaBanco).ToList();
                        }
                    }
                    else
                    {
                        // Caso o Login tenha usuario, verifica se o mesmo possui restrições de Bancos/Caixas
                        List<Int16> listaBancoCaixaPermitidos = new List<short>();

                        // O operador possui algum tipo de restrição em algum Banco Caixa
                        if (!UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Any(p => p.codi_banco_caixa == 0))
                            listaBancoCaixaPermitidos = UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Select(p => p.codi_banco_caixa ?? 0).Distinct().ToList();

                        // Filtra APENAS caixas diarios e os Caixas do Codigo Banco passado como paremetro(se houver) e o usuario tenha permissão

                        // Caso a lista seja vazia, irá pegar todos os caixas independente de
                        if (listaBancoCaixaPermitidos.Count == 0)
                            listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.stat_caixa_diario).ToList();
                        else
                            listaBancosCaixa = contexto.cash_banco_caixa.Where(
                                    p => (p.tipo_banco_caixa == "C")
                                            && p.stat_caixa_diario && listaBancoCaixaPermitidos.Contains(p.codi_banco_caixa))
                                .ToList();
                    }
                }

                // Caso vazio , informa a inexistencia de caixas cadastrados
                if (codigoCaixaBanco == 0)
                {
                    // This is reached only while the account is still 0. With no candidate
                    // accounts the method alerts and returns 0, and with exactly one it uses that
                    // account.
                    if (!listaBancosCaixa.Any())
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não há conta de Caixa Diário cadastrada. Portanto, não será possível finalizar vendas.");
                        return 0;
                    }

                    // Caso só exista um Banco Caixa, usa o mesmo
                    if (listaBancosCaixa.Count() == 1)
                        codigoCaixaBanco = listaBancosCaixa.First().codi_banco_caixa;
                }

                // The query matches registers that are open (opening time set, closing time null)
                // for the logged company. An account of 0 matches any account, and a given
                // movement date must match exactly.
                var caixaDiarioControle = contexto.cash_caixa_diario_controle.Where(p => (codigoCaixaBanco == 0 || p.codi_banco_caixa == codigoCaixaBanco)
                                                                                    && p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa
                                                                                    && p.data_hora_abertura.Value != null
                                                                                    && p.data_hora_fechamento == null
                                                                                    && (dataMovimento == DateTime.MinValue || p.data_movimento == dataMovimento));

                // With a known account and no date, finding nothing returns 0 at once.
                // FecharCaixaDiario relies on this to decide whether to create or update the next
                // register.
                if (!caixaDiarioControle.Any() && codigoCaixaBanco != 0 && dataMovimento == DateTime.MinValue)
                    return 0; // codigo 0 indica que o mesmo não está aberto


                // When a date was given and no open register has that date, the search falls back
                // to any open register of the account. ObterOuAbrirCaixaAtual then compares the
                // dates itself.
                if (!caixaDiarioControle.Any() && dataMovimento != DateTime.MinValue)
                    caixaDiarioControle = contexto.cash_caixa_diario_controle.Where(p => (codigoCaixaBanco == 0 || p.codi_banco_caixa == codigoCaixaBanco)
                                                                                    && p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa
                                                                                    && p.data_hora_abertura.Value != null
                                                                                    && p.data_hora_fechamento == null);


                if (caixaDiarioControle.Any())
                {
                    #region ### OBTÉM O CÓDIGO DO CAIXA ABERTO ####

                    // The first match is kept as the answer unless the check below finds the
                    // choice is ambiguous.
                    codigoCaixaDiarioControle = caixaDiarioControle.First().codi_caixa_diario_controle;

                    #region ### VERIFICA SE ENCONTROU SÓ UM CAIXA ABERTO ####

                    // The operator must choose when more than one register is open, or when no
                    // account was fixed and the user could reach several accounts.
                    if (caixaDiarioControle.Count() != 1
                        || (codigoCaixaBanco == 0 && listaBancosCaixa.Count() > 1))
                    {
                        // -1 stays the result if the dialog closes without a successful selection.
                        codigoCaixaDiarioControle = -1;
                        SelecaoFiltroCaixaDiario selecaoCaixaAberto = new SelecaoFiltroCaixaDiario(codigoCaixaBanco, "A", contexto);

                        #region ### O EVENTO SELECAOSUCESSO É EXECUTADO QDO A SELEÇÃO FOR "OK" E TAMBÉM QDO O FILTROS JÁ INFORMOU INICALMENTE O CAIXA ####

                        // The handler is attached before ShowDialog. It copies the chosen register
                        // code into the local variable, which the method returns after the modal
                        // dialog closes.
                        selecaoCaixaAberto.SelecaoSucesso +=
                            (object sender, EventArgs e) => {
                                codigoCaixaDiarioControle = selecaoCaixaAberto.CodigoCaixaDiarioControle;
                            };

                        #endregion

                        selecaoCaixaAberto.Owner = System.Windows.Window.GetWindow(Titanium.App.TelaPrincipal);
                        // ShowDialog blocks until the dialog closes, owned by the application's
                        // main window.
                        selecaoCaixaAberto.ShowDialog();

                        #endregion

                    }

                    #endregion

                }
                else
                    return -3;
            }

            #region ### RETORNO DO CODIGO DO CAIXA DIARIO CONTROLE ####

            // Reached with the single match, the dialog's choice, or -1.
            return codigoCaixaDiarioControle;

            #endregion
        }

        /// <summary>
        /// Obtém o codigo do caixa Aberto de determinado caixaBanco, se não houver Abre Caixa
        /// </summary>
        public static int ObterOuAbrirCaixaAtual(CashEntidades contexto, short codigoCaixaBanco, DateTime dataLancto)
        {
            // Single-day mode is on only when the parameter is exactly "S". In that mode the
            // launch date is passed on as the movement date to search for.
            bool utilizaCaixaDiarioComDtUnica = Titanium.Utilitarios.GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN).Equals("S") ? true : false;

            // In normal mode DateTime.MinValue is passed, so any open register of the account
            // qualifies.
            int codigoCaixaDiarioControle = ObterCaixaAbertoAtual(codigoCaixaBanco, utilizaCaixaDiarioComDtUnica ? dataLancto : DateTime.MinValue);
            // Negative codes are passed straight back to the caller. Only -1 (no selection in the
            // dialog) gets a warning here, and -3 is returned without a message.
            if (codigoCaixaDiarioControle < 0) // só aceita codigo p/ caixa aberto = o código "oficial" . Maior q zero
            {
                if (codigoCaixaDiarioControle == -1)
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", O Movimento de Caixa Diário aberto ainda NÃO FOI SELECIONADO.", Titanium.Controles.CorFundo.AMARELO);

                return codigoCaixaDiarioControle;
            }

            // Opening a register automatically happens only outside single-day mode. In single-day
            // mode a result of 0 falls through to the alert below and returns 0.
            if (codigoCaixaDiarioControle == 0 && utilizaCaixaDiarioComDtUnica == false)
            {
                List<cash_banco_caixa> listaBancosCaixa = new List<cash_banco_caixa>();


                // Se o codigoBanco é Zero, usa o caixa diário do estação posto de trabalho, ou pesquisa
                if (codigoCaixaBanco == 0)
                {
                    // Usa o caixa diário do ponto de acesso
                    if (Titanium.Login.PontoDeAcesso.codi_caixa_diario > 0)
                    {
                        codigoCaixaBanco = Titanium.Login.PontoDeAcesso.codi_caixa_diario;
                        listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.codi_banco_caixa == codigoCaixaBanco).ToList();
                    }
                    // Usa o caixa com o parâmetro CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO
                    else if (!String.IsNullOrEmpty(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO)))
                    {
                        string codigoReduzidoCaixa = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO);
                        cash_banco_caixa cash_banco_caixa = contexto.cash_banco_caixa.FirstOrDefault(p => p.nume_codigo_reduzido == codigoReduzidoCaixa);
                        if (cash_banco_caixa != null)
                        {
                            codigoCaixaBanco = cash_banco_caixa.codi_banco_caixa;
                            listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.codi_banco_caixa == codigoCaixaBanco).ToList();
                        }
                    }
                    else
                    {
                        // Caso o Login tenha usuario, verifica se o mesmo possui restrições de Bancos/Caixas
                        List<Int16> listaBancoCaixaPermitidos = new List<short>();

                        // O operador possui algum tipo de restrição em algum Banco Caixa
                        if (!UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Any(p => p.codi_banco_caixa == 0))
                            listaBancoCaixaPermitidos = UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Select(p => p.codi_banco_caixa ?? 0).Distinct().ToList();

                        // Caixa Filtra APENAS caixas diarios e os Caixas do Codigo Banco passado como paremetro(se houver) e o usuario tenha permissão

                        // Caso a lista seja vazia, irá pegar todos os caixas independente de
                        if (listaBancoCaixaPermitidos.Count == 0)
                            listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.stat_caixa_diario).ToList();
                        else
                            listaBancosCaixa = contexto.cash_banco_caixa.Where(p => p.stat_caixa_diario
                                                                                 && listaBancoCaixaPermitidos.Contains(p.codi_banco_caixa)).ToList();
                    }
                }

                // Caso vazio , informa a inexistencia de caixas cadastrados
                if (codigoCaixaBanco == 0)
                {
                    // The account is resolved in the same order as in ObterCaixaAbertoAtual. This
                    // version's permission filter does not require account type "C".
                    if (!listaBancosCaixa.Any())
                    {
                        MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não há conta de Caixa Diário cadastrada. Portanto, não será possível finalizar vendas.");
                        return 0;
                    }

                    // Caso só exista um Banco Caixa, usa o mesmo
                    if (listaBancosCaixa.Count() == 1)
                        codigoCaixaBanco = listaBancosCaixa.First().codi_banco_caixa;
                }

                // Caso não haja um Caixa de Banco para pesquisar, aborta
                if (codigoCaixaBanco == 0)
                {
                    // Several permitted accounts with none chosen leave the account at 0, and no
                    // register is opened.
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não achei Movimento do Caixa Diário ABERTO.", Titanium.Controles.CorFundo.VERMELHO);
                    return 0;
                }

                // Finds or creates the pending register and opens it with the current time as both
                // opening and movement date. If opening fails, 0 is used.
                codigoCaixaDiarioControle = ObterCaixaParaAbrir(contexto, codigoCaixaBanco);
                if (codigoCaixaDiarioControle != 0 && AbrirCaixaDiario(contexto, codigoCaixaDiarioControle, DateTime.MinValue, DateTime.MinValue) == false)
                    codigoCaixaDiarioControle = 0;
            }

            #region ### CASO QUEIRA ABRIR UM NOVO CAIXA E NÃO HAJA É CRIADO E ABERTO AUTOMÁTICO ####

            #region ### SE CÓDIGO CX != 0 ####

            // Any path that ends with 0 gets this general alert, on top of any message already
            // shown above.
            if (codigoCaixaDiarioControle == 0)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não foi possível identificar Movimento do Caixa Diário aberto.");
                return 0;
            }

            #endregion

            #region ### RESTRIÇÕES DE USO DE CAIXA DIARIO COM DATAS ÚNICA ####

            // In single-day mode the open register's movement date must equal the launch date,
            // unless the launch date is empty or the account allows several dates.
            if (utilizaCaixaDiarioComDtUnica)
            {
                // Verifica se a data do lançamento ou do registro Caixa Diário sofreu alguma alteração
                cash_caixa_diario_controle caixaAberto = contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControle);
                if (caixaAberto == null) return 0;

                cash_banco_caixa cash_banco_caixa = contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == caixaAberto.codi_banco_caixa);

                // For example, a launch on the 5th against a register with movement date the 4th
                // is refused unless stat_caixa_diario_multi_data is true for that account.
                if (!dataLancto.EstaNullOuMinValue() && caixaAberto.data_movimento != dataLancto && cash_banco_caixa.stat_caixa_diario_multi_data == false)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a data do Lançamento (" + dataLancto.ToShortDateString() + ") ESTÁ DIFERENTE da data do CAIXA DIÁRIO aberto (" + caixaAberto.data_movimento.Value.ToShortDateString() + ").");
                    // -2 marks a date mismatch, kept apart from -1 (no selection) and -3 (nothing
                    // open).
                    return -2;
                }
            }

            #endregion

            #endregion

            // A positive code of a register that is open or was just opened here.
            return codigoCaixaDiarioControle;

        }

        /// <summary>
        /// Obtem o codigo para o caixa aberto do codigoCaixaBanco. Caso não haja cria um novo caixaDiarioControle para Abrir
        /// </summary>
        public static int ObterCaixaParaAbrir(CashEntidades contexto, short codigoCaixaBanco)
        {
            // Account 0 returns 0 without touching the database.
            if (codigoCaixaBanco != 0)
            {
                // A register is pending when it has neither an opening time nor a closing time. An
                // existing pending register of this account and company is reused, so repeated
                // calls do not create duplicates.
                cash_caixa_diario_controle caixaDiarioControle = contexto.cash_caixa_diario_controle.FirstOrDefault(p
                                                               => p.codi_banco_caixa == codigoCaixaBanco
                                                                  && p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa
                                                                  && p.data_hora_abertura.Value == null
                                                                  && p.data_hora_fechamento == null);
                // Otherwise a new pending register is created and saved before its code is
                // returned.
                if (caixaDiarioControle != null)
                    return caixaDiarioControle.codi_caixa_diario_controle;

                #region ### PARA CRIAR O NOVO Caixa Diario, OS SALDOS DE APENAS CAIXAS DIARIOS SÃO COPIADOS ####

                // Recupera o saldo do último Caixa Diario fechado
                var caixaDiarioControleFechado = contexto.cash_caixa_diario_controle.Where(p
                                                               => p.codi_banco_caixa == codigoCaixaBanco
                                                                  && p.data_hora_fechamento != null)
                                                               .OrderBy(p => p.data_hora_fechamento)
                                                               .ThenBy(p => p.codi_caixa_diario_controle).ToList();
                // The last closed register is taken by closing time, and its
                // final balance starts the new one.
                caixaDiarioControle = caixaDiarioControleFechado.LastOrDefault();

                // The opening balance of the new register is the final balance of the last closed
                // one, or 0 for a first register.
                decimal saldo = (caixaDiarioControle != null ? caixaDiarioControle.saldo_final : 0).Value;

                // Numbering is per account and company. The highest existing number plus one is
                // used, or 1 when the account has no registers yet.
                int novoNumeroCaixaDiarioControle =
                    contexto.cash_caixa_diario_controle.Any(p => p.codi_banco_caixa == codigoCaixaBanco
                                                                  && p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa) ? contexto.cash_caixa_diario_controle.Where(p => p.codi_banco_caixa == codigoCaixaBanco
                                                                  && p.codi_empresa == Titanium.Login.EmpresaRegistrada.codi_empresa).Max(q => q.nume_caixa_diario_controle) + 1 : 1;


                cash_caixa_diario_controle novoCaixaDiarioControle = new cash_caixa_diario_controle();
                novoCaixaDiarioControle.codi_empresa = Titanium.Login.EmpresaRegistrada.codi_empresa;
                novoCaixaDiarioControle.codi_banco_caixa = codigoCaixaBanco;
                novoCaixaDiarioControle.nume_caixa_diario_controle = novoNumeroCaixaDiarioControle;
                novoCaixaDiarioControle.saldo_inicial = saldo;
                contexto.cash_caixa_diario_controle.AddObject(novoCaixaDiarioControle);

                #endregion

                // The save gives the new register its database code, which is returned.
                // FecharCaixaDiario's call to this method therefore commits a new register right
                // away.
                contexto.SaveChanges();

                return novoCaixaDiarioControle.codi_caixa_diario_controle;
            }

            // Reached only for account 0.
            return 0;
        }

        /// <summary>
        /// Dado o codigo de Caixa Diario Controle, verifica se está Aberto/Fechado/Pendente
        /// </summary>
        /// <param name="codigoCaixaDiarioControle">Código a ser pesquisado do Caixa Diario Controle</param>
        /// <returns>String com Caixa Aberto : A/ Fechado : F/ Pendente : P</returns>
        public static string VerificarStatusCaixa(int codigoCaixaDiarioControle)
        {
            // Uses its own context and reads one register by code.
            using (CashEntidades contexto = new CashEntidades(Titanium.Login.ConexaoStringCash))
            {
                cash_caixa_diario_controle caixaDiarioControle = contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControle);
                if (caixaDiarioControle != null)
                {
                    // "A" means opened and not closed, "F" means opened and closed, and "P" means
                    // never opened. A register with a closing time but no opening time also
                    // reports "P".
                    if (caixaDiarioControle.data_hora_abertura != null)
                        return caixaDiarioControle.data_hora_fechamento == null ? "A" : "F";
                    else
                        return "P"; // Pendente!!!
                }
            }

            // An empty string means no register exists with that code.
            return "";
        }

        /// <summary>
        /// Obtém dos Caixas Diários que são permitidos pelo operador
        /// </summary>
        public static List<Titanium.Controles.ItemCaixaCombinacao> CaixasDiariosPermitidos()
        {
            // Builds combo items through BancoCaixaItem. The access point's register comes first,
            // then the configured reduced code, then the user's permitted daily accounts.
            List<Titanium.Controles.ItemCaixaCombinacao> listaCaixasDiarios = new List<Titanium.Controles.ItemCaixaCombinacao>();

            // Verifica de o Ponto de Acesso esta definido com um caixa diario ou parametros para usar um caixa diario unico
            if (Login.PontoDeAcesso.codi_caixa_diario > 0)
            {
                // The first two choices each give the list of accounts matching one code, without
                // checking the daily-register flag.
                listaCaixasDiarios = new Titanium.Utilitarios.BancoCaixaItem(p => p.codi_banco_caixa == Titanium.Login.PontoDeAcesso.codi_caixa_diario, null).ListaItens;
            }
            else if (!String.IsNullOrEmpty(GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO)))
            {
                string codigoReduzidoCaixa = GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_CODIGO_REDUZIDO_DO_CAIXA_DIARIO_EXCLUSIVO_QDO_NAO_INFORMADO_NO_PONTO_DE_ACESSO);
                // The reduced code comes from the same parameter that ObterCaixaAbertoAtual uses
                // when the access point has no register.
                listaCaixasDiarios = new Titanium.Utilitarios.BancoCaixaItem(p => p.nume_codigo_reduzido == codigoReduzidoCaixa, null).ListaItens;
            }
            else
            {
                // Caso o Login tenha usuario, verifica se o mesmo possui restrições de Bancos/Caixas
                List<Int16> listaBancoCaixaPermitidos = new List<short>();

                // O operador possui algum tipo de restrição em algum Banco Caixa
                if (!UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Any(p => p.codi_banco_caixa == 0))
                    listaBancoCaixaPermitidos = UsuarioRegistrado.sistema_usuario_banco_caixa_permissao.Select(p => p.codi_banco_caixa ?? 0).Distinct().ToList();

                // Caixa Filtra APENAS caixas diarios e os Caixas do Codigo Banco passado como paremetro(se houver) e o usuario tenha permissão

                // Se a lista for vazia pega todos os caixas que sejam
                if (listaBancoCaixaPermitidos.Count == 0)
                    listaCaixasDiarios = new Titanium.Utilitarios.BancoCaixaItem(p => p.stat_caixa_diario, null).ListaItens;
                else
                    listaCaixasDiarios = new Titanium.Utilitarios.BancoCaixaItem(p => p.stat_caixa_diario
                                                                                && listaBancoCaixaPermitidos.Contains(p.codi_banco_caixa), null).ListaItens;
            }

            // Without a restriction the list holds every account flagged as a daily register. This
            // version does not filter on account type "C".
            return listaCaixasDiarios;
        }


        /// <summary>
        /// A partir do Contexto do Cash gera o lançamento do Caixa Diario para o cheque recebido
        /// </summary>
        public static cash_caixa_diario GeraCaixaDiario(cash_cheque_recebido cheque,
                                                            CashEntidades contexto,
                                                            DateTime dataBaixa,
                                                            short codigoBancoCaixa,
                                                            String textoHistorico)
        {

            // Obtém o código do Caixa Diário caso qdo esteja aberto para o caixa informado, caso contrario cai no proximo if
            int codigoCaixaDiarioControle = ObterOuAbrirCaixaAtual(contexto, codigoBancoCaixa, dataBaixa);
            // Codes below 1 cover every failure code from ObterOuAbrirCaixaAtual (0, -1, -2, -3).
            // No entry is built and the caller gets null.
            if (codigoCaixaDiarioControle < 1)
                return null;

            // The entry is an inflow ("E") for the cheque's value and number, dated with the
            // settlement date. It is not added to the context or saved here, so the caller must
            // add it.
            var lancamentoStatusCaixaOrigem = new cash_caixa_diario()
            {
                codi_caixa_diario_controle = codigoCaixaDiarioControle,
                data_movimento = dataBaixa,
                tipo_movimento = "E",
                tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.BaixaChequeRecebido,
                valo_movimento = cheque.valo_cheque,
                nume_documento = cheque.nume_cheque,
                hist_movimento = TrataString.Trunca(textoHistorico, 150)
            };

            // Each cheque split is copied. Nullable accounting codes become 0, while
            // codi_conta_radar is copied as it stands.
            foreach (cash_cheque_recebido_rateio rateio in cheque.cash_cheque_recebido_rateio)
            {
                cash_caixa_diario_rateio caixaDiarioRateio = new cash_caixa_diario_rateio()
                {
                    codi_caixa_diario = lancamentoStatusCaixaOrigem.codi_caixa_diario,
                    valo_rateio = rateio.valo_rateio,
                    codi_centro_custo = rateio.codi_centro_custo.GetValueOrDefault(),
                    codi_conta_radar = rateio.codi_conta_radar,
                    codi_conta_contabil_credito = rateio.codi_conta_contabil_credito.GetValueOrDefault(),
                    codi_conta_contabil_debito = rateio.codi_conta_contabil_debito.GetValueOrDefault(),
                    codi_conta_operacional = rateio.codi_conta_operacional.GetValueOrDefault(),
                    codi_veiculo_maquina = rateio.codi_veiculo_maquina.GetValueOrDefault(),
                    codi_safra = rateio.codi_safra.GetValueOrDefault()
                };
                // The splits are linked through the entry's navigation collection, so they are
                // stored with the entry when the caller saves it.
                lancamentoStatusCaixaOrigem.cash_caixa_diario_rateio.Add(caixaDiarioRateio);
            }

            // Returns the unsaved entry.
            return lancamentoStatusCaixaOrigem;

        }

        /// <summary>
        /// Cria um  Lançamento de Estorno a partir do Contexto, e o Lançamento Estornado
        /// </summary>
        /// <param name="contexto">Referência do contexto</param>
        /// <param name="lancamentoEstornado">Referncia do Lançamento Estornado</param>
        public static cash_caixa_diario GeraEstorno(CashEntidades contexto, cash_caixa_diario lancamentoEstornado)
        {
            // Without the account of the original register no target register can be found, so
            // nothing is created.
            if (lancamentoEstornado.cash_caixa_diario_controle.codi_banco_caixa == null)
            {
                MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", não foi possível identificar o Caixa do lançamento a ser estornado.");
                return null;
            }

            // A reversal goes into the original register while it is still open. If that register
            // is closed, the account's currently open register is used, or one is opened. new
            // DateTime() equals DateTime.MinValue, so no date is enforced in that lookup.
            int? codigoCaixaDiarioControle = lancamentoEstornado.cash_caixa_diario_controle.data_hora_fechamento != null
                                ? ObterOuAbrirCaixaAtual(contexto, lancamentoEstornado.cash_caixa_diario_controle.codi_banco_caixa.Value, new DateTime())
                                : lancamentoEstornado.codi_caixa_diario_controle;

            if (codigoCaixaDiarioControle < 1)
                return null;

            String historico = "ESTORNO LANCTO " + lancamentoEstornado.codi_caixa_diario + ": "
                + lancamentoEstornado.hist_movimento;
            // In normal mode the reversal is dated with the current clock.
            DateTime dataLancamento = DateTime.Now;
            // In single-day mode the reversal takes the target register's movement date and may
            // not be earlier than the original entry. For example, an entry on the 10th cannot be
            // reversed into a register dated the 9th.
            if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_CAIXA_DIARIO_COM_DIA_UNICO_SN) == "S")
            {
                dataLancamento = contexto.cash_caixa_diario_controle.FirstOrDefault(p => p.codi_caixa_diario_controle == codigoCaixaDiarioControle).data_movimento.Value;
                if (dataLancamento < lancamentoEstornado.data_movimento)
                {
                    MensagemAlerta.Exibe(UsuarioRegistrado.nome_usuario + ", a Data do Estorno não pode ser anterior à Data Lançamento a ser Estornado.");
                    return null;
                }
            }

            // The reversal swaps the side. "S" becomes "E", and any other type becomes "S". It
            // keeps the value, document and saldo flag, and points back to the original entry.
            cash_caixa_diario caixaDiarioExtorno = new cash_caixa_diario()
            {
                codi_caixa_diario_controle = codigoCaixaDiarioControle,
                data_movimento = dataLancamento,
                nume_documento = lancamentoEstornado.nume_documento,
                tipo_movimento = lancamentoEstornado.tipo_movimento == "S" ? "E" : "S",
                hist_movimento = TrataString.Trunca(historico, 150),
                tipo_origem_movimento = (short)Cash.Utilitarios.OrigemLancamentoCaixaDiarioEnum.Estorno,
                valo_movimento = lancamentoEstornado.valo_movimento,
                codi_caixa_diario_estornado = lancamentoEstornado.codi_caixa_diario,
                stat_nao_altera_saldo = lancamentoEstornado.stat_nao_altera_saldo,
            };
            // The original entry's cheque link is cleared before the save, so this change is
            // written together with the reversal.
            lancamentoEstornado.codi_cheque_recebido = 0;

            try
            {
                // The add and save happen together. An exception shows a message and returns null.
                contexto.cash_caixa_diario.AddObject(caixaDiarioExtorno);
                contexto.SaveChanges();
                // The link from the original entry to its reversal is set after SaveChanges, once
                // the new code exists. It is stored only when the caller saves the context again.
                lancamentoEstornado.codi_caixa_diario_estorno = caixaDiarioExtorno.codi_caixa_diario;
                return caixaDiarioExtorno;
            }
            catch (Exception ex) { ExcecaoValrazo.mostrarMensagem("Falha ao Estornar Lancto do CAIXA DIÁRIO.", null, ex); }

            // Reached only after the failed save was reported.
            return null;
        }
    }
}
