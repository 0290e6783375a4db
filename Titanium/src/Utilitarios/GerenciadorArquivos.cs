using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Titanium.Controles;
using System.Windows;
using Ionic.Zip;
using SharpCompress.Common;
using SharpCompress.Archives;
using SharpCompress.Writers;
namespace Titanium.Utilitarios
{
    public class GerenciadorArquivos
    {
        #region Métodos de Métodos de cópia
        public static void CopiarPasta(string origem, string destino) => CopiarArquivosDePasta(new DirectoryInfo(origem), new DirectoryInfo(destino));
        /// <summary>
        /// Subfolders are copied first, then the files in this folder. CreateSubdirectory also
        /// succeeds when the folder already exists.
        /// </summary>
        static void CopiarArquivosDePasta(DirectoryInfo origem, DirectoryInfo destino)
        {
            //****CÓPIAR PASTAS**** - Realiza a rotina para verificar a quantidade de pastas que a pasta "origem" contém
            destino.Create();
            foreach (DirectoryInfo dir in origem.GetDirectories())
                CopiarArquivosDePasta(dir, destino.CreateSubdirectory(dir.Name));

            //****CÓPIAR ARQUIVOS**** - A cada pasta encontrada na execução da cópia de arquivos, e este método será usado também para
            //copiar os seus respectivos arquivos
            foreach (FileInfo fi in origem.GetFiles())
                fi.CopyTo(Path.Combine(destino.FullName, fi.Name), true);
        }

        public static bool CopiarArquivo(string arquivoOrigem, string arquivoDestino, bool exibeMsgErro = true)
        {
            // When source and destination are the same path, ignoring case, the method returns
            // success without doing anything; otherwise deleting the destination would remove the
            // source.
            if (arquivoOrigem.ToUpper() == arquivoDestino.ToUpper()) return true;
            // The destination is deleted first because File.Copy is called without overwrite. If
            // the delete fails, the copy is never attempted.
            if (!DeletarArquivo(arquivoDestino)) return false;
            try { File.Copy(arquivoOrigem, arquivoDestino); }
            catch (Exception e)
            {
                // Only errors whose message contains "NEGAD" (access denied in Portuguese) are
                // shown, and only when exibeMsgErro is true; all other failures just return false.
                if (e.Message.ToUpper().Contains("NEGAD") && exibeMsgErro) MensagemAlerta.Exibe(e.Message, CorFundo.VERMELHO);
                return false;
            }
            return true;
        }

        #endregion

