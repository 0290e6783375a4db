using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Janela que baixa um arquivo da web para a pasta temporária (TMP), mostrando o andamento.
    /// Ao fechar, Resultado diz "Sucesso" ou a falha.
    /// </summary>
    public class GerenciadorDownload : Window
    {
        public string Resultado { get; private set; } = "";

        public GerenciadorDownload(string enderecoArquivo, string nomeArquivo, string titulo)
        {
            Title = titulo;
            Width = 420;
            SizeToContent = SizeToContent.Height;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.NoResize;
            var mensagem = new Label { Content = "Baixando " + nomeArquivo + "..." };
            var progresso = new ProgressBar { Height = 20, Margin = new Thickness(8), Minimum = 0, Maximum = 100 };
            var painel = new StackPanel();
            painel.Children.Add(mensagem);
            painel.Children.Add(progresso);
            Content = painel;

            var destino = Path.Combine(Environment.GetEnvironmentVariable("TMP") ?? Path.GetTempPath(), nomeArquivo);
            var cliente = new WebClient();
            cliente.DownloadProgressChanged += (s, e) => progresso.Value = e.ProgressPercentage;
            cliente.DownloadFileCompleted += (s, e) =>
            {
                Resultado = e.Error == null && !e.Cancelled ? "Sucesso" : "Falha no download: " + (e.Error != null ? e.Error.Message : "cancelado");
                cliente.Dispose();
                Close();
            };
            Loaded += (s, e) => cliente.DownloadFileAsync(new Uri(enderecoArquivo), destino);
            Closing += (s, e) => { if (cliente.IsBusy) cliente.CancelAsync(); };
        }
    }
}
