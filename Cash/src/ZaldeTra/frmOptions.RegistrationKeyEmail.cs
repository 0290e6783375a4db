/*
 * Asks the server to email the client key, reports the server's reply to the user, and handles the
 * personal-account and help buttons of the registration page. Only one HTTP request may run at a
 * time: reqIndCurr holds the index of the running request, and -1 means none is running. The
 * answer handler reads the JSON reply and shows either an info or a warning message.
 */
using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;

namespace ZaldeTra
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
		private void RegHttpSendClientKeyOnEmail()
		{
			try
			{
				string procName = "frmOptions.RegHttpSendClientKeyOnEmail";
				m.Log.Istart(procName);

				// Формируем последовательность параметров
				string methodName = "send_key_on_email";
				string inn = m.Kassa.Setting.RequisitINN;
				// The parameter list holds only the command; the INN goes to ReqAdd as a separate
				// argument.
				var p = new string[] { "COMMAND:" + methodName };
				// If another request is running, the user sees its description and nothing is
				// queued.
				if (reqIndCurr == -1)
					reqIndCurr = m.MyHttp.ReqAdd(methodName, "http://api.im-magazin.example/v1/clients.php", p, inn);
				else
					Interaction.MsgBox("Ошибка запуска запроса \"" + methodName + "\", т.к. выполняется запрос \"" + m.MyHttp.ReqGetDesc(reqIndCurr) + "\".", MsgBoxStyle.Critical, "IM-Касса");
				m.Log.Iend(procName);
			}
			catch (Exception ex)
			{
				// VB-style handling: the error is stored so Information.Err() can log it, then
				// cleared, and the exception goes no further.
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpSendClientKeyOnEmail", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		/// <summary>
		/// Пришел ответ на запрос RegHttpSendClientKeyOnEmail
		/// </summary>
		private void RegHttpSendClientKeyOnEmailAnswer(string answer)
		{
			try
			{
				string procName = "frmOptions.RegHttpSendClientKeyOnEmailAnswer";
				m.Log.Istart(procName);
				// JSON ответа
				var json = new ZaldeTra.m.Sys.Json.JObject(answer);
				// Результат
				if (json.ItemStr("result_code").Equals("ok"))
				{
					m.Sys.ShowMsgInf("Отправка ключа клиента", "Ключ клиента отправлен на электронную почту, указанную при регистрации.");
				}
				else
				{
					m.Sys.ShowMsgWrn("Отправка ключа клиента", json.ItemStr("result_text"));
				}
				m.Log.Iend(procName);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				m.Log.E("frmOptions.RegHttpSendClientKeyOnEmailAnswer", Information.Err());
				ProjectData.ClearProjectError();
			}
		}

		private void RegBtnLK_Click(object eventSender, EventArgs eventArgs)
		{
			// Opens the personal account page with the client GUID in the query string.
			Process.Start("https://personal.im-magazin.example/client_main.php?guid=" + m.Kassa.Registration.Info.ClientGUID + "&type=main");
		}

		private void RegBtnHelp_Click(object eventSender, EventArgs eventArgs)
		{
			m.Sys.ShowMsgInf("Регистрация. Подсказка", RegHelpDesc);
		}
	}
}
