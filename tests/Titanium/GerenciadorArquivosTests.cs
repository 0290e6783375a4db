using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;
using Titanium.Utilitarios;
using Xunit;

namespace Enterprise.Tests.TitaniumBase
{
    // The zip packing that the backup and update managers rest on.
    public class GerenciadorArquivosTests : IDisposable
    {
        private readonly string pasta = Path.Combine(Path.GetTempPath(), "titanium_zip_" + Guid.NewGuid().ToString("N"));

        public GerenciadorArquivosTests()
        {
            Directory.CreateDirectory(pasta);
        }

        public void Dispose()
        {
            Directory.Delete(pasta, true);
        }

        private string Arquivo(string nome, string conteudo)
        {
            var caminho = Path.Combine(pasta, nome);
            File.WriteAllText(caminho, conteudo);
            return caminho;
        }

        [Fact]
        public void ZipSemSenhaIdaEVolta()
        {
            var zip = Path.Combine(pasta, "backup.zip");
            GerenciadorArquivos.CriarArquivoZipSemSenha(new List<string> { Arquivo("a.sql", "dump"), Path.Combine(pasta, "falta.sql") }, zip);
            var destino = Directory.CreateDirectory(Path.Combine(pasta, "saida")).FullName;

            GerenciadorArquivos.DescompactarArquivoRarZip(zip, destino);

            Assert.Equal(new[] { "a.sql" }, Array.ConvertAll(Directory.GetFiles(destino), Path.GetFileName));
            Assert.Equal("dump", File.ReadAllText(Path.Combine(destino, "a.sql")));
        }

        [Fact]
        public void ZipSemSenhaSubstituiArquivoMaior()
        {
            var zip = Path.Combine(pasta, "backup.zip");
            var novo = Path.Combine(pasta, "novo.zip");
            var arquivos = new List<string> { Arquivo("a.sql", "dump") };
            File.WriteAllBytes(zip, new byte[100000]);

            GerenciadorArquivos.CriarArquivoZipSemSenha(arquivos, zip);
            GerenciadorArquivos.CriarArquivoZipSemSenha(arquivos, novo);

            Assert.Equal(new FileInfo(novo).Length, new FileInfo(zip).Length);
        }

        [Fact]
        public void ZipComSenhaIdaEVolta()
        {
            var zip = Path.Combine(pasta, "log.zip");
            GerenciadorArquivos.CriarArquivoZipComSenha(new List<string> { Arquivo("log.txt", "linha") }, zip, "s3nha");
            var certa = Directory.CreateDirectory(Path.Combine(pasta, "certa")).FullName;
            var errada = Directory.CreateDirectory(Path.Combine(pasta, "errada")).FullName;

            GerenciadorArquivos.DescompactarArquivoZipComSenha(zip, certa, "s3nha");
            GerenciadorArquivos.DescompactarArquivoZipComSenha(zip, errada, "outra");

            Assert.Equal("linha", File.ReadAllText(Path.Combine(certa, "log.txt")));
            Assert.False(File.Exists(Path.Combine(errada, "log.txt")) && File.ReadAllText(Path.Combine(errada, "log.txt")) == "linha");
            Assert.Throws<DirectoryNotFoundException>(() => GerenciadorArquivos.DescompactarArquivoZipComSenha(zip, Path.Combine(pasta, "nao_existe"), "s3nha"));
        }

        [Fact]
        public void ZipComSenhaQueNaoGravaAvisaOChamador()
        {
            var zip = Path.Combine(pasta, "nao_existe", "log.zip");
            Assert.ThrowsAny<Exception>(() => GerenciadorArquivos.CriarArquivoZipComSenha(new List<string> { Arquivo("log.txt", "linha") }, zip, "s3nha"));
        }

        [Fact]
        public void EntradaForaDaPastaNaoEExtraida()
        {
            var zip = Path.Combine(pasta, "malicioso.zip");
            using (var z = new ZipFile())
            {
                z.AddEntry("../fora.txt", "x");
                z.AddEntry("dentro.txt", "y");
                z.Save(zip);
            }
            var destino = Directory.CreateDirectory(Path.Combine(pasta, "destino")).FullName;

            GerenciadorArquivos.DescompactarArquivoZipComSenha(zip, destino, "");
            GerenciadorArquivos.DescompactarArquivoRarZip(zip, destino);

            Assert.True(File.Exists(Path.Combine(destino, "dentro.txt")));
            Assert.False(File.Exists(Path.Combine(pasta, "fora.txt")));
        }
    }
}
