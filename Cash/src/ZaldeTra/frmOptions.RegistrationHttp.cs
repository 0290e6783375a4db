/*
 * Runs the HTTP side of the registration wizard in the options form. Each request method builds a
 * COMMAND header, plus API_KEY once a client key exists, and an optional semicolon-joined request
 * value. It queues the request through m.MyHttp only when reqIndCurr is -1, meaning no request is
 * in flight. tmrHttp_Tick polls that request and, once it is done, clears reqIndCurr and routes
 * the reply by the current RegStages to the matching answer method. Each answer method parses the
 * JSON reply and, when result_code is "ok", stores the returned GUIDs or names and moves the stage
 * with RegistrationStageSet; otherwise it shows result_text and calls RegistrationLoad. Every
 * handler logs entry and exit and writes any exception to the log instead of rethrowing it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ZaldeTra
{
	using m.Sys.Json;

	public partial class frmOptions : Form
	{
		/// <summary>
		/// Handles the wizard's main action button according to RegStages. Stages other than 1, 11
		/// and 15 do nothing here apart from the log calls.
		/// </summary>
		private void RegBtnAction_Click(object sender, EventArgs e)
		{
			try
			{
				string vl = "frmOptions.RegBtnAction.Click";
				m.Log.Istart(vl);
				// Stage 1 shows the return button and opens menu 1. Stage 11 starts
				// RegHttpSendClientKeyOnEmail on a new thread, so the click returns at once;
				// tmrHttp_Tick hands its reply to RegHttpSendClientKeyOnEmailAnswer while the
				// stage is still 11. Stage 15 advances to 16, which is the stage tmrHttp_Tick maps
				// to the client registration answer.
				switch (RegStages)
				{
				case 1:
					RequisitBtnRegReturn.Visible = true;
					LoadMenu(1);
					break;
				case 11:
				{
					Thread thread = new Thread(RegHttpSendClientKeyOnEmail);
					thread.Start();
					break;
				}
				case 15:
					RegistrationStageSet(16);
					break;
				}
				m.Log.Iend("frmOptions.RegBtnAction.Click");
			}
			catch (Exception ex)
			{
				// Same pattern as in every handler here: the error is recorded through the VB
				// project-error state, logged with Information.Err, then cleared, so the exception
				// never reaches the caller and the wizard stays on its current stage.
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegBtnAction.Click", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Registers the point-name box with m.Keyboard as the active element when it gains focus;
		/// the two handlers below do the same for the email and client key boxes.
		/// </summary>
		private void RegTxtPointName_GotFocus(object sender, EventArgs e)
		{
			try
			{
				string vl = "frmOptions.RegTxtPointName.GotFocus";
				m.Log.Istart(vl);
				// The control goes through a local so it can be passed by ref, and whatever the
				// call leaves in the local is written back to the form member.
				TextBox aCallBckEl = RegTxtPointName;
				m.Keyboard.SetActElement(ref aCallBckEl);
				RegTxtPointName = aCallBckEl;
				m.Log.Iend("frmOptions.RegTxtPointName.GotFocus");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegTxtPointName.GotFocus", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		private void RegTxtEmail_GotFocus(object sender, EventArgs e)
		{
			try
			{
				string vl = "frmOptions.RegTxtEmail.GotFocus";
				m.Log.Istart(vl);
				TextBox aCallBckEl = RegTxtEmail;
				m.Keyboard.SetActElement(ref aCallBckEl);
				RegTxtEmail = aCallBckEl;
				m.Log.Iend("frmOptions.RegTxtEmail.GotFocus");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegTxtEmail.GotFocus", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		private void RegTxtClientKey_GotFocus(object sender, EventArgs e)
		{
			try
			{
				string vl = "frmOptions.RegTxtClientKey.GotFocus";
				m.Log.Istart(vl);
				TextBox aCallBckEl = RegTxtClientKey;
				m.Keyboard.SetActElement(ref aCallBckEl);
				RegTxtClientKey = aCallBckEl;
				m.Log.Iend("frmOptions.RegTxtClientKey.GotFocus");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegTxtClientKey.GotFocus", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Polls the single in-flight request. The reply is routed by the stage that was current
		/// when the request finished, so RegStages must not change between sending a request and
		/// its reply arriving.
		/// </summary>
		private void tmrHttp_Tick(object sender, EventArgs e)
		{
			try
			{
				string vl = "frmOptions.tmrHttp.Tick";
				m.Log.Istart(vl);
				// With no request pending, only the wait label is hidden; the timer itself is left
				// in its current state.
				if (reqIndCurr == -1)
				{
					ReqLblWait.Visible = false;
					m.Log.Iend("frmOptions.tmrHttp.Tick");
					return;
				}
				// An unfinished request causes no action, so the next tick checks it again.
				if (m.MyHttp.ReqGetDone(reqIndCurr))
				{
					m.Log.I("frmOptions.tmrHttp.Tick", "");
					string answer = m.MyHttp.ReqGetAnswer(reqIndCurr);
					// On a transport or request error the request slot is freed and the timer is
					// stopped before the message box, so the blocking box cannot cause the same
					// answer to be processed again.
					if (m.MyHttp.ReqGetError(reqIndCurr))
					{
						reqIndCurr = -1;
						tmrHttp.Enabled = false;
						Interaction.MsgBox(answer, MsgBoxStyle.Exclamation, "Касса");
					}
					else
					{
						// The slot is freed before dispatching, so an answer handler can queue the
						// next request right away.
						reqIndCurr = -1;
						switch (RegStages)
						{
						case 10:
							RegHttpClientExistsAnswer(answer);
							break;
						case 11:
							RegHttpSendClientKeyOnEmailAnswer(answer);
							break;
						case 12:
							RegHttpClientGetAnswer(answer);
							break;
						case 16:
							RegHttpClientRegistrationAnswer(answer);
							break;
						case 20:
							RegHttpGetPointByPcGUIDAnswer(answer);
							break;
						// Stages 31 and 42 both expect the confirm-code reply, so they share one
						// handler. A stage without a case here drops the reply after the slot has
						// been freed.
						case 31:
							RegHttpSendConfirmCodeAnswer(answer);
							break;
						case 32:
							RegHttpAddClientPointAndPcAnswer(answer);
							break;
						case 40:
							RegHttpGetPointsAnswer(answer);
							break;
						case 42:
							RegHttpSendConfirmCodeAnswer(answer);
							break;
						case 43:
							RegHttpAddClientPointPCAnswer(answer);
							break;
						}
					}
				}
				m.Log.Iend("frmOptions.tmrHttp.Tick");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.tmrHttp.Tick", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Asks the server whether a client with the stored INN exists. The INN is the whole
		/// request value and no API key is sent, since none is known at this point.
		/// </summary>
		private void RegHttpClientExists()
		{
			try
			{
				string vl = "frmOptions.RegHttpClientExists";
				m.Log.Istart(vl);
				string command = "get_exists_client_by_inn";
				string requestValue = m.Kassa.Setting.RequisitINN;
				string[] sPrm = new string[1]
				{
					"COMMAND:" + command
				};
				// Only one request may run at a time. A second start is refused with a message
				// naming the running request instead of overwriting reqIndCurr.
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm, requestValue);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpClientExists");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpClientExists", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// A reply of "ok" with result_data.exists true moves to stage 11, which sends the client
		/// key by email; false moves to stage 13. Any other result_code shows the server text and
		/// reloads the registration data.
		/// </summary>
		private void RegHttpClientExistsAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpClientExistsAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					JObject data = new JObject(response.GetOb("result_data"));
					if (data.ItemBool("exists"))
					{
						RegistrationStageSet(11);
					}
					else
					{
						RegistrationStageSet(13);
					}
				}
				else
				{
					m.Sys.ShowMsgWrn("Запрос проверки клиента", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				m.Log.Iend("frmOptions.RegHttpClientExistsAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpClientExistsAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Registers a new client with no API key. The request value is three fields in this order:
		/// INN, firm name and email.
		/// </summary>
		private void RegHttpClientRegistration()
		{
			try
			{
				string vl = "frmOptions.RegHttpClientRegistration";
				m.Log.Istart(vl);
				string command = "registration_client";
				// Semicolons are removed from the firm name because ";" separates the fields. For
				// example, INN "123", firm "A;B" and email "x@y" give "123;AB;x@y".
				string requestValue = m.Kassa.Setting.RequisitINN + ";" + m.Kassa.Setting.RequisitFirma.Replace(";", "") + ";" + m.Kassa.Registration.Info.Email;
				string[] sPrm = new string[1]
				{
					"COMMAND:" + command
				};
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm, requestValue);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpClientRegistration");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpClientRegistration", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// On "ok" the wizard moves to stage 17. On any other code the server text is shown and the
		/// registration data is reloaded.
		/// </summary>
		private void RegHttpClientRegistrationAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpClientRegistrationAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					RegistrationStageSet(17);
				}
				else
				{
					m.Sys.ShowMsgWrn("Запрос регистрации клиента", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				m.Log.Iend("frmOptions.RegHttpClientRegistrationAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpClientRegistrationAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Fetches the client record for the stored client key. The key travels only in the API_KEY
		/// header, and no request value is sent.
		/// </summary>
		private void RegHttpClientGet()
		{
			try
			{
				string vl = "frmOptions.RegHttpClientGet";
				m.Log.Istart(vl);
				string command = "get_client";
				string[] sPrm = new string[2]
				{
					"API_KEY:" + m.Kassa.Registration.Info.ClientKey,
					"COMMAND:" + command
				};
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpClientGet");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpClientGet", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Stores the client GUID, then saves registration and requisite data. The email is put
		/// into its textbox before RegistrationSave, and the firm name is put into its textbox
		/// after RequisitLoad and before RequisitSave, so each save runs after its field is filled.
		/// No stage change happens here.
		/// </summary>
		private void RegHttpClientGetAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpClientGetAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					JObject data = new JObject(response.GetOb("result_data"));
					m.Kassa.Registration.Info.ClientGUID = data.ItemStr("guid");
					RegTxtEmail.Text = data.ItemStr("email");
					RegistrationSave();
					RequisitLoad();
					RequisitTxtFirma.Text = data.ItemStr("name");
					RequisitSave();
				}
				else
				{
					m.Sys.ShowMsgWrn("Запрос данных клиента", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				m.Log.Iend("frmOptions.RegHttpClientGetAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpClientGetAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Looks up the point bound to this PC. The PC GUID from m.Kassa.Registration is the whole
		/// request value.
		/// </summary>
		private void RegHttpGetPointByPcGUID()
		{
			try
			{
				string vl = "frmOptions.RegHttpGetPointByPcGUID";
				m.Log.Istart(vl);
				string command = "get_client_point_by_pc_guid";
				string[] sPrm = new string[2]
				{
					"API_KEY:" + m.Kassa.Registration.Info.ClientKey,
					"COMMAND:" + command
				};
				string requestValue = m.Kassa.Registration.GetPcGUID();
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm, requestValue);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpGetPointByPcGUID");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpGetPointByPcGUID", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Three outcomes. "ok" stores the point GUID, name and address and moves to stage 21.
		/// "msg" moves to stage 40, whose reply tmrHttp_Tick routes to RegHttpGetPointsAnswer. Any
		/// other code shows the server text and reloads.
		/// </summary>
		private void RegHttpGetPointByPcGUIDAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpGetPointByPcGUIDAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					JObject data = new JObject(response.GetOb("result_data"));
					m.Kassa.Registration.Info.PointGUID = data.ItemStr("guid");
					RegTxtPointName.Text = data.ItemStr("name");
					RegistrationSave();
					// The address goes into the requisite settings rather than a textbox, so
					// RequisitSave is called separately after RegistrationSave.
					m.Kassa.Setting.RequisitAddress = data.ItemStr("address");
					RequisitSave();
					RegistrationStageSet(21);
				}
				else if (response.ItemStr("result_code").Equals("msg"))
				{
					RegistrationStageSet(40);
				}
				else
				{
					m.Sys.ShowMsgWrn("Запрос места деятельности клиента", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				m.Log.Iend("frmOptions.RegHttpGetPointByPcGUIDAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpGetPointByPcGUIDAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Creates a new point and binds this PC to it in a single request, authorised by the
		/// confirm code the user entered.
		/// </summary>
		private void RegHttpAddClientPointAndPc()
		{
			try
			{
				string vl = "frmOptions.RegHttpAddClientPointAndPc";
				m.Log.Istart(vl);
				string command = "add_client_point_lic_and_point";
				string[] sPrm = new string[2]
				{
					"API_KEY:" + m.Kassa.Registration.Info.ClientKey,
					"COMMAND:" + command
				};
				// The field order is confirm code, PC GUID, point name, address and KPP, joined by
				// ";". With code "1", PC "P", name "N", address "A" and KPP "K" the value is
				// "1;P;N;A;K".
				string requestValue = RegConfirmCode + ";" + m.Kassa.Registration.GetPcGUID() + ";" + RegTxtPointName.Text + ";" + m.Kassa.Setting.RequisitAddress + ";" + m.Kassa.Setting.RequisitKPP;
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm, requestValue);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpAddClientPointAndPc");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpAddClientPointAndPc", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// On "ok" the GUID of the new point is stored, registration is saved and a success message
		/// is shown. The stage is left unchanged in both outcomes.
		/// </summary>
		private void RegHttpAddClientPointAndPcAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpAddClientPointAndPcAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					JObject data = new JObject(response.GetOb("result_data"));
					m.Kassa.Registration.Info.PointGUID = data.ItemStr("guid");
					RegistrationSave();
					m.Sys.ShowMsgInf("Создание места деятельности", "Создание места деятельности выполнено успешно");
				}
				else
				{
					m.Sys.ShowMsgWrn("Создание места деятельности", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				m.Log.Iend("frmOptions.RegHttpAddClientPointAndPcAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpAddClientPointAndPcAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Requests the client's point list using the API key only. Its reply is handled at stage
		/// 40.
		/// </summary>
		private void RegHttpGetPoints()
		{
			try
			{
				string vl = "frmOptions.RegHttpGetPoints";
				m.Log.Istart(vl);
				string command = "get_client_points";
				string[] sPrm = new string[2]
				{
					"API_KEY:" + m.Kassa.Registration.Info.ClientKey,
					"COMMAND:" + command
				};
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpGetPoints");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpGetPoints", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Builds two parallel arrays for point selection. Index 0 is always the " - Создать - "
		/// entry with an empty GUID, and each server record follows it in order.
		/// </summary>
		private void RegHttpGetPointsAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpGetPointsAnswer";
				m.Log.Istart(vl);
				// The arrays are reset first so that a failed or empty reply cannot leave the
				// previous list behind.
				arrPointsName = null;
				arrPointsGuid = null;
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					string[] arr = response.GetArr("result_records");
					// A missing result_records leaves both arrays null. An empty array still
					// produces the single create entry and so leads to stage 41.
					if (!Information.IsNothing((object)arr))
					{
						arrPointsName = new string[1]
						{
							" - Создать - "
						};
						arrPointsGuid = new string[1]
						{
							""
						};
						for (int i = 0; i <= arr.Length - 1; i++)
						{
							JObject point = new JObject(arr[i]);
							// Both arrays grow by one slot per record, keeping name and GUID at
							// the same index. Two records give length 3: index 0 is create, and
							// indexes 1 and 2 hold the points.
							arrPointsName = (string[])Utils.CopyArray(arrPointsName, new string[checked(arrPointsName.Length + 1)]);
							arrPointsGuid = (string[])Utils.CopyArray(arrPointsGuid, new string[checked(arrPointsGuid.Length + 1)]);
							arrPointsGuid[checked(arrPointsGuid.Length - 1)] = point.ItemStr("guid");
							// The displayed text is the name and address joined by ". ", for
							// example "Shop. Main St".
							arrPointsName[checked(arrPointsName.Length - 1)] = point.ItemStr("name") + ". " + point.ItemStr("address");
						}
					}
				}
				else
				{
					m.Sys.ShowMsgWrn("Получение точек", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				// The arrays are still null here after a non-ok reply as well as when records are
				// missing. In both cases the "not found" warning is shown and stage 30 is set;
				// otherwise stage 41 shows the list.
				if (Information.IsNothing((object)arrPointsName))
				{
					m.Sys.ShowMsgWrn("Выбор места деятельности", "Места деятельности не найдены. Нужно создать новое место деятельности.", false);
					RegistrationStageSet(30);
				}
				else
				{
					RegistrationStageSet(41);
				}
				m.Log.Iend("frmOptions.RegHttpGetPointsAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpGetPointsAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Binds this PC to an existing point. The request value is the confirm code, PC GUID and
		/// the stored PointGUID, joined by ";".
		/// </summary>
		private void RegHttpAddClientPointPC()
		{
			try
			{
				string vl = "frmOptions.RegHttpAddClientPointPC";
				m.Log.Istart(vl);
				string command = "add_client_point_lic";
				string[] sPrm = new string[2]
				{
					"API_KEY:" + m.Kassa.Registration.Info.ClientKey,
					"COMMAND:" + command
				};
				string requestValue = RegConfirmCode + ";" + m.Kassa.Registration.GetPcGUID() + ";" + m.Kassa.Registration.Info.PointGUID;
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm, requestValue);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpAddClientPointPC");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpAddClientPointPC", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// On "ok" a success message is shown and registration is saved. Otherwise the server text
		/// is shown and the data is reloaded. The stage is not changed here.
		/// </summary>
		private void RegHttpAddClientPointPCAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpAddClientPointPCAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (response.ItemStr("result_code").Equals("ok"))
				{
					m.Sys.ShowMsgInf("Добавление лицензии", "Регистрация рабочего места выполнено успешно");
					RegistrationSave();
				}
				else
				{
					m.Sys.ShowMsgWrn("Добавление лицензии", response.ItemStr("result_text"));
					RegistrationLoad();
				}
				m.Log.Iend("frmOptions.RegHttpAddClientPointPCAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpAddClientPointPCAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Asks the server to email a confirm code to the client identified by the API key. There
		/// is no request value, and the reply is handled at stage 31 or 42.
		/// </summary>
		private void RegHttpSendConfirmCode()
		{
			try
			{
				string vl = "frmOptions.RegHttpSendConfirmCode";
				m.Log.Istart(vl);
				string command = "confirm_code_email_send";
				string[] sPrm = new string[2]
				{
					"API_KEY:" + m.Kassa.Registration.Info.ClientKey,
					"COMMAND:" + command
				};
				if (reqIndCurr == -1)
				{
					reqIndCurr = m.MyHttp.ReqAdd(command, "https://api.cash-service.example/v1/clients.php", sPrm);
				}
				else
				{
					Interaction.MsgBox("Ошибка запуска запроса \"" + command + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "Касса");
				}
				m.Log.Iend("frmOptions.RegHttpSendConfirmCode");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpSendConfirmCode", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Only a non-ok reply has a visible effect, a warning with the server text. On success the
		/// wizard stays on its stage while the user enters the code.
		/// </summary>
		private void RegHttpSendConfirmCodeAnswer(string answer)
		{
			try
			{
				string vl = "frmOptions.RegHttpSendConfirmCodeAnswer";
				m.Log.Istart(vl);
				JObject response = new JObject(answer);
				if (!response.ItemStr("result_code").Equals("ok"))
				{
					m.Sys.ShowMsgWrn("Отправка кода подтверждения", response.ItemStr("result_text"));
				}
				m.Log.Iend("frmOptions.RegHttpSendConfirmCodeAnswer");
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpSendConfirmCodeAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}
	}
}
