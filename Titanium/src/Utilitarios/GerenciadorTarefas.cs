/*
 * Reports whether a stock reprocessing run is under way by checking for a marker log in the shared
 * Atualizacao folder. Both methods work the same way and differ only in the file name.
 */
using System;
using System.IO;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios {
    public class GerenciadorTarefas {

        public static String ReprocessamentoEstoqueAlmoxarifado() {
            string pathPastaComum = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
            string arquivoEmProcesso = Path.Combine(pathPastaComum, "Almox_em_processo.log");
            // The file's presence alone means a run is under way. Its first line is expected as
            // "X|CAIXA2", which yields "Estoque em Reprocessamento X na Estação CAIXA2".
            if (File.Exists(arquivoEmProcesso)) {
                StreamReader arquivoRead = new StreamReader(arquivoEmProcesso);
                string txt = arquivoRead.ReadLine() ?? "";
                string dataHora = txt;
                string estacao = Login.PontoDeAcesso.nome_ponto_de_acesso;
                // An empty file gives a null line, which is read as an empty string.
                if (txt.Contains("|")) {
                    // A line without a pipe is shown whole as the time, and the current access
                    // point's name is used as the station. Fields after the second are ignored.
                    dataHora = txt.Split('|')[0];
                    estacao = txt.Split('|')[1];
                }
                arquivoRead.Close();

                return "Estoque em Reprocessamento " + dataHora + " na Estação " + estacao;
            }

            // An empty string tells the caller that no run is under way.
            return "";
        }

        public static String ReprocessamentoEstoqueDefensivoFertilizante() {
            string pathPastaComum = Path.Combine(Login.PastaArquivosComunsValrazo, "Atualizacao");
            string arquivoEmProcesso = Path.Combine(pathPastaComum, "Defen_em_processo.log");
            if (File.Exists(arquivoEmProcesso)) {
                StreamReader arquivoRead = new StreamReader(arquivoEmProcesso);
                string txt = arquivoRead.ReadLine() ?? "";
                string dataHora = txt;
                string estacao = Login.PontoDeAcesso.nome_ponto_de_acesso;
                if (txt.Contains("|")) {
                    dataHora = txt.Split('|')[0];
                    estacao = txt.Split('|')[1];
                }
                arquivoRead.Close();

                return "Estoque em Reprocessamento " + dataHora + " na Estação " + estacao;
            }

            return "";
        }
    }
}
