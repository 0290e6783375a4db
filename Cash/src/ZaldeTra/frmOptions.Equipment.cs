/*
 * Loads, resets and saves the equipment pages of the options form, moving values between form
 * controls and shared state held under m: the two register entries in m.Equipment.KKT.Arr,
 * m.Kassa.Setting and m.Equipment.Scales.Online.strData. Most register handlers pick their array
 * entry from KktRBtn2.Checked, so the radio buttons decide which entry the controls show and edit.
 * The changeProgram flag is raised around programmatic changes so that
 * cmbKKTType_SelectedIndexChanged can tell them apart from user edits. Each routine logs through
 * m.Log on entry and on success, and catches every exception instead of letting it propagate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ZaldeTra
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
		#region Code
		/// <summary>
		/// Refreshes the register controls from the selected entry. The index
		/// Convert.ToInt32(KktRBtn2.Checked) is 0 while the first button is active and 1 while the
		/// second is. For example, checking KktRBtn2 makes every Arr[...] below read Arr[1].
		/// </summary>
		private void KktRBtn1_CheckedChanged(object sender, EventArgs e)
		{
			string procName = null;

			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();

			try
			{
				procName = "frmOptions.KktRBtn1.CheckedChanged";
				m.Log.I(procName);
				
				// AndObject combines IsLimit() with the second button's state through late
				// binding. Only when both are true is the switch to the second entry refused: the
				// limits are shown and the first button is re-checked.
				if (Conversions.ToBoolean(Operators.AndObject(m.Kassa.Registration.IsLimit(), KktRBtn2.Checked)))
				{
					// запрещается изменение
					m.Kassa.Registration.ShowLimits();
					KktRBtn1.Checked = true;
				}
				
				// The refresh runs only once KktCmbType holds items. With an empty list, assigning
				// its SelectedIndex below would throw.
				if (KktCmbType.Items.Count > 0)
				{
					// удаляем все отметки СНО
					KktCmbSNO.Items.Clear();
					
					// наименование
					KktTxtName.Text = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].Name;
					
					// A stored LU outside the NumericUpDown's Minimum/Maximum throws here. The
					// catch block logs it and the remaining controls keep their old values.
					nudKKTShtrihLU.Value = Convert.ToDecimal(m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].LU);
					
					// загружаем список СНО
					var tmpLocal0 = m.Kassa.SNO.GetArrNames();
					// SNOall is a string of 1-based digits. A name at array index i is listed when
					// the text of i+1 occurs in it, so "13" lists the names at indices 0 and 2.
					// SNOdefault below indexes the full name array, not the filtered list.
					int tmp0_0 = 0;
					var tmp0_1 = (Convert.ToInt32(tmpLocal0.Length) - 1);
					var tmp0_2 = tmp0_0;
					for (; tmp0_2 <= tmp0_1; tmp0_2 += 1)
					{
						if (Strings.InStr(m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].SNOall, Convert.ToString(tmp0_2 + 1), CompareMethod.Binary) > 0)
							KktCmbSNO.Items.Add((object)tmpLocal0[tmp0_2]);
					}
					
					// выбранное
					KktCmbSNO.Text = tmpLocal0[m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].SNOdefault];
					
					// ФФД
					KktCmbFFD.SelectedIndex = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].FFD;
					
					// тип ККТ
					changeProgram = true;
					// Assigning SelectedIndex raises cmbKKTType_SelectedIndexChanged. With
					// changeProgram true, that handler does not overwrite the FFD index just
					// loaded from the entry.
					KktCmbType.SelectedIndex = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].Type;
					// The flag is lowered right away so that later user changes of the type are
					// treated as edits again.
					changeProgram = false;
					
					// Атол 4х наименование налоговой службы
					lblKKTShtrihLU.Enabled = KktCmbType.SelectedIndex == 3; //Shtrih
					nudKKTShtrihLU.Enabled = KktCmbType.SelectedIndex == 3;
					
					// печать чека готового драйвера
					KktChkPrintCheck.Enabled = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].Type == 1;
					KktChkPrintCheck.Checked = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].PrintCopyCheck;
					
					// Драйвер ККМ встроенный в скрипт
					nudKKTTxtLength.Enabled = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].Type > 1;
					// The same range rule as for LU applies: an out-of-range TxtLength throws and
					// is logged.
					nudKKTTxtLength.Value = m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].TxtLength;
				}
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				// SetProjectError fills the VB Err object so that m.Log.E can read it through
				// Err(). Clearing it afterwards leaves no stale error for the next routine. The
				// exception is not rethrown, and the same pattern closes every routine below.
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Derives the entry's AutoNumber flag, which is true only when the type index is above 1
		/// and the FFD index is 0. Type 2 with FFD 0 gives true, while type 1 with any FFD gives
		/// false. Setting the FFD index in code also raises this handler.
		/// </summary>
		private void cmbKKTffd_SelectedIndexChanged(object sender, EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			string procName = null;
			try
			{
				procName = "frmOptions.cmbKKTffd.SelectedIndexChanged";
				m.Log.Istart(procName);
				// ФФД 1.05
				if (KktCmbType.SelectedIndex > 1)
					m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].AutoNumber = KktCmbFFD.SelectedIndex == 0;
				else
					m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].AutoNumber = false;

				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			
		}
		
		private void chkKKTprintCheck_CheckedChanged(object sender, EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.chkKKTprintCheck.CheckedChanged";
				m.Log.Istart(procName);
				
				// Only turning the box on is checked; unchecking it needs no validation.
				if (KktChkPrintCheck.Checked)
				{
					//ККТ 1 может быть только v2
					if (m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(!(KktRBtn2.Checked))) + 0].Type < 2)
					{
						// не настроен 2 ККТ или 1
						KktChkPrintCheck.Checked = false;
						Microsoft.VisualBasic.Interaction.MsgBox("Для печати чека опции нужно настроить подключение к онлайн-кассе", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "IM-Касса");
					}
					
				}
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Reacts to a type change by enforcing a type on the first entry, possibly forcing the FFD
		/// index, and showing or enabling controls by type index. Type index 4 is handled only by
		/// the driver button.
		/// </summary>
		private void cmbKKTType_SelectedIndexChanged(object sender, EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.cmbKKTType.SelectedIndexChanged";
				m.Log.Istart(procName);
				
				// The non-short-circuit & evaluates both sides. The first entry may not keep index
				// 0. Setting index 1 re-raises this handler synchronously, so the nested call
				// updates the controls before this call continues with index 1.
				if (KktRBtn1.Checked & KktCmbType.SelectedIndex == 0)
				{
					Microsoft.VisualBasic.Interaction.MsgBox("Для ККТ №1 необходимо выбрать тип кассы", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, "IM-Касса");
					KktCmbType.SelectedIndex = 1;
				}
				
				// Only a user-driven change to an index above 1 forces FFD index 2. That
				// assignment raises cmbKKTffd_SelectedIndexChanged, which sets AutoNumber to false
				// because the FFD index is no longer 0. For example, choosing type 3 gives FFD 2
				// and AutoNumber false.
				if (!changeProgram & KktCmbType.SelectedIndex > 1)
					// для ввода ККТ ставим ФФД 1.05
					KktCmbFFD.SelectedIndex = 2;
				
				// Index 0 shows none of these controls. Index 1 shows only the name. Index 2 and
				// above also show the driver button, the SNO and the FFD controls.
				KktBtnDriver.Visible = KktCmbType.SelectedIndex > 1;
				lblKKTname.Visible = KktCmbType.SelectedIndex > 0;
				KktTxtName.Visible = KktCmbType.SelectedIndex > 0;
				lblKKTsno.Visible = KktCmbType.SelectedIndex > 1;
				KktCmbSNO.Visible = KktCmbType.SelectedIndex > 1;
				lblKKTsnoAdd.Visible = KktCmbType.SelectedIndex > 1;
				lblKKTffd.Visible = KktCmbType.SelectedIndex > 1;
				KktCmbFFD.Visible = KktCmbType.SelectedIndex > 1;
				
				// Атол 4х наименование налоговой службы
				lblKKTShtrihLU.Enabled = KktCmbType.SelectedIndex == 3;
				nudKKTShtrihLU.Enabled = KktCmbType.SelectedIndex == 3;
				
				// печать чека готового драйвера
				KktChkPrintCheck.Enabled = KktCmbType.SelectedIndex == 1;
				
				// Драйвер ККМ включенный в скрипт
				nudKKTTxtLength.Enabled = KktCmbType.SelectedIndex > 1;

				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Opens the SNO selection panel with every name from GetArrNames listed. A name is
		/// pre-checked when its 1-based digit occurs in the entry's SNOall. btnKKTselectSNO_Click
		/// reads the checks back.
		/// </summary>
		private void lblKKTsnoAdd_Click(object sender, EventArgs e)
		{
			string procName = null;
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			try
			{
				procName = "frmOptions.lblKKTsnoAdd.Click";
				m.Log.Istart(procName);
				
				KktChkLstSelectSNO.Items.Clear();
				
				var tmpLocal1 = m.Kassa.SNO.GetArrNames();
				int tmp1_0 = 0;
				var tmp1_1 = (Convert.ToInt32(tmpLocal1.Length) - 1);
				var tmp1_2 = tmp1_0;
				for (; tmp1_2 <= tmp1_1; tmp1_2 += 1)
					KktChkLstSelectSNO.Items.Add((object) tmpLocal1[tmp1_2], Strings.InStr(m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].SNOall, Convert.ToString(tmp1_2 + 1), CompareMethod.Binary) > 0);
				
				KktPanelSNO.Visible = true;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Closes the selection panel and rebuilds both the entry's SNOall and KktCmbSNO from the
		/// checked items, in the order CheckedIndices returns them.
		/// </summary>
		private void btnKKTselectSNO_Click(object sender, EventArgs e)
		{
			string procName = null;
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			try
			{
				procName = "frmOptions.btnKKTselectSNO.Click";
				m.Log.Istart(procName);
				
				KktPanelSNO.Visible = false;
				
				KktCmbSNO.Items.Clear();
				
				// массив СНО
				var tmpLocal2 = m.Kassa.SNO.GetArrNames();
				
				// формируем список отмеченных
				m.Equipment.KKT.Arr[Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0].SNOall = "";
				
				// Each checked index i adds the text of i+1 to SNOall and the matching name to the
				// combo. For example, checked indices 0 and 2 give "13" and two combo entries.
				var tmp2 = KktChkLstSelectSNO.CheckedIndices.GetEnumerator();
				while(tmp2.MoveNext())
				{
					// Convert.ToByte throws for an index above 255, and the catch block logs it,
					// leaving SNOall partly rebuilt.
					var tmp2_0 = Convert.ToByte(tmp2.Current);
					var kktArr = m.Equipment.KKT.Arr;
					var kktIndex = (Convert.ToInt32(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))) + 0);
					kktArr[kktIndex].SNOall = kktArr[kktIndex].SNOall + Convert.ToString(tmp2_0 + 1);
					KktCmbSNO.Items.Add((object)tmpLocal2[tmp2_0]);
				}
				// Disposes the enumerator only if it implements IDisposable, mirroring what
				// foreach does.
				if (tmp2 is IDisposable)
					((IDisposable)tmp2).Dispose();
				// Selects the first SNO after a rebuild. When the list is empty, the selection is
				// left alone.
				if (KktCmbSNO.Items.Count > 0)
					KktCmbSNO.SelectedIndex = 0;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Opens the settings UI that matches the current type and FFD index. Index 2 uses one of
		/// two late-bound COM drivers, chosen by FFD 0 versus above 0. Index 3 uses a third COM
		/// driver. Index 4 opens a fixed local address with the system's default handler. Type
		/// indices 0 and 1 do nothing.
		/// </summary>
		private void btnKKTdriver_Click(object sender, EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			
			try
			{
				procName = "frmOptions.KktBtnDriver.Click";
				m.Log.Istart(procName);
				
				// CreateObject resolves the ProgID through COM and throws if it is not registered.
				// That error is logged by the catch block.
				if (KktCmbType.SelectedIndex == 2 & KktCmbFFD.SelectedIndex == 0)
				{
					// Атол 30
					var ktvDriver = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("AddIn.FprnM45", ""));

					// ShowProperties is invoked late-bound with no arguments, and its return value
					// is ignored.
					NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(ktvDriver), null, "ShowProperties", new object[]{}, null, null, null, true);
				}
				else if (KktCmbType.SelectedIndex == 2 & KktCmbFFD.SelectedIndex > 0)
				{
					// Атол v4
					var ktvDriver = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("AddIn.Fptr10", ""));
					
					// The driver's options for the current entry (0 or 1, passed as a byte) are
					// loaded into the new object before its settings UI is shown by the next call.
					m.Equipment.KKT.Atol10DriverLoadOpt(Convert.ToByte(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))), RuntimeHelpers.GetObjectValue(ktvDriver));
					m.Equipment.KKT.Atol10DriverShow(Convert.ToByte(Microsoft.VisualBasic.Conversion.Int(((Convert.ToInt32(KktRBtn2.Checked))))), RuntimeHelpers.GetObjectValue(ktvDriver));
				}
				else if (KktCmbType.SelectedIndex == 3)
				{
					// Штрих
					var ktvDriver = RuntimeHelpers.GetObjectValue(Interaction.CreateObject("AddIn.DrvFR", ""));
					
					NewLateBinding.LateCall(RuntimeHelpers.GetObjectValue(ktvDriver), null, "ShowProperties", new object[]{}, null, null, null, true);
				}
				else if (KktCmbType.SelectedIndex == 4)
				{
					// Встроенный py-skript
					System.Diagnostics.Process.Start("http://127.0.0.1:50010/");
				}
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			
		}
		
		/// <summary>
		/// Fills the scanner page from m.Kassa.Setting.
		/// </summary>
		private void EqScanerLoad()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			
			try
			{
				procName = "frmOptions.EqScanerLoad";
				m.Log.Istart(procName);
				
				// The speed list is filled only when it is empty, so reloading the page does not
				// duplicate entries.
				if (ScanerCmbComSpeed.Items.Count == 0)
				{
					var tmpVar0_1 = ScanerCmbComSpeed.Items;
					tmpVar0_1.Add("9600");
					tmpVar0_1.Add("19200");
					tmpVar0_1.Add("57600");
					tmpVar0_1.Add("115200");
				}
				
				ScanerChkUse.Checked = m.Kassa.Setting.scanUse;
				ScanerNudCom.Value = m.Kassa.Setting.scanPort;
				// The saved speed is applied as text rather than as an index, so it is matched
				// against the list by its string.
				ScanerCmbComSpeed.Text = m.Kassa.Setting.scanSpeed;
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Resets the scanner controls to their baseline with changeProgram raised. Returns true on
		/// success and false if any assignment throws.
		/// </summary>
		private bool EqScanerDefault()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			bool functionReturnValue = default;
			string procName = null;
			try
			{
				procName = "frmOptions.EqScanerDefault";
				m.Log.Istart(procName);
				
				changeProgram = true;
				ScanerChkUse.Checked = false;
				ScanerNudCom.Value = 1;
				// Index 0 needs the list filled by EqScanerLoad first. On an empty list this
				// throws, and the method returns false.
				ScanerCmbComSpeed.SelectedIndex = 0;
				changeProgram = false;
				
				m.Log.Iend(procName);
				
				functionReturnValue = true;
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Only assigns the in-memory fields of m.Kassa.Setting. Unlike EqScalesOnlineSave, it
		/// makes no file call.
		/// </summary>
		private void EqScanerSave()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.EqScanerSave";
				m.Log.Istart(procName);
				
				m.Kassa.Setting.scanUse = ScanerChkUse.Checked;
				// Convert.ToByte throws for a port above 255. At that point scanUse is already
				// written, scanSpeed is not, and the error is logged.
				m.Kassa.Setting.scanPort = Convert.ToByte(ScanerNudCom.Value);
				m.Kassa.Setting.scanSpeed = ScanerCmbComSpeed.Text;
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// On focus, the port box is passed to m.Keyboard.SetActElement.
		/// </summary>
		private void ScanerNudCom_GotFocus(object sender, EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.ScanerNudCom.GotFocus";
				m.Log.Istart(procName);

				// A ref argument needs a variable, so the control goes through a local. Whatever
				// reference SetActElement leaves in it is written back.
				NumericUpDown tmpLocal3 = ScanerNudCom;
				m.Keyboard.SetActElement(ref tmpLocal3, "1");
				ScanerNudCom = tmpLocal3;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Re-opens the scanner serial port owned by frmSys with the new port number, as a live
		/// test of the setting.
		/// </summary>
		private void nudScanCom_ValueChanged(object sender, System.EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.nudScanCom.ValueChanged";
				m.Log.Istart(procName);
				
				// The speed list is empty until EqScanerLoad runs, so changes made before loading
				// skip the test.
				if (ScanerCmbComSpeed.Items.Count > 0)
				{
					// The port is closed first, because SerialPort refuses a PortName change while
					// it is open.
					if (My.MyProject.Forms.frmSys.SerialPortScanner.IsOpen)
						My.MyProject.Forms.frmSys.SerialPortScanner.Close();
					My.MyProject.Forms.frmSys.SerialPortScanner.BaudRate = Convert.ToInt32(ScanerCmbComSpeed.Text);
					// A value of 3 with speed "19200" opens COM3 at 19200 baud. An empty or
					// non-numeric speed text makes Convert.ToInt32 throw, and the failure label is
					// shown.
					My.MyProject.Forms.frmSys.SerialPortScanner.PortName = "COM" + Convert.ToString(Convert.ToInt32(ScanerNudCom.Value));
					My.MyProject.Forms.frmSys.SerialPortScanner.Open();
					// A successful Open shows the success label and hides the failure label. The
					// catch block does the reverse.
					lblScanTest0.Visible = false;
					lblScanTest1.Visible = true;
				}
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				lblScanTest1.Visible = false;
				lblScanTest0.Visible = true;
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Fills the online-scales page from m.Equipment.Scales.Online.strData.
		/// </summary>
		private void EqScalesOnlineLoad()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			
			try
			{
				procName = "frmOptions.EqScalesOnlineLoad";
				m.Log.Istart(procName);
				
				// ComboBoxLoadModels fills the model list through a ref parameter. The local is
				// written back in the same way as in the focus handlers.
				ComboBox tmpLocal4 = ScalesOnlineCmbModels;
				m.Equipment.Scales.Online.ComboBoxLoadModels(ref tmpLocal4);
				ScalesOnlineCmbModels = tmpLocal4;
				
				ScalesOnlineChkUse.Checked =m.Equipment.Scales.Online.strData.Active;
				// The model index is applied only after the list is filled. An index outside the
				// list throws and is logged, skipping the port value.
				ScalesOnlineCmbModels.SelectedIndex = m.Equipment.Scales.Online.strData.Model;
				ScalesOnlineNudCom.Value = m.Equipment.Scales.Online.strData.ComPort;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Resets the scales controls with changeProgram raised. Returns true on success and false
		/// if, for example, the model list is empty and index 0 throws.
		/// </summary>
		private bool EqScalesOnlineDefault()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			bool functionReturnValue = default;
			
			string procName = null;
			try
			{
				procName = "frmOptions.EqScalesOnlineDefault";
				m.Log.Istart(procName);
				
				changeProgram = true;
				ScalesOnlineChkUse.Checked = false;
				ScalesOnlineCmbModels.SelectedIndex = 0;
				ScalesOnlineNudCom.Value = 1;
				changeProgram = false;
				
				m.Log.Iend(procName);
				functionReturnValue = true;
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Copies the controls into strData and then persists them with FileCfgSave.
		/// </summary>
		private void EqScalesOnlineSave()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.EqScalesOnlineSave";
				m.Log.Istart(procName);
				
				m.Equipment.Scales.Online.strData.Active = ScalesOnlineChkUse.Checked;
				m.Equipment.Scales.Online.strData.Model = ScalesOnlineCmbModels.SelectedIndex;
				// A port above 255 throws here, so FileCfgSave is skipped, while Active and Model
				// are already changed in memory.
				m.Equipment.Scales.Online.strData.ComPort = Convert.ToByte(ScalesOnlineNudCom.Value);
				// FileCfgSave runs last so that the file receives all three updated fields.
				m.Equipment.Scales.Online.FileCfgSave();
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Same focus handling as ScanerNudCom_GotFocus, for the scales port box.
		/// </summary>
		private void ScalesOnlineNudCom_GotFocus(object sender, EventArgs e)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.ScalesOnlineNudCom.GotFocus";
				m.Log.Istart(procName);


				NumericUpDown tmpLocal5 = ScalesOnlineNudCom;
				m.Keyboard.SetActElement(ref tmpLocal5, "1");
				ScalesOnlineNudCom = tmpLocal5;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Shows the two DP flags from m.Kassa.Setting.
		/// </summary>
		private void EqDPLoad()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			
			try
			{
				procName = "frmOptions.EqDPLoad";
				m.Log.Istart(procName);
				
				// настраиватели оборудования
				
				DpChkUse.Checked = m.Kassa.Setting.dpUse;
				DpChkDebug.Checked = m.Kassa.Setting.dpDebug;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Clears both DP flags with changeProgram raised. Returns true on success and false if an
		/// exception is caught.
		/// </summary>
		private bool EqDPDefault()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			bool functionReturnValue = default;
			string procName = null;
			try
			{
				procName = "frmOptions.EqDPDefault";
				m.Log.Istart(procName);
				
				changeProgram = true;
				DpChkUse.Checked = false;
				DpChkDebug.Checked = false;
				changeProgram = false;
				
				m.Log.Iend(procName);
				
				functionReturnValue = true;
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// Copies both DP flags into m.Kassa.Setting in memory only.
		/// </summary>
		private void EqDPSave()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.EqDPSave";
				m.Log.Istart(procName);
				
				m.Kassa.Setting.dpUse = DpChkUse.Checked;
				m.Kassa.Setting.dpDebug = DpChkDebug.Checked;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			
		}
		
		/// <summary>
		/// Shows the acquiring flag and type from m.Kassa.Setting.
		/// </summary>
		private void EqAcqLoad()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			
			try
			{
				procName = "frmOptions.EqAcqLoad";
				m.Log.Istart(procName);
				
				// эквайринг
				AcqChkUse.Checked = m.Kassa.Setting.EqAcqUse;
				// The two type entries are appended to whatever the list already holds.
				AcqCmbType.Items.Add("Сбербанк");
				AcqCmbType.Items.Add("Драйвер Arcus2");
				
				// The stored type is applied as a list index after the entries exist. A value with
				// no matching entry throws and is logged.
				AcqCmbType.SelectedIndex = m.Kassa.Setting.EqAcqType;
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Resets the acquiring controls with changeProgram raised. Returns true on success and
		/// false if an exception is caught.
		/// </summary>
		private bool EqAcqDefault()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			bool functionReturnValue = default;
			string procName = null;
			
			try
			{
				procName = "frmOptions.EqAcqDefault";
				m.Log.Istart(procName);
				
				changeProgram = true;
				AcqChkUse.Checked = false;
				AcqCmbType.SelectedIndex = 0;
				changeProgram = false;
				m.Log.Iend(procName);
				
				functionReturnValue = true;
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return functionReturnValue;
		}
		
		private void EqAcqSave()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			try
			{
				procName = "frmOptions.EqAcqSave";
				m.Log.Istart(procName);
				
				m.Kassa.Setting.EqAcqUse = AcqChkUse.Checked;
				// SelectedIndex is -1 when nothing is selected, and Convert.ToByte(-1) throws. In
				// that case EqAcqType keeps its old value while EqAcqUse is already written.
				m.Kassa.Setting.EqAcqType = Convert.ToByte(AcqCmbType.SelectedIndex);
				
				m.Log.Iend(procName);
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		/// <summary>
		/// Hides both discount panels and refills the scheme type, rule target and rule action
		/// lists, selecting the first entry in each.
		/// </summary>
		private void DiscountLoad()
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			
			string procName = null;
			
			try
			{
				procName = "frmOptions.DiscountLoad";
				m.Log.Istart(procName);
				
				// схема
				DiscSchemePanel.Visible = false;
				DiscSchemeRulePanel.Visible = false;
				
				// тип схемы
				DiscSchemeCmbType.Items.Clear();
				DiscSchemeCmbType.Items.Add("Скидочная карта (%)");
				DiscSchemeCmbType.SelectedIndex = 0;
				
				// задачи
				DiscSchemeRuleCmbFor.Items.Clear();
				DiscSchemeRuleCmbFor.Items.Add("Чек");
				DiscSchemeRuleCmbFor.Items.Add("Позицию");
				DiscSchemeRuleCmbFor.SelectedIndex = 0;
				
				// действия
				DiscSchemeRuleCmbAction.Items.Clear();
				DiscSchemeRuleCmbAction.Items.Add("Не применять");
				DiscSchemeRuleCmbAction.Items.Add("Применять");
				
				DiscSchemeRuleCmbAction.SelectedIndex = 0;
				
				m.Log.Iend(procName);
				
			}
			catch (Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				
				m.Log.E(procName, Microsoft.VisualBasic.Information.Err());
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		#endregion
	}
}
