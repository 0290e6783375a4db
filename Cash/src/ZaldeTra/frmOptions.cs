/*
 * Declares private state for frmOptions next to the control fields and accessors declared in the
 * other listing.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using m;
using mdlCash;
using mdlVB;
using sdkATOLFPrint;

namespace ZaldeTra
{
	public partial class frmOptions : System.Windows.Forms.Form
	{
		#region Общие переменные
		/// <summary>
		/// Ends with a dot, so a member name appended after it reads as a qualified name.
		/// </summary>
		private const string nmFRM = "frmOptions.";
		private string parentActFormName;
		private bool changeProgram;
		private int selectMenu1;
		private int selectMenu2;
		#endregion
		#region Товар переменные
		private Goods.stGoods strGoods;
		#endregion
		#region Метки переменные
		private bool LabelManualEdit;
		private string[] arrPointsName;
		private string[] arrPointsGuid;
		#endregion
		#region Регистрация переменные
		private string RegConfirmCode;
		/// <summary>
		/// Stored as a byte, so it can only hold values from 0 to 255.
		/// </summary>
		private byte RegStages;
		private string RegHelpDesc;
		#endregion
		#region Запрос
		private int reqIndCurr;
		/// <summary>
		/// Static, so every frmOptions instance shares this one list; weak references let the
		/// listed objects still be garbage-collected.
		/// </summary>
		private static List<WeakReference> __ENCList = new List<WeakReference>();
		#endregion
	}
}
