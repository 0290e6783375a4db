/*
 * Reads and writes configuration parameters for four scopes, each marked by a one-letter tipo: "E"
 * for sistema_empresa, "U" for sistema_usuario, "C" for sistema_clientepacto and "P" for
 * sistema_ponto_de_acesso. Reads come only from the in-memory Login.ListaParametros, never the
 * database. Writes upsert a sistema_ambiente row and then call Login.CarregaListaParametros, so
 * later reads see the new value. Parameters are keyed by enum member name, so renaming a member
 * leaves rows stored under the old name unreachable. A missing parameter reads as "", the same as
 * one stored empty.
 */
using System;
using System.Linq;
using System.Windows;

namespace Titanium.Utilitarios
{
    public class GerenciadorParametros
    {
        /// <summary>
        /// Returns "" when the cache is not loaded yet or no row matches this company, name and
        /// tipo "E".
        /// </summary>
        public static string ObterParametro(sistema_empresa empresa, Enum parametro)
        {
            if (Login.ListaParametros == null) return "";
            // Enum.ToString gives the member name, so a member Foo is looked up as "Foo".
            string nomeParametro = parametro.ToString();
            Login.ItemParametros itemParametros =
                   Login.ListaParametros.FirstOrDefault(p => p.codigoEmpresa == empresa.codi_empresa && p.nomeParametro == nomeParametro && p.tipoParametro == "E");
            return itemParametros == null ? "" : itemParametros.valorParametro;
        }
        /// <summary>
        /// Same lookup with the name passed as a string, so it can reach parameters that have no
        /// enum member.
        /// </summary>
        public static string ObterParametroString(sistema_empresa empresa, string parametro)
        {
            Login.ItemParametros itemParametros =
                   Login.ListaParametros.FirstOrDefault(p => p.codigoEmpresa == empresa.codi_empresa && p.nomeParametro == parametro && p.tipoParametro == "E");
            return itemParametros == null ? "" : itemParametros.valorParametro;
        }

        /// <summary>
        /// Returns false only when empresa is null. A failed save is reported through
        /// ExcecaoValrazo and still returns true.
        /// </summary>
        public static bool DefineParametro(sistema_empresa empresa, Enum parametro, string valor)
        {
            if (empresa == null) return false;
            using (TitaniumEntidades context = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string nomeParametro = parametro.ToString();
                // If several rows match, only the first is updated.
                var ambiente = context.sistema_ambiente.FirstOrDefault(p => p.codi_empresa == empresa.codi_empresa && p.nome_parametro == nomeParametro && p.tipo_parametro == "E");
                if (ambiente == null)
                {
                    ambiente = new sistema_ambiente
                    {
                        codi_empresa = empresa.codi_empresa,
                        tipo_parametro = "E",
                        nome_parametro = nomeParametro,
                        desc_parametro = valor
                    };
                    context.sistema_ambiente.AddObject(ambiente);
                }
                // Overwrites a found row's value; for a row just created it repeats the
                // initializer's value.
                ambiente.desc_parametro = valor;
                try
                {
                    context.SaveChanges();
                    // Reloads the whole cache from this context only after a successful save, so a
                    // failed save leaves the cached values unchanged.
                    Login.CarregaListaParametros(context);
                }
                catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na atribuição do Parâmetro:\n " + parametro.ToString(), null, ex, false);
                }
            }

            return true;
        }

        /// <summary>
        /// Matches on codigoUsuario and tipo "U"; no match returns "".
        /// </summary>
        public static string ObterParametro(sistema_usuario usuario, Enum parametro)
        {
            string nomeParametro = parametro.ToString();
            Login.ItemParametros itemParametros =
                Login.ListaParametros.FirstOrDefault(p => p.codigoUsuario == usuario.codi_usuario && p.nomeParametro == nomeParametro && p.tipoParametro == "U");
            return itemParametros == null ? "" : itemParametros.valorParametro;
        }

