/*
 * Reads the client access log files (*.LOG) from a shared or local folder and shows them as a list
 * in one of two views. CarregaDadosAcessoCli does all the loading. It cuts fixed labels out of
 * each file's text and rebuilds the static ListaAcessoCli from scratch on every call. The
 * constructor loads in version mode, and the buttons or F7/F8 reload in certificate or version
 * mode. In version mode the list is then merged with the licence and relationship tables from
 * Contexto and given licence, company and backup alerts. The search box and the report button both
 * read the same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Titanium.Cadastro.Relacionamentos.Relatorios;
using Titanium.Controles;
using Titanium.Utilitarios;

namespace Titanium.Cadastro.Relacionamentos
{
  public partial class SelecaoAcessoCliente : Window
  {
    /// <summary>
    /// Entity context used to match access-point MAC addresses, read licence records and look up
    /// the client's relationship record.
    /// </summary>
    public TitaniumEntidades Contexto;
    /// <summary>
    /// Shared by every method here and replaced by a new list on each load. DataContext keeps the
    /// instance built in the constructor, and later loads reach the list views through ItemsSource.
    /// </summary>
    public static List<ItemAcessocli> ListaAcessoCli;
    public SelecaoAcessoCliente(TitaniumEntidades contexto)
    {
      InitializeComponent();
      Contexto = contexto;
      // Loads before DataContext is assigned, so DataContext receives the list built in version
      // mode.
      CarregaDadosAcessoCli(TipoMonitorAcessoCli.dataVersaoInstalada);
      DataContext = ListaAcessoCli;
    }

    /// <summary>
    /// Parses each log as one flat string by searching for labels and taking substrings at fixed
    /// offsets. Certificate mode adds one row per certificate block. Version mode adds one row per
    /// database and system name prefix, then enriches the rows from the licence tables.
    /// </summary>
    private void CarregaDadosAcessoCli(TipoMonitorAcessoCli tipoMonitoramento)
    {
      MensagemStatus.ExibeStatus("Processando Arquivos...", CorFundo.CINZA);
      // Created before the folder read, so a failed read leaves an empty list.
      ListaAcessoCli = new List<ItemAcessocli>();
      string[] arquivosAcessoCli;
      try
      {
        // A version string containing a dot selects a UNC path on the server from settings, e.g.
        // Path.Combine(@"\\", "srv", @"pribenix\acessocli") gives \\srv\pribenix\acessocli.
        // Otherwise the folder on drive D is read.
        if (Login.VersaoSistema.Contains("."))
          arquivosAcessoCli = Directory.GetFiles(Path.Combine(@"\\", Settings.Default.enderecoBanco, @"pribenix\acessocli"), "*.LOG");
        else
          arquivosAcessoCli = Directory.GetFiles(Path.Combine(@"D:", @"pribenix\acessocli"), "*.LOG");
      }
      catch (Exception)
      {
        // Any failure of GetFiles ends the load here, so the list views and count labels are not
        // updated.
        MensagemAlerta.Exibe("Não foi possível acessar a pasta Acesso Cli", CorFundo.VERMELHO);
        return;
      }

      foreach (var arquivoAcessoCli in arquivosAcessoCli)
      {
        var leitorArquivo = new StreamReader(arquivoAcessoCli);
        // Line breaks are removed so each label and the value after it sit in one continuous
        // string, which the fixed-offset substrings below rely on.
        var conteudoArquivo = leitorArquivo.ReadToEnd().Replace("\r\n", "");
        leitorArquivo.Close();

        #region Ignorando Acessos Cli de Pontos de Acesso cadastrados ou com intervalo de acesso superior a 90 dias
        if (conteudoArquivo.Contains("MAC ADDRESS"))
        {
          //Trecho de Código para Montar o conjunto de registros do MacList
          var indexMac = conteudoArquivo.IndexOf("MAC ADDRESS", 0, StringComparison.Ordinal);
          var indexFimMac = conteudoArquivo.IndexOf("Nome do Servidor", 0, StringComparison.Ordinal);
          // 11 is the length of "MAC ADDRESS". The value runs up to "Nome do Servidor", and colons
          // and spaces are then stripped.
          var macAddress = conteudoArquivo.Substring(indexMac + 11, indexFimMac - indexMac - 11);
          macAddress = macAddress.Replace(":", "").Replace(" ", "");
          var macAddressListado = new List<string>();
          // Several addresses in one file are separated by '*'.
          if (macAddress.Contains("*"))
            macAddressListado = new List<string>(macAddress.Split('*'));
          else
            macAddressListado.Add(macAddress);

          var achouMac = false;
          foreach (var itemMac in macAddressListado)
          {
            if (itemMac == "00-00-00-00-00-0000E0")
              continue;
            // Runs one database query per address and uses a substring match on the stored
            // address. A single hit skips the whole file.
            if (Contexto.sistema_ponto_de_acesso.Any(p => p.nume_mac_address.Contains(itemMac)))
            {
              achouMac = true;
              break;
            }
          }
          if (achouMac) continue;
        }


        //Trecho de Código para ignorar os arquivos anteriores a 90 dias
        var indexData = conteudoArquivo.IndexOf("Acessado em ", 0, StringComparison.Ordinal);
        var dataSemFormato = conteudoArquivo.Substring(indexData + 12, 10);
        // 12 is the length of "Acessado em ", followed by a 10-character date. When parsing fails,
        // dataAcessoCli is DateTime.MinValue.
        DateTime.TryParse(conteudoArquivo.Substring(indexData + 12, 10), out var dataAcessoCli);
        // The file is skipped only when the date is older than 90 days before today and the helper
        // does not report it as empty.
        if (!GerenciadorObjetos.EstaNullOuMinValue(dataAcessoCli) && dataAcessoCli < DateTime.Today.AddDays(-90)) continue;
        #endregion

        #region Desenvolvimento

        // Both counts stay 0 when their labels are absent from the file.
        short licencasAtivas = 0;
        short empresasAtivas = 0;
        
        var indexNomeTitularCertificado = conteudoArquivo.IndexOf("Cliente Valrazo :", 0, StringComparison.Ordinal);
        var indexValidadeCertificado = conteudoArquivo.IndexOf("Cadastrado em :", 0, StringComparison.Ordinal);
        // Text between "Cliente Valrazo :" (15 characters) and "Cadastrado em :". Both labels must
        // appear in that order, or Substring throws.
        var nomeClienteValrazo = conteudoArquivo.Substring(indexNomeTitularCertificado + 15, indexValidadeCertificado - indexNomeTitularCertificado - 15);

        var indexDataVersao = conteudoArquivo.IndexOf(" de ", 0, StringComparison.Ordinal);
        // The system name is taken from index 8 up to the first " de ", and the version date is
        // the 10 characters after that. For example, with " de " at index 30, the name is
        // characters 8 to 29 and the date is characters 34 to 43.
        var nomeSistemaInstalado = conteudoArquivo.Substring(8, indexDataVersao - 8);
        DateTime.TryParse(conteudoArquivo.Substring(indexDataVersao + 4, 10), out var dataVersaoSistema);

        // The index variables are reused for other labels. 17 is the length of "Banco de Dados
        // :". The name is uppercased so the "CONTABIL" test and the database comparisons see one
        // case.
        indexNomeTitularCertificado = conteudoArquivo.IndexOf("Banco de Dados  :", 0, StringComparison.Ordinal);
        indexValidadeCertificado = conteudoArquivo.IndexOf("Empresa :", 0, StringComparison.Ordinal);
        var tamanhoDoBanco = indexValidadeCertificado - indexNomeTitularCertificado - 17;
        var nomeBancoDeDados = conteudoArquivo.Substring(indexNomeTitularCertificado + 17, tamanhoDoBanco).ToUpper();


        indexNomeTitularCertificado = conteudoArquivo.IndexOf("PONTOS_DE_ACESSO_ATIVOS:", 0, StringComparison.Ordinal);
        // A label found at index 0 counts as absent. 24 is the label length, and the next three
        // characters are parsed, so "012" gives 12. short.Parse throws on non-digit text.
        if (indexNomeTitularCertificado > 0)
        {
          licencasAtivas = short.Parse(conteudoArquivo.Substring(indexNomeTitularCertificado + 24, 3));
        }
        indexNomeTitularCertificado = conteudoArquivo.IndexOf("EMPRESAS_ATIVAS:", 0, StringComparison.Ordinal);
        if (indexNomeTitularCertificado > 0)
        {
          empresasAtivas = short.Parse(conteudoArquivo.Substring(indexNomeTitularCertificado + 16, 3));
        }

        if (tipoMonitoramento == TipoMonitorAcessoCli.validadeCertificado)
        {
          // Each pass cuts the text to just after "VALIDADE_CERTIFICADO:", so the next IndexOf
          // finds the next certificate block. The loop ends when no "CERTIFICADO_INSTALADO:"
          // remains.
          while (true)
          {
            if (!conteudoArquivo.Contains("CERTIFICADO_INSTALADO:")) break;
            indexNomeTitularCertificado = conteudoArquivo.IndexOf("CERTIFICADO_INSTALADO:", 0, StringComparison.Ordinal);
            indexValidadeCertificado = conteudoArquivo.IndexOf("VALIDADE_CERTIFICADO:", 0, StringComparison.Ordinal);
            // The value between the two labels is split on '/'. Element 0 is the holder name,
            // element 1 the company or branch name, and element 2 the CPF/CNPJ.
            var certificadoArray = conteudoArquivo.Substring(indexNomeTitularCertificado + 22, indexValidadeCertificado - indexNomeTitularCertificado - 22).Split('/');

            var nomeEmpresaFilial = "";
            var cnpjCpfCertificado = "";

            var nomeCertificadoLido = TrataString.RemoveAcentos(certificadoArray[0]);
            if (certificadoArray.Count() > 1) nomeEmpresaFilial = TrataString.RemoveAcentos(certificadoArray[1]);
            // The length test runs on the segment after any "CPF:" prefix is removed. So an
            // 11-digit value, bare or prefixed, is formatted as CPF, and everything else goes to
            // the CNPJ formatter.
            if (certificadoArray.Count() > 2)
              if (certificadoArray[2].Replace("CPF:", "").Length == 11) cnpjCpfCertificado = TrataString.FormataCpf(certificadoArray[2].Replace("CPF:", ""));
              else cnpjCpfCertificado = TrataString.FormataCnpj(certificadoArray[2].Replace("CNPJ:", ""));

            // A block with an empty holder name is skipped, but the text is still advanced so the
            // loop moves on.
            if (string.IsNullOrEmpty(nomeCertificadoLido))
            {
              conteudoArquivo = conteudoArquivo.Substring(indexValidadeCertificado + 21);
              continue;
            }

            var validadeCertificado = DateTime.Today.AddYears(20);
            // 21 is the length of "VALIDADE_CERTIFICADO:". TryParse overwrites the variable and
            // sets MinValue when parsing fails.
            DateTime.TryParse(conteudoArquivo.Substring(indexValidadeCertificado + 21, 10), out validadeCertificado);
            conteudoArquivo = conteudoArquivo.Substring(indexValidadeCertificado + 21);
            // Certificates from databases whose name contains CONTABIL are not listed, and the
            // text has already been advanced.
            if (nomeBancoDeDados.Contains("CONTABIL")) continue;
            // The key is holder name, CPF/CNPJ and database. A repeated key keeps the latest
            // version, access and validity dates, and every other field keeps the value from the
            // first file read.
            var resultado = ListaAcessoCli.FirstOrDefault(p =>
                p.nomeTitularCertificado == nomeCertificadoLido &&
                p.cnpjCpfEmpresaFilial == cnpjCpfCertificado &&
                p.nomeBancoDeDados == nomeBancoDeDados);
            if (resultado != null)
            {
              if (dataVersaoSistema > resultado.dataVersaoSistema) resultado.dataVersaoSistema = dataVersaoSistema;
              if (dataAcessoCli > resultado.dataAcessoSistema) resultado.dataAcessoSistema = dataAcessoCli;
              if (validadeCertificado > resultado.validadeCertificado) resultado.validadeCertificado = validadeCertificado;
            }
            else
              ListaAcessoCli.Add(new ItemAcessocli
              {
                nomeTitularCertificado = nomeCertificadoLido,
                nomeClienteValrazo = nomeClienteValrazo,
                cnpjCpfEmpresaFilial = cnpjCpfCertificado,
                nomeEmpresaFilial = nomeEmpresaFilial,
                validadeCertificado = validadeCertificado,
                dataVersaoSistema = dataVersaoSistema,
                nomeSistemaInstalado = nomeSistemaInstalado,
                nomeBancoDeDados = nomeBancoDeDados,
                dataAcessoSistema = dataAcessoCli,
                licencasAtivas = licencasAtivas,
                empresasAtivas = empresasAtivas,
                alertaVersao = dataVersaoSistema < DateTime.Today.AddDays(-30)
              });
          }
          // Set for every file processed in certificate mode.
          tituloMonitorClienteLabel.Content = "Certificados e suas Validades";
        }
        else if (tipoMonitoramento == TipoMonitorAcessoCli.dataVersaoInstalada)
        {
          // The system name must contain "Versão", or Substring throws. The text before it is the
          // prefix used to group rows for the same database.
          var indexSistemaInstalado = nomeSistemaInstalado.IndexOf("Versão", 0, StringComparison.Ordinal);
          var nomeSistemaAbrev = nomeSistemaInstalado.Substring(0, indexSistemaInstalado);
          var resultado = ListaAcessoCli.FirstOrDefault(p => p.nomeBancoDeDados == nomeBancoDeDados && p.nomeSistemaInstalado.Contains(nomeSistemaAbrev));
          if (resultado != null)
          {
            // The 30-day alert is recalculated only when a newer version date replaces the stored
            // one.
            if (dataVersaoSistema > resultado.dataVersaoSistema)
            {
              resultado.dataVersaoSistema = dataVersaoSistema;
              resultado.alertaVersao = resultado.dataVersaoSistema < DateTime.Today.AddDays(-30);
            }
            if (dataAcessoCli > resultado.dataAcessoSistema) resultado.dataAcessoSistema = dataAcessoCli;

          }
          else
          { 
            ListaAcessoCli.Add(new ItemAcessocli
            {
              nomeClienteValrazo = nomeClienteValrazo,
              dataVersaoSistema = dataVersaoSistema,
              nomeSistemaInstalado = nomeSistemaInstalado,
              nomeBancoDeDados = nomeBancoDeDados,
              dataAcessoSistema = dataAcessoCli,
              licencasAtivas = licencasAtivas,
              empresasAtivas = empresasAtivas,
              alertaVersao = dataVersaoSistema < DateTime.Today.AddDays(-30)
            });
            // Set only when a new row is added.
            tituloMonitorClienteLabel.Content = "Versões Instaladas nos Clientes";
          }
        }
        #endregion
      }

      // Both sources are cleared first so the view not used in this mode shows nothing.
      certificadosListView.ItemsSource = null;
      versaoSistemaListView.ItemsSource = null;

      if (tipoMonitoramento == TipoMonitorAcessoCli.validadeCertificado)
      {
        // Sorted by ascending validity, so the earliest expiry is listed first.
        certificadosListView.ItemsSource = ListaAcessoCli.OrderBy(p => p.validadeCertificado);
      }
      else if (tipoMonitoramento == TipoMonitorAcessoCli.dataVersaoInstalada)
      {
        #region Montando Listagem de Clientes com suas Licenças Atvias
        // Only three columns are loaded, and the result is brought into memory once before the
        // loop.
        var listaLicencas = Contexto.sistema_licenca_software
            .Select(p => new { p.codi_software, p.codi_relacionamento, p.nome_banco_atual }).ToList();

        foreach (var itemLicenca in listaLicencas)
        {
          //Ignorando os Bancos de Teste e Treinamento
          if (itemLicenca.codi_software == 12 || itemLicenca.codi_software == 14 ||
              itemLicenca.codi_software == 13 || itemLicenca.codi_software == 11) continue;
          // Licences whose relationship record is missing or inactive are not listed.
          var licenca = Contexto.geral_relacionamento.FirstOrDefault(p => p.codi_relacionamento == (int?)itemLicenca.codi_relacionamento);
          if (licenca == null || !licenca.stat_ativo) continue;
          var nomeRazaoSocial = licenca.nome_razao_social;
          // The trade name is appended unless the legal name already contains it. Contains throws
          // if nome_razao_social is null. A null trade name is not appended.
          if (licenca.nome_fantasia != null && !licenca.nome_razao_social.Contains(licenca.nome_fantasia)) nomeRazaoSocial += " / " + licenca.nome_fantasia;
          // Every log row with this database name takes the registry name in place of the name
          // read from the log.
          var foiAtualizado = false;
          foreach (var itemAcessoCli in ListaAcessoCli.Where(p => p.nomeBancoDeDados == itemLicenca.nome_banco_atual))
          {
            itemAcessoCli.nomeClienteValrazo = nomeRazaoSocial;
            foiAtualizado = true;
          }
          if (foiAtualizado) continue;
          // A licensed database with no log gets a placeholder row flagged with alertaSemLog and
          // alertaBackup. Its dates stay at their defaults, so it sorts at the top.
          ListaAcessoCli.Add(new ItemAcessocli
          {
            alertaBackup = true,
            nomeClienteValrazo = nomeRazaoSocial,
            nomeSistemaInstalado = "???",
            nomeBancoDeDados = itemLicenca.nome_banco_atual,
            alertaSemLog = true
          });
        }
        #endregion

        foreach (var itemAcessoCli in ListaAcessoCli)
        {
          // Limits come from the first licence with this database name. A row with no licence
          // keeps its limits unset and both alerts false.
          var consultaLicenca = Contexto.sistema_licenca_software.FirstOrDefault(p => p.nome_banco_atual == itemAcessoCli.nomeBancoDeDados);
          if (consultaLicenca != null)
          {
            itemAcessoCli.licencasAutorizadas = consultaLicenca.maxi_acesso_simultaneo;
            itemAcessoCli.empresasAutorizadas = consultaLicenca.maxi_multi_empresa;
            itemAcessoCli.alertaLicenca = itemAcessoCli.licencasAtivas > itemAcessoCli.licencasAutorizadas;
            itemAcessoCli.alertaEmpresas = itemAcessoCli.empresasAtivas > itemAcessoCli.empresasAutorizadas;
          }
          // The backup check runs only for the network path. The alert starts true and is cleared
          // when any .BKZ file in the database's folder was written within the last 7 days. For
          // example, a file written 3 days ago clears it.
          if (Login.VersaoSistema.Contains("."))
          {
            itemAcessoCli.alertaBackup = true;
            string[] arquivosBackup;
            try
            {
              arquivosBackup = Directory.GetFiles(Path.Combine(@"\\", Settings.Default.enderecoBanco, @"pribenix\MOVTOCLI", itemAcessoCli.nomeBancoDeDados), "*.BKZ");
            }
            catch (Exception)
            {
              // An unreadable or missing backup folder leaves the alert true and dataBackup
              // unchanged.
              continue;
            }

            var dataComparacao = DateTime.Today.AddDays(-7);
            foreach (var caminhoBackup in arquivosBackup)
            {
              var fileInfo = new FileInfo(caminhoBackup);
              // dataBackup ends as the newest write time among the files.
              if (fileInfo.LastWriteTime > itemAcessoCli.dataBackup) itemAcessoCli.dataBackup = fileInfo.LastWriteTime;
              if (fileInfo.LastWriteTime >= dataComparacao)
              {
                itemAcessoCli.alertaBackup = false;
              }
            }
          }
        }
        // Sorted by ascending version date, so the oldest installations are listed first.
        versaoSistemaListView.ItemsSource = ListaAcessoCli.OrderBy(p => p.dataVersaoSistema);
      }

      // Clears the filter left over from the previous load.
      pesquisaTextBox.Text = "";
      totalListadoLabel.Content = ListaAcessoCli.Count + " Listados";
      MensagemStatus.LimpaMensagemStatus();
    }

    private void cancelarButton_OnClick(object sender, RoutedEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Dims the owner window while this one is active. Owner must be set before the window is
    /// shown.
    /// </summary>
    private void SelecaoAcessoCliente_OnActivated(object sender, EventArgs e)
    {
      Owner.Opacity = 0.4;
    }

    private void SelecaoAcessoCliente_OnClosing(object sender, CancelEventArgs e)
    {
      Owner.Opacity = 1;
    }

    /// <summary>
    /// Reloads first, then swaps visibility. The search handler uses visibility to decide which
    /// view to filter.
    /// </summary>
    private void VersaoSistemaButton_OnClick(object sender, RoutedEventArgs e)
    {
      CarregaDadosAcessoCli(TipoMonitorAcessoCli.dataVersaoInstalada);
      certificadosListView.Visibility = Visibility.Collapsed;
      versaoSistemaListView.Visibility = Visibility.Visible;
    }

    private void ValidadeCertificadoButton_OnClick(object sender, RoutedEventArgs e)
    {
      CarregaDadosAcessoCli(TipoMonitorAcessoCli.validadeCertificado);
      certificadosListView.Visibility = Visibility.Visible;
      versaoSistemaListView.Visibility = Visibility.Collapsed;
    }

    /// <summary>
    /// The access rows are mapped onto the fields of the relationship report class: system name
    /// into nomeFantasia, version date into dataCadastro, access date into dataNascimento and
    /// database into nomeContato. The rows are ordered by client name.
    /// </summary>
    private void RelatorioButton_OnClick(object sender, RoutedEventArgs e)
    {
      var relatorioRelacionamentos = new List<relatorioRelacionamento>();
      foreach (var itemAcessoCli in ListaAcessoCli)
      {
        relatorioRelacionamentos.Add(new relatorioRelacionamento
        {
          nomeRazaoSocial = itemAcessoCli.nomeClienteValrazo,
          nomeFantasia = itemAcessoCli.nomeSistemaInstalado,
          dataCadastro = itemAcessoCli.dataVersaoSistema,
          dataNascimento = itemAcessoCli.dataAcessoSistema,
          nomeContato = itemAcessoCli.nomeBancoDeDados
        });
      }

      var filtroRelatorio = "Lista de Cliente por Versão do Sistema e Data de Acesso";
      var relatorio = new RelatorioBase(@"Monitor de Versão", "", new RelatorioMonitorVersao());
      relatorio.ClasseRelatorio.SetDataSource(relatorioRelacionamentos.OrderBy(p => p.nomeRazaoSocial));
      relatorio.DefineParametro("FiltroRelatorio", filtroRelatorio);
      relatorio.FonteDeDadosLocal = true;
      new Report(relatorio);
    }

    /// <summary>
    /// The filter uses case-sensitive Contains. The count label shows the size of the whole list,
    /// not the number of matches.
    /// </summary>
    private void PesquisaTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
    {
      if (!string.IsNullOrEmpty(pesquisaTextBox.Text))
      {
        var textoPesquisa = pesquisaTextBox.Text;
        if (certificadosListView.Visibility == Visibility.Visible)
        {
          certificadosListView.ItemsSource = ListaAcessoCli.Where(p => p.nomeTitularCertificado.Contains(textoPesquisa)
                                                                       || p.nomeClienteValrazo.Contains(textoPesquisa)
                                                                       || p.nomeBancoDeDados.Contains(textoPesquisa));
        }
        else
        {
          versaoSistemaListView.ItemsSource = ListaAcessoCli.Where(p => p.nomeClienteValrazo.Contains(textoPesquisa) || p.nomeBancoDeDados.Contains(textoPesquisa));
        }
      }
      else
      {
        if (certificadosListView.Visibility == Visibility.Visible)
        {
          // The source is set to null first so the view rebinds to the same list instance.
          certificadosListView.ItemsSource = null;
          certificadosListView.ItemsSource = ListaAcessoCli;
        }
        else
        {
          versaoSistemaListView.ItemsSource = null;
          versaoSistemaListView.ItemsSource = ListaAcessoCli;
        }
      }
      totalListadoLabel.Content = ListaAcessoCli.Count + " Listados";
    }

    /// <summary>
    /// Escape closes the window, F7 loads certificate mode and F8 loads version mode, by calling
    /// the button handlers directly with null arguments.
    /// </summary>
    private void SelecaoAcessoCliente_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Escape)
      {
        e.Handled = true;
        cancelarButton_OnClick(null, null);
      }

      if (e.Key == Key.F7)
      {
        e.Handled = true;
        ValidadeCertificadoButton_OnClick(null, null);
      }

      if (e.Key == Key.F8)
      {
        e.Handled = true;
        VersaoSistemaButton_OnClick(null, null);
      }
    }

    private void SelecaoAcessoCliente_OnLoaded(object sender, RoutedEventArgs e)
    {
      WindowStartupLocation = WindowStartupLocation.CenterScreen;
      VerticalAlignment = VerticalAlignment.Bottom;
    }
  }
}
