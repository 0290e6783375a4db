/*
 * Flat row type handed to the FichaPonto report as its data source. RelatorioWindow fills one
 * instance per geral_marcacao_ponto record, with punch times as TimeSpan and the date and minute
 * counts already formatted as text.
 */
using System;

namespace Titanium.Movimento.MarcacaoPonto.Relatorios
{
    public class RelatorioMarcacaoPonto
    {
        public int codigoMarcacaoPonto { get; set; }
        public int codigoFuncionario { get; set; }
        public String nomeFuncionario { get; set; }
        public String dataMarcacaoPonto { get; set; }
        public TimeSpan horaEntrada { get; set; }
        public TimeSpan horaSaidaAlmoco { get; set; }
        public TimeSpan horaRetornoAlmoco { get; set; }
        public TimeSpan horaFinalExpediente { get; set; }
        public String observacaoMarcacaoPonto { get; set; }
        /// <summary>
        /// RelatorioWindow fills totalMinutosEntradaAtrasado, totalMinutoEntradaAlmocoAtrasado and
        /// TotalSaidaAlmoco only when a limit is passed, and leaves them null otherwise.
        /// </summary>
        public String totalMinutosEntradaAtrasado { get; set; }
        public String totalMinutoEntradaAlmocoAtrasado { get; set; }
        public String TotalMinutoBancoHorasEntrada { get; set; }
        public String TotalMinutoBancoHorasEntradaAlmoco { get; set; }
        public String TotalSaidaAlmoco { get; set; }
    }
}