        public static bool DeletarArquivo(string arquivo)
        {
            // A missing file counts as success, so callers can use this as "make sure the file is
            // gone".
            if (File.Exists(arquivo))
            {
                try { File.Delete(arquivo); }
                catch (Exception) { return false; }
            }
            return true;
        }
        public static string ObterNomeDoArquivo(string caminhoCompleto)
        {
            string Resultado = caminhoCompleto;
            if (!string.IsNullOrEmpty(caminhoCompleto))
            {
                // The split uses only the backslash separator, and the result is always upper
                // case. A null input causes an exception on ToUpper.
                if (caminhoCompleto.Contains("\\")) Resultado = caminhoCompleto.Split('\\').Last();
            }
            return Resultado.ToUpper();
        }
        public static string ObterExtensaoDoArquivo(string caminhoCompleto)
        {
            string Resultado = caminhoCompleto;
            if (!string.IsNullOrEmpty(caminhoCompleto))
            {
                // The split uses the last dot anywhere in the path. Example: "C:\a.b\arq" gives
                // "B\ARQ". A path without a dot is returned whole, in upper case.
                if (caminhoCompleto.Contains(".")) Resultado = caminhoCompleto.Split('.').Last();
            }
            return Resultado.ToUpper();
        }
        public static bool MoverArquivo(string arquivoOrigem, string arquivoDestino)
        {
            // Same-path check and pre-delete as in CopiarArquivo, because File.Move fails when the
            // destination exists.
            if (arquivoOrigem.ToUpper() == arquivoDestino.ToUpper()) return true;
            if (!DeletarArquivo(arquivoDestino)) return false;
            try { File.Move(arquivoOrigem, arquivoDestino); }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public static bool GravarArquivoTxt(string conteudo, string arquivo)
        {
            try
            {
                // StreamWriter overwrites any existing file. If Write throws, Close is skipped and
                // the handle stays open until finalization.
                StreamWriter stmWriter = new StreamWriter(arquivo);
                stmWriter.Write(conteudo);
                stmWriter.Close();
            }
            catch (Exception)
            { return false; }
            return true;
        }
        #region Métodos para criar e ler arquivos .ZIP
        /// <summary>
        /// Cria um arquivo Zip SEM SENHA, usando a API SharpCompress, de URL: https://sharpcompress.codeplex.com/
        /// </summary>
        /// <param name="arquivos">Lista com os arquivos que deseja adicionar ao zip</param>
        /// <param name="arquivoZipDestino">Local e nome do arquivo zip que será criado, caso haja um arquivo existente no mesmo diretório, o arquivo anterior será substituído</param>
        public static void CriarArquivoZipSemSenha(List<string> arquivos, string arquivoZipDestino)
        {
            // File.Create truncates any existing file, so no old bytes remain past the new
            // content.
            using (FileStream stream = File.Create(arquivoZipDestino))
            {
                using (var zip = WriterFactory.Open(stream, ArchiveType.Zip, new WriterOptions(CompressionType.Deflate)))
                {
                    foreach (var arq in arquivos)
                    {
                        if (!File.Exists(arq))
                        {
                            continue;
                        }
                        var arqNomeExtensao = Path.GetFileName(arq);
                        // Only the file name is stored, so two inputs with the same name in
                        // different folders produce duplicate entries.
                        zip.Write(arqNomeExtensao, arq);
                    }
                }
            }
        }
        /// <summary>
        /// Cria um arquivo Zip COM SENHA, usando a API Ionic.Zip, de URL: https://www.nuget.org/packages/DotNetZip/
        /// </summary>
        /// <param name="listaCompactar">Lista com os arquivos que deseja adicionar ao zip</param>
        /// <param name="arquivoZipDestino">Local e nome do arquivo zip que será criado, caso haja um arquivo existente no mesmo diretório, o arquivo anterior será substituído</param>
        /// <param name="pswZip">Senha/password para compactar o arquivo zip</param>
        public static void CriarArquivoZipComSenha(List<string> listaCompactar, string arquivoZipDestino, string pswZip)
        {
            using (ZipFile zip = new ZipFile())
            {
                zip.Password = pswZip;
                foreach (string elemento in listaCompactar)
                {
                    if (File.Exists(elemento))
                    {
                        // Files go to the zip root (empty directory path); folders keep their own
                        // name as the top-level entry.
                        try { zip.AddFile(elemento, ""); }
                        catch (Exception){}
                    }
                    else if (Directory.Exists(elemento))
                    {
                        try { zip.AddDirectory(elemento, new DirectoryInfo(elemento).Name); }
                        catch (Exception){}
                    }
                }
                // Failures while adding are swallowed; a failed save reaches the caller as its
                // exception, like the other zip methods here.
                zip.Save(arquivoZipDestino);
            }
        }
        /// <summary>
        /// Descompacta um arquivo zip COM SENHA, usando a API Ionic.Zip, de URL: https://www.nuget.org/packages/DotNetZip/
        /// </summary>
        /// <param name="ArquivoZipOrigem">Local da origem do Arquivo ZIP a ser descompactado</param>
        /// <param name="pastaDestino">Pasta destino para onde desejar descompactar o arquivo ZIP</param>
        /// <param name="pswZip">String da senha para descompactar o arquivo ZIP</param>
        public static void DescompactarArquivoZipComSenha(string ArquivoZipOrigem, string pastaDestino, string pswZip)
        {
            if (File.Exists(ArquivoZipOrigem))
            {
                using (ZipFile zip = new ZipFile(ArquivoZipOrigem))
                {
                    // With an empty password, none is set, so encrypted entries will fail to
                    // extract.
                    if (!string.IsNullOrEmpty(pswZip)) zip.Password = pswZip;
                    if (Directory.Exists(pastaDestino))
                    {
                       try
                        {
                            foreach (ZipEntry entrada in zip)
                            {
                                // Entries whose path would land outside pastaDestino, such as
                                // "..\x", are skipped.
                                if (!CaminhoDentroDaPasta(pastaDestino, entrada.FileName)) continue;
                                // Any failure stops extraction midway and is swallowed; entries
                                // already written remain on disk.
                                entrada.Extract(pastaDestino, ExtractExistingFileAction.OverwriteSilently);
                            }
                        }
                        catch (Exception) {}
                    }
                    else
                    {
                        throw new DirectoryNotFoundException(string.Format("A Pasta destino {0} não foi localizado", pastaDestino));
                    }
                }
            }
            else
            {
                throw new FileNotFoundException("O Arquivo Zip não foi localizado");
            }
        }
        /// <summary>
        /// Descompacta um arquivo rar/zip usando a libary SharpCompress, de URL: https://sharpcompress.codeplex.com/
        /// </summary>
        /// <param name="arquivoRar">Caminho com o local do arquivo Rar</param>
        /// <param name="diretorio">Diretório aonde deseja descompactar o arquivo Rar</param>
        public static void DescompactarArquivoRarZip(string arquivoRar, string diretorio)
        {
            try
            {
                // The archive path is combined with diretorio, so arquivoRar is expected to be
                // relative to it; an absolute arquivoRar replaces diretorio in Path.Combine. The
                // archive is never disposed.
                var archive = ArchiveFactory.Open(Path.Combine(diretorio, arquivoRar));
                foreach (var entry in archive.Entries)
                {
                    // Same containment check as the zip extraction, applied to each entry key
                    // before writing with full paths.
                    if (!CaminhoDentroDaPasta(diretorio, entry.Key)) continue;
                    entry.WriteToDirectory(diretorio, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
                }
            }
            catch (Exception e)
            {
                ExcecaoValrazo.mostrarMensagem($"Falha ao DESCOMPACTAR o arquivo \n{arquivoRar} na Pasta\n{diretorio}\n", null, e);
            }
        }
        // Verifica se o caminho da entrada, combinado com a pasta, continua dentro da pasta
        private static bool CaminhoDentroDaPasta(string pasta, string nomeEntrada)
        {
            if (string.IsNullOrEmpty(nomeEntrada)) return false;
            // An empty pasta resolves to the current directory.
            string baseCompleta = Path.GetFullPath(string.IsNullOrEmpty(pasta) ? "." : pasta);
            string destino = Path.GetFullPath(Path.Combine(baseCompleta, nomeEntrada));
            // The trailing separator stops a sibling folder from passing the check. Example: base
            // "C:\dados" would otherwise accept "C:\dados2\x".
            if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseCompleta += Path.DirectorySeparatorChar;
            return destino.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}
