/*
 * Builds key/text item lists for selection controls, one class per kind of record, each exposing
 * the list as ListaItens once its constructor finishes. Most constructors open a TitaniumEntidades
 * context with Login.ConexaoStringTitanium, read rows untracked and sorted by their display
 * column, then map each row to an ItemCaixaCombinacao with the row code as chaveNumerica and a
 * built caption as texto. Expression filters are passed to the query, while Func filters bind to
 * in-memory LINQ and run over rows read from the whole table. Optional placeholders go first, and
 * TipoVendedorRepresentanteItem uses only fixed values.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
  /// <summary>
  /// Lists access points by name, keyed by their code.
  /// </summary>
  public class PontoAcessoItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    /// <summary>
    /// Loads every access point, with no placeholder.
    /// </summary>
    public PontoAcessoItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<sistema_ponto_de_acesso> listaPontosAcesso = db.sistema_ponto_de_acesso.AsNoTracking().OrderBy(p => p.nome_ponto_de_acesso).ToList();

        foreach (sistema_ponto_de_acesso pontoAcesso in listaPontosAcesso)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = pontoAcesso.codi_ponto_de_acesso,
            texto = pontoAcesso.nome_ponto_de_acesso
          });
      }
    }

    /// <summary>
    /// The filter expression goes into the query before sorting, so only matching rows are read. A
    /// non-empty primeiroItem adds a placeholder built from it after loading, and inserting at
    /// index 0 puts it ahead of the sorted rows.
    /// </summary>
    public PontoAcessoItem(Expression<System.Func<sistema_ponto_de_acesso, bool>> filtro, string primeiroItem)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<sistema_ponto_de_acesso> listaPontosAcesso = db.sistema_ponto_de_acesso.Where(filtro).AsNoTracking().OrderBy(p => p.nome_ponto_de_acesso).ToList();

        foreach (sistema_ponto_de_acesso pontoAcesso in listaPontosAcesso)
        {
          string descricaoPontoAcesso = pontoAcesso.nome_ponto_de_acesso;
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = pontoAcesso.codi_ponto_de_acesso,
            texto = descricaoPontoAcesso
          });
        }
      }

      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
    }

  }

  /// <summary>
  /// Lists employees; former employees are marked in the caption, and the list may be limited to
  /// the logged company.
  /// </summary>
  public class FuncionariosItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    /// <summary>
    /// All employees are read, and the company restriction is applied in memory per row. Sorting by
    /// name and then by termination date keeps people with the same name together.
    /// </summary>
    public FuncionariosItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      #region BUSCA PARAMETROS 

      // Any parameter value other than "S", including a missing one, limits the list to the
      // company in Login.EmpresaRegistrada.
      bool buscarFuncionariosEmpresaLogada = (GerenciadorParametros.ObterParametro(Login.ClienteValrazo, Parametros.E_ACESSA_FUNCIONARIOS_DE_OUTRAS_EMPRESAS_E_FILIAIS_SN) != "S");

      #endregion
      
      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_funcionario> listaFuncionarios = db.geral_funcionario.AsNoTracking().OrderBy(p => p.nome_funcionario).ThenBy(q => q.data_desligamento).ToList();
        foreach (geral_funcionario funcionario in listaFuncionarios) {
          #region FILTRO 

          if (buscarFuncionariosEmpresaLogada && funcionario.codi_empresa != Login.EmpresaRegistrada.codi_empresa)
            continue;

          #endregion  
          
          // A null or minimum-value termination date leaves the bare name; otherwise the name gets
          // the short date, as in "Ana" becoming "Ana (Deslig.<short date>)", in the current
          // culture's short format.
          string descricaoFuncionario = funcionario.nome_funcionario + (funcionario.data_desligamento.EstaNullOuMinValue() ? "" : " (Deslig." + funcionario.data_desligamento.Value.ToShortDateString() + ")");

          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = funcionario.codi_funcionario,
            texto = descricaoFuncionario
          });
        }
      }
    }

    /// <summary>
    /// Unlike the parameterless constructor, this ignores the company parameter: separaPorEmpresa
    /// defaults to true, so callers must pass false to see employees of other companies. The
    /// expression filter runs in the query, and the company check runs afterwards in memory.
    /// </summary>
    public FuncionariosItem(Expression<System.Func<geral_funcionario, bool>> filtro, string primeiroItem, bool separaPorEmpresa = true)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_funcionario> listaFuncionarios = db.geral_funcionario.Where(filtro).AsNoTracking().OrderBy(p => p.nome_funcionario).ThenBy(q => q.data_desligamento).ToList();
        foreach (geral_funcionario funcionario in listaFuncionarios) {
          
          #region FILTRO 

          if (separaPorEmpresa && funcionario.codi_empresa != Login.EmpresaRegistrada.codi_empresa)
            continue;

          #endregion

          string descricaoFuncionario = funcionario.nome_funcionario + (funcionario.data_desligamento.EstaNullOuMinValue() ? "" : " (Deslig." + funcionario.data_desligamento.Value.ToShortDateString() + ")");

          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = funcionario.codi_funcionario,
            texto = descricaoFuncionario
          });
        }
      }
      
      // Inserted after the loop, so the placeholder sits at index 0 above the sorted employees.
      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
    }
  }

  /// <summary>
  /// Lists every user by name, keyed by user code, with no filter or placeholder.
  /// </summary>
  public class UsuarioItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public UsuarioItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<sistema_usuario> listaUsuarios = db.sistema_usuario.AsNoTracking().OrderBy(p => p.nome_usuario).ToList();
        foreach (sistema_usuario usuario in listaUsuarios)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = usuario.codi_usuario,
            texto = usuario.nome_usuario
          });
      }
    }
  }

  /// <summary>
  /// Lists vehicles and machines, captioned by description followed by the asset code.
  /// </summary>
  public class VeiculoMaquinaItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public VeiculoMaquinaItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_veiculo_maquina> listaVeiculoMaquina = db.geral_veiculo_maquina.AsNoTracking().OrderBy(p => p.desc_veiculo_maquina).ToList();

        foreach (geral_veiculo_maquina veiculoMaquina in listaVeiculoMaquina)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = veiculoMaquina.codi_veiculo_maquina,
            texto = veiculoMaquina.desc_veiculo_maquina + " " + veiculoMaquina.codi_patrimonio
          });
      }
    }

    /// <summary>
    /// Same caption as the parameterless constructor, but only rows matching the expression are
    /// read; the optional placeholder is added last at index 0.
    /// </summary>
    public VeiculoMaquinaItem(Expression<System.Func<geral_veiculo_maquina, bool>> filtro, string primeiroItem)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_veiculo_maquina> listaVeiculoMaquina = db.geral_veiculo_maquina.Where(filtro).AsNoTracking().OrderBy(p => p.desc_veiculo_maquina).ToList();

        foreach (geral_veiculo_maquina veiculoMaquina in listaVeiculoMaquina)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = veiculoMaquina.codi_veiculo_maquina,
            texto = veiculoMaquina.desc_veiculo_maquina + " " + veiculoMaquina.codi_patrimonio
          });
      }
      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
    }
  }

  /// <summary>
  /// Vehicle and machine list for apportionment choices: it always starts with a "NENHUM(A)" entry
  /// keyed -1, and captions carry the description only.
  /// </summary>
  public class VeiculoMaquinaRateioItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public VeiculoMaquinaRateioItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      // Added before the query, so key -1 stays first whatever the database returns.
      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveNumerica = -1,
        texto = "NENHUM(A)"
      });

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_veiculo_maquina> listaVeiculoMaquina = db.geral_veiculo_maquina.AsNoTracking().OrderBy(p => p.desc_veiculo_maquina).ToList();

        foreach (geral_veiculo_maquina veiculoMaquina in listaVeiculoMaquina)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = veiculoMaquina.codi_veiculo_maquina,
            texto = veiculoMaquina.desc_veiculo_maquina
          });
      }
    }

    /// <summary>
    /// The Func binds to Enumerable.Where, so the whole table is read and filtered in memory, with
    /// entities tracked by the context.
    /// </summary>
    public VeiculoMaquinaRateioItem(Func<geral_veiculo_maquina, bool> filtro)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveNumerica = -1,
        texto = "NENHUM(A)"
      });

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        // This sequence is deferred; it must be enumerated inside the using block, because the
        // loop below is what runs the query, which would fail once the context is disposed.
        IOrderedEnumerable<geral_veiculo_maquina> listaVeiculoMaquina = db.geral_veiculo_maquina.Where(filtro).OrderBy(p => p.desc_veiculo_maquina);

        foreach (geral_veiculo_maquina veiculoMaquina in listaVeiculoMaquina)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = veiculoMaquina.codi_veiculo_maquina,
            texto = veiculoMaquina.desc_veiculo_maquina
          });
      }
    }

    /// <summary>
    /// The expression overload filters in the query and materializes the list before the context is
    /// disposed.
    /// </summary>
    public VeiculoMaquinaRateioItem(Expression<System.Func<geral_veiculo_maquina, bool>> filtro)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveNumerica = -1,
        texto = "NENHUM(A)"
      });

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_veiculo_maquina> listaVeiculoMaquina = db.geral_veiculo_maquina.AsNoTracking().Where(filtro).OrderBy(p => p.desc_veiculo_maquina).ToList();

        foreach (geral_veiculo_maquina veiculoMaquina in listaVeiculoMaquina)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = veiculoMaquina.codi_veiculo_maquina,
            texto = veiculoMaquina.desc_veiculo_maquina
          });
      }
    }
  }

  /// <summary>
  /// Lists carriers by name; the parameterless constructor also attaches each row as chaveObjeto.
  /// </summary>
  public class TransportadorasItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public TransportadorasItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_transportadora> listaTransportadoras = db.geral_transportadora.AsNoTracking().OrderBy(p => p.nome_transportadora).ToList();

        foreach (geral_transportadora transportadora in listaTransportadoras)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = transportadora.codi_transportadora,
            texto = transportadora.nome_transportadora,
            chaveObjeto = transportadora
          });
      }
    }

    public TransportadorasItem(Expression<System.Func<geral_transportadora, bool>> filtro, string primeiroItem)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      // Inserting into the empty list before the query gives the same order as inserting
      // afterwards: the placeholder ends first.
      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_transportadora> listaTransportadoras = db.geral_transportadora.Where(filtro).AsNoTracking().OrderBy(p => p.nome_transportadora).ToList();

        foreach (geral_transportadora transportadora in listaTransportadoras)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = transportadora.codi_transportadora,
            texto = transportadora.nome_transportadora
          });
      }
    }
  }

  /// <summary>
  /// Lists individual transporters, captioned with name, vehicle model and formatted plate.
  /// </summary>
  public class TransportadoresItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public TransportadoresItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_transportador> listaTransportadores = db.geral_transportador.AsNoTracking().OrderBy(p => p.nome_transportador).ToList();

        foreach (geral_transportador transportador in listaTransportadores)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = transportador.codi_transportador,
            texto = transportador.nome_transportador + " - " + transportador.mode_veiculo + "  Placa:" + TrataString.FormataPlacaVeiculo(transportador.plac_veiculo)
          });
      }
    }

    /// <summary>
    /// Filters in the query; a non-empty primeiroItem becomes a placeholder at index 0 after
    /// loading.
    /// </summary>
    public TransportadoresItem(Expression<System.Func<geral_transportador, bool>> filtro, string primeiroItem)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_transportador> listaTransportadores = db.geral_transportador.Where(filtro).AsNoTracking().OrderBy(p => p.nome_transportador).ToList();

        foreach (geral_transportador transportador in listaTransportadores)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = transportador.codi_transportador,
            texto = transportador.nome_transportador + " - " + transportador.mode_veiculo + "  Placa:" + TrataString.FormataPlacaVeiculo(transportador.plac_veiculo)
          });
      }
      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));
    }
  }

  /// <summary>
  /// Lists banks behind a leading "Nenhum " entry keyed 0, captioned by compensation code and
  /// uppercased name.
  /// </summary>
  public class BancosItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public BancosItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveNumerica = 0,
        texto = "Nenhum "
      });

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        // Sorting uses the stored code text, not its padded display, so "237" sorts before "33".
        List<sistema_banco> listaBancos = db.sistema_banco.AsNoTracking().OrderBy(p => p.nume_codigo_compensacao).ToList();

        foreach (sistema_banco banco in listaBancos)
        {
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = banco.codi_banco,
            texto = banco.nume_codigo_compensacao.PadLeft(3,'0')+"."+ banco.nome_banco.ToUpper()
          });
        }
      }
    }
  }

  /// <summary>
  /// Lists drivers, pilots and operators by name, keyed by their code.
  /// </summary>
  public class MotoristaPilotoOperadorItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public MotoristaPilotoOperadorItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_motorista_operador> listaTransportadoras = db.geral_motorista_operador.AsNoTracking().OrderBy(p => p.nome_motorista_operador).ToList();

        foreach (geral_motorista_operador motoristaPiloto in listaTransportadoras)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = motoristaPiloto.codi_motorista_operador,
            texto = motoristaPiloto.nome_motorista_operador
          });
      }
    }

    /// <summary>
    /// The Func filter runs in memory over the whole table, and the deferred sequence is enumerated
    /// before the context is disposed.
    /// </summary>
    public MotoristaPilotoOperadorItem(Func<geral_motorista_operador, bool> filtro)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        var listaTransportadoras = db.geral_motorista_operador.Where(filtro).OrderBy(p => p.nome_motorista_operador);

        foreach (geral_motorista_operador motoristaPiloto in listaTransportadoras)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = motoristaPiloto.codi_motorista_operador,
            texto = motoristaPiloto.nome_motorista_operador
          });
      }
    }

    /// <summary>
    /// The expression filter runs in the query; the placeholder is inserted first and the sorted
    /// rows are appended after it.
    /// </summary>
    public MotoristaPilotoOperadorItem(Expression<System.Func<geral_motorista_operador, bool>> filtro, string primeiroItem)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_motorista_operador> listaTransportadoras = db.geral_motorista_operador.Where(filtro).AsNoTracking().OrderBy(p => p.nome_motorista_operador).ToList();

        foreach (geral_motorista_operador motoristaPiloto in listaTransportadoras)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = motoristaPiloto.codi_motorista_operador,
            texto = motoristaPiloto.nome_motorista_operador
          });
      }
    }
  }

  /// <summary>
  /// Lists fixed-asset categories by name, keyed by category code.
  /// </summary>
  public class CategoriaImobilizadoItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public CategoriaImobilizadoItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_categoria_imobilizado> listaCategoriaImobilizado = db.geral_categoria_imobilizado.AsNoTracking().OrderBy(p => p.nome_categoria_imobilizado).ToList();

        foreach (geral_categoria_imobilizado transportadora in listaCategoriaImobilizado)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = transportadora.codi_categoria_imobilizado,
            texto = transportadora.nome_categoria_imobilizado
          });
      }
    }

    /// <summary>
    /// The Func filter binds to in-memory LINQ, so every category row is read before filtering;
    /// ToList materializes the result inside the using block. primeiroItem defaults to null, which
    /// adds no placeholder.
    /// </summary>
    public CategoriaImobilizadoItem(Func<geral_categoria_imobilizado, bool> filtro, string primeiroItem = null)
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      if (!string.IsNullOrEmpty(primeiroItem))
        ListaItens.Insert(0, new ItemCaixaCombinacao(null, 0, primeiroItem));

      using (TitaniumEntidades db = new TitaniumEntidades(Login.ConexaoStringTitanium))
      {
        List<geral_categoria_imobilizado> listaTransportadoras = db.geral_categoria_imobilizado.Where(filtro).OrderBy(p => p.nome_categoria_imobilizado).ToList();

        foreach (geral_categoria_imobilizado categoriaImobilizado in listaTransportadoras)
          ListaItens.Add(new ItemCaixaCombinacao()
          {
            chaveNumerica = categoriaImobilizado.codi_categoria_imobilizado,
            texto = categoriaImobilizado.nome_categoria_imobilizado
          });
      }
    }
  }

  /// <summary>
  /// Fixed choices keyed by a one-letter code in chaveCaractere rather than chaveNumerica; there is
  /// no database access, and the order is always Vendedor, Representante, Ambos.
  /// </summary>
  public class TipoVendedorRepresentanteItem
  {
    public List<ItemCaixaCombinacao> ListaItens { get; set; }

    public TipoVendedorRepresentanteItem()
    {
      ListaItens = new List<ItemCaixaCombinacao>();

      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveCaractere = "V",
        texto = "Vendedor"
      });

      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveCaractere = "R",
        texto = "Representante"
      });

      ListaItens.Add(new ItemCaixaCombinacao()
      {
        chaveCaractere = "A",
        texto = "Ambos"
      });
    }
  }
}
