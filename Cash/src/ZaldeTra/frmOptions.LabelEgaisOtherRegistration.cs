/*
 * Handles part of the options form: label print settings with a live preview, EGAIS settings, an
 * editable key/value grid of advanced settings, and a numbered registration workflow. The label
 * handlers run PrintLabelSave and then rebuild the preview picture, but only while LabelManualEdit
 * is set. The EGAIS and "Other" sections copy values between controls and m.Kassa objects. For
 * registration, RegistrationLoad picks a starting stage from stored data, and RegistrationStageSet
 * stores it in RegStages and configures the controls for it; some stages start background threads
 * or modal dialogs. RegistrationSave reads RegStages to decide the next stage when the user saves,
 * so every step passes through RegStages.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZaldeTra
{
    public partial class frmOptions : System.Windows.Forms.Form
    {
        #region LabelSettings

        /// <summary>
        /// The control is copied to a local, passed by ref to SetActElement and written back, so
        /// any reference the callee assigns reaches the field. The same copy-call-assign pattern is
        /// used by every GotFocus handler and grid load in this file.
        /// </summary>
        private void PrintLabelNudHeight_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // The procedure name is passed both to Istart here and to Iend at the end of the
                // try block.
                string msCurrProc = "frmOptions.PrintLabelNudHeight.GotFocus";
                m.Log.Istart(msCurrProc);

                NumericUpDown nud = PrintLabelNudHeight;
                m.Keyboard.SetActElement(ref nud, "1");
                PrintLabelNudHeight = nud;

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                // The catch only passes a fixed procedure name and Information.Err() to m.Log.E,
                // so a failure here never leaves this handler.
                m.Log.E("frmOptions.PrintLabelNudHeight.GotFocus", Information.Err());
            }
        }

        /// <summary>
        /// Does nothing while LabelManualEdit is false. Otherwise PrintLabelSave runs first, and
        /// only then is the preview rebuilt from strGoods.
        /// </summary>
        private void PrintlLabelNudHeight_ValueChanged(object sender, EventArgs e)
        {
            if (LabelManualEdit)
            {
                PrintLabelSave();
                m.Goods.stGoods gr = this.strGoods;
                PictureBox PrintLabelPicBox = this.PrintLabelPicBox;
                // The current preview image is cast to Bitmap. Null casts through unchanged, but
                // any other Image subtype throws, and this handler has no try/catch.
                Bitmap img = (Bitmap)PrintLabelPicBox.Image;
                // img is passed by ref so GetPicture can draw into it or replace it. The result is
                // then put back into the picture box.
                m.Labels.GetPicture(gr, ref img);
                PrintLabelPicBox.Image = (Image)img;
            }
        }

        /// <summary>
        /// Same copy-call-assign focus handling as the height box, with the same "1" argument.
        /// </summary>
        private void PrintLabelNudWidth_GotFocus(object sender, EventArgs e)
        {
            try
            {
                string msCurrProc = "frmOptions.PrintLabelNudWidth.GotFocus";
                m.Log.Istart(msCurrProc);

                NumericUpDown nud = PrintLabelNudWidth;
                m.Keyboard.SetActElement(ref nud, "1");
                PrintLabelNudWidth = nud;

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.PrintLabelNudWidth.GotFocus", Information.Err());
            }
        }

        /// <summary>
        /// Same save-then-redraw sequence as the height handler, guarded by the same
        /// LabelManualEdit check.
        /// </summary>
        private void PrintlLabelNudWidth_ValueChanged(object sender, EventArgs e)
        {
            if (LabelManualEdit)
            {
                PrintLabelSave();
                m.Goods.stGoods gr = this.strGoods;
                PictureBox PrintLabelPicBox = this.PrintLabelPicBox;
                Bitmap img = (Bitmap)PrintLabelPicBox.Image;
                m.Labels.GetPicture(gr, ref img);
                PrintLabelPicBox.Image = (Image)img;
            }
        }

        /// <summary>
        /// Toggling bold triggers the same save and preview rebuild, so the preview follows the
        /// checkbox immediately.
        /// </summary>
        private void PrintlLabelChkBold_CheckedChanged(object sender, EventArgs e)
        {
            if (LabelManualEdit)
            {
                PrintLabelSave();
                m.Goods.stGoods gr = this.strGoods;
                PictureBox PrintLabelPicBox = this.PrintLabelPicBox;
                Bitmap img = (Bitmap)PrintLabelPicBox.Image;
                m.Labels.GetPicture(gr, ref img);
                PrintLabelPicBox.Image = (Image)img;
            }
        }

        /// <summary>
        /// For text boxes SetActElement is called with an empty string, false and true, not the "1"
        /// used for the numeric boxes.
        /// </summary>
        private void PrintLabelTxtText_GotFocus(object sender, EventArgs e)
        {
            try
            {
                string msCurrProc = "frmOptions.PrintLabelTxtText.GotFocus";
                m.Log.Istart(msCurrProc);

                TextBox txt = PrintLabelTxtText;
                m.Keyboard.SetActElement(ref txt, "", false, true);
                PrintLabelTxtText = txt;

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.PrintLabelTxtText.GotFocus", Information.Err());
            }
        }

        /// <summary>
        /// Fires on every text change, so each keystroke saves and redraws the preview while
        /// LabelManualEdit is set.
        /// </summary>
        private void PrintlLabelTxtText_TextChanged(object sender, EventArgs e)
        {
            if (LabelManualEdit)
            {
                PrintLabelSave();
                m.Goods.stGoods gr = strGoods;
                PictureBox PrintLabelPicBox = this.PrintLabelPicBox;
                Bitmap img = (Bitmap)PrintLabelPicBox.Image;
                m.Labels.GetPicture(gr, ref img);
                PrintLabelPicBox.Image = (Image)img;
            }
        }

        #endregion
        #region ExtSysEgais
        /// <summary>
        /// Copies four EGAIS settings from m.Kassa.Setting into their controls. ExtSysEgaisSave
        /// writes the same four back in the same pairing.
        /// </summary>
        private void ExtSysEgaisLoad()
        {
            try
            {
                string msCurrProc = "frmOptions.ExtSysEgaisLoad";
                m.Log.Istart(msCurrProc);

                EgaisChkUse.Checked = m.Kassa.Setting.EgaisUse;
                EgaisTxtUTM.Text = m.Kassa.Setting.EgaisUTM;
                EgaisTxtFSRAR.Text = m.Kassa.Setting.EgaisFSRARID;
                EgaisTxtSerialKKM.Text = m.Kassa.Setting.EgaisKKTserial;

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.ExtSysEgaisLoad", Information.Err());
            }
        }

        private void ExtSysEgaisSave()
        {
            try
            {
                string msCurrProc = "frmOptions.ExtSysEgaisSave";
                m.Log.Istart(msCurrProc);

                // An exactly empty serial becomes "0" in the text box itself before it is stored,
                // so the setting is never empty. A value of only spaces is not replaced.
                if ((EgaisTxtSerialKKM.Text == "")) EgaisTxtSerialKKM.Text = "0";

                m.Kassa.Setting.EgaisUse = EgaisChkUse.Checked;
                m.Kassa.Setting.EgaisUTM = EgaisTxtUTM.Text;
                m.Kassa.Setting.EgaisFSRARID = EgaisTxtFSRAR.Text;
                m.Kassa.Setting.EgaisKKTserial = EgaisTxtSerialKKM.Text;

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.ExtSysEgaisSave", Information.Err());
            }
        }
        #endregion
        #region Other
        /// <summary>
        /// Fills the grid through Advanced.LoadDataGrid, then clears the value box and description
        /// so no row's data is shown until a row is clicked or navigated to.
        /// </summary>
        private void OtherLoad()
        {
            try
            {
                string msCurrProc = "frmOptions.OtherLoad";
                m.Log.Istart(msCurrProc);

                DataGridView grid = OtherDataGrid;
                m.Kassa.Advanced.LoadDataGrid(ref grid);
                OtherDataGrid = grid;

                OtherTxtValue.Text = "";
                OtherLblDesc.Text = "";

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.OtherLoad", Information.Err());
            }
        }

        /// <summary>
        /// Resets three advanced settings to fixed values and reloads the grid so it shows them.
        /// Returns true on success and false if an exception was caught. FileSave is not called
        /// here.
        /// </summary>
        private bool OtherDefault()
        {
            try
            {
                string msCurrProc = "frmOptions.OtherDefault";
                m.Log.Istart(msCurrProc);

                // changeProgram is true while the reset and grid reload run, and is set back to
                // false before returning true.
                changeProgram = true;

                m.Kassa.Advanced.Setting.CheckingMarksBeforePrintCheck = false;
                m.Kassa.Advanced.Setting.PathExchange = "";
                m.Kassa.Advanced.Setting.CashDgBackgroundColor = Color.Gray;

                DataGridView grid = OtherDataGrid;
                m.Kassa.Advanced.LoadDataGrid(ref grid);
                OtherDataGrid = grid;

                changeProgram = false;

                m.Log.Iend(msCurrProc);

                return true;
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.OtherDefault", Information.Err());
            }
            return false;
        }

        /// <summary>
        /// Saves the value box under the key of the current row, persists the file, then reloads
        /// the grid, which also clears the value box and description. If no row is current,
        /// CurrentRow is null, the exception is caught and logged, and nothing is saved.
        /// </summary>
        private void OtherSave()
        {
            try
            {
                string msCurrProc = "frmOptions.OtherSave";
                m.Log.Istart(msCurrProc);

                // Column 0 of the current row holds the setting's key. Its cell value is converted
                // to a string with Conversions.ToString before use.
                m.Kassa.Advanced.SetValue(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(OtherDataGrid.Rows[OtherDataGrid.CurrentRow.Index].Cells[0].Value), OtherTxtValue.Text);

                m.Kassa.Advanced.FileSave();
                OtherLoad();

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.OtherSave", Information.Err());
            }
        }

        /// <summary>
        /// Column 2 supplies the editable value and column 0 the key used to look up the
        /// description. This matches the column that OtherSave reads the key from.
        /// </summary>
        private void OtherDataGrid_Click(object sender, EventArgs e)
        {
            try
            {
                string msCurrProc = "frmOptions.OtherDataGrid.Click";
                m.Log.Istart(msCurrProc);

                OtherTxtValue.Text = Conversions.ToString(OtherDataGrid.Rows[OtherDataGrid.CurrentRow.Index].Cells[2].Value);
                OtherLblDesc.Text = m.Kassa.Advanced.GetDesc(Conversions.ToString(OtherDataGrid.Rows[OtherDataGrid.CurrentRow.Index].Cells[0].Value));

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.OtherDataGrid.Click", Information.Err());
            }
        }

        /// <summary>
        /// Repeats the click logic on key release, so moving between rows with the keyboard also
        /// refreshes the value and description.
        /// </summary>
        private void OtherDataGrid_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                string msCurrProc = "frmOptions.OtherDataGrid.KeyUp";
                m.Log.Istart(msCurrProc);

                OtherTxtValue.Text = Conversions.ToString(OtherDataGrid.Rows[OtherDataGrid.CurrentRow.Index].Cells[2].Value);
                OtherLblDesc.Text = m.Kassa.Advanced.GetDesc(Conversions.ToString(OtherDataGrid.Rows[OtherDataGrid.CurrentRow.Index].Cells[0].Value));

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.OtherDataGrid.KeyUp", Information.Err());
            }
        }

        /// <summary>
        /// Same focus handling as the label text box, with identical SetActElement arguments.
        /// </summary>
        private void OtherTxtValue_GotFocus(object sender, EventArgs e)
        {
            try
            {
                string msCurrProc = "frmOptions.OtherTxtValue.GotFocus";
                m.Log.Istart(msCurrProc);

                TextBox txt = OtherTxtValue;
                m.Keyboard.SetActElement(ref txt, "", false, true);
                OtherTxtValue = txt;

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.OtherTxtValue.GotFocus", Information.Err());
            }
        }
        #endregion

        /// <summary>
        /// Drives the registration workflow. Stage 1 asks for company requisites, 10–17 find or
        /// register the client and collect its key and email, 20–21 look up and save the activity
        /// point, 30–32 create a point, 40–43 choose an existing point and add a licence, and 100
        /// means registered. Stages that wait on the server start a thread and return at once;
        /// nothing here waits for it.
        /// </summary>
        private void RegistrationStageSet(byte stage)
        {
            string msCurrProc = "frmOptions.RegistrationStageSet";

            try
            {
                m.Log.Istart(msCurrProc);

                m.Log.D(msCurrProc, "stage: " + Conversions.ToString(stage));

                RegStages = stage;

                // The RegBtnLK button appears only at stage 100; the help button is shown at every
                // other stage.
                RegBtnLK.Visible = RegStages == 100;
                RegBtnHelp.Visible = RegStages != 100;

                // Every stage starts from hidden or disabled action controls, and each case
                // enables only what it needs. Stage 0 and any unlisted number leave everything
                // off.
                RegBtnAction.Visible = false;
                RegBtnAction.Text = "";
                RegHelpDesc = "";
                RegTxtClientKey.Enabled = false;
                RegTxtEmail.Enabled = false;
                RegTxtPointName.Enabled = false;

                switch (RegStages)
                {
                    // Requisites are missing. The action button is shown with a prompt to fill
                    // them in and then come back to registration.
                    case 1:
                        {
                            RegBtnAction.Visible = true;
                            RegBtnAction.Text = "Заполнить реквизиты";
                            RegHelpDesc = "Для регистрации необходимо заполнить реквизиты. Нажмите на кнопку \"" + RegBtnAction.Text + "\". Далее вернитесь в пункт \"Регистрация\".";
                            m.Sys.ShowMsgInf("Регистрация", RegHelpDesc);
                            break;
                        }
                    // The wait label is shown and Refresh forces a repaint before the thread
                    // starts, because this method runs on the UI thread. It returns without
                    // waiting for RegHttpClientExists.
                    case 10:
                        {
                            RegHelpDesc = "Поиск клиента с указанным ИНН. Ожидайте...";
                            m.Sys.ShowMsgInf("Регистрация", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpClientExists));
                            t1.Start();
                            break;
                        }
                    // The client-key box is enabled for pasting the key from the email. The action
                    // button offers to send the key again.
                    case 11:
                        {
                            RegTxtClientKey.Enabled = true;
                            RegTxtClientKey.Focus();
                            RegBtnAction.Visible = true;
                            RegBtnAction.Text = "Отправить ключ клиента на почту";
                            RegHelpDesc = "Скопируйте \"Ключ клиента\" из письма и нажмите кнопку \"" + btnSave.Text + "\". Для повторной отправки нажмите на кнопку \"" + RegBtnAction.Text + "\" (проверьте письмо в \"Спаме\" и отметьте его как \"Не спам\").";
                            m.Sys.ShowMsgInf("Ключ клиента", RegHelpDesc);
                            break;
                        }
                    // Starts RegHttpClientGet on a new thread after the same wait-label and
                    // repaint sequence used by stage 10.
                    case 12:
                        {
                            RegHelpDesc = "Запрос данных клиента. Ожидайте...";
                            m.Sys.ShowMsgInf("Ключ клиента", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpClientGet));
                            t1.Start();
                            break;
                        }
                    // Stage 13 is only a branch. An empty stored Email goes to stage 14 to ask for
                    // one, otherwise to stage 15. The nested call resets the controls again, and
                    // this call then finishes with its own Iend.
                    case 13:
                        {
                            if (m.Kassa.Registration.Info.Email.Length == 0)
                                RegistrationStageSet(14);
                            else
                                RegistrationStageSet(15);  // Регистрация
                            break;
                        }
                    // Enables only the email box. RegistrationSave validates the address at this
                    // stage.
                    case 14:
                        {
                            RegHelpDesc = "Укажите электронную почту и нажмите кнопку \"" + btnSave.Text + "\".";
                            m.Sys.ShowMsgInf("Ключ клиента", RegHelpDesc);
                            RegTxtEmail.Enabled = true;
                            RegTxtEmail.Focus();
                            break;
                        }
                    // The action button is labelled for registration. The help text says the
                    // client key will be sent to the email.
                    case 15:
                        {
                            RegBtnAction.Visible = true;
                            RegBtnAction.Text = "Зарегистрироваться";
                            RegHelpDesc = "Для регистрации и отправки ключа клиента на электронную почту нажмите на кнопку \"" + RegBtnAction.Text + "\".";
                            m.Sys.ShowMsgInf("Регистрация", RegHelpDesc);
                            break;
                        }
                    // Starts RegHttpClientRegistration on a background thread after showing the
                    // wait label.
                    case 16:
                        {
                            RegHelpDesc = "Регистрация нового клиента и отправка письма с \"Ключом клиента\". Ожидайте...";
                            m.Sys.ShowMsgInf("Регистрация", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpClientRegistration));
                            t1.Start();
                            break;
                        }
                    // The help text names the address currently in RegTxtEmail. The key box is
                    // enabled, and RegistrationSave handles stage 17 the same way as stage 11.
                    case 17:
                        {
                            RegHelpDesc = "Ключ клиента отправлен на электронную почту \"" + RegTxtEmail.Text + "\". Скопируйте \"Ключ клиента\" из письма и нажмите \"" + btnSave.Text + "\".";
                            m.Sys.ShowMsgInf("Регистрация", RegHelpDesc);
                            RegTxtClientKey.Enabled = true;
                            RegTxtClientKey.Focus();
                            break;
                        }
                    // Starts RegHttpGetPointByPcGUID on a background thread to request the
                    // client's activity-point information.
                    case 20:
                        {
                            RegHelpDesc = "Запрос информации места деятельности клиента. Ожидайте...";
                            m.Sys.ShowMsgInf("Регистрация места деятельности...", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpGetPointByPcGUID));
                            t1.Start();
                            break;
                        }
                    // RegistrationSave runs while RegStages is 21, which takes its default branch:
                    // save, re-read, then RegistrationLoad recomputes the stage from the stored
                    // data.
                    case 21:
                        {
                            RegHelpDesc = "Сохранение данных. Ожидайте...";
                            m.Sys.ShowMsgInf("Регистрация места деятельности...", RegHelpDesc);

                            RegistrationSave();

                            break;
                        }
                    // Enables the point-name box. RegistrationSave moves to stage 31 once a name
                    // has been entered.
                    case 30:
                        {
                            RegHelpDesc = "Введите название места деятельности и нажмите кнопку \"" + btnSave.Text + "\".";
                            m.Sys.ShowMsgInf("Создание места деятельности", RegHelpDesc);
                            RegTxtPointName.Enabled = true;
                            RegTxtPointName.Focus();
                            break;
                        }
                    // RegHttpSendConfirmCode starts on a thread while the modal code dialog opens
                    // on the UI thread, so the two run at the same time. OK stores the entered
                    // code and moves to stage 32; any other result restarts from RegistrationLoad.
                    case 31:
                        {
                            RegHelpDesc = "Ожидание ввода кода подтверждения для создания места деятельности...";
                            m.Sys.ShowMsgInf("Создание места деятельности", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpSendConfirmCode));
                            t1.Start();
                            if (My.MyProject.Forms.frmRequest.ShowDialog("Создание места деятельности", "Введите код подтверждения, высланный на почту", false) == DialogResult.OK)
                            {
                                // The code is kept in RegConfirmCode and not passed as an
                                // argument. It is stored before stage 32 is set.
                                RegConfirmCode = My.MyProject.Forms.frmRequest.txtValue.Text;
                                RegistrationStageSet(32);
                            }
                            else
                            {
                                RegistrationLoad();
                            }
                            break;
                        }
                    // Starts RegHttpAddClientPointAndPc on a background thread after showing the
                    // wait label.
                    case 32:
                        {
                            RegHelpDesc = "Создание места деятельности. Ожидайте...";
                            m.Sys.ShowMsgInf("Создание места деятельности", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpAddClientPointAndPc));
                            t1.Start();
                            break;
                        }
                    // Starts RegHttpGetPoints on a background thread to request the client's
                    // existing activity points.
                    case 40:
                        {
                            RegHelpDesc = "Запрос мест деятельности клиента. Ожидайте...";
                            m.Sys.ShowMsgInf("Выбор места деятельности", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpGetPoints));
                            t1.Start();
                            break;
                        }
                    // arrPointsName and arrPointsGuid must line up by index, with entry 0 meaning
                    // "create a new point". For example, SelectInd 0 goes back to stage 30, while
                    // SelectInd 2 stores arrPointsGuid[2] as PointGUID and goes to stage 42.
                    // Cancelling restarts from RegistrationLoad.
                    case 41:
                        {
                            RegHelpDesc = "Выберите существующее место деятельности и нажмите кнопку \"" + btnSave.Text + "\".";
                            m.Sys.ShowMsgInf("Выбор места деятельности", RegHelpDesc);
                            My.MyProject.Forms.frmSelect.lbl.Text = "Выбор места деятельности";
                            My.MyProject.Forms.frmSelect.ArrList = this.arrPointsName;
                            if (My.MyProject.Forms.frmSelect.ShowDialog() == DialogResult.OK)
                            {
                                if (My.MyProject.Forms.frmSelect.SelectInd == 0)
                                    RegistrationStageSet(30);  //вернуться к созданию места деятельности
                                else
                                {
                                    m.Kassa.Registration.Info.PointGUID = this.arrPointsGuid[My.MyProject.Forms.frmSelect.SelectInd];
                                    RegistrationStageSet(42);  // добавить лицензию текущему клиенту
                                }
                            }
                            else
                                RegistrationLoad();
                            break;
                        }
                    // Same confirm-code flow as stage 31, but OK leads to stage 43, which adds the
                    // licence to the chosen point.
                    case 42:
                        {
                            RegHelpDesc = "Ожидание ввода кода подтверждения для добавления лицензии в место деятельности...";
                            m.Sys.ShowMsgInf("Выбор места деятельности", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpSendConfirmCode));
                            t1.Start();
                            if (My.MyProject.Forms.frmRequest.ShowDialog("Выбор места деятельности", "Введите код подтверждения, высланный на почту", false) == DialogResult.OK)
                            {
                                RegConfirmCode = My.MyProject.Forms.frmRequest.txtValue.Text;
                                RegistrationStageSet(43);
                            }
                            else
                            {
                                RegistrationLoad();
                            }
                            break;
                        }
                    // Starts RegHttpAddClientPointPC on a background thread with the code stored
                    // in RegConfirmCode.
                    case 43:
                        {
                            RegHelpDesc = "Запрос добавления лицензии. Ожидайте...";
                            m.Sys.ShowMsgInf("Добавление лицензии", RegHelpDesc);
                            ReqLblWait.Visible = true;
                            this.Refresh();
                            System.Threading.Thread t1 = new System.Threading.Thread(new System.Threading.ThreadStart(RegHttpAddClientPointPC));
                            t1.Start();
                            break;
                        }
                }

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.RegistrationStageSet", Information.Err());
            }
        }

        /// <summary>
        /// Picks the first missing piece of registration data and jumps to its stage. An empty firm
        /// name or INN gives stage 1, an empty ClientKey gives 10, an empty PointGUID gives 20, and
        /// otherwise 100. For example, with requisites and a key but no PointGUID it lands on stage
        /// 20. Each early return calls Iend itself.
        /// </summary>
        private void RegistrationLoad()
        {
            try
            {
                string msCurrProc = "frmOptions.RegistrationLoad";
                m.Log.Istart(msCurrProc);

                tmrHttp.Enabled = true;

                m.ToDo = "Идея. Если зарегили точку, тогда блокировать изменение реквизитов. Или автоматически подтягивать данные реквизитов из облака после ввода ключа клиента и выбора точки.";

                // Stage 0 first puts all registration controls into their hidden or disabled state
                // before the text boxes are filled and the real stage is chosen.
                RegistrationStageSet(0);

                RegTxtClientKey.Text = m.Kassa.Registration.Info.ClientKey;
                RegTxtEmail.Text = m.Kassa.Registration.Info.Email;
                RegTxtPointName.Text = m.Kassa.Registration.Info.PointName;

                // Either field being empty is enough to go to stage 1. The checks after it run
                // only once both are present.
                if (m.Kassa.Setting.RequisitFirma.Length == 0 || m.Kassa.Setting.RequisitINN.Length == 0)
                {
                    RegistrationStageSet(1);
                    m.Log.Iend(msCurrProc);
                    return;
                }

                if (m.Kassa.Registration.Info.ClientKey.Length == 0)
                {
                    RegistrationStageSet(10);
                    m.Log.Iend(msCurrProc);
                    return;
                }

                if (m.Kassa.Registration.Info.PointGUID.Length == 0)
                {
                    RegistrationStageSet(20);
                    m.Log.Iend(msCurrProc);
                    return;
                }

                RegistrationStageSet(100);

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.RegistrationLoad", Information.Err());
            }
        }

        /// <summary>
        /// Copies the three text boxes into Registration.Info before checking the stage, so the
        /// info fields hold the typed values even when validation below fails.
        /// </summary>
        private void RegistrationSave()
        {
            string msCurrProc = "frmOptions.RegistrationSave";
            try
            {
                m.Log.Istart(msCurrProc);

                m.Kassa.Registration.Info.ClientKey = RegTxtClientKey.Text;
                m.Kassa.Registration.Info.Email = RegTxtEmail.Text;
                m.Kassa.Registration.Info.PointName = RegTxtPointName.Text;

                switch (RegStages)
                {
                    // At stages 11 and 17 any non-empty key moves to stage 12, which requests the
                    // client's data with it. The key's format is not checked here.
                    case 11:
                        {
                            //Check client key
                            if (RegTxtClientKey.Text.Length > 0)
                                RegistrationStageSet(12);
                            else
                                m.Sys.ShowMsgWrn("Ключ клиента", "Скопируйте \"Ключ клиента\" из письма.");
                            break;
                        }
                    case 14:
                        {
                            //Check email
                            if (RegTxtEmail.Text.Length > 0 && RegTxtEmail.Text.IndexOf("@") > 0 && RegTxtEmail.Text.IndexOf(".") > 0)
                            {
                                // The email is persisted and read back, then RegistrationLoad
                                // recomputes the stage from the stored data.
                                m.Kassa.Registration.FileSave(false);
                                m.Kassa.Registration.FileRead();
                                RegistrationLoad();
                            }
                            else
                                m.Sys.ShowMsgWrn("Email клиента", "Укажите электронную почту для регистрации.");
                            break;
                        }
                    case 17:
                        {
                            //Check client key
                            if (RegTxtClientKey.Text.Length > 0)
                                RegistrationStageSet(12);
                            else
                                m.Sys.ShowMsgWrn("Ключ клиента", "Скопируйте \"Ключ клиента\" из письма.");
                            break;
                        }
                    // A non-empty point name moves to stage 31, which sends the confirmation code
                    // and asks for it.
                    case 30:
                        {
                            //Check point name
                            if (RegTxtPointName.Text.Length > 0)
                                RegistrationStageSet(31);
                            else
                                m.Sys.ShowMsgWrn("Создание места деятельности", "Нужно указать название места деятельности.");
                            break;
                        }
                    // Every other stage, including 21 and 100, saves the info, re-reads it and
                    // reloads the workflow.
                    default:
                        {
                            m.Kassa.Registration.FileSave(false);
                            m.Kassa.Registration.FileRead();
                            RegistrationLoad();
                            break;
                        }
                }

                m.Log.Iend(msCurrProc);
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.RegistrationSave", Information.Err());
            }
        }

        /// <summary>
        /// Only a Yes answer clears the data. No and Cancel leave everything unchanged and still
        /// return true; false is returned only after a caught exception.
        /// </summary>
        private bool RegistrationDefault()
        {
            try
            {
                string msCurrProc = "frmOptions.RegistrationDefault";
                m.Log.Istart(msCurrProc);

                changeProgram = true;

                // After clearing, saving and re-reading, RegistrationLoad finds ClientKey empty.
                // It goes to stage 10, or to stage 1 if the requisites are also missing.
                if (m.Sys.ShowMsgQuestionYesNoCancel("Сброс", "Удалить регистрационные данные?") == DialogResult.Yes)
                {
                    m.Kassa.Registration.Info.ClientKey = "";
                    RegTxtClientKey.Text = "";
                    m.Kassa.Registration.Info.Email = "";
                    RegTxtEmail.Text = "";
                    m.Kassa.Registration.Info.PointName = "";
                    RegTxtPointName.Text = "";
                    m.Kassa.Registration.Info.ClientGUID = "";
                    m.Kassa.Registration.Info.InfoSupport = "";
                    m.Kassa.Registration.Info.PointGUID = "";
                    m.Kassa.Registration.Info.PointName = "";
                    m.Kassa.Registration.FileSave(false);
                    m.Kassa.Registration.FileRead();
                    RegistrationLoad();
                }

                changeProgram = false;

                m.Log.Iend(msCurrProc);

                return true;
            }
            catch (Exception e1)
            {
                m.Log.E("frmOptions.RegistrationDefault", Information.Err());
            }
            return false;
        }
    }
}