        /// <summary>
        /// Same upsert as the company overload, but saving and reloading sit in separate try
        /// blocks. The cache is reloaded even when SaveChanges fails, and each failure is reported
        /// separately. Returns false only for a null usuario.
        /// </summary>
        public static bool DefineParametro(sistema_usuario usuario, Enum parametro, string valor)
        {
            if (usuario == null) return false;
            using (TitaniumEntidades context = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string nomeParametro = parametro.ToString();
                var ambiente =
                    context.sistema_ambiente.FirstOrDefault(
                        p => p.codi_usuario == usuario.codi_usuario && p.nome_parametro == nomeParametro && p.tipo_parametro == "U");
                if (ambiente == null)
                {
                    ambiente = new sistema_ambiente
                    {
                        codi_usuario = usuario.codi_usuario,
                        tipo_parametro = "U",
                        nome_parametro = parametro.ToString(),
                        desc_parametro = valor
                    };
                    context.sistema_ambiente.AddObject(ambiente);
                }

                ambiente.desc_parametro = valor;
                try
                {
                    context.SaveChanges();
                }
                catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na atribuição do Parâmetro:\n " + parametro.ToString(), null, ex, false);
                }
                try
                {
                    Login.CarregaListaParametros(context);
                }
                catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na carga dos Parâmetros ativos\n " + parametro.ToString(), null, ex, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns "" for a null client or an unloaded cache.
        /// </summary>
        public static string ObterParametro(sistema_clientepacto clienteValrazo, Enum parametro)
        {
            if (clienteValrazo == null || Login.ListaParametros == null) return "";
            string nomeParametro = parametro.ToString();
            Login.ItemParametros itemParametros =
                   Login.ListaParametros.FirstOrDefault(p => p.codigoClienteValrazo == clienteValrazo.codi_clientepacto && p.nomeParametro == nomeParametro && p.tipoParametro == "C");
            return itemParametros == null ? "" : itemParametros.valorParametro;
        }
        public static string ObterParametroString(sistema_clientepacto clienteValrazo, string parametro)
        {
            Login.ItemParametros itemParametros =
                   Login.ListaParametros.FirstOrDefault(p => p.codigoClienteValrazo == clienteValrazo.codi_clientepacto && p.nomeParametro == parametro && p.tipoParametro == "C");
            return itemParametros == null ? "" : itemParametros.valorParametro;
        }

        /// <summary>
        /// Unlike the other overloads, there is no null check on clienteValrazo.
        /// </summary>
        public static bool DefineParametro(sistema_clientepacto clienteValrazo, Enum parametro, string valor)
        {
            // Upserts the tipo "C" row keyed by codi_clientepacto and reloads the cache after a
            // successful save. Save errors go to ExcecaoValrazo, and the method still returns
            // true.
            using (TitaniumEntidades context = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string nomeParametro = parametro.ToString();
                var ambiente = context.sistema_ambiente.FirstOrDefault(p => p.codi_clientepacto == clienteValrazo.codi_clientepacto && p.nome_parametro == nomeParametro && p.tipo_parametro == "C");
                if (ambiente == null)
                {
                    ambiente = new sistema_ambiente
                    {
                        codi_clientepacto = clienteValrazo.codi_clientepacto,
                        tipo_parametro = "C",
                        nome_parametro = nomeParametro,
                        desc_parametro = valor
                    };
                    context.sistema_ambiente.AddObject(ambiente);
                }
                ambiente.desc_parametro = valor;
                try
                {
                    context.SaveChanges();
                    Login.CarregaListaParametros(context);
                }
                catch (Exception ex)
                {
                    ExcecaoValrazo.mostrarMensagem("Ocorreu na atribuição do Parâmetro:\n " + parametro.ToString(), null, ex, false);
                }
            }
            return true;
        }

        public static string ObterParametro(sistema_ponto_de_acesso pontoDeAcesso, Enum parametro)
        {
            // Returns "" for a null access point or an unloaded cache.
            if (pontoDeAcesso == null || Login.ListaParametros == null) return "";
            string nomeParametro = parametro.ToString();
            Login.ItemParametros itemParametros =
                   Login.ListaParametros.FirstOrDefault(p => p.codigoPontoDeAcesso == pontoDeAcesso.codi_ponto_de_acesso && p.nomeParametro == nomeParametro && p.tipoParametro == "P");
            return itemParametros == null ? "" : itemParametros.valorParametro;
        }

        /// <summary>
        /// Unlike the other setters, a failed save or reload here shows a MessageBox with the
        /// exception message plus the inner exception's source and stack trace, then returns false.
        /// True means the row was saved and the cache reloaded.
        /// </summary>
        public static bool DefineParametro(sistema_ponto_de_acesso pontoDeAcesso, Enum parametro, string valor)
        {
            if (pontoDeAcesso == null) return false;
            using (TitaniumEntidades context = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                string nomeParametro = parametro.ToString();
                var ambiente = context.sistema_ambiente.FirstOrDefault(
                        p => p.codi_ponto_de_acesso == pontoDeAcesso.codi_ponto_de_acesso && p.nome_parametro == nomeParametro && p.tipo_parametro == "P");
                if (ambiente == null)
                {
                    ambiente = new sistema_ambiente
                    {
                        codi_ponto_de_acesso = pontoDeAcesso.codi_ponto_de_acesso,
                        tipo_parametro = "P",
                        nome_parametro = nomeParametro,
                        desc_parametro = valor
                    };
                    context.sistema_ambiente.AddObject(ambiente);
                }
                ambiente.desc_parametro = valor;
                try
                {
                    context.SaveChanges();
                    Login.CarregaListaParametros(context);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ocorreu na definicao do Parametro " + parametro.ToString() + "  " + ex.Message +
                                    ex.InnerException?.Source + ex.InnerException?.StackTrace);
                    return false;
                }
            }

            return true;
        }
    }
}
