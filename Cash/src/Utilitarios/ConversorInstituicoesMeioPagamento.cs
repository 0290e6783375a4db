/*
 * Display converter that lists the financial institutions tied to a payment method, each followed
 * by its bank or cash account in parentheses. It reads every item of the method within one
 * disposed context and builds a single line from them. Missing links become a placeholder text, so
 * the result is never empty.
 */
using System;
using System.Linq;
using System.Windows.Data;
using System.Globalization;
using Titanium;

namespace Cash.Utilitarios
{
    [ValueConversion(typeof(short), typeof(string))]
    public class ConversorInstituicoesMeioPagamento : IValueConverter
    {
        public object Convert(object value, Type targetType,
        object parameter, CultureInfo culture)
        {
            int codigoMeioPagamento = 0;
            int.TryParse(value.ToString(), out codigoMeioPagamento);

            string nomeInstituicoesFinanceiras = "";

            // Unparsable values and keys of zero or less skip the query and end up as the
            // placeholder.
            if (codigoMeioPagamento > 0)
            {
                using (CashEntidades contexto = new CashEntidades(Login.ConexaoStringCash))
                {
                    // Example: items (Inst A, bank X), (no institution, bank Y) and (Inst B, no
                    // bank) build "Inst A (X) (Y), Inst B (?? falta informar a Conta/Banco)". The
                    // comma goes in only before an institution name, and only once text already
                    // exists.
                    contexto.cash_meio_pagamento_item.Where(p => p.codi_meio_pagamento == codigoMeioPagamento).ToList().ForEach(p =>
                    {
                        if(p.cash_instituicao_financeira != null)
                            nomeInstituicoesFinanceiras += (string.IsNullOrEmpty(nomeInstituicoesFinanceiras) ? "" : ", ") + p.cash_instituicao_financeira.nome_instituicao_financeira;

                        nomeInstituicoesFinanceiras += p.cash_banco_caixa != null ? " (" + p.cash_banco_caixa.nome_banco_caixa + ")" : " (?? falta informar a Conta/Banco)";
                    });
                }
            }

            // A method with no items gets only the placeholder, so the cell is never blank.
            if (string.IsNullOrEmpty(nomeInstituicoesFinanceiras))
                nomeInstituicoesFinanceiras += "(?? falta informar a Conta/Banco)";


            return nomeInstituicoesFinanceiras;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
