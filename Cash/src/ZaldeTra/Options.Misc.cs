/*
 * Loads, resets and saves several pages of the frmOptions settings form: alcohol sale hours, the
 * m.Crpt mark-check settings, the quick-key table and price-tag printing. Pages follow one cycle:
 * a ...Load method copies stored settings into controls, a ...Default method puts default values
 * into the controls, and a ...Save method copies the controls back to the settings objects,
 * calling FileSave for some pages. The shared changeProgram flag is raised while code itself
 * changes controls, so the SelectedIndexChanged handlers can tell those changes from user picks.
 * Most methods catch their own exceptions, pass Information.Err() to m.Log.E and return normally,
 * so a failure part way leaves controls or settings partly updated.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ZaldeTra
{
	public partial class frmOptions : Form
	{
		private bool DiscountDefault()
		{
			// ClearProjectError resets the VB Err state, so the Information.Err() read in the
			// catch describes only an exception from this call.
			ProjectData.ClearProjectError();
			// Inside checked, integer overflow and out-of-range narrowing casts throw
			// OverflowException, which the catch below logs like any other error.
			checked
			{
				bool result;
				try
				{
					string routine = "frmOptions.DiscountDefault";
					m.Log.Istart(routine, false);
					this.changeProgram = true;
					this.changeProgram = false;
					m.Log.Iend(routine, false);
					result = true;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					// The error is logged and not rethrown, so the caller sees only the false
					// result.
					m.Log.E("frmOptions.DiscountDefault", Information.Err(), false);
					ProjectData.ClearProjectError();
					result = false;
				}
				return result;
			}
		}

		private void DiscountSave()
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.DiscountSave";
					m.Log.Istart(routine, false);
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					string routine = "frmOptions.DiscountSave";
					m.Log.E(routine, Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void DiscBtnAdd_Click(object sender, EventArgs e)
		{
		}

		private void DiscDataGridScheme_Click(object sender, EventArgs e)
		{
		}

		private void DiscDataGridScheme_KeyUp(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Copies the two stored hour limits into the spinners. A stored value outside a spinner's
		/// Minimum..Maximum makes the Value setter throw, and if the first assignment throws, the
		/// second spinner is not loaded either.
		/// </summary>
		private void AlcoholLoad()
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.AlcoholLoad";
					m.Log.Istart(routine, false);
					this.AlcoholNudSaleAllowS.Value = Conversions.ToDecimal(m.Kassa.Setting.AlcoholSaleAllowS);
					this.AlcoholNudSaleAllowPo.Value = Conversions.ToDecimal(m.Kassa.Setting.AlcoholSaleAllowPo);
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.AlcoholLoad", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Puts 8 and 23 into the two spinners without storing them; AlcoholSave must run for these
		/// values to reach m.Kassa.Setting.
		/// </summary>
		private bool AlcoholDefault()
		{
			ProjectData.ClearProjectError();
			checked
			{
				bool result;
				try
				{
					string routine = "frmOptions.AlcoholDefault";
					m.Log.Istart(routine, false);
					this.changeProgram = true;
					this.AlcoholNudSaleAllowS.Value = new decimal(8L);
					this.AlcoholNudSaleAllowPo.Value = new decimal(23L);
					this.changeProgram = false;
					m.Log.Iend(routine, false);
					result = true;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.AlcoholDefault", Information.Err(), false);
					ProjectData.ClearProjectError();
					result = false;
				}
				return result;
			}
		}

		private void AlcoholSave()
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.AlcoholSave";
					m.Log.Istart(routine, false);
					// The check compares the rounded integers: 8 and 23 pass, 12 and 12 pass, 23
					// and 8 show the warning.
					if (Convert.ToInt32(this.AlcoholNudSaleAllowS.Value) > Convert.ToInt32(this.AlcoholNudSaleAllowPo.Value))
					{
						m.Sys.ShowMsgWrn("Настройки алкоголя", "Некорректный диапазон времени продажи алкоголя", false, false, true);
					}
					// The warning does not stop the save, so both values are written even after it
					// is shown. Convert.ToInt32 rounds a decimal to the nearest integer with ties
					// to even, so 8.5 becomes 8.
					m.Kassa.Setting.AlcoholSaleAllowS = Convert.ToInt32(this.AlcoholNudSaleAllowS.Value);
					m.Kassa.Setting.AlcoholSaleAllowPo = Convert.ToInt32(this.AlcoholNudSaleAllowPo.Value);
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.AlcoholSave", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void AlcoholNudSaleAllowS_GotFocus(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.AlcoholNudSaleAllowS.GotFocus";
					m.Log.Istart(routine, false);
					// A property cannot be passed by ref, so the spinner goes through the local
					// nud and whatever SetActElement leaves in it is assigned back to the
					// property.
					NumericUpDown nud = this.AlcoholNudSaleAllowS;
					m.Keyboard.SetActElement(ref nud, "0");
					this.AlcoholNudSaleAllowS = nud;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.AlcoholNudSaleAllowS.GotFocus", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Same steps as AlcoholNudSaleAllowS_GotFocus, for the second spinner.
		/// </summary>
		private void AlcoholNudSaleAllowPo_GotFocus(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.AlcoholNudSaleAllowPo.GotFocus";
					m.Log.Istart(routine, false);
					NumericUpDown nud = this.AlcoholNudSaleAllowPo;
					m.Keyboard.SetActElement(ref nud, "0");
					this.AlcoholNudSaleAllowPo = nud;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.AlcoholNudSaleAllowPo.GotFocus", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void ExtSysCrptLoad()
		{
			ProjectData.ClearProjectError();
			try
			{
				string routine = "frmOptions.ExtSysCrptLoad";
				m.Log.Istart(routine, false);
				this.CrptChkTapKegBeer.Checked = m.Crpt.Setting.TapDrinkOn;
				// Clearing first keeps a repeated load from adding the three entries a second
				// time.
				this.CrptCheckMarkModeCmb.Items.Clear();
				this.CrptCheckMarkModeCmb.Items.Add("Проверка отключена");
				this.CrptCheckMarkModeCmb.Items.Add("Проверка. Предупреждение");
				this.CrptCheckMarkModeCmb.Items.Add("Проверка. Запрет продажи");
				// The items are added in a fixed order, so the stored CheckMarkMode is used
				// directly as the item index, 0 to 2. A stored value of 3 or more makes
				// SelectedIndex throw, and the token text box then keeps its old text.
				this.CrptCheckMarkModeCmb.SelectedIndex = (int)m.Crpt.Setting.CheckMarkMode;
				this.CrptCheckMarkTokenTxt.Text = m.Crpt.Setting.CheckMarkToken;
				m.Log.Iend(routine, false);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				m.Log.E("frmOptions.ExtSysCrptLoad", Information.Err(), false);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Resets the checkbox to unchecked, the token to empty and the mode to index 0, the first
		/// entry added in ExtSysCrptLoad; nothing is stored until ExtSysCrptSave runs.
		/// </summary>
		private bool ExtSysCrptDefault()
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				string routine = "frmOptions.ExtSysCrptDefault";
				m.Log.Istart(routine, false);
				this.changeProgram = true;
				this.CrptChkTapKegBeer.Checked = false;
				this.CrptCheckMarkTokenTxt.Text = "";
				this.CrptCheckMarkModeCmb.SelectedIndex = 0;
				this.changeProgram = false;
				m.Log.Iend(routine, false);
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				m.Log.E("frmOptions.ExtSysCrptDefault", Information.Err(), false);
				ProjectData.ClearProjectError();
				result = false;
			}
			return result;
		}

		private void ExtSysCrptSave()
		{
			ProjectData.ClearProjectError();
			try
			{
				string routine = "frmOptions.ExtSysCrptSave";
				m.Log.Istart(routine, false);
				m.Crpt.Setting.TapDrinkOn = this.CrptChkTapKegBeer.Checked;
				// SelectedIndex -1, with nothing chosen, fails the checked byte cast; TapDrinkOn
				// has already been assigned by then, but the token and FileSave are skipped.
				m.Crpt.Setting.CheckMarkMode = checked((byte)this.CrptCheckMarkModeCmb.SelectedIndex);
				m.Crpt.Setting.CheckMarkToken = this.CrptCheckMarkTokenTxt.Text;
				// FileSave runs only after all three fields are assigned, so it writes them
				// together.
				m.Crpt.FileSave(false);
				m.Log.Iend(routine, false);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				m.Log.E("frmOptions.ExtSysCrptSave", Information.Err(), false);
				ProjectData.ClearProjectError();
			}
		}

		private void CrptCheckMarkTokenTxt_GotFocus(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			try
			{
				string routine = "frmOptions.CrptCheckMarkTokenTxt.GotFocus";
				m.Log.Istart(routine, false);
				TextBox textBox = this.CrptCheckMarkTokenTxt;
				// Text boxes use the four-argument SetActElement form, passed through the local
				// and written back because a property cannot be passed by ref.
				m.Keyboard.SetActElement(ref textBox, "", false, true);
				this.CrptCheckMarkTokenTxt = textBox;
				m.Log.Iend(routine, false);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				m.Log.E("frmOptions.CrptCheckMarkTokenTxt.GotFocus", Information.Err(), false);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Tests with the stored m.Crpt.Setting values, not the controls on this page, so changes
		/// to the mode or token must go through ExtSysCrptSave before they take part in the test.
		/// </summary>
		private void CrptBtnCheckConnect_Click(object sender, EventArgs e)
		{
			string routine = "frmOptions.CrptBtnCheckConnect.Click";
			ProjectData.ClearProjectError();
			try
			{
				m.Log.Istart(routine, false);
				if (m.Crpt.Setting.CheckMarkMode == 0)
				{
					m.Sys.ShowMsgInf("Тест связи с ЧЗ", "Сначала нужно выбрать режим проверки", false, false, true);
					m.Log.Iend(routine, false);
				}
				else
				{
					// A null token would throw on Length and be logged by the catch instead of
					// showing this message.
					if (m.Crpt.Setting.CheckMarkToken.Length == 0)
					{
						m.Sys.ShowMsgInf("Тест связи с ЧЗ", "Сначала нужно указать токен авторизации", false, false, true);
						m.Log.Iend(routine, false);
					}
					else
					{
						// A fixed test code is sent through m.Crpt.CheckMark, and report is filled
						// through the ref parameter with the lines later written to the log file.
						string QR = "0104603791584481215I;sBn93+qMR";
						string[] report = null;
						bool ok = m.Crpt.CheckMark(QR, ref report, true);
						if (ok)
						{
							m.Sys.ShowMsgInf("Тест связи с ЧЗ", "Проверка успешно пройдена!", false, false, true);
						}
						else
						{
							m.Sys.ShowMsgWrn("Тест связи с ЧЗ", "Проверка НЕ пройдена!", false, false, true);
						}
						// The log question is asked after both a passed and a failed check.
						if (m.Sys.ShowMsgQuestionYesNo("Лог", "Открыть лог-файл шагов проверки связи с ЧЗ?"))
						{
							// The file sits in the logs folder under the startup path and is
							// deleted first because the loop below only appends; without the
							// delete, text from earlier tests would remain. If report is still
							// null after CheckMark, reading report.Length throws and notepad is
							// not opened.
							string logTextTmp = Application.StartupPath + "\\logs\\crpt_test.log";
							if (File.Exists(logTextTmp))
							{
								File.Delete(logTextTmp);
							}
							checked
							{
								for (int i = 0; i <= report.Length - 1; i++)
								{
									// Each report entry is followed by CR LF twice, so a blank
									// line separates entries.
									File.AppendAllText(logTextTmp, report[i] + "\r\n\r\n");
								}
								// With Wait false, Shell starts notepad and returns at once
								// without waiting for it to close.
								Interaction.Shell("notepad " + logTextTmp, AppWinStyle.NormalFocus, false, -1);
							}
						}
						m.Log.Iend(routine, false);
					}
				}
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				m.Log.E(routine, Information.Err(), false);
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Rebuilds the quick-key page: the group combo, the command combo with a leading "-"
		/// entry, the editor fields for key 0 of group 0 and the grid for the selected group. It is
		/// also called by KeysDefault and KeysSave to refresh the page.
		/// </summary>
		private void KeysLoad()
		{
			string routine = "frmOptions.KeysLoad";
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					m.Log.Istart(routine, false);
					this.KeysTxtName.Text = "";
					this.KeysTxtCommand.Text = "";
					// The flag is held while the combos are filled and selected, so their
					// SelectedIndexChanged handlers only clear KeysTxtName and KeysTxtCommand
					// instead of reloading the grid or copying a command.
					this.changeProgram = true;
					this.KeysCmbGroup.Items.Clear();
					// An empty ArrGroup leaves the combo empty, and SelectedIndex = 0 below then
					// throws, skipping the rest of the load.
					for (int i = 0; i <= m.QKeys.ArrGroup.Length - 1; i++)
					{
						this.KeysCmbGroup.Items.Add(m.QKeys.ArrGroup[i].Name);
					}
					this.KeysCmbGroup.SelectedIndex = 0;
					this.KeysCmbCommand.Items.Clear();
					// The "-" entry at index 0 shifts every command by one: combo index k stands
					// for commandsMenu[k - 1].
					this.KeysCmbCommand.Items.Add("-");
					m.QKeys.stCommand[] commandsMenu = m.QKeys.GetCommandsMenu();
					for (int j = 0; j <= commandsMenu.Length - 1; j++)
					{
						// CR LF pairs in a command name become spaces so each name fits on one
						// combo line.
						this.KeysCmbCommand.Items.Add(commandsMenu[j].Name.Replace("\r\n", " "));
					}
					this.KeysCmbCommand.SelectedIndex = 0;
					this.changeProgram = false;
					// The editor fields are filled only after both combos are set, because setting
					// them made the handlers clear these text boxes.
					m.QKeys.stKey keyByInd = m.QKeys.GetKeyByInd(0, 0);
					this.KeysTxtName.Text = keyByInd.Name;
					this.KeysTxtCommand.Text = keyByInd.CommandValue;
					this.KeysTxtName.BackColor = keyByInd.ColorBack;
					this.KeysTxtName.ForeColor = keyByInd.ColorText;
					DataGridView dataGrid = this.KeysDataGrid;
					// The group index is cast to byte under checked; with group 0 just selected it
					// is 0.
					m.QKeys.OptLoadDataGrid(ref dataGrid, (byte)this.KeysCmbGroup.SelectedIndex);
					this.KeysDataGrid = dataGrid;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E(routine, Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Calls m.QKeys.LoadKeysDefault and then KeysLoad to show the result; KeysLoad lowers
		/// changeProgram itself, and the flag is lowered here again afterwards.
		/// </summary>
		private bool KeysDefault()
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				string routine = "frmOptions.KeysDefault";
				m.Log.Istart(routine, false);
				this.changeProgram = true;
				m.QKeys.LoadKeysDefault();
				this.KeysLoad();
				this.changeProgram = false;
				m.Log.Iend(routine, false);
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				m.Log.E("frmOptions.KeysDefault", Information.Err(), false);
				ProjectData.ClearProjectError();
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Stores the editor fields into the key at the grid's current row of the selected group,
		/// then FileSave, FileRead(false) and KeysLoad. The reload selects group 0 and key 0 again,
		/// so the user's place is not kept. With no current row, CurrentRow is null, the call
		/// throws and nothing is stored.
		/// </summary>
		private void KeysSave()
		{
			string routine = "frmOptions.KeysSave";
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					m.Log.Istart(routine, false);
					// SelectedIndex -1 would overflow the checked byte cast and end the save
					// before OptSetKey.
					byte iGroup = (byte)this.KeysCmbGroup.SelectedIndex;
					int num = this.KeysDataGrid.CurrentRow.Index;
					m.QKeys.OptSetKey(iGroup, num, this.KeysTxtName.Text, this.KeysTxtCommand.Text, this.KeysTxtName.BackColor, this.KeysTxtName.ForeColor);
					m.QKeys.FileSave();
					m.QKeys.FileRead(false);
					this.KeysLoad();
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.KeysSave", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void KeysCmbGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.KeysRBtnMenu.CheckedChanged";
					m.Log.Istart(routine, false);
					// While changeProgram is set, only the two editor text boxes are cleared and
					// the grid is left alone, since KeysLoad fills the grid itself at its end. On
					// a user pick the grid is reloaded for the new group, but the editor fields
					// keep the last key shown.
					if (this.changeProgram)
					{
						this.KeysTxtName.Text = "";
						this.KeysTxtCommand.Text = "";
					}
					else
					{
						DataGridView dataGrid = this.KeysDataGrid;
						m.QKeys.OptLoadDataGrid(ref dataGrid, (byte)this.KeysCmbGroup.SelectedIndex);
						this.KeysDataGrid = dataGrid;
					}
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.KeysRBtnMenu.CheckedChanged", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Shows the key under the grid's current row in the editor.
		/// </summary>
		private void KeysDataGrid_Click(object sender, EventArgs e)
		{
			checked
			{
				string routine = string.Empty;
				ProjectData.ClearProjectError();
				try
				{
					routine = "frmOptions.KeysDataGrid.Click";
					m.Log.Istart(routine, false);
					int selectedIndex = this.KeysCmbGroup.SelectedIndex;
					int index = this.KeysDataGrid.CurrentRow.Index;
					m.QKeys.stKey keyByInd = m.QKeys.GetKeyByInd((byte)selectedIndex, index);
					// The command combo is reset to "-" while the flag is up, so its handler
					// clears the text boxes before they are filled below; doing the fill first
					// would leave them empty.
					this.changeProgram = true;
					this.KeysCmbCommand.SelectedIndex = 0;
					this.KeysTxtName.Text = keyByInd.Name;
					this.KeysTxtCommand.Text = keyByInd.CommandValue;
					this.KeysTxtName.BackColor = keyByInd.ColorBack;
					this.KeysTxtName.ForeColor = keyByInd.ColorText;
					this.changeProgram = false;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E(routine, Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Same steps as KeysDataGrid_Click, so moving between rows with the keyboard updates the
		/// editor when the key is released.
		/// </summary>
		private void KeysDataGrid_KeyUp(object sender, KeyEventArgs e)
		{
			checked
			{
				string routine = string.Empty;
				ProjectData.ClearProjectError();
				try
				{
					routine = "frmOptions.KeysDataGrid.KeyUp";
					m.Log.Istart(routine, false);
					int selectedIndex = this.KeysCmbGroup.SelectedIndex;
					int index = this.KeysDataGrid.CurrentRow.Index;
					m.QKeys.stKey keyByInd = m.QKeys.GetKeyByInd((byte)selectedIndex, index);
					this.changeProgram = true;
					this.KeysCmbCommand.SelectedIndex = 0;
					this.KeysTxtName.Text = keyByInd.Name;
					this.KeysTxtCommand.Text = keyByInd.CommandValue;
					this.KeysTxtName.BackColor = keyByInd.ColorBack;
					this.KeysTxtName.ForeColor = keyByInd.ColorText;
					this.changeProgram = false;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E(routine, Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Runs after each row is painted and lets m.QKeys.OptDataGridSetRowColor style that row
		/// from the key at the same index of the selected group. It runs for every painted row on
		/// every repaint, so each paint also adds Istart and Iend log calls.
		/// </summary>
		private void KeysDataGrid_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			string routine = "frmOptions.KeysDataGrid.RowPostPaint";
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					m.Log.Istart(routine, false);
					byte selectedIndex = (byte)this.KeysCmbGroup.SelectedIndex;
					int rowIndex = e.RowIndex;
					DataGridViewRow row = this.KeysDataGrid.Rows[e.RowIndex];
					m.QKeys.OptDataGridSetRowColor(selectedIndex, rowIndex, ref row);
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E(routine, Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void KeysCmbCommand_SelectedIndexChanged(object sender, EventArgs e)
		{
			string routine = string.Empty;
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					routine = "frmOptions.KeysSave";
					m.Log.Istart(routine, false);
					// With changeProgram set, only clears the editor text boxes.
					if (this.changeProgram)
					{
						this.KeysTxtName.Text = "";
						this.KeysTxtCommand.Text = "";
					}
					else
					{
						// Index 0 is the "-" entry: it clears the description and leaves
						// KeysTxtCommand as it is.
						if (this.KeysCmbCommand.SelectedIndex == 0)
						{
							this.KeysLblCommandDesc.Text = "";
						}
						else
						{
							// Index k copies command k - 1, so index 3 gives commandsMenu[2]. This
							// relies on GetCommandsMenu returning the same order as when KeysLoad
							// filled the combo.
							m.QKeys.stCommand[] commandsMenu = m.QKeys.GetCommandsMenu();
							this.KeysTxtCommand.Text = commandsMenu[this.KeysCmbCommand.SelectedIndex - 1].Command;
							this.KeysLblCommandDesc.Text = commandsMenu[this.KeysCmbCommand.SelectedIndex - 1].Desc;
						}
					}
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E(routine, Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void KeysTxtName_GotFocus(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.KeysTxtName.GotFocus";
					m.Log.Istart(routine, false);
					// Passed through a local and written back because a property cannot be passed
					// by ref.
					TextBox textBox = this.KeysTxtName;
					m.Keyboard.SetActElement(ref textBox, "", false, true);
					this.KeysTxtName = textBox;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.KeysTxtName.GotFocus", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		private void KeysTxtCommand_GotFocus(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.KeysTxtCommand.GotFocus";
					m.Log.Istart(routine, false);
					TextBox textBox = this.KeysTxtCommand;
					m.Keyboard.SetActElement(ref textBox, "", false, true);
					this.KeysTxtCommand = textBox;
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.KeysTxtCommand.GotFocus", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Picks the key's background colour. It lands only on KeysTxtName.BackColor, where
		/// KeysSave reads it; Cancel leaves the colour unchanged.
		/// </summary>
		private void KeysBtnColorBack_Click(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.KeysBtnColorBack.Click";
					m.Log.Istart(routine, false);
					ColorDialog colorDialog = new ColorDialog();
					// AllowFullOpen false keeps the custom-colour part of the dialog from being
					// opened.
					colorDialog.AllowFullOpen = false;
					colorDialog.ShowHelp = true;
					colorDialog.Color = this.KeysTxtName.BackColor;
					if (colorDialog.ShowDialog() == DialogResult.OK)
					{
						this.KeysTxtName.BackColor = colorDialog.Color;
					}
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.KeysBtnColorBack.Click", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Same as KeysBtnColorBack_Click, but for the text colour kept in KeysTxtName.ForeColor.
		/// </summary>
		private void KeysBtnColorText_Click(object sender, EventArgs e)
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.KeysBtnColorText.Click";
					m.Log.Istart(routine, false);
					ColorDialog colorDialog = new ColorDialog();
					colorDialog.AllowFullOpen = false;
					colorDialog.ShowHelp = true;
					colorDialog.Color = this.KeysTxtName.ForeColor;
					if (colorDialog.ShowDialog() == DialogResult.OK)
					{
						this.KeysTxtName.ForeColor = colorDialog.Color;
					}
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.KeysBtnColorText.Click", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Copies Horizont, Vertical and Template into the controls, then picks a goods record into
		/// strGoods before calling PrintPriceTagsShow.
		/// </summary>
		private void PrintPriceTagsLoad()
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.PrintPriceTagsLoad";
					m.Log.Istart(routine, false);
					this.PrintPriceTagsNudHorizont.Value = Conversions.ToDecimal(m.PriceTags.Setting.Horizont);
					this.PrintPriceTagsNudVertical.Value = Conversions.ToDecimal(m.PriceTags.Setting.Vertical);
					this.PrintPriceTagsTxtTemplate.Text = m.PriceTags.Setting.Template;
					this.strGoods = m.Goods.SearchAnyOne();
					this.PrintPriceTagsShow();
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.PrintPriceTagsLoad", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Sets 9 and 3 in the spinners and the template from GetTemplateDefault, without storing
		/// them and without calling PrintPriceTagsShow.
		/// </summary>
		private bool PrintPriceTagsDefault()
		{
			ProjectData.ClearProjectError();
			checked
			{
				bool result;
				try
				{
					string routine = "frmOptions.PrintPriceTagsDefault";
					m.Log.Istart(routine, false);
					this.changeProgram = true;
					this.PrintPriceTagsNudHorizont.Value = new decimal(9L);
					this.PrintPriceTagsNudVertical.Value = new decimal(3L);
					this.PrintPriceTagsTxtTemplate.Text = m.PriceTags.GetTemplateDefault();
					this.changeProgram = false;
					m.Log.Iend(routine, false);
					result = true;
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.PrintPriceTagsDefault", Information.Err(), false);
					ProjectData.ClearProjectError();
					result = false;
				}
				return result;
			}
		}

		/// <summary>
		/// Writes the three values, saves, then re-reads with FileRead before calling
		/// PrintPriceTagsShow with the same strGoods.
		/// </summary>
		private void PrintPriceTagsSave()
		{
			ProjectData.ClearProjectError();
			checked
			{
				try
				{
					string routine = "frmOptions.PrintPriceTagsSave";
					m.Log.Istart(routine, false);
					m.PriceTags.Setting.Horizont = Convert.ToInt32(this.PrintPriceTagsNudHorizont.Value);
					m.PriceTags.Setting.Vertical = Convert.ToInt32(this.PrintPriceTagsNudVertical.Value);
					m.PriceTags.Setting.Template = this.PrintPriceTagsTxtTemplate.Text;
					m.PriceTags.FileSave(false);
					m.PriceTags.FileRead();
					this.PrintPriceTagsShow();
					m.Log.Iend(routine, false);
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					m.Log.E("frmOptions.PrintPriceTagsSave", Information.Err(), false);
					ProjectData.ClearProjectError();
				}
			}
		}

		/// <summary>
		/// Only replaces the text box; the template is stored when PrintPriceTagsSave runs. There
		/// is no try/catch here, so an exception from GetTemplateDefault leaves the handler.
		/// </summary>
		private void PrintPriceTagsBtnTemplateDefault_Click(object sender, EventArgs e)
		{
			this.PrintPriceTagsTxtTemplate.Text = m.PriceTags.GetTemplateDefault();
		}

		/// <summary>
		/// Picks a record again with SearchAnyOne on each click before redrawing.
		/// </summary>
		private void PrintPriceTagsBtnShow_Click(object sender, EventArgs e)
		{
			this.strGoods = m.Goods.SearchAnyOne();
			this.PrintPriceTagsShow();
		}

		/// <summary>
		/// Control properties used by the page methods; several are passed by ref through a local
		/// and assigned back.
		/// </summary>
		internal virtual NumericUpDown AlcoholNudSaleAllowS { get; set; }

		internal virtual NumericUpDown AlcoholNudSaleAllowPo { get; set; }

		internal virtual CheckBox CrptChkTapKegBeer { get; set; }

		internal virtual DataGridView KeysDataGrid { get; set; }

		internal virtual TextBox KeysTxtName { get; set; }

		internal virtual TextBox KeysTxtCommand { get; set; }

		internal virtual ComboBox KeysCmbCommand { get; set; }

		internal virtual TextBox KeysLblCommandDesc { get; set; }

		internal virtual NumericUpDown PrintPriceTagsNudHorizont { get; set; }

		internal virtual TextBox PrintPriceTagsTxtTemplate { get; set; }

		internal virtual NumericUpDown PrintPriceTagsNudVertical { get; set; }

		internal virtual TextBox CrptCheckMarkTokenTxt { get; set; }

		internal virtual ComboBox CrptCheckMarkModeCmb { get; set; }

		internal virtual Button KeysBtnColorBack { get; set; }

		internal virtual ComboBox KeysCmbGroup { get; set; }

		internal virtual Button KeysBtnColorText { get; set; }

		internal virtual Button CrptBtnCheckConnect { get; set; }

		/// <summary>
		/// True while code itself sets control values, in the Default methods, KeysLoad and the
		/// grid handlers; the combo SelectedIndexChanged handlers read it to skip their user-pick
		/// logic.
		/// </summary>
		private bool changeProgram;

		/// <summary>
		/// Goods record set by m.Goods.SearchAnyOne in PrintPriceTagsLoad and
		/// PrintPriceTagsBtnShow_Click just before each PrintPriceTagsShow call.
		/// </summary>
		private m.Goods.stGoods strGoods;
	}
}
