/*
 * Builds a combo-box list of payment means from every value of TipoMeioDePagamento, in the order
 * Enum.GetValues returns them, each labelled by GerenciadorObjetos.ObterDescricaoEnun. Each value
 * must pass a series of filters before it is added. Codes 19–22 are dropped when the static
 * OcultaMeioDePagamentoTef is true. Several other codes are dropped unless a parameter of the
 * registered company reads "S". The static flag is read in the constructor, so it must be set
 * before an instance is built.
 */
using System;
using System.Collections.Generic;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Cash.Utilitarios
{
    public class MeioDePagamentoItem
    {
        public List<ItemCaixaCombinacao> ListaItens { get; set; }

        public static Boolean OcultaMeioDePagamentoTef;

        public MeioDePagamentoItem()
        {
            ListaItens = new List<ItemCaixaCombinacao>();
            foreach (TipoMeioDePagamento item in Enum.GetValues(typeof(TipoMeioDePagamento)))
            {
                // The enum value goes through Int32 and its text back to Int16; a value outside
                // the Int16 range would make Convert.ToInt16 throw.
                Int16 codigo = Convert.ToInt16(((Int32)item).ToString());
                // The conditional hides codes 19–22 only when OcultaMeioDePagamentoTef is true;
                // for every other code it evaluates to false and the value moves on.
                if (codigo == 19 || codigo == 20 || codigo == 21 || codigo == 22 ? OcultaMeioDePagamentoTef : false)
                    continue;

                // Each check below compares a parameter with "S", so any other value hides the
                // codes it guards: 24, 13, 25, cheques 4 and 5, 7, 9, 12, 16, 10, 11 and 8. The
                // parameter is fetched before the code is compared, so every enum value triggers
                // every lookup.
                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CARTEIRA_DIGITAL_SN) != "S" && codigo == 24)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CREDITO_EM_CONTA_SN) != "S" && codigo == 13)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CASHBACK_SN) != "S" && codigo == 25)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CHEQUE_SN) != "S" && (codigo == 4 || codigo == 5))
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_UTILIZA_TROCO_COM_VALE_HAVER_SN) != "S" && codigo == 7)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_UTILIZA_DEVOLUCAO_DE_VENDAS_SN) != "S" && codigo == 9)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CARTAO_PRE_PAGO_SN) != "S" && codigo == 12)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_CREDITO_RECORRENTE_SN) != "S" && codigo == 16)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_VALE_PRESENTE_SN) != "S" && codigo == 10)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_VALE_COMBUSTIVEL_SN) != "S" && codigo == 11)
                    continue;

                if (GerenciadorParametros.ObterParametro(Titanium.Login.EmpresaRegistrada, Parametros.E_ACEITA_FORMA_PAGAMENTO_VALE_ALIMENTACAO_SN) != "S" && codigo == 8)
                    continue;

                ListaItens.Add(new ItemCaixaCombinacao() { chaveNumerica = codigo, texto = GerenciadorObjetos.ObterDescricaoEnun(item) });
            }
        }

    }
}
