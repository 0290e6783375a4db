/*
 * Checks and maintains per-user, per-company permission levels, stored as an encrypted string of
 * digit characters with one sistema_permissao row per system. A permission enum member's name
 * gives the system, which is the text before its first underscore. The member's numeric value
 * gives a one-based position in that string. Reads go through MatrizPermissoes, which decrypts the
 * row with a ValrazoCrypto built from the user and company codes. Writes decrypt, change
 * characters and re-encrypt with a key built the same way before SaveChanges. The checks compare
 * the digit at the position with the digit encoded by the requested TipoPermissao, and the login
 * "TPS" short-circuits them to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Titanium.Ambiente.Usuarios;
using Titanium.Controles;
using System.Windows;
namespace Titanium.Utilitarios
{
    /// <summary>
    /// Responsavel pela checagem de permissões do TitaniumPro
    /// </summary>
    public class GerenciadorPermissoes
    {
        /// <summary>
        /// Responsavel pela checagem de permissões do TitaniumPro
        /// </summary>
        /// <param name="operacao">Tipo da permissão</param>
        /// <param name="permissao">Nivel da operação</param>
        /// <returns>Retorna se sistema pode executar a operação</returns>
        public static bool UsuarioAtualPossui(Enum operacao,TipoPermissao permissao,Window origem=null,bool solicitaAdministrador=false,bool exibeAviso=false)
        {
            // The "TPS" login is granted every operation without reading the matrix, so no dialog
            // ever opens for it.
            if (Login.UsuarioRegistrado.logi_usuario == "TPS") return true;
            // MatrizPermissoes runs outside the try block, so a database or decryption error
            // propagates to the caller. A missing row instead yields an empty array, which fails
            // inside the try below.
            var permissoesSistema = MatrizPermissoes(Login.EmpresaRegistrada.codi_empresa, Login.UsuarioRegistrado, ObterSistema(operacao));
            try
            {
                // Enum values are one-based positions: value 3 reads the third character, at index
                // 2. The cast goes through object because operacao is typed as the base Enum.
                var posicao = (int)(object)operacao - 1;
                // ElementAt throws when the matrix is shorter than the position, and int.Parse
                // throws on a non-digit character. Both land in the catch as a permission not yet
                // defined.
                var nivel = int.Parse(permissoesSistema.ElementAt(posicao).ToString());
                // The TipoPermissao value is used as a character code, and that character must be
                // a digit. This matches RegistraPermissao, which writes (char)(int)tipoPermissao
                // into the matrix.
                var tipoPermissao = int.Parse(((char)(int)permissao).ToString());
                // Levels compare as digits: a stored '2' against a requested '1' passes, and a
                // stored '0' against '1' fails.
                var resultado = nivel >= tipoPermissao;
                if (!resultado)
                {
                    // With solicitaAdministrador, a denial can be overridden through the
                    // PermissaoLogin dialog, and no restricted-access box is shown on this path.
                    if (solicitaAdministrador)
                    {
                        var login = new PermissaoLogin(operacao);
                        // The owner is set only when the origin window is active; otherwise the
                        // dialog opens unowned.
                        if (origem != null && origem.IsActive) login.Owner = origem;
                        // The handler flips the captured resultado. ShowDialog blocks until the
                        // dialog closes, so the value returned below already reflects a successful
                        // selection.
                        login.SelecaoSucesso += (b,c) => { resultado = true; };
                        login.ShowDialog();
                    }
                    else
                    {
                        // Without either flag, a denial is silent and simply returns false.
                        if (exibeAviso)
                        {
                            var msg = new AcessoRestritoMessageBox(operacao, permissao);
                            if (origem != null && origem.IsActive) msg.Owner = origem;
                            msg.ShowDialog();
                        }
                    }
                }
                return resultado;
            }
            catch
            {
                // This path runs whatever exibeAviso and solicitaAdministrador say, and it never
                // offers the administrator login.
                MensagemAlerta.Exibe("Esta Permissão ainda não foi definida para usuário.", CorFundo.VERMELHO);
                var msg = new AcessoRestritoMessageBox(operacao, permissao);
                if (origem != null && origem.IsActive) msg.Owner = origem;
                msg.ShowDialog();
                return false;
            }
        }
        /// <summary>
        /// Responsavel pela checagem das permissões de funcionarios do TitaniumPro
        /// </summary>
        /// <param name="operacao">Tipo da permissão</param>
        /// <param name="permissao">Nivel da operação</param>
        /// <returns>Retorna se sistema pode executar a operação</returns>
        public static bool UsuarioPossui(short codigoEmpresa,sistema_usuario usuario,Enum operacao, TipoPermissao tipoPermissao,Window origem = null)
        {
            // Performs the same digit comparison as UsuarioAtualPossui, but for an explicit
            // company and user. Every denial shows the restricted-access box; there is no
            // administrator override and no silent mode.
            if (usuario.logi_usuario == "TPS") return true;
            var permissoesSistema = MatrizPermissoes(codigoEmpresa,usuario, ObterSistema(operacao));
            try
            {
                var posicao = (int)(object)operacao - 1;
                var resultado = int.Parse(permissoesSistema.ElementAt(posicao).ToString()) >= int.Parse(((char)(int)tipoPermissao).ToString());
                if (!resultado)
                {
                    var msg = new AcessoRestritoMessageBox(operacao, tipoPermissao);
                    if (origem != null && origem.IsActive) msg.Owner = origem;
                    msg.ShowDialog();
                }
                return resultado;
            }
            catch
            {
                var msg = new AcessoRestritoMessageBox(operacao, tipoPermissao);
                if (origem != null && origem.IsActive) msg.Owner = origem;
                msg.ShowDialog();
                return false;
            }
        }
        /// <summary>
        /// Responsavel pela checagem de permissões do TitaniumPro.
        /// obs: se o sistema for ServerValrazo e a permissão Titanium_Ferramentas_AcessarBoletoValrazoSN for Sim, poderá 
        /// fazer donwload.
        /// </summary>
        /// <returns>Retorna se sistema pode executar a operação</returns>
        public static bool DonwloadBoletoValrazo()
        {
            // UsuarioAtualPossui is called with its defaults, so an ordinary denial shows nothing.
            // An undefined permission still shows its alert and box before false comes back.
            try
            {
                // The && chain short-circuits: the permission is checked first, then the login
                // must not be "TPS" and the Wi-Fi network name must not contain "VALRAZO". Any
                // exception, including from the Wi-Fi lookup, yields false.
                var resultado = GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Ferramentas_AcessarBoletoValrazoSN, TipoPermissao.Sim) &&
                Login.UsuarioRegistrado.logi_usuario != "TPS" && !GerenciadorHttp.NomeDaRedeWiFi().Contains("VALRAZO");
                return resultado;
            }
            catch (Exception ){ }
            // Reached only when something in the chain above threw.
            return false;
        }
        /// <summary>
        /// Responsavel por verificar se este esta entre as permissoes
        /// </summary>
        /// <param name="permissao">Permissao</param>
        /// <param name="tipoPermissao">TipoPermissao</param>
        /// <returns>Retorna se esta entre as permissões</returns>
        public static bool PermissaoRegistrada(short codigoEmpresa, sistema_usuario usuario, Enum operacao, TipoPermissao permissao)
        {
            // The result depends only on whether the stored matrix holds a digit at the
            // operation's position; no level comparison is made and no dialog is shown. Errors
            // raised by MatrizPermissoes itself are not caught here.
            var permissoesSistema = MatrizPermissoes(codigoEmpresa, usuario, ObterSistema(operacao));
            try
            {
                var posicao = (int)(object)operacao - 1;
                // Parsing serves only to raise an exception for a non-digit character, which turns
                // the result into false.
                var nivel =int.Parse(permissoesSistema.ElementAt(posicao).ToString());
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Responsavel por registrar permissões
        /// </summary>
        /// <param name="permissao">Enum da permissão</param>
        /// <param name="tipoPermissao">Tipo da Permissao</param>
        /// <returns>Retorna se foi efetuada o registro</returns>
        public static bool RegistraPermissao(short codigoEmpresa, sistema_usuario usuario,Enum permissao, TipoPermissao tipoPermissao)
        {
            // The "TPS" login reports success without writing anything.
            if (usuario.logi_usuario == "TPS") return true;
            var nomePermissao = permissao.ToString();
            try
            {
                // The raw enum value is passed as a one-based position, and the string overload
                // subtracts one when indexing.
                var posicao = (int)(object)permissao;
                return RegistraPermissao(codigoEmpresa, usuario, nomePermissao, posicao, tipoPermissao);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Responsavel por registrar permissões
        /// </summary>
        /// <param name="nomePermissao">Nome da permissão</param>
        /// <param name="posicao">Posição da permissão</param>
        /// <param name="tipoPermissao">Tipo da permissão</param>
        /// <returns>Retorna se foi efetuado o registro</returns>
        public static bool RegistraPermissao(short codigoEmpresa,sistema_usuario usuario,string nomePermissao,int posicao,TipoPermissao tipoPermissao)
        {
            var caracteresPermissoes = new char[0];
            // The system name is the permission name up to its first underscore; for example,
            // "Titanium_Ferramentas_AcessarBoletoValrazoSN" gives "Titanium".
            var tipoSistema = nomePermissao.Split('_')[0];
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                try
                {
                    // First throws when the user has no row for that system in the company, and
                    // the catch turns that into false. Rows are created by InicializaPermissoes,
                    // the list overload or ClonaPermissoes.
                    var sistemaPermissao = contexto.sistema_permissao.First(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == tipoSistema);
                    var criptografia = new ValrazoCrypto(usuario.codi_usuario,codigoEmpresa);
                   
                    caracteresPermissoes = criptografia.Descriptografa(sistemaPermissao.matriz_permissoes).ToCharArray();
                    // Grows a short matrix with '0' up to the position: a stored "12" with posicao
                    // 5 becomes "12000" before index 4 is set.
                    if (caracteresPermissoes.Count() < posicao)
                    {
                        var fill = "".PadRight(posicao - caracteresPermissoes.Length, '0');
                        caracteresPermissoes = (criptografia.Descriptografa(sistemaPermissao.matriz_permissoes) + fill).ToCharArray();
                    }
                    // A posicao of zero or less gives a negative index and ends in the catch with
                    // false.
                    caracteresPermissoes[posicao - 1] = (char)(int)tipoPermissao;
                    // The matrix is re-encrypted with the same user/company key that decrypted it,
                    // so later reads by MatrizPermissoes can decode it.
                    sistemaPermissao.matriz_permissoes = criptografia.Criptografa(new String(caracteresPermissoes));
                    contexto.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Responsavel por registrar permissões
        /// </summary>
        /// <param name="listaPermissoes">Permissões para ser registrada</param>
        public static void RegistraPermissao(short codigoEmpresa, sistema_usuario usuario,List<PermissaoItem> listaPermissoes)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // One key serves every group because user and company are fixed for the whole
                // call. Items are grouped by the part of NomePermissao before its first
                // underscore, and each group maps to one sistema_permissao row.
                var criptografia = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);
                //SEPARA POR SISTEMA
                var sistemas = listaPermissoes.GroupBy(p => p.NomePermissao.Split('_')[0]);
                //SE EXISTIR AS PERMISSÕES
                foreach (var sistema in sistemas)
                {
                    var permissaoUsuario = contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == sistema.Key);
                    if (permissaoUsuario != null)
                    {
                        // Existing matrices are not padded, so a Posicao beyond the stored length
                        // throws. There is no try block here, so the exception reaches the caller
                        // after earlier groups were already saved.
                        var matriz = criptografia.Descriptografa(permissaoUsuario.matriz_permissoes).ToCharArray();
                        foreach (var permissaoSistema in sistema)
                            matriz[permissaoSistema.Posicao - 1] = permissaoSistema.Valor.ToString()[0];
                        // The row is fetched again by codi_permissao to receive the re-encrypted
                        // matrix. For existing rows, the character written per item is the first
                        // character of Valor's text.
                        contexto.sistema_permissao.First(p => p.codi_permissao == permissaoUsuario.codi_permissao).matriz_permissoes = criptografia.Criptografa(new string(matriz));
                    }
                    else
                    {
                        permissaoUsuario = new sistema_permissao
                        {
                            codi_empresa = codigoEmpresa,
                            codi_usuario = usuario.codi_usuario,
                            nome_sistema = sistema.Key,
                        };
                        // A new matrix is sized by the number of items in the group or the highest
                        // position, whichever is larger, with every position defaulting to '0'.
                        var strMatriz = Enumerable.Repeat('0', Math.Max(sistema.Count(), sistema.Max(p => p.Posicao))).ToList();
                        foreach (var sis in sistema)
                        {
                            // For a new row, Valor is parsed as a TipoPermissao name or number,
                            // and the first character of the resulting member's name is stored.
                            strMatriz[sis.Posicao - 1] = ((TipoPermissao)Enum.Parse(typeof(TipoPermissao), sis.Valor.ToString())).ToString()[0];
                        }
                        var permisoesUsuario = new string(strMatriz.ToArray());
                        permissaoUsuario.matriz_permissoes = criptografia.Criptografa(permisoesUsuario);
                        contexto.sistema_permissao.AddObject(permissaoUsuario);
                    }
                    // Saving once per group means a failure in a later system leaves the earlier
                    // systems committed.
                    contexto.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Inicializa permissões do usuario com 0.
        /// </summary>
        /// <param name="permissoesSistema">Permissões do sistema em Enum</param>
        /// <returns>Retorna se foi inicializada</returns>
        public static bool InicializaPermissoes(short codigoEmpresa,sistema_usuario usuario, Type permissoesSistema)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // An enum with no members has nothing to initialise and counts as success.
                if (Enum.GetNames(permissoesSistema).Length == 0) return true;
                // The system name is taken from the first member's prefix only, and that single
                // row is created or resized for the whole enum.
                var nomeSistema = Enum.GetNames(permissoesSistema)[0].Split('_')[0];
                var sistemaPermissao = contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == nomeSistema);
                var criptografia = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);
                // Only the array's Length is used, as the target matrix size: one character per
                // enum value.
                var matriz = new char[Enum.GetValues(permissoesSistema).Length];
                if (sistemaPermissao == null)
                {
                    var matrizPermissoesUsuario = "";
                    // A new row gets one '0' per value, so an enum with five values starts as
                    // "00000".
                    for (int i = 0; i < matriz.Length; i++) matrizPermissoesUsuario += "0";
                    var permissao = new sistema_permissao
                    {
                        codi_usuario = usuario.codi_usuario,
                        nome_sistema = nomeSistema,
                        codi_empresa = codigoEmpresa,
                        matriz_permissoes = criptografia.Criptografa(matrizPermissoesUsuario),
                    };
                    contexto.sistema_permissao.AddObject(permissao);
                    contexto.SaveChanges();
                }
                else
                {
                    var matrizPermissoesUsuario = criptografia.Descriptografa(sistemaPermissao.matriz_permissoes);
                    // An existing matrix that already has the right length is left untouched.
                    if (matriz.Length == matrizPermissoesUsuario.Count()) return true;
                    // A shorter matrix is padded with '0' up to the enum's size, keeping existing
                    // levels: "12" with four values becomes "1200". A longer one is re-saved
                    // without trimming.
                    for (int i = matrizPermissoesUsuario.Length; i < matriz.Length; i++) matrizPermissoesUsuario += "0";
                    contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == codigoEmpresa && p.nome_sistema == nomeSistema).matriz_permissoes = criptografia.Criptografa(matrizPermissoesUsuario);
                    contexto.SaveChanges();
                }
            }
            return true;
        }
        /// <summary>
        /// Clona permissões para outros usuarios
        /// </summary>
        /// <param name="usuarioOrigem">Usuário que vai clonar</param>
        /// <param name="usuarioDestino">Usuario que será clonado</param>
        /// <returns>Retorna se foi clonada</returns>
        public static bool ClonaPermissoes(sistema_usuario usuarioOrigem, sistema_usuario usuarioDestino, short codigoEmpresaOrigem,short codigoEmpresaDestino)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // Takes every system row of the source user in the source company.
                var permissoesExistente = contexto.sistema_permissao.Where(p => p.codi_usuario == usuarioOrigem.codi_usuario && p.codi_empresa == codigoEmpresaOrigem).ToList();
                foreach (var permissaoExistente in permissoesExistente)
                {
                    // The key depends on both user and company codes. Each matrix is therefore
                    // decrypted with the source pair here and re-encrypted below with the
                    // destination pair.
                    var criptografia = new ValrazoCrypto(usuarioOrigem.codi_usuario, codigoEmpresaOrigem);
                    var matrizPermissoes = criptografia.Descriptografa(permissaoExistente.matriz_permissoes);
                    // An existing destination row for the same system and company is overwritten.
                    // Destination systems that the source lacks are left as they are.
                    var permissaoNova = contexto.sistema_permissao.FirstOrDefault(p => p.codi_usuario == usuarioDestino.codi_usuario && p.nome_sistema == permissaoExistente.nome_sistema && p.codi_empresa == codigoEmpresaDestino);
                    if (permissaoNova == null)
                    {
                        permissaoNova = new sistema_permissao();
                        permissaoNova.codi_empresa = codigoEmpresaDestino;
                        permissaoNova.codi_usuario = usuarioDestino.codi_usuario;
                        permissaoNova.nome_sistema = permissaoExistente.nome_sistema;
                        contexto.sistema_permissao.AddObject(permissaoNova);
                    }
                    var novaCriptografia = new ValrazoCrypto(usuarioDestino.codi_usuario, codigoEmpresaDestino);
                    permissaoNova.matriz_permissoes = novaCriptografia.Criptografa(matrizPermissoes);
                }
                // All new and changed rows are written by a single SaveChanges after the loop.
                contexto.SaveChanges();
                return true;
            }
        }
        /// <summary>
        /// Exclui a permissão do usuario na empresa registrada
        /// </summary>
        /// <param name="usuario">Usuario que terá a permissão excluida</param>
        public static bool ExcluiPermissao(sistema_usuario usuario)
        {
            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                try
                {
                    // Only the first matching row is deleted, so a user with rows for several
                    // systems keeps the others. The company is the logged-in one, not a parameter,
                    // and no match makes First throw and the method return false.
                    var permissoes = contexto.sistema_permissao.First(p => p.codi_usuario == usuario.codi_usuario && p.codi_empresa == Login.EmpresaRegistrada.codi_empresa);
                    contexto.sistema_permissao.DeleteObject(permissoes);
                    contexto.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Retorna as permissões do usuario em forma de matriz.
        /// </summary>
        /// <param name="usuario">Usuario da empresa</param>
        /// <param name="tipoSistema">Nome do sistema em String</param>
        public static char[] MatrizPermissoes(short codigoEmpresa,sistema_usuario usuario,string tipoSistema,List<sistema_permissao> permissoesBanco=null)
        {
            var matrizPermissoesUsuario = "";
            var listaMatrizPermissoes = new char[0];

            using (var contexto = new TitaniumEntidades(Login.ConexaoStringTitanium))
            {
                // A caller can pass preloaded rows in permissoesBanco to skip the query; the
                // context is still opened either way.
                var permissoesSistemaBase = permissoesBanco??contexto.sistema_permissao.Where(p => p.codi_usuario == usuario.codi_usuario && p.nome_sistema == tipoSistema && p.codi_empresa==codigoEmpresa).ToList();
                if (permissoesSistemaBase.Any())
                {
                    // If permissoesBanco is non-empty but has no row matching the filter, First
                    // throws, and the exception is not caught here.
                    var matrizPermissoesBase = permissoesSistemaBase.First(p => p.codi_usuario == usuario.codi_usuario && p.nome_sistema == tipoSistema && p.codi_empresa==codigoEmpresa).matriz_permissoes;
                    var criptografia = new ValrazoCrypto(usuario.codi_usuario, codigoEmpresa);                   
                    matrizPermissoesUsuario = criptografia.Descriptografa(matrizPermissoesBase);
                    listaMatrizPermissoes = matrizPermissoesUsuario.ToCharArray();
                    return listaMatrizPermissoes;
                }
            }
            // No row yields an empty array, which the check methods turn into their
            // undefined-permission path.
            return listaMatrizPermissoes;
        }
        /// <summary>
        /// Retorna o nome do sistema apartir da permissão
        /// </summary>
        /// <param name="permissao">Permissão</param>
        /// <returns>Nome do sistema em String</returns>
        public static string ObterSistema(Enum permissao)
        {
            // A name without underscores returns the whole name.
            return permissao.ToString().Split('_')[0];
        }
        /// <summary>
        /// Retorna o nivel da permissao do usuario.
        /// </summary>
        /// <param name="usuario">Usuario</param>
        /// <param name="permissao">Permissao</param>
        /// <returns>Nivel da permissao</returns>
        public static short ObterNivelDaPermissao(short codigoEmpresa, sistema_usuario usuario, Enum permissao)
        {
            var permissoesSistema = MatrizPermissoes(codigoEmpresa, usuario, ObterSistema(permissao));
            var posicao = (int)(object)permissao - 1;
            // No exception handling: a missing row, a short matrix or a non-digit character throws
            // to the caller.
            return short.Parse(permissoesSistema.ElementAt(posicao).ToString());
        }
    }
}
