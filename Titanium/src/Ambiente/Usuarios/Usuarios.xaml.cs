/*
 * Drives the detail panel for creating, editing, dismissing and reactivating system users. Loading
 * fills the form from the current item of the shared static collection view and builds two lists
 * of cash/bank accounts: available and permitted. It also builds one permission row per registered
 * permission name, read from the user's per-company encrypted matrices. Before a save,
 * AntesDeGravar validates the form, syncs the permitted accounts into the entity and encrypts the
 * passwords. After the save, DepoisDeGravar writes the permission rows and, on a user's first
 * access, offers to copy them to other companies. Buttons and shortcuts edit permissions and
 * accounts, and some buttons call SaveChanges on the shared context at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MouseKeyboardLibrary;
using Titanium.Ambiente.DefineParametros;
using Titanium.Controles;
using Titanium.Utilitarios;
using Keys = System.Windows.Forms.Keys;
using TextBox = Titanium.Controles.TextBox;
using ComboBox = Titanium.Controles.ComboBox;
using CheckBox = Titanium.Controles.CheckBox;

namespace Titanium.Ambiente.Usuarios
{
	public partial class GridDetalheUsuarios : IDetalheGrid
	{
		/// <summary>
		/// Static, so every instance of this panel shares the view assigned in the constructor;
		/// every handler reads the user it acts on from View.CurrentItem.
		/// </summary>
		private static BindingListCollectionView View;
		public Enum PermissaoTela => Permissoes.Titanium_Gerencial_GerenciamentoDeUsuariosTL;
		public List<string> ErrosValidacao { get; set; }
		public UIElement PrimeiroCampo { get { return nomeUsuarioTextBox; } }
		public BindingListCollectionView ViewAtual => View;
		public Panel ContainerCampos => camposGrid;
		private readonly TitaniumEntidades Contexto;
		/// <summary>
		/// Accounts still offered for selection. Key 0 means every account, including ones
		/// registered later, and key -1 means no account.
		/// </summary>
		private List<ItemCaixaCombinacao> ListaBancoCaixaDisponivel { get; set; }
		/// <summary>
		/// Accounts granted to the user. Keys 0 and -1 are exclusive: either of them is added only
		/// while this list is empty.
		/// </summary>
		private List<ItemCaixaCombinacao> ListaBancoCaixaPermitido { get; set; }

		public GridDetalheUsuarios(TitaniumEntidades contexto)
		{
			InitializeComponent();
			// Takes the view from DetalheUsuarios, so the panel must be built after that view
			// exists.
			View = DetalheUsuarios.View;
			Contexto = contexto;
			var itemOrigem = View.CurrentItem as sistema_usuario;
			DataContext = itemOrigem;
			ErrosValidacao = new List<string>();
		}

		private void GridDetalheUsuarios_OnLoaded(object sender, RoutedEventArgs e)
		{
			var itemAtual = View.CurrentItem as sistema_usuario;
			// The supplier combo is filled only when the company parameter equals "S". Otherwise
			// the whole RVS link section is collapsed.
			if (GerenciadorParametros.ObterParametro(Login.EmpresaRegistrada, Parametros.E_UTILIZA_LINK_RVS_TITANIUM_SN) != "S") linkRVSStackPanel.Visibility = Visibility.Collapsed;
			else fornecedorComboBox.ItemsSource = new RelacionamentosItem(p => p.tipo_relacionamento.Contains("F") && p.stat_ativo, "NENHUM").ListaItens;
			empresaComboBox.SelectedValue = Login.EmpresaRegistrada.codi_empresa;
			
			// The " TODAS" text is passed to BancoCaixaItem together with a filter for positive
			// account codes. NENHUMA is then inserted at index 1.
			ListaBancoCaixaDisponivel = new BancoCaixaItem(p => p.codi_banco_caixa > 0," TODAS (inclusive cadastros futuros)").ListaItens;
			ListaBancoCaixaDisponivel.Insert(1,new ItemCaixaCombinacao(null, -1, " NENHUMA"));
			// OrderBy is lazy and the ListBox enumerates it when the source is assigned. Later
			// changes to the lists only appear after the source is assigned again, as happens
			// further down.
			bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
			ListaBancoCaixaPermitido = new List<ItemCaixaCombinacao>();
			bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido;
			
			// With no current user (a new record), the permitted list starts as NENHUMA only, and
			// the NENHUMA entry inserted at index 1 is taken out of the available list.
			if (itemAtual == null)
			{
				ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao{chaveNumerica=-1,texto = " NENHUMA"});
				ListaBancoCaixaDisponivel.RemoveAt(1);
				return;
			}
			
			// Permissions stay read-only until AoAlterarOuIncluir enables the panel.
			permissoesUsuarioPanel.IsEnabled = false;
			// A user with no account rows gets one row with code 0, so they show as allowed all
			// accounts. This changes the entity, which is persisted on the next save.
			if (!itemAtual.sistema_usuario_banco_caixa_permissao.Any()) itemAtual.sistema_usuario_banco_caixa_permissao.Add(new sistema_usuario_banco_caixa_permissao{codi_banco_caixa = 0});
			
			// Each stored row moves its entry from the available list to the permitted list.
			// Positive codes get their display text built from the account record.
			foreach (var itemSelecionado in itemAtual.sistema_usuario_banco_caixa_permissao.ToList())
			{
				var item = ListaBancoCaixaDisponivel.FirstOrDefault(p => p.chaveNumerica == itemSelecionado.codi_banco_caixa);
				ListaBancoCaixaDisponivel.Remove(item);
				if (itemSelecionado.codi_banco_caixa == 0) ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao{chaveNumerica= 0 ,texto = " TODAS (inclusive cadastros futuros)"});
				if (itemSelecionado.codi_banco_caixa == -1) ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao { chaveNumerica =  -1, texto = " NENHUMA" });
				else
				{
					var registro = Contexto.cash_banco_caixa.FirstOrDefault(p => p.codi_banco_caixa == itemSelecionado.codi_banco_caixa);
					if (registro != null)
					{
						// The display text is "short code - name", or just the name when the short
						// code is blank. Examples: "12 - Caixa" and "Caixa".
						string nomeExibicao = registro.nume_codigo_reduzido;
						nomeExibicao += string.IsNullOrWhiteSpace(nomeExibicao) ? "" : " - ";
						nomeExibicao += registro.nome_banco_caixa;
						ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao { chaveNumerica = registro.codi_banco_caixa, texto = nomeExibicao });
					}
				}
			}

			bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
			bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
			
			
			// A null supplier code becomes 0 for selection.
			fornecedorComboBox.SelectedValue = itemAtual.codi_fornecedor_linkrvs.GetValueOrDefault();

			// Shows "??" when the responsible user is no longer found.
			var responsavel = Contexto.sistema_usuario.FirstOrDefault(p => p.codi_usuario == itemAtual.codi_sistema_usuario_responsavel);
			responsavelCadastroLabel.Content = responsavel == null ? "??" : responsavel.nome_usuario;

			// A filled dismissal date marks the user as dismissed. The panel then shows who
			// dismissed them and hides every TitaniumButton in both view and edit modes.
			if (itemAtual.data_desligamento.EstaPreenchido())
			{
				var desligador = Contexto.sistema_usuario.FirstOrDefault(p=> p.codi_usuario == itemAtual.codi_usuario_desligamento);
				responsavelDesligamentoLabel.Content = desligador == null ? "" : desligador.nome_usuario;
				foreach (var treeButton in TreeHelper.FindChildren<TitaniumButton>(this))
				{
					treeButton.VisivelAoVisualizar = false;
					treeButton.VisivelAoAlterar = false;
				}

				DesligarButton.Visibility = Visibility.Collapsed;
				// Of the buttons, only Reativar can still show in view mode, and only while the
				// logged-in login is "TPS".
				reativarButton.VisivelAoVisualizar = Login.UsuarioRegistrado.logi_usuario == "TPS";

			}
			else
			{
				reativarButton.Visibility = Visibility.Collapsed;
			}

			// A background image path whose file no longer exists is cleared and saved
			// immediately, then the user is warned.
			if (!string.IsNullOrEmpty(itemAtual.path_fundo) && !File.Exists(itemAtual.path_fundo))
			{
				var caminhoFundo = itemAtual.path_fundo;
				itemAtual.path_fundo = null;
				Contexto.SaveChanges();
				MensagemAlerta.Exibe("\nImagem de Fundo de Tela NÃO LOCALIZADA:\n" + caminhoFundo + "\n\nPara corrigir acesse Ferramentas/Meu Perfil.\n", CorFundo.VERMELHO, 0);
			}
			else if (!string.IsNullOrEmpty(itemAtual.path_fundo))
			{
				// When a background path is set, the photo is loaded from path_imagem, if that
				// file exists.
				try
				{
					if (File.Exists(itemAtual.path_imagem))
					{
						var novaImagem = new BitmapImage();
						novaImagem.BeginInit();
						// OnLoad reads the whole file during EndInit, so the file is not held open
						// afterward. IgnoreImageCache forces a fresh read when the same path is
						// reused.
						novaImagem.CacheOption = BitmapCacheOption.OnLoad;
						novaImagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
						novaImagem.UriSource = new Uri(itemAtual.path_imagem);
						novaImagem.EndInit();
						imagemFotoUsuario_Image.Source = novaImagem;
					}
				}
				catch
				{
					MensagemAlerta.Exibe("Falha ao carregar a Foto do Usuário:\n" + Login.UsuarioRegistrado.path_imagem, CorFundo.CINZA, 0);
                }

			}

			// The supervisor password is stored encrypted with the same fixed key pair this file
			// uses for user passwords.
			var crypto = new ValrazoCrypto(3637, 4515);
			senhaSupervisorCaixaPasswordBox.Password = crypto.Descriptografa(itemAtual.senh_supervisor_caixa);

			pesquisaPermissaoTextBox.defineEditavel(true);
			// Permissions are shown first for the company the session is logged into. Picking
			// another company in the combo reloads them.
			CarregaPermissoesPorEmpresa(Login.EmpresaRegistrada.codi_empresa);
			// Reapplies the "TPS"-and-dismissed rule to Reativar's visibility, overriding the
			// collapse in the else branch above.
			reativarButton.Visibility = Login.UsuarioRegistrado.logi_usuario == "TPS" && (View.CurrentItem as sistema_usuario).data_desligamento.EstaPreenchido()
				? Visibility.Visible
				: Visibility.Collapsed;

		}

		/// <summary>
		/// Adds a new user to the shared view and makes it current, so later CurrentItem reads
		/// return it. It also sets the registration time, a zero maximum discount and, when a user
		/// is logged in, the responsible user.
		/// </summary>
		public void InicializaNovo(object itemPrevio)
		{
			var novoUsuario = (sistema_usuario)View.AddNew();
			DataContext = novoUsuario;
			DetalheUsuarios.View.MoveCurrentTo(novoUsuario);
			novoUsuario.data_cadastro = DateTime.Now;
			novoUsuario.perc_desconto_maximo_venda = 0.0m;
			if (Login.UsuarioRegistrado.codi_usuario > 0) novoUsuario.codi_sistema_usuario_responsavel = Login.UsuarioRegistrado.codi_usuario;
			permissoesUsuarioPanel.IsEnabled = true;
			// Focuses the first field whenever its visibility changes.
			PrimeiroCampo.IsVisibleChanged += (sender, args) => PrimeiroCampo.Focus();
		}

		/// <summary>
		/// Runs before saving. It returns false and focuses the offending field on any validation
		/// failure. Otherwise it pushes account permissions, dismissal data and the encrypted
		/// supervisor password into the entity.
		/// </summary>
		public bool AntesDeGravar()
		{
			var itemAtual = View.CurrentItem as sistema_usuario;
			var loginUsuario = itemAtual.logi_usuario;
			var codigoUsuario = itemAtual.codi_usuario;
			// The login must be unique among all users other than this one.
			if (Contexto.sistema_usuario.Any(p => p.logi_usuario.Equals(loginUsuario) && p.codi_usuario != codigoUsuario))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Login já cadastrado.", CorFundo.CINZA, 0);
				loginUsuarioTextBox.Focus();
				return false;
			}

			if (View.IsAddingNew)
			{
				var crypto = new ValrazoCrypto(3637, 4515);
				// A new user's initial password is their login, encrypted.
				itemAtual.senh_usuario = crypto.Criptografa(itemAtual.logi_usuario);
			}

			decimal percentualDesconto = -1;
			// Accepts only a number from 0 to 100 inclusive. Text that does not parse, such as
			// "abc", is rejected, as are values such as "150" or "-1".
			if (!decimal.TryParse(percDescontoVendaTextBox.Text, out percentualDesconto) || percentualDesconto < 0 || percentualDesconto > 100)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Percentual de desconto inválido.", CorFundo.CINZA, 0);
				percDescontoVendaTextBox.Focus();
				return false;
			}

			short codigoEmpresaSelecionada = 0;
			// An unparseable or missing selection leaves the code at 0. The save then goes ahead
			// only if a company row with that code exists.
			if (empresaComboBox.SelectedValue != null) short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
			var empresaSelecionada = Contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoEmpresaSelecionada);
			if (empresaSelecionada == null)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",  a Empresa não foi selecionada corretamente.", CorFundo.VERMELHO, 0);
				return false;
			}

			// An empty permitted list is saved as NENHUMA (-1), so every user ends up with at
			// least one account row.
			if (!ListaBancoCaixaPermitido.Any())
			{
				ListaBancoCaixaPermitido.Add(new ItemCaixaCombinacao { chaveNumerica = -1, texto = " NENHUMA" });
				bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido;
			}
			
			// Syncs the rows with the permitted list: rows whose code is no longer permitted are
			// deleted from the context, then each permitted key without a row gets a new one.
			itemAtual.sistema_usuario_banco_caixa_permissao.Where(p => !ListaBancoCaixaPermitido.Any(q => q.chaveNumerica == p.codi_banco_caixa)).ToList().ForEach(Contexto.sistema_usuario_banco_caixa_permissao.DeleteObject);
			foreach (var itemSelecionado in ListaBancoCaixaPermitido.Where(p => !itemAtual.sistema_usuario_banco_caixa_permissao.Any(q => q.codi_banco_caixa == p.chaveNumerica)))
			{
				itemAtual.sistema_usuario_banco_caixa_permissao.Add(new sistema_usuario_banco_caixa_permissao{codi_banco_caixa = itemSelecionado.chaveNumerica});
			}
			
			// A dismissed user with no recorded dismisser is credited to the logged-in user. A
			// user who is not dismissed gets dismisser 0.
			if (itemAtual.data_desligamento.EstaPreenchido())
			{
				if(itemAtual.codi_usuario_desligamento.EstaNuloOuZero()) itemAtual.codi_usuario_desligamento = Login.UsuarioRegistrado.codi_usuario;
			}
			else
			{
				itemAtual.codi_usuario_desligamento = 0;
			}

			if (!string.IsNullOrEmpty(senhaSupervisorCaixaPasswordBox.Password))
			{
				// Only digits are accepted, after trimming.
				if (senhaSupervisorCaixaPasswordBox.Password.Trim().Any(c => !char.IsDigit(c)))
				{
					MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Senha de Supervisor de Caixa deve conter APENAS NÚMEROS.", CorFundo.CINZA, 0);
					senhaSupervisorCaixaPasswordBox.Focus();
					return false; 
				}
				// Going through double drops leading zeros before encryption. Example: "0123"
				// parses to 123 and is stored as encrypted "123".
				double valorSenha = 0.0;
				double.TryParse(senhaSupervisorCaixaPasswordBox.Password, out valorSenha);
				var crypto = new ValrazoCrypto(3637, 4515);
				itemAtual.senh_supervisor_caixa = crypto.Criptografa(valorSenha.ToString());
			}
			return true;
		}

		/// <summary>
		/// Runs after the save. It writes the edited permission rows for the selected company, then
		/// checks the user's last-accessed company parameter.
		/// </summary>
		public bool DepoisDeGravar(bool isInsercao, object item)
		{
			var itemAtual = View.CurrentItem as sistema_usuario;
			var permissoesEditadas = permissoesUsuarioPanel.Children.Cast<PermissaoItem>().ToList();
			short codigoEmpresaSelecionada = 0;
			if (empresaComboBox.SelectedValue != null) short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
			GerenciadorPermissoes.RegistraPermissao(codigoEmpresaSelecionada, itemAtual, permissoesEditadas);
			
			//Verificando se é o primeiro acesso ao sistema deste usuário
			string regParametroExistente = GerenciadorParametros.ObterParametro(itemAtual, Parametros.U_ULTIMA_EMPRESA_ACESSADA);
			short codigoEmpresaExistente;
			short.TryParse(regParametroExistente, out codigoEmpresaExistente);
			// A parameter that is missing or does not parse as a number gives 0, which counts as a
			// first access. The parameter is then set to the selected company.
			if (codigoEmpresaExistente == 0)
			{
				//Sim, é o primeiro acesso
				GerenciadorParametros.DefineParametro(itemAtual, Parametros.U_ULTIMA_EMPRESA_ACESSADA, codigoEmpresaSelecionada.ToString());
				// For each company where this user has no permission rows, the operator is asked
				// whether to apply the same edited rows there.
				foreach (var sistemaEmpresa in Contexto.sistema_empresa.ToList())
				{
					if (!Contexto.sistema_permissao.Any(p => p.codi_usuario == itemAtual.codi_usuario && p.codi_empresa == sistemaEmpresa.codi_empresa))
					{
						if (MensagemAlerta.Pergunta(Login.UsuarioRegistrado.nome_usuario + ", devo atribuir as mesmas Permissões do Usuário\n" + itemAtual.nome_usuario + "\npara a Empresa/Filial\n" + sistemaEmpresa.codi_empresa + "-" + sistemaEmpresa.nome_fantasia +" ? ", CorFundo.LARANJA , BotoesVisiveis.SIM_NAO) == BotaoSelecao.SIM)
							GerenciadorPermissoes.RegistraPermissao(sistemaEmpresa.codi_empresa, itemAtual, permissoesEditadas);
					}
				}
			}

			// When the saved user is the logged-in one, the session's user object is replaced by
			// this entity.
			if (itemAtual.codi_usuario == Login.UsuarioRegistrado.codi_usuario) Login.UsuarioRegistrado = itemAtual;
			return true;
		}

		public bool AoCancelar() { return true; }

		/// <summary>
		/// Enables permission editing. A dismissed user gets every text box, combo and check box
		/// made read-only and every button hidden in edit mode.
		/// </summary>
		public bool AoAlterarOuIncluir()
		{
			permissoesUsuarioPanel.IsEnabled = true;
			var itemAtual = View.CurrentItem as sistema_usuario;
			if (itemAtual == null) return true;
			if (itemAtual.data_desligamento.EstaPreenchido())
			{
				foreach (var campoTexto in TreeHelper.FindChildren<TextBox>(this)) campoTexto.defineEditavel(false);
				foreach (var combo in TreeHelper.FindChildren<ComboBox>(this)) combo.defineEditavel(false);
				foreach (var campo in TreeHelper.FindChildren<CheckBox>(this)) campo.defineEditavel(false);
				foreach (var botao in TreeHelper.FindChildren<TitaniumButton>(this)) botao.VisivelAoAlterar = false;
				// For a dismissed user, returns false as soon as one linked employee record has a
				// departure date.
				foreach (var registroFuncionario in Contexto.geral_funcionario.Where(p => p.codi_usuario == itemAtual.codi_usuario).ToList())
				{
					if (registroFuncionario.data_saida.EstaPreenchido())
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Called when editing ends. It makes permissions read-only again and clears the permission
		/// search, keeping it editable.
		/// </summary>
		public void AlteracaoEncerrada()
		{
			permissoesUsuarioPanel.IsEnabled = false;
			pesquisaPermissaoTextBox.Text = "";
			pesquisaPermissaoTextBox.defineEditavel(true);

		}

		private void AlterarImagemButton_OnClick(object sender, RoutedEventArgs e)
		{
			var itemAtual = View.CurrentItem as sistema_usuario;
            // Only the logged-in user can change their own photo.
            if (itemAtual.codi_usuario != Login.UsuarioRegistrado.codi_usuario)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", somente o Usuário '" + nomeUsuarioTextBox.Text + "' pode mudar a própria imagem.", CorFundo.CINZA, 0);
				return;
			}

			var arquivo = new Microsoft.Win32.OpenFileDialog { Multiselect = true, Title = "Selecione a nova imagem do usuário", Filter = "Arquivos de Imagem|*.jpg;*.png;*.bmp" };

            if (string.IsNullOrEmpty(Login.PastaArquivosComunsValrazo))
			{
				Mouse.OverrideCursor = null;
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", Atenção !!! A Pasta ARQUIVOS_COMUNS_VALRAZO não foi informada nos Parâmetros da Empresa.", CorFundo.CINZA, 0);
				return;
			}
			try
			{
				// Creates the common folder and its Imagens subfolder. Any failure aborts with a
				// message.
				if (!Directory.Exists(Login.PastaArquivosComunsValrazo)) Directory.CreateDirectory(Login.PastaArquivosComunsValrazo);
				var caminho = Path.Combine(Login.PastaArquivosComunsValrazo, "Imagens");
				if (!Directory.Exists(caminho)) Directory.CreateDirectory(caminho);
			}
			catch
			{
				Mouse.OverrideCursor = null;
				MensagemAlerta.Exibe("ATENÇÃO !!! Não foi POSSÍVEL acessar a pasta ARQUIVOS_COMUNS_VALRAZO: \n" + Login.PastaArquivosComunsValrazo, CorFundo.VERMELHO, 0);
				return;
			}

			arquivo.InitialDirectory = !string.IsNullOrWhiteSpace(itemAtual.path_imagem) ? itemAtual.path_imagem : Login.PastaArquivosComunsValrazo;
			arquivo.FileOk += (o, args) =>
				{
					if (Directory.Exists(Login.PastaArquivosComunsValrazo))
					{
						if (!Directory.Exists(Login.PastaArquivosComunsValrazo + "\\Imagens")) Directory.CreateDirectory(Login.PastaArquivosComunsValrazo + "\\Imagens");
						// The copy's name is the current time, down to seconds, followed by the
						// original file name, so repeated uploads of the same file do not collide.
						// An existing file of that name is overwritten.
						var nomeArquivo = DateTime.Now.ToString("yyMMddHHmmss") + arquivo.FileName.Split('\\').Last();
						File.Copy(arquivo.FileName, Login.PastaArquivosComunsValrazo + "\\Imagens\\" + nomeArquivo, true);
						itemAtual.path_imagem = Login.PastaArquivosComunsValrazo + "\\Imagens\\" + nomeArquivo;
					}
					else itemAtual.path_imagem = arquivo.FileName;

					if (itemAtual.codi_usuario == Login.UsuarioRegistrado.codi_usuario)
					{
						var novaImagem = new BitmapImage();
						novaImagem.BeginInit();
						novaImagem.CacheOption = BitmapCacheOption.OnLoad;
						novaImagem.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
						novaImagem.UriSource = new Uri(itemAtual.path_imagem);
						novaImagem.EndInit();
						// Also updates the "usuarioImage" element on the owner of this panel's
						// window, so the new photo shows outside this form.
						var usuarioImage = Window.GetWindow(this).Owner.FindName("usuarioImage") as Image;
						usuarioImage.Source = novaImagem;
					}
				};
			arquivo.ShowDialog(Window.GetWindow(this));
		}

		/// <summary>
		/// Rebuilds one PermissaoItem per registered permission name for the given company. In both
		/// branches, each name's position within its module is a 1-based index that restarts at 1
		/// whenever the module prefix (the text before the first '_') changes.
		/// </summary>
		private void CarregaPermissoesPorEmpresa(short codigoEmpresa)
		{
			if (View == null || View.CurrentItem == null) return;
			permissoesUsuarioPanel.Children.Clear();
			var incluindo = false;
			var ehConsulta = false;
			try
			{
				// If no DetalheBase ancestor is found, the exception is swallowed and the panel is
				// treated as not inserting.
				incluindo = TreeHelper.TryFindParent<DetalheBase>(this).EstaInserindo;
				ehConsulta = TreeHelper.TryFindParent<DetalheBase>(this).gravarButton.Visibility != Visibility.Visible;
			}
			catch (Exception) { }


			// When inserting, every permission starts at 0.
			if (incluindo)
			{
				var listaPermissoes = new List<PermissaoItem>();
				var i = 0;
				var nome = "";
				foreach (var nomePermissao in Login.NomePermissoesRegistradas.ToList())
				{
					var nomeModulo = nomePermissao.Split('_').First();
					if (nomeModulo != nome) i = 1;
					nome = nomeModulo;

					listaPermissoes.Add(new PermissaoItem(nomePermissao.Split(';')[0], i, 0));
					i += 1;
				}
				// Sorts by the name after the first underscore, so rows appear by permission name
				// rather than grouped by module.
				foreach (var item in listaPermissoes.OrderBy(p => { var nomePermissao = p.NomePermissao; var x = nomePermissao.IndexOf('_'); return x > 0 ? nomePermissao.Substring(x + 1) : nomePermissao; })) permissoesUsuarioPanel.Children.Add(item);
			}
			else
			{
				var usuarioAtual = View.CurrentItem as sistema_usuario;
				// Each user/company matrix is decrypted with a key made from the user code and the
				// company code. Matrices stored under one user or company cannot be read with
				// another pair.
				var crypto = new ValrazoCrypto(usuarioAtual.codi_usuario, codigoEmpresa);
				// Maps module name to its decrypted matrix, one character per permission position.
				var permissoesUsuario =
				usuarioAtual.sistema_permissao.Where(l => l.codi_empresa == codigoEmpresa)
				.Select(l => new { l.nome_sistema, permissoes = crypto.Descriptografa(l.matriz_permissoes).ToCharArray() })
				.ToDictionary(m => m.nome_sistema, m => m.permissoes);
				var listaPermissoes = new List<PermissaoItem>();
				var i = 0;
				var nome = "";
				foreach (var nomePermissao in Login.NomePermissoesRegistradas.ToList())
				{
					var nomeModulo = nomePermissao.Split('_').First();
					if (nomeModulo != nome) i = 1;
					nome = nomeModulo;
					var nomeDentroModulo = nomePermissao.Split(';')[0];
					var permUsuario = permissoesUsuario.FirstOrDefault(p => p.Key == nomeModulo).Value;
					// A permission is listed only when its module has a matrix long enough to
					// cover its position. Example: with names Titanium_A, Titanium_B and Outro_C,
					// the positions are 1, 2 and 1. A Titanium matrix "05" gives A 0 and B 5, and
					// C is left out if Outro has no matrix.
					if (permUsuario != null && i <= permUsuario.Count())
					{
						short valorPermissao = 0;
						// A character that is not a digit leaves the value at 0.
						short.TryParse(permUsuario.ElementAt(i - 1).ToString(), out valorPermissao);
						listaPermissoes.Add(new PermissaoItem(nomeDentroModulo, i, valorPermissao));
					}
					i += 1;
				}
				foreach (var item in listaPermissoes.OrderBy(p => { var nomePermissao = p.NomePermissao; var x = nomePermissao.IndexOf('_'); return x > 0 ? nomePermissao.Substring(x + 1) : nomePermissao; })) permissoesUsuarioPanel.Children.Add(item);
			}

			foreach (PermissaoItem permissao in permissoesUsuarioPanel.Children)
			{
				var permissaoAtual = TrataString.RemoveAcentos(new ConversorNomePermissaoAtual().Convert(permissao.NomePermissao, null, null, null).ToString().ToUpper());
				// Permissions whose display name, uppercased and stripped of accents, contains
				// "LICENCA" are hidden unless Login.BancoAdmValrazo is set.
				permissao.Visibility = !Login.BancoAdmValrazo && permissaoAtual.Contains("LICENCA") ? Visibility.Collapsed : Visibility.Visible;
			}
		}

		private void AlterarSenhaButton_OnClick(object sender, RoutedEventArgs e)
		{
            var itemAtual = View.CurrentItem as sistema_usuario;
            var crypto = new ValrazoCrypto(3637, 4515);
            // Stored passwords shorter than 16 characters are treated as plain text and longer
            // ones are decrypted before being shown to the popup.
            var senhaAtual = itemAtual.senh_usuario.Length < 16 ? itemAtual.senh_usuario : crypto.Descriptografa(itemAtual.senh_usuario);
			var popupSenha = new PopupAlteraSenha(Window.GetWindow(this), senhaAtual);
			popupSenha.SelecaoSucesso += (o, args) =>
					{
                        // The new password is uppercased, encrypted and saved immediately.
                        itemAtual.senh_usuario = crypto.Criptografa(popupSenha.NovaSenha.ToUpper());
						Contexto.SaveChanges();
					};
			popupSenha.ShowDialog();
		}

		private void ReiniciarSenhaButton_OnClick(object sender, RoutedEventArgs e)
		{
			var usuarioAtual = View.CurrentItem as sistema_usuario;
			// Resetting another user's password requires the reset permission. Resetting your own
			// does not.
			if (usuarioAtual.codi_usuario != Login.UsuarioRegistrado.codi_usuario)
				if (!GerenciadorPermissoes.UsuarioAtualPossui(Permissoes.Titanium_Gerencial_ReiniciaSenhaUsuariosSN, TipoPermissao.Sim, Window.GetWindow(this), false, false))
					return;
			if (MessageBox.Show("Ao confirmar, a senha do usuário se tornará igual a seu login.\nDeseja reiniciar a senha para " + usuarioAtual.nome_usuario + "?", "Confirmação", MessageBoxButton.YesNo) != MessageBoxResult.Yes) return;
			var crypto = new ValrazoCrypto(3637, 4515);
			// The reset password is the login in uppercase, encrypted and saved immediately.
			usuarioAtual.senh_usuario = crypto.Criptografa(usuarioAtual.logi_usuario.ToUpper());
			Contexto.SaveChanges();
			MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a senha do usuário " + usuarioAtual.nome_usuario + " foi reiniciada com sucesso", CorFundo.VERDE, 0);
		}

		private void CopiarPermissoesButton_OnClick(object sender, RoutedEventArgs e)
		{
			short codigoEmpresaSelecionada;
			PopupCopiaPermissaoUsuario popup;
			var usuarioAtual = View.CurrentItem as sistema_usuario;
			var codigoUsuarioAtual = usuarioAtual.codi_usuario;
			// For a new user (code 0), any existing user counts as another user.
			if (!Contexto.sistema_usuario.Any(p => codigoUsuarioAtual == 0 || p.codi_usuario != codigoUsuarioAtual))
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", não existem outros usuários cadastrados no sistema.", CorFundo.VERMELHO, 0);
				return;
			}

			codigoEmpresaSelecionada = 0;
			if (empresaComboBox.SelectedValue != null) short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
			var empresaSelecionada = Contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoEmpresaSelecionada);
			if (empresaSelecionada == null)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",  a Empresa não foi selecionada corretamente.", CorFundo.VERMELHO, 0);
				return;
			}
			
			popup = new PopupCopiaPermissaoUsuario(codigoUsuarioAtual) {Owner = Window.GetWindow(this)};
			popup.SelecaoSucesso += (o, args) =>
			{
				var itensPermissao =
					Contexto.sistema_permissao.Where(p => p.codi_usuario == popup.CodigoUsuario && p.codi_empresa == codigoEmpresaSelecionada);
				var crypto = new ValrazoCrypto(popup.CodigoUsuario, codigoEmpresaSelecionada);

				var permissoesUsuario = itensPermissao.AsEnumerable().Select(p => new { p.nome_sistema, permissoes = crypto.Descriptografa(p.matriz_permissoes).ToCharArray() })
					.ToDictionary(m => m.nome_sistema, m => m.permissoes);

				foreach (PermissaoItem itemPermissao in permissoesUsuarioPanel.Children)
				{
					var nomeModulo = itemPermissao.NomePermissao.Split('_').First();
					var permUsuario = permissoesUsuario.FirstOrDefault(p => p.Key == nomeModulo).Value;
					// A missing module, or a matrix too short for the row's position, sets the row
					// to '0'. The values only reach the database when the form is saved.
					var valorPermissao = permUsuario != null && itemPermissao.Posicao <= permUsuario.Length ? permUsuario[itemPermissao.Posicao - 1] : '0';
					itemPermissao.Valor = short.Parse(valorPermissao.ToString());
				}
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", as permissões do usuário foram obtidas com sucesso.\nEfetue a gravação para salvar as permissões.", CorFundo.AZUL, 0);
			};
			popup.ShowDialog();
		}

		private void PermissaoTotalButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (MessageBoxResult.Yes != MessageBox.Show("Deseja atribuir permissão total ao usuário?", "Confirmação", MessageBoxButton.YesNo)) return;
			// Names containing "TL" get value 5 and all other names get 1.
			foreach (PermissaoItem permissao in permissoesUsuarioPanel.Children) permissao.Valor = (short)(permissao.NomePermissao.Contains("TL") ? 5 : 1);
		}

		private void PesquisaPermissaoTextBox_OnTextChanged(object sender, TextChangedEventArgs e)
		{
			var pesquisa = TrataString.RemoveAcentos(pesquisaPermissaoTextBox.Text.Trim());
			foreach (PermissaoItem permissao in permissoesUsuarioPanel.Children)
			{
				var permissaoAtual = TrataString.RemoveAcentos(new ConversorNomePermissaoAtual().Convert(permissao.NomePermissao, null, null, null).ToString().ToUpper());
				// A permission row stays visible only if its normalized name contains the search
				// text and it passes the same LICENCA rule used when loading.
				permissao.Visibility = permissaoAtual.Contains(pesquisa) && (Login.BancoAdmValrazo || !permissaoAtual.Contains("LICENCA")) ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		private void GridDetalheUsuarios_OnPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// F10 reaches WPF as Key.System with SystemKey F10, so this branch focuses the
			// permission search. Ctrl+T, Ctrl+O and Ctrl+X run the total, copy and none actions.
			if (e.Key == Key.System && e.SystemKey == Key.F10)
			{
				e.Handled = true;
				pesquisaPermissaoTextBox.Focus();
			}
			else if (e.Key == Key.T && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				PermissaoTotalButton_OnClick(null, null);
			}
			else if (e.Key == Key.O && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				CopiarPermissoesButton_OnClick(null, null);
			}
            else if (e.Key == Key.X && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
			{
				e.Handled = true;
				PermissaoNenhumaButton_OnClick(null, null);
			}
		}

		private void loginTextBox_LostKeyBoardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			// When the login field loses focus to a button, focus jumps to the permission search
			// instead.
			if (e.NewFocus is TitaniumButton) pesquisaPermissaoTextBox.Focus();
		}

		private void ParametrosButton_OnClick(object sender, RoutedEventArgs e)
		{
			var usuario = View.CurrentItem as sistema_usuario;
			var popup = new SelecaoParametros(usuario) { Owner = Window.GetWindow(this) };
			popup.ShowDialog();
        }

		private void senhaSupervisorCaixaPasswordBox_GotFocus(object sender, RoutedEventArgs e)
		{
			Mouse.OverrideCursor = null;
			senhaSupervisorCaixaPasswordBox.Background = Brushes.LimeGreen;
			senhaSupervisorCaixaPasswordBox.SelectAll();
		}

		private void senhaSupervisorCaixaPasswordBox_LostFocus(object sender, RoutedEventArgs e)
		{
			senhaSupervisorCaixaPasswordBox.Background = Brushes.White;
		}

		private void senhaSupervisorCaixaPasswordBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				e.Handled = true;
				// Enter is turned into a simulated Tab press to move to the next field.
				KeyboardSimulator.KeyPress(Keys.Tab);
			}
		}
		private void EtiquetaSenhaButton_OnClick(object sender, RoutedEventArgs e)
		{
			var item = View.CurrentItem as sistema_usuario;
            if (string.IsNullOrEmpty(item.senh_supervisor_caixa))
            {
                MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ", a Senha ainda não foi cadastrada.", CorFundo.VERMELHO, 0);
                return;
            }

            var crypto = new ValrazoCrypto(3637, 4515);
            // A '3' is appended to the decrypted password and the result is zero-padded to 12
            // characters. A check digit is then added, using weight 1 for the first and odd
            // positions and weight 3 for even ones.
            var senhaCrypto = crypto.Descriptografa(item.senh_supervisor_caixa) + "3";
            var senhaSup = senhaCrypto.PadLeft(12, '0');

			int valorSoma = 0;
			for (int n = 1; n < 13; n++)
			{
				int digitoPonderado = int.Parse(senhaSup.Substring(n - 1, 1)) * (n == 1 ? 1 : n % 2 == 0 ? 3 : 1);
				valorSoma += digitoPonderado;
			}
			string somaComZeros = valorSoma.ToString().PadLeft(5, '0');
			// The check digit is 10 minus the last digit of the sum, with 10 becoming 0. Example:
			// "123" becomes "000000001233". The weighted sum is 1 + 2*3 + 3 + 3*3 = 19, the digit
			// is 10 - 9 = 1, and the label shows "0000000012331".
			var digitoVerificador = 10 - (int.Parse(somaComZeros.Substring(4, 1)));
			if (digitoVerificador == 10) digitoVerificador = 0;
			senhaSup += digitoVerificador;

			var popup = new EtiquetaSupervisorCaixa(item.nome_usuario, senhaSup);
			popup.ShowDialog();
		}

		private void PermissaoNenhumaButton_OnClick(object sender, RoutedEventArgs e)
		{
			short codigoEmpresaSelecionada = 0;
			if (empresaComboBox.SelectedValue != null) short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
			var empresaSelecionada = Contexto.sistema_empresa.FirstOrDefault(p => p.codi_empresa == codigoEmpresaSelecionada);
			if (empresaSelecionada == null)
			{
				MensagemAlerta.Exibe(Login.UsuarioRegistrado.nome_usuario + ",  a Empresa não foi selecionada corretamente.", CorFundo.VERMELHO, 0);
				return;
			}

			// Clears every permission row to 0 after confirmation. Like the other bulk actions, it
			// only takes effect in the database on save.
			if (MensagemAlerta.Pergunta("Posso RETIRAR TODAS as permissões do \nUsuário " + nomeUsuarioTextBox.Text + "\na Empresa " + empresaSelecionada.nome_razao_social,CorFundo.BORDO, BotoesVisiveis.SIM_NAO) == BotaoSelecao.NAO) return;
			foreach (PermissaoItem permissao in permissoesUsuarioPanel.Children) permissao.Valor = 0;
		}


		private void empresaComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (empresaComboBox.SelectedValue == null) return;
			pesquisaPermissaoTextBox.Text = "";
			short codigoEmpresaSelecionada;
			short.TryParse(empresaComboBox.SelectedValue.ToString(), out codigoEmpresaSelecionada);
			// Reloads permissions only for positive company codes. The search text is cleared
			// first, because the rows are rebuilt.
			if (codigoEmpresaSelecionada > 0) CarregaPermissoesPorEmpresa(codigoEmpresaSelecionada);
		}

		private void bancoCaixaDisponivelListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (bancoCaixaDisponivelListBox.SelectedItems.Count != bancoCaixaDisponivelListBox.Items.Count)
			{
				foreach (var item in e.AddedItems)
                    bancoCaixaDisponivelListBox.SelectedItems.Add(item);
            }
			// Selecting on the available side shows the add button and hides the remove button.
			// The permitted list's handler does the reverse.
			removeSelecionadoButton.Visibility = Visibility.Collapsed;
			selecionaContaButton.Visibility = Visibility.Visible;
		}

		private void bancoCaixaPermitidoListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
            if (bancoCaixaPermitidoListBox.SelectedItems.Count != bancoCaixaPermitidoListBox.Items.Count)
            {
                foreach (var item in e.AddedItems)
                    bancoCaixaPermitidoListBox.SelectedItems.Add(item);
            }

            removeSelecionadoButton.Visibility = Visibility.Visible;
			selecionaContaButton.Visibility = Visibility.Collapsed;
		}

		private void bancoCaixaListBox_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				e.Handled = true;
				// Enter moves focus onward with a simulated Tab key-down.
				KeyboardSimulator.KeyDown(Keys.Tab);
			}
		}

		private void selecionaContaButton_OnClick(object sender, RoutedEventArgs e)
		{
			// The permitted source is cleared while the list changes and is reassigned sorted
			// afterward, so the ListBox shows the new contents.
			bancoCaixaPermitidoListBox.ItemsSource = null;
			
			foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaDisponivelListBox.SelectedItems)
			{
				// TODAS (0) or NENHUMA (-1) can be added only while nothing is permitted yet. Once
				// one of them is added, the add button is hidden.
				if(itemSelecionado.chaveNumerica<1)
				{
					if (ListaBancoCaixaPermitido.Count > 0)
					{
						bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
						MensagemAlerta.Exibe("Já existe conta na lista de Permitidas", CorFundo.BORDO, 0);
						return;
					}

					selecionaContaButton.Visibility = Visibility.Hidden;
				}
				else if (ListaBancoCaixaPermitido.Any(p => p.chaveNumerica < 1)) continue;
				ListaBancoCaixaPermitido.Add(itemSelecionado);
			}

			bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
			bancoCaixaDisponivelListBox.ItemsSource = null;
			// Every permitted entry is removed from the available list by key, so no account
			// appears on both sides.
			foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaPermitidoListBox.Items)
			{
				var item = ListaBancoCaixaDisponivel.FirstOrDefault(p=> p.chaveNumerica == itemSelecionado.chaveNumerica);
				ListaBancoCaixaDisponivel.Remove(item);
			}
			bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
		}

		private void removeSelecaoButton_OnClick(object sender, RoutedEventArgs e)
		{
			bancoCaixaDisponivelListBox.ItemsSource = null;
		
			// Selected permitted entries go back to the available list. Then every permitted entry
			// whose key is now available is removed.
			foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaPermitidoListBox.SelectedItems)
			{
				ListaBancoCaixaDisponivel.Add(itemSelecionado);
			}
			bancoCaixaDisponivelListBox.ItemsSource = ListaBancoCaixaDisponivel.OrderBy(p => p.texto);
			bancoCaixaPermitidoListBox.ItemsSource = null;

			foreach (ItemCaixaCombinacao itemSelecionado in bancoCaixaDisponivelListBox.Items)
			{
				var item = ListaBancoCaixaPermitido.FirstOrDefault(p=> p.chaveNumerica == itemSelecionado.chaveNumerica);
				if (item != null) ListaBancoCaixaPermitido.Remove(item);
			}
			bancoCaixaPermitidoListBox.ItemsSource = ListaBancoCaixaPermitido.OrderBy(p => p.texto);
		}

		private void DesligarButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (MensagemAlerta.Pergunta("Deseja mesmo DESLIGAR o Usuário, bloqueando o seu acesso ao Sistema ?", CorFundo.LARANJA, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM) return;
			var itemAtual = View.CurrentItem as sistema_usuario;
			// Dismissal records the time and the logged-in user and saves immediately, without
			// waiting for the form's save.
			itemAtual.data_desligamento = DateTime.Now;
			itemAtual.codi_usuario_desligamento = Login.UsuarioRegistrado.codi_usuario;
			responsavelDesligamentoLabel.Content = Login.UsuarioRegistrado.nome_usuario;
			Contexto.SaveChanges();
			DesligarButton.Visibility = Visibility.Collapsed;
			reativarButton.Visibility = Visibility.Visible;
            nomeUsuarioTextBox.Focus();
			
		}

		private void ReativarButton_OnClick(object sender, RoutedEventArgs e)
		{
			if (MensagemAlerta.Pergunta("Deseja mesmo reativar o Usuário, por sua conta e risco ?", CorFundo.ROXO, BotoesVisiveis.SIM_NAO) != BotaoSelecao.SIM) return;
			var itemAtual = View.CurrentItem as sistema_usuario;
			// Only the date is cleared here. AntesDeGravar resets the dismisser to 0 on the next
			// form save.
			itemAtual.data_desligamento = null;
			Contexto.SaveChanges();
			DesligarButton.Visibility = Visibility.Visible;
			DesligarButton.VisivelAoVisualizar = true;
			reativarButton.Visibility = Visibility.Collapsed;
			responsavelDesligamentoLabel.Content = "";
			nomeUsuarioTextBox.Focus();
        }

		/// <summary>
		/// Moves focus to the permission search box; the F10 shortcut does the same.
		/// </summary>
		private void PesquisaPermissoesButton_OnClick(object sender, RoutedEventArgs e)
		{
			pesquisaPermissaoTextBox.Focus();
		}
	}
}
