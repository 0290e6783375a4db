/*
 * Holds one report to be shown or printed, with its title, description and parameter collection,
 * plus either a Crystal Reports ReportClass or a path. DefineParametro and
 * DefineParametroMultivalorado record each value in two places: as a field appended to Parametros,
 * which a viewer can be given, and directly on ClasseRelatorio. Only the ReportClass constructor
 * sets ClasseRelatorio and FonteDeDadosLocal, while the path constructor takes the caller's
 * ParameterFields instead of creating one.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    public class RelatorioBase
    {
        public string Titulo { get; set; }
        public string Descricao { get; set; }
        public ReportClass ClasseRelatorio { get; set; }
        public ParameterFields Parametros { get; set; }

        public string Path { get; set; }

        public List<LinhaRelatorio> Detalhe { get; set; }

        /// <summary>
        /// When true, Report leaves the report's own data source connection alone instead of
        /// pointing it at the MySQL server.
        /// </summary>
        public bool FonteDeDadosLocal { get; set; }

        /// <summary>
        /// ClasseRelatorio stays null here, so the engine step in DefineParametro fails and is
        /// ignored; Parametros is the caller's object and must not be null before any
        /// DefineParametro call.
        /// </summary>
        public RelatorioBase(string titulo, string descricao, string path, ParameterFields parametros)
        {
            Path = path;
            Titulo = titulo;
            Descricao = descricao;
            Parametros = parametros;
        }

        public RelatorioBase(string titulo, string descricao, ReportClass classeRelatorio, bool fonteDeDadosLocal = false)
        {
            Titulo = titulo;
            Descricao = descricao;
            ClasseRelatorio = classeRelatorio;
            Parametros = new ParameterFields();
            FonteDeDadosLocal = fonteDeDadosLocal;
        }

        public RelatorioBase(string titulo, string descricao)
        {
            Titulo = titulo;
            Descricao = descricao;
            Parametros = new ParameterFields();
        }

        /// <summary>
        /// Appends a new field each time: defining the same name twice leaves two fields in
        /// Parametros rather than replacing the first.
        /// </summary>
        public void DefineParametro(object nomeParametro, object valorParametro)
        {
            ParameterField parametroSimples = new ParameterField();
            ParameterDiscreteValue valorMonovalorado = new ParameterDiscreteValue();
            parametroSimples.Name = nomeParametro.ToString();
            valorMonovalorado.Value = valorParametro;
            parametroSimples.CurrentValues.Add(valorMonovalorado);
            Parametros.Add(parametroSimples);
            // An exception from the engine (no ClasseRelatorio, or a name the report does not
            // declare) is discarded, so the field added to Parametros above still stays.
            try {
                ClasseRelatorio.SetParameterValue(nomeParametro.ToString(), valorParametro);
            } catch { }
        }

        /// <summary>
        /// Each element becomes its own discrete value on one field, e.g. {1, 2, 3} gives three
        /// CurrentValues; the engine receives the whole array at once.
        /// </summary>
        public void DefineParametroMultivalorado(object nomeParametro, object[] valoresParametro)
        {
            ParameterField parametroMultiValorado = new ParameterField();
            parametroMultiValorado.Name = nomeParametro.ToString();
            foreach (ParameterDiscreteValue item in valoresParametro.Select(o => new ParameterDiscreteValue { Value = o }))
                parametroMultiValorado.CurrentValues.Add(item);
            Parametros.Add(parametroMultiValorado);
            try {
                ClasseRelatorio.SetParameterValue(nomeParametro.ToString(), valoresParametro);
            } catch { }
        }

        public static bool VerificaValidade()
        {
            MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", FALTA IMPLEMENTAR: Erros no Preechimento dos FILTROS:\n", CorFundo.CINZA, 0);
            return true;
        }
    }
}
