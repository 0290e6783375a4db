using System;
using System.Data.Objects.DataClasses;
using System.Linq;
using Titanium.Controles;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Travas de edição em sistema_trava: enquanto um usuário altera um registro, os outros não o alteram.
    /// Um registro é identificado pelo nome da sua entidade e pelo valor da sua chave.
    /// </summary>
    public static class Trava
    {
        private static bool Identifica(object item, out string nomeItem, out int numeroRegistro)
        {
            nomeItem = null;
            numeroRegistro = 0;
            if (item == null) return false;
            var propriedadeChave = item.GetType().GetProperties().FirstOrDefault(p =>
                p.GetCustomAttributes(typeof(EdmScalarPropertyAttribute), true).Cast<EdmScalarPropertyAttribute>().Any(a => a.EntityKeyProperty));
            if (propriedadeChave == null) return false;
            nomeItem = item.GetType().Name;
            numeroRegistro = Convert.ToInt32(propriedadeChave.GetValue(item, null));
            return true;
        }

        /// <summary>
        /// Trava o registro para o usuário registrado. Devolve false, com aviso, quando outro usuário já o travou.
        /// </summary>
        public static bool SolicitaTrava(object item)
        {
            if (!Identifica(item, out string nomeItem, out int numeroRegistro) || Login.UsuarioRegistrado == null) return true;
            var codigoUsuario = Login.UsuarioRegistrado.codi_usuario;
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                var travas = contexto.sistema_trava.Where(p => p.nome_item == nomeItem && p.nume_registro == numeroRegistro).ToList();
                var travaOutro = travas.FirstOrDefault(p => p.codi_usuario != codigoUsuario);
                if (travaOutro != null)
                {
                    var outro = contexto.sistema_usuario.FirstOrDefault(p => p.codi_usuario == travaOutro.codi_usuario);
                    MensagemAlerta.Exibe("Este registro está sendo alterado por " + (outro != null ? outro.nome_usuario : "outro usuário") +
                                         " desde " + travaOutro.hora_trava + ".", CorFundo.AMARELO);
                    return false;
                }
                if (!travas.Any())
                {
                    contexto.sistema_trava.AddObject(new sistema_trava { codi_usuario = codigoUsuario, nome_item = nomeItem, nume_registro = numeroRegistro, hora_trava = DateTime.Now });
                    contexto.SaveChanges();
                }
                return true;
            }
        }

        /// <summary>Se o usuário tem a trava do registro.</summary>
        public static bool PossuiTrava(object item, short codigoUsuario)
        {
            if (!Identifica(item, out string nomeItem, out int numeroRegistro)) return false;
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
                return contexto.sistema_trava.Any(p => p.nome_item == nomeItem && p.nume_registro == numeroRegistro && p.codi_usuario == codigoUsuario);
        }

        /// <summary>Tira as travas do usuário sobre o registro.</summary>
        public static void LiberaTravas(object item, short codigoUsuario)
        {
            if (!Identifica(item, out string nomeItem, out int numeroRegistro)) return;
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                foreach (var trava in contexto.sistema_trava.Where(p => p.nome_item == nomeItem && p.nume_registro == numeroRegistro && p.codi_usuario == codigoUsuario).ToList())
                    contexto.sistema_trava.DeleteObject(trava);
                contexto.SaveChanges();
            }
        }
    }
}
