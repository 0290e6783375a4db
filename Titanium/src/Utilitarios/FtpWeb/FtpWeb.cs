using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace Titanium.Utilitarios.FtpWeb
{
    /// <summary>
    /// Envio e leitura de arquivos no servidor FTP de suporte (backups, licenças e acessos dos clientes).
    /// Os métodos sem servidor no nome usam o servidor, a porta, o usuário e a senha de Login.
    /// </summary>
    public static class FtpWeb
    {
        /// <summary>Última listagem de pastas feita por ListarDiretorios (null quando falhou).</summary>
        public static string DiretoriosListados;

        /// <summary>Última listagem de arquivos feita por ListarArquivos (null quando falhou).</summary>
        public static List<string> ArquivosListados;

        private static FtpWebRequest CriaRequisicao(string servidor, string porta, string usuario, string senha, string caminho, string metodo)
        {
            var requisicao = (FtpWebRequest)WebRequest.Create("ftp://" + servidor + ":" + porta + "/" + caminho.TrimStart('/'));
            requisicao.Method = metodo;
            requisicao.Credentials = new NetworkCredential(usuario, senha);
            requisicao.UsePassive = true;
            return requisicao;
        }

        private static FtpWebRequest CriaRequisicao(string caminho, string metodo)
        {
            return CriaRequisicao(Login.ServidorFtpValrazo, Login.PortaFtpValrazo, Login.UsuarioFtpValrazo, Login.SenhaFtpValrazo, caminho, metodo);
        }

        private static string LeResposta(FtpWebRequest requisicao)
        {
            using (var resposta = (FtpWebResponse)requisicao.GetResponse())
            using (var leitor = new StreamReader(resposta.GetResponseStream()))
                return leitor.ReadToEnd();
        }

        public static void ListarDiretorios(string servidor, string porta, string usuario, string senha, string pasta)
        {
            try { DiretoriosListados = LeResposta(CriaRequisicao(servidor, porta, usuario, senha, pasta, WebRequestMethods.Ftp.ListDirectory)); }
            catch (Exception) { DiretoriosListados = null; }
        }

        public static void ListarArquivos(string servidor, string porta, string usuario, string senha, string pasta)
        {
            try
            {
                ArquivosListados = LeResposta(CriaRequisicao(servidor, porta, usuario, senha, pasta, WebRequestMethods.Ftp.ListDirectoryDetails))
                    .Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            catch (Exception) { ArquivosListados = null; }
        }

        public static string CriarDiretorio(string servidor, string porta, string usuario, string senha, string pasta)
        {
            try
            {
                LeResposta(CriaRequisicao(servidor, porta, usuario, senha, pasta, WebRequestMethods.Ftp.MakeDirectory));
                return "Sucesso";
            }
            catch (Exception e) { return e.Message; }
        }

        /// <summary>Envia o arquivo local para a pasta remota, com o mesmo nome. Devolve "Sucesso" ou a mensagem da falha.</summary>
        public static string UploadArquivo(string servidor, string porta, string usuario, string senha, string pasta, string arquivoLocal)
        {
            try
            {
                var requisicao = CriaRequisicao(servidor, porta, usuario, senha, pasta.TrimEnd('/') + "/" + Path.GetFileName(arquivoLocal), WebRequestMethods.Ftp.UploadFile);
                using (var destino = requisicao.GetRequestStream())
                using (var origem = File.OpenRead(arquivoLocal))
                    origem.CopyTo(destino);
                using (requisicao.GetResponse()) { }
                return "Sucesso";
            }
            catch (Exception e) { return e.Message; }
        }

        public static void DownloadArquivo(string arquivoRemoto, string arquivoLocal)
        {
            var requisicao = CriaRequisicao(arquivoRemoto, WebRequestMethods.Ftp.DownloadFile);
            using (var resposta = requisicao.GetResponse())
            using (var origem = resposta.GetResponseStream())
            using (var destino = File.Create(arquivoLocal))
                origem.CopyTo(destino);
        }

        public static void DeletarArquivo(string arquivoRemoto)
        {
            using (CriaRequisicao(arquivoRemoto, WebRequestMethods.Ftp.DeleteFile).GetResponse()) { }
        }

        /// <summary>Data do arquivo remoto; 30/12/1899 quando não se consegue lê-la.</summary>
        public static DateTime ObterDataDoArquivo(string arquivoRemoto)
        {
            try
            {
                using (var resposta = (FtpWebResponse)CriaRequisicao(arquivoRemoto, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
                    return resposta.LastModified;
            }
            catch (Exception)
            {
                return new DateTime(1899, 12, 30);
            }
        }

        /// <summary>
        /// Tamanho em bytes do arquivo remoto; 0 quando o servidor diz que ele não existe. Outras falhas
        /// (conexão, acesso) lançam exceção.
        /// </summary>
        public static int ObterTamanhoDoArquivo(string arquivoRemoto)
        {
            try
            {
                using (var resposta = (FtpWebResponse)CriaRequisicao(arquivoRemoto, WebRequestMethods.Ftp.GetFileSize).GetResponse())
                    return (int)resposta.ContentLength;
            }
            catch (WebException e) when ((e.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                return 0;
            }
        }
    }
}
