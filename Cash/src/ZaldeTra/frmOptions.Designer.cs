using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace ZaldeTra
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class frmOptions : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private CheckBox _ScanerChkUse;

		internal CheckBox ScanerChkUse
		{
			get
			{
				return _ScanerChkUse;
			}

			set
			{
				_ScanerChkUse = value;
			}
		}
		private ComboBox _ScanerCmbComSpeed;

		internal ComboBox ScanerCmbComSpeed
		{
			get
			{
				return _ScanerCmbComSpeed;
			}

			set
			{
				_ScanerCmbComSpeed = value;
			}
		}
		private Label _lblKKTsno;

		internal Label lblKKTsno
		{
			get
			{
				return _lblKKTsno;
			}

			set
			{
				_lblKKTsno = value;
			}
		}
		private Label _lblKKTffd;

		internal Label lblKKTffd
		{
			get
			{
				return _lblKKTffd;
			}

			set
			{
				_lblKKTffd = value;
			}
		}
		private Label _lbl04;

		internal Label lbl04
		{
			get
			{
				return _lbl04;
			}

			set
			{
				_lbl04 = value;
			}
		}
		private ComboBox _KktCmbSNO;

		internal ComboBox KktCmbSNO
		{
			get
			{
				return _KktCmbSNO;
			}

			set
			{
				_KktCmbSNO = value;
			}
		}
		private ComboBox _KktCmbFFD;

		internal ComboBox KktCmbFFD
		{
			get
			{
				return _KktCmbFFD;
			}

			set
			{
				_KktCmbFFD = value;
			}
		}
		private ComboBox _KktCmbType;

		internal ComboBox KktCmbType
		{
			get
			{
				return _KktCmbType;
			}

			set
			{
				_KktCmbType = value;
			}
		}
		private ComboBox _GenCmbModeRound;

		internal ComboBox GenCmbModeRound
		{
			get
			{
				return _GenCmbModeRound;
			}

			set
			{
				_GenCmbModeRound = value;
			}
		}
		private Label _lbl01;

		internal Label lbl01
		{
			get
			{
				return _lbl01;
			}

			set
			{
				_lbl01 = value;
			}
		}
		private Label _lbl08;

		internal Label lbl08
		{
			get
			{
				return _lbl08;
			}

			set
			{
				_lbl08 = value;
			}
		}
		private NumericUpDown _ScanerNudCom;

		internal NumericUpDown ScanerNudCom
		{
			get
			{
				return _ScanerNudCom;
			}

			set
			{
				_ScanerNudCom = value;
			}
		}
		private TextBox _ScanerTxtScanResult;

		internal TextBox ScanerTxtScanResult
		{
			get
			{
				return _ScanerTxtScanResult;
			}

			set
			{
				_ScanerTxtScanResult = value;
			}
		}
		private Label _lbl09;

		internal Label lbl09
		{
			get
			{
				return _lbl09;
			}

			set
			{
				_lbl09 = value;
			}
		}
		private Label _lblScanTest1;

		internal Label lblScanTest1
		{
			get
			{
				return _lblScanTest1;
			}

			set
			{
				_lblScanTest1 = value;
			}
		}
		private Label _lblScanTest0;

		internal Label lblScanTest0
		{
			get
			{
				return _lblScanTest0;
			}

			set
			{
				_lblScanTest0 = value;
			}
		}
		private TextBox _EgaisTxtUTM;

		internal TextBox EgaisTxtUTM
		{
			get
			{
				return _EgaisTxtUTM;
			}

			set
			{
				_EgaisTxtUTM = value;
			}
		}
		private Label _lbl11;

		internal Label lbl11
		{
			get
			{
				return _lbl11;
			}

			set
			{
				_lbl11 = value;
			}
		}
		private Label _lbl10;

		internal Label lbl10
		{
			get
			{
				return _lbl10;
			}

			set
			{
				_lbl10 = value;
			}
		}
		private CheckBox _EgaisChkUse;

		internal CheckBox EgaisChkUse
		{
			get
			{
				return _EgaisChkUse;
			}

			set
			{
				_EgaisChkUse = value;
			}
		}
		private TextBox _RequisitTxtKPP;

		internal TextBox RequisitTxtKPP
		{
			get
			{
				return _RequisitTxtKPP;
			}

			set
			{
				_RequisitTxtKPP = value;
			}
		}
		private TextBox _RequisitTxtFirma;

		internal TextBox RequisitTxtFirma
		{
			get
			{
				return _RequisitTxtFirma;
			}

			set
			{
				_RequisitTxtFirma = value;
			}
		}
		private TextBox _RequisitTxtAddress;

		internal TextBox RequisitTxtAddress
		{
			get
			{
				return _RequisitTxtAddress;
			}

			set
			{
				_RequisitTxtAddress = value;
			}
		}
		private Label _RequisitLblKPP;

		internal Label RequisitLblKPP
		{
			get
			{
				return _RequisitLblKPP;
			}

			set
			{
				_RequisitLblKPP = value;
			}
		}
		private Label _RequisitLblINN;

		internal Label RequisitLblINN
		{
			get
			{
				return _RequisitLblINN;
			}

			set
			{
				_RequisitLblINN = value;
			}
		}
		private Label _RequisitLblFirma;

		internal Label RequisitLblFirma
		{
			get
			{
				return _RequisitLblFirma;
			}

			set
			{
				_RequisitLblFirma = value;
			}
		}
		private Label _Label3;

		internal Label Label3
		{
			get
			{
				return _Label3;
			}

			set
			{
				_Label3 = value;
			}
		}
		private Label _Label6;

		internal Label Label6
		{
			get
			{
				return _Label6;
			}

			set
			{
				_Label6 = value;
			}
		}
		private RadioButton _KktRBtn2;

		internal RadioButton KktRBtn2
		{
			get
			{
				return _KktRBtn2;
			}

			set
			{
				_KktRBtn2 = value;
			}
		}
		private RadioButton _KktRBtn1;

		internal RadioButton KktRBtn1
		{
			get
			{
				return _KktRBtn1;
			}

			set
			{
				_KktRBtn1 = value;
			}
		}
		private Button _KktBtnDriver;

		internal Button KktBtnDriver
		{
			get
			{
				return _KktBtnDriver;
			}

			set
			{
				_KktBtnDriver = value;
			}
		}
		private Label _Label5;

		internal Label Label5
		{
			get
			{
				return _Label5;
			}

			set
			{
				_Label5 = value;
			}
		}
		private ComboBox _GenCmbCashModeKKT;

		internal ComboBox GenCmbCashModeKKT
		{
			get
			{
				return _GenCmbCashModeKKT;
			}

			set
			{
				_GenCmbCashModeKKT = value;
			}
		}
		private Label _lblKKTname;

		internal Label lblKKTname
		{
			get
			{
				return _lblKKTname;
			}

			set
			{
				_lblKKTname = value;
			}
		}
		private TextBox _KktTxtName;

		internal TextBox KktTxtName
		{
			get
			{
				return _KktTxtName;
			}

			set
			{
				_KktTxtName = value;
			}
		}
		private CheckBox _DpChkUse;

		internal CheckBox DpChkUse
		{
			get
			{
				return _DpChkUse;
			}

			set
			{
				_DpChkUse = value;
			}
		}
		private CheckBox _DpChkDebug;

		internal CheckBox DpChkDebug
		{
			get
			{
				return _DpChkDebug;
			}

			set
			{
				_DpChkDebug = value;
			}
		}
		private Label _lblKKTsnoAdd;

		internal Label lblKKTsnoAdd
		{
			get
			{
				return _lblKKTsnoAdd;
			}

			set
			{
				_lblKKTsnoAdd = value;
			}
		}
		private Panel _KktPanelSNO;

		internal Panel KktPanelSNO
		{
			get
			{
				return _KktPanelSNO;
			}

			set
			{
				_KktPanelSNO = value;
			}
		}
		private CheckedListBox _KktChkLstSelectSNO;

		internal CheckedListBox KktChkLstSelectSNO
		{
			get
			{
				return _KktChkLstSelectSNO;
			}

			set
			{
				_KktChkLstSelectSNO = value;
			}
		}
		private Label _lbl03;

		internal Label lbl03
		{
			get
			{
				return _lbl03;
			}

			set
			{
				_lbl03 = value;
			}
		}
		private Button _KktBtnSelectSNO;

		internal Button KktBtnSelectSNO
		{
			get
			{
				return _KktBtnSelectSNO;
			}

			set
			{
				_KktBtnSelectSNO = value;
			}
		}
		private TextBox _EgaisTxtSerialKKM;

		internal TextBox EgaisTxtSerialKKM
		{
			get
			{
				return _EgaisTxtSerialKKM;
			}

			set
			{
				_EgaisTxtSerialKKM = value;
			}
		}
		private Label _lbl12;

		internal Label lbl12
		{
			get
			{
				return _lbl12;
			}

			set
			{
				_lbl12 = value;
			}
		}
		private CheckBox _GenChkPriceReplaceDelete;

		internal CheckBox GenChkPriceReplaceDelete
		{
			get
			{
				return _GenChkPriceReplaceDelete;
			}

			set
			{
				_GenChkPriceReplaceDelete = value;
			}
		}
		private TextBox _EgaisTxtFSRAR;

		internal TextBox EgaisTxtFSRAR
		{
			get
			{
				return _EgaisTxtFSRAR;
			}

			set
			{
				_EgaisTxtFSRAR = value;
			}
		}
		private Label _Label9;

		internal Label Label9
		{
			get
			{
				return _Label9;
			}

			set
			{
				_Label9 = value;
			}
		}
		private NumericUpDown _AlcoholNudSaleAllowS;

		internal NumericUpDown AlcoholNudSaleAllowS
		{
			get
			{
				return _AlcoholNudSaleAllowS;
			}

			set
			{
				_AlcoholNudSaleAllowS = value;
			}
		}
		private NumericUpDown _AlcoholNudSaleAllowPo;

		internal NumericUpDown AlcoholNudSaleAllowPo
		{
			get
			{
				return _AlcoholNudSaleAllowPo;
			}

			set
			{
				_AlcoholNudSaleAllowPo = value;
			}
		}
		private Label _Label11;

		internal Label Label11
		{
			get
			{
				return _Label11;
			}

			set
			{
				_Label11 = value;
			}
		}
		private Label _Label10;

		internal Label Label10
		{
			get
			{
				return _Label10;
			}

			set
			{
				_Label10 = value;
			}
		}
		private CheckBox _AcqChkUse;

		internal CheckBox AcqChkUse
		{
			get
			{
				return _AcqChkUse;
			}

			set
			{
				_AcqChkUse = value;
			}
		}
		private ComboBox _AcqCmbType;

		internal ComboBox AcqCmbType
		{
			get
			{
				return _AcqCmbType;
			}

			set
			{
				_AcqCmbType = value;
			}
		}
		private Label _Label12;

		internal Label Label12
		{
			get
			{
				return _Label12;
			}

			set
			{
				_Label12 = value;
			}
		}
		private CheckBox _GenChkControlQuan;

		internal CheckBox GenChkControlQuan
		{
			get
			{
				return _GenChkControlQuan;
			}

			set
			{
				_GenChkControlQuan = value;
			}
		}
		private CheckBox _GenChkControlMark;

		internal CheckBox GenChkControlMark
		{
			get
			{
				return _GenChkControlMark;
			}

			set
			{
				_GenChkControlMark = value;
			}
		}
		private TextBox _UserTxtFIO;

		internal TextBox UserTxtFIO
		{
			get
			{
				return _UserTxtFIO;
			}

			set
			{
				_UserTxtFIO = value;
			}
		}
		private Label _Label16;

		internal Label Label16
		{
			get
			{
				return _Label16;
			}

			set
			{
				_Label16 = value;
			}
		}
		private TextBox _UserTxtBarcode;

		internal TextBox UserTxtBarcode
		{
			get
			{
				return _UserTxtBarcode;
			}

			set
			{
				_UserTxtBarcode = value;
			}
		}
		private Label _Label8;

		internal Label Label8
		{
			get
			{
				return _Label8;
			}

			set
			{
				_Label8 = value;
			}
		}
		private TextBox _UserTxtPass;

		internal TextBox UserTxtPass
		{
			get
			{
				return _UserTxtPass;
			}

			set
			{
				_UserTxtPass = value;
			}
		}
		private Label _Label17;

		internal Label Label17
		{
			get
			{
				return _Label17;
			}

			set
			{
				_Label17 = value;
			}
		}
		private TextBox _UserTxtINN;

		internal TextBox UserTxtINN
		{
			get
			{
				return _UserTxtINN;
			}

			set
			{
				_UserTxtINN = value;
			}
		}
		private Label _Label18;

		internal Label Label18
		{
			get
			{
				return _Label18;
			}

			set
			{
				_Label18 = value;
			}
		}
		private CheckBox _UserChkSettings;

		internal CheckBox UserChkSettings
		{
			get
			{
				return _UserChkSettings;
			}

			set
			{
				_UserChkSettings = value;
			}
		}
		private CheckBox _UserChkMoneyOut;

		internal CheckBox UserChkMoneyOut
		{
			get
			{
				return _UserChkMoneyOut;
			}

			set
			{
				_UserChkMoneyOut = value;
			}
		}
		private CheckBox _UserChkMoneyIn;

		internal CheckBox UserChkMoneyIn
		{
			get
			{
				return _UserChkMoneyIn;
			}

			set
			{
				_UserChkMoneyIn = value;
			}
		}
		private CheckBox _UserChkXreport;

		internal CheckBox UserChkXreport
		{
			get
			{
				return _UserChkXreport;
			}

			set
			{
				_UserChkXreport = value;
			}
		}
		private CheckBox _UserChkZreport;

		internal CheckBox UserChkZreport
		{
			get
			{
				return _UserChkZreport;
			}

			set
			{
				_UserChkZreport = value;
			}
		}
		private CheckBox _UserChkCheckReturn;

		internal CheckBox UserChkCheckReturn
		{
			get
			{
				return _UserChkCheckReturn;
			}

			set
			{
				_UserChkCheckReturn = value;
			}
		}
		private CheckBox _UserChkEditPrice;

		internal CheckBox UserChkEditPrice
		{
			get
			{
				return _UserChkEditPrice;
			}

			set
			{
				_UserChkEditPrice = value;
			}
		}
		private CheckBox _UserChkMoneyKassa;

		internal CheckBox UserChkMoneyKassa
		{
			get
			{
				return _UserChkMoneyKassa;
			}

			set
			{
				_UserChkMoneyKassa = value;
			}
		}
		private CheckBox _UserChkDeleteGoods;

		internal CheckBox UserChkDeleteGoods
		{
			get
			{
				return _UserChkDeleteGoods;
			}

			set
			{
				_UserChkDeleteGoods = value;
			}
		}
		private CheckBox _UserChkCancelCheck;

		internal CheckBox UserChkCancelCheck
		{
			get
			{
				return _UserChkCancelCheck;
			}

			set
			{
				_UserChkCancelCheck = value;
			}
		}
		private ListBox _UserLst;

		internal ListBox UserLst
		{
			get
			{
				return _UserLst;
			}

			set
			{
				_UserLst = value;
			}
		}
		private TextBox _UserTxtID;

		internal TextBox UserTxtID
		{
			get
			{
				return _UserTxtID;
			}

			set
			{
				_UserTxtID = value;
			}
		}
		private NumericUpDown _nudKKTShtrihLU;

		internal NumericUpDown nudKKTShtrihLU
		{
			get
			{
				return _nudKKTShtrihLU;
			}

			set
			{
				_nudKKTShtrihLU = value;
			}
		}
		private Label _lblKKTShtrihLU;

		internal Label lblKKTShtrihLU
		{
			get
			{
				return _lblKKTShtrihLU;
			}

			set
			{
				_lblKKTShtrihLU = value;
			}
		}
		private Label _Label21;

		internal Label Label21
		{
			get
			{
				return _Label21;
			}

			set
			{
				_Label21 = value;
			}
		}
		private ComboBox _ScalesOnlineCmbModels;

		internal ComboBox ScalesOnlineCmbModels
		{
			get
			{
				return _ScalesOnlineCmbModels;
			}

			set
			{
				_ScalesOnlineCmbModels = value;
			}
		}
		private NumericUpDown _ScalesOnlineNudCom;

		internal NumericUpDown ScalesOnlineNudCom
		{
			get
			{
				return _ScalesOnlineNudCom;
			}

			set
			{
				_ScalesOnlineNudCom = value;
			}
		}
		private Label _Label20;

		internal Label Label20
		{
			get
			{
				return _Label20;
			}

			set
			{
				_Label20 = value;
			}
		}
		private CheckBox _ScalesOnlineChkUse;

		internal CheckBox ScalesOnlineChkUse
		{
			get
			{
				return _ScalesOnlineChkUse;
			}

			set
			{
				_ScalesOnlineChkUse = value;
			}
		}
		private ComboBox _GenCmbModeWork;

		internal ComboBox GenCmbModeWork
		{
			get
			{
				return _GenCmbModeWork;
			}

			set
			{
				_GenCmbModeWork = value;
			}
		}
		private Label _Label22;

		internal Label Label22
		{
			get
			{
				return _Label22;
			}

			set
			{
				_Label22 = value;
			}
		}
		private CheckBox _KktChkPrintCheck;

		internal CheckBox KktChkPrintCheck
		{
			get
			{
				return _KktChkPrintCheck;
			}

			set
			{
				_KktChkPrintCheck = value;
			}
		}
		private NumericUpDown _nudKKTTxtLength;

		internal NumericUpDown nudKKTTxtLength
		{
			get
			{
				return _nudKKTTxtLength;
			}

			set
			{
				_nudKKTTxtLength = value;
			}
		}
		private Label _Label7;

		internal Label Label7
		{
			get
			{
				return _Label7;
			}

			set
			{
				_Label7 = value;
			}
		}
		private CheckBox _CrptChkTapKegBeer;

		internal CheckBox CrptChkTapKegBeer
		{
			get
			{
				return _CrptChkTapKegBeer;
			}

			set
			{
				_CrptChkTapKegBeer = value;
			}
		}
		private ListBox _lstMenu;

		internal ListBox lstMenu
		{
			get
			{
				return _lstMenu;
			}

			set
			{
				_lstMenu = value;
			}
		}
		private Panel _UserPanel;

		internal Panel UserPanel
		{
			get
			{
				return _UserPanel;
			}

			set
			{
				_UserPanel = value;
			}
		}
		private Panel _GenPanel;

		internal Panel GenPanel
		{
			get
			{
				return _GenPanel;
			}

			set
			{
				_GenPanel = value;
			}
		}
		private Panel _KktPanel;

		internal Panel KktPanel
		{
			get
			{
				return _KktPanel;
			}

			set
			{
				_KktPanel = value;
			}
		}
		private Panel _ScanerPanel;

		internal Panel ScanerPanel
		{
			get
			{
				return _ScanerPanel;
			}

			set
			{
				_ScanerPanel = value;
			}
		}
		private Panel _ScalesOnlinePanel;

		internal Panel ScalesOnlinePanel
		{
			get
			{
				return _ScalesOnlinePanel;
			}

			set
			{
				_ScalesOnlinePanel = value;
			}
		}
		private Panel _DpPanel;

		internal Panel DpPanel
		{
			get
			{
				return _DpPanel;
			}

			set
			{
				_DpPanel = value;
			}
		}
		private Panel _AlcoholPanel;

		internal Panel AlcoholPanel
		{
			get
			{
				return _AlcoholPanel;
			}

			set
			{
				_AlcoholPanel = value;
			}
		}
		private Panel _AcqPanel;

		internal Panel AcqPanel
		{
			get
			{
				return _AcqPanel;
			}

			set
			{
				_AcqPanel = value;
			}
		}
		private Button _btnSave;

		internal Button btnSave
		{
			get
			{
				return _btnSave;
			}

			set
			{
				_btnSave = value;
			}
		}
		private Panel _CrptPanel;

		internal Panel CrptPanel
		{
			get
			{
				return _CrptPanel;
			}

			set
			{
				_CrptPanel = value;
			}
		}
		private Button _GenBtnKeyBoard;

		internal Button GenBtnKeyBoard
		{
			get
			{
				return _GenBtnKeyBoard;
			}

			set
			{
				_GenBtnKeyBoard = value;
			}
		}
		private Button _btnClose;

		internal Button btnClose
		{
			get
			{
				return _btnClose;
			}

			set
			{
				_btnClose = value;
			}
		}
		private Label _UserBtnDel;

		internal Label UserBtnDel
		{
			get
			{
				return _UserBtnDel;
			}

			set
			{
				_UserBtnDel = value;
			}
		}
		private Label _UserBtnAdd;

		internal Label UserBtnAdd
		{
			get
			{
				return _UserBtnAdd;
			}

			set
			{
				_UserBtnAdd = value;
			}
		}
		private Panel _KeysPanel;

		internal Panel KeysPanel
		{
			get
			{
				return _KeysPanel;
			}

			set
			{
				_KeysPanel = value;
			}
		}
		private DataGridView _KeysDataGrid;

		internal DataGridView KeysDataGrid
		{
			get
			{
				return _KeysDataGrid;
			}

			set
			{
				_KeysDataGrid = value;
			}
		}
		private TextBox _KeysTxtName;

		internal TextBox KeysTxtName
		{
			get
			{
				return _KeysTxtName;
			}

			set
			{
				_KeysTxtName = value;
			}
		}
		private TextBox _KeysTxtCommand;

		internal TextBox KeysTxtCommand
		{
			get
			{
				return _KeysTxtCommand;
			}

			set
			{
				_KeysTxtCommand = value;
			}
		}
		private Label _Label19;

		internal Label Label19
		{
			get
			{
				return _Label19;
			}

			set
			{
				_Label19 = value;
			}
		}
		private Label _Label23;

		internal Label Label23
		{
			get
			{
				return _Label23;
			}

			set
			{
				_Label23 = value;
			}
		}
		private ComboBox _KeysCmbCommand;

		internal ComboBox KeysCmbCommand
		{
			get
			{
				return _KeysCmbCommand;
			}

			set
			{
				_KeysCmbCommand = value;
			}
		}
		private Label _Label25;

		internal Label Label25
		{
			get
			{
				return _Label25;
			}

			set
			{
				_Label25 = value;
			}
		}
		private TextBox _KeysLblCommandDesc;

		internal TextBox KeysLblCommandDesc
		{
			get
			{
				return _KeysLblCommandDesc;
			}

			set
			{
				_KeysLblCommandDesc = value;
			}
		}
		private Panel _PrintPriceTagsPanel;

		internal Panel PrintPriceTagsPanel
		{
			get
			{
				return _PrintPriceTagsPanel;
			}

			set
			{
				_PrintPriceTagsPanel = value;
			}
		}
		private Label _Label27;

		internal Label Label27
		{
			get
			{
				return _Label27;
			}

			set
			{
				_Label27 = value;
			}
		}
		private NumericUpDown _PrintPriceTagsNudHorizont;

		internal NumericUpDown PrintPriceTagsNudHorizont
		{
			get
			{
				return _PrintPriceTagsNudHorizont;
			}

			set
			{
				_PrintPriceTagsNudHorizont = value;
			}
		}
		private Label _Label29;

		internal Label Label29
		{
			get
			{
				return _Label29;
			}

			set
			{
				_Label29 = value;
			}
		}
		private TextBox _PrintPriceTagsTxtTemplate;

		internal TextBox PrintPriceTagsTxtTemplate
		{
			get
			{
				return _PrintPriceTagsTxtTemplate;
			}

			set
			{
				_PrintPriceTagsTxtTemplate = value;
			}
		}
		private Label _Label30;

		internal Label Label30
		{
			get
			{
				return _Label30;
			}

			set
			{
				_Label30 = value;
			}
		}
		private Label _Label32;

		internal Label Label32
		{
			get
			{
				return _Label32;
			}

			set
			{
				_Label32 = value;
			}
		}
		private NumericUpDown _PrintPriceTagsNudVertical;

		internal NumericUpDown PrintPriceTagsNudVertical
		{
			get
			{
				return _PrintPriceTagsNudVertical;
			}

			set
			{
				_PrintPriceTagsNudVertical = value;
			}
		}
		private Button _PrintPriceTagsBtnShow;

		internal Button PrintPriceTagsBtnShow
		{
			get
			{
				return _PrintPriceTagsBtnShow;
			}

			set
			{
				_PrintPriceTagsBtnShow = value;
			}
		}
		private WebBrowser _PrintPriceTagsWb;

		internal WebBrowser PrintPriceTagsWb
		{
			get
			{
				return _PrintPriceTagsWb;
			}

			set
			{
				_PrintPriceTagsWb = value;
			}
		}
		private Panel _PrintlLabelPanel;

		internal Panel PrintlLabelPanel
		{
			get
			{
				return _PrintlLabelPanel;
			}

			set
			{
				_PrintlLabelPanel = value;
			}
		}
		private Label _lbl07;

		internal Label lbl07
		{
			get
			{
				return _lbl07;
			}

			set
			{
				_lbl07 = value;
			}
		}
		private NumericUpDown _PrintLabelNudWidth;

		internal NumericUpDown PrintLabelNudWidth
		{
			get
			{
				return _PrintLabelNudWidth;
			}

			set
			{
				_PrintLabelNudWidth = value;
			}
		}
		private TextBox _PrintLabelTxtText;

		internal TextBox PrintLabelTxtText
		{
			get
			{
				return _PrintLabelTxtText;
			}

			set
			{
				_PrintLabelTxtText = value;
			}
		}
		private ComboBox _PrintLabelCmbInfo;

		internal ComboBox PrintLabelCmbInfo
		{
			get
			{
				return _PrintLabelCmbInfo;
			}

			set
			{
				_PrintLabelCmbInfo = value;
			}
		}
		private Label _Label28;

		internal Label Label28
		{
			get
			{
				return _Label28;
			}

			set
			{
				_Label28 = value;
			}
		}
		private CheckBox _PrintLabelChkBold;

		internal CheckBox PrintLabelChkBold
		{
			get
			{
				return _PrintLabelChkBold;
			}

			set
			{
				_PrintLabelChkBold = value;
			}
		}
		private Label _Label31;

		internal Label Label31
		{
			get
			{
				return _Label31;
			}

			set
			{
				_Label31 = value;
			}
		}
		private NumericUpDown _PrintLabelNudSize;

		internal NumericUpDown PrintLabelNudSize
		{
			get
			{
				return _PrintLabelNudSize;
			}

			set
			{
				_PrintLabelNudSize = value;
			}
		}
		private CheckBox _PrintLabelChkShow;

		internal CheckBox PrintLabelChkShow
		{
			get
			{
				return _PrintLabelChkShow;
			}

			set
			{
				_PrintLabelChkShow = value;
			}
		}
		private Label _lbl05;

		internal Label lbl05
		{
			get
			{
				return _lbl05;
			}

			set
			{
				_lbl05 = value;
			}
		}
		private NumericUpDown _PrintLabelNudHeight;

		internal NumericUpDown PrintLabelNudHeight
		{
			get
			{
				return _PrintLabelNudHeight;
			}

			set
			{
				_PrintLabelNudHeight = value;
			}
		}
		private Label _lbl02;

		internal Label lbl02
		{
			get
			{
				return _lbl02;
			}

			set
			{
				_lbl02 = value;
			}
		}
		private NumericUpDown _PrintLabelNudTop;

		internal NumericUpDown PrintLabelNudTop
		{
			get
			{
				return _PrintLabelNudTop;
			}

			set
			{
				_PrintLabelNudTop = value;
			}
		}
		private Label _Label33;

		internal Label Label33
		{
			get
			{
				return _Label33;
			}

			set
			{
				_Label33 = value;
			}
		}
		private NumericUpDown _PrintLabelNudLeft;

		internal NumericUpDown PrintLabelNudLeft
		{
			get
			{
				return _PrintLabelNudLeft;
			}

			set
			{
				_PrintLabelNudLeft = value;
			}
		}
		private PictureBox _PrintLabelPicBox;

		internal PictureBox PrintLabelPicBox
		{
			get
			{
				return _PrintLabelPicBox;
			}

			set
			{
				_PrintLabelPicBox = value;
			}
		}
		private Button _PrintLabelBtnShow;

		internal Button PrintLabelBtnShow
		{
			get
			{
				return _PrintLabelBtnShow;
			}

			set
			{
				_PrintLabelBtnShow = value;
			}
		}
		private Button _btnDefault;

		internal Button btnDefault
		{
			get
			{
				return _btnDefault;
			}

			set
			{
				_btnDefault = value;
			}
		}
		private TextBox _CrptCheckMarkTokenTxt;

		internal TextBox CrptCheckMarkTokenTxt
		{
			get
			{
				return _CrptCheckMarkTokenTxt;
			}

			set
			{
				_CrptCheckMarkTokenTxt = value;
			}
		}
		private Label _Label24;

		internal Label Label24
		{
			get
			{
				return _Label24;
			}

			set
			{
				_Label24 = value;
			}
		}
		private ComboBox _CrptCheckMarkModeCmb;

		internal ComboBox CrptCheckMarkModeCmb
		{
			get
			{
				return _CrptCheckMarkModeCmb;
			}

			set
			{
				_CrptCheckMarkModeCmb = value;
			}
		}
		private Label _Label34;

		internal Label Label34
		{
			get
			{
				return _Label34;
			}

			set
			{
				_Label34 = value;
			}
		}
		private Label _Label35;

		internal Label Label35
		{
			get
			{
				return _Label35;
			}

			set
			{
				_Label35 = value;
			}
		}
		private Label _Label36;

		internal Label Label36
		{
			get
			{
				return _Label36;
			}

			set
			{
				_Label36 = value;
			}
		}
		private Button _KeysBtnColorBack;

		internal Button KeysBtnColorBack
		{
			get
			{
				return _KeysBtnColorBack;
			}

			set
			{
				_KeysBtnColorBack = value;
			}
		}
		private Panel _OtherPanel;

		internal Panel OtherPanel
		{
			get
			{
				return _OtherPanel;
			}

			set
			{
				_OtherPanel = value;
			}
		}
		private TextBox _OtherLblDesc;

		internal TextBox OtherLblDesc
		{
			get
			{
				return _OtherLblDesc;
			}

			set
			{
				_OtherLblDesc = value;
			}
		}
		private Label _Label38;

		internal Label Label38
		{
			get
			{
				return _Label38;
			}

			set
			{
				_Label38 = value;
			}
		}
		private TextBox _OtherTxtValue;

		internal TextBox OtherTxtValue
		{
			get
			{
				return _OtherTxtValue;
			}

			set
			{
				_OtherTxtValue = value;
			}
		}
		private DataGridView _OtherDataGrid;

		internal DataGridView OtherDataGrid
		{
			get
			{
				return _OtherDataGrid;
			}

			set
			{
				_OtherDataGrid = value;
			}
		}
		private Label _Label39;

		internal Label Label39
		{
			get
			{
				return _Label39;
			}

			set
			{
				_Label39 = value;
			}
		}
		private Panel _RequisitPanel;

		internal Panel RequisitPanel
		{
			get
			{
				return _RequisitPanel;
			}

			set
			{
				_RequisitPanel = value;
			}
		}
		private Panel _RegPanel;

		internal Panel RegPanel
		{
			get
			{
				return _RegPanel;
			}

			set
			{
				_RegPanel = value;
			}
		}
		private Label _Label43;

		internal Label Label43
		{
			get
			{
				return _Label43;
			}

			set
			{
				_Label43 = value;
			}
		}
		private TextBox _RegTxtClientKey;

		internal TextBox RegTxtClientKey
		{
			get
			{
				return _RegTxtClientKey;
			}

			set
			{
				_RegTxtClientKey = value;
			}
		}
		private Button _RegBtnLK;

		internal Button RegBtnLK
		{
			get
			{
				return _RegBtnLK;
			}

			set
			{
				_RegBtnLK = value;
			}
		}
		private Button _RequisitBtnRegReturn;

		internal Button RequisitBtnRegReturn
		{
			get
			{
				return _RequisitBtnRegReturn;
			}

			set
			{
				_RequisitBtnRegReturn = value;
			}
		}
		private Button _RegBtnAction;

		internal Button RegBtnAction
		{
			get
			{
				return _RegBtnAction;
			}

			set
			{
				_RegBtnAction = value;
			}
		}
		private TextBox _RequisitTxtINN;

		internal TextBox RequisitTxtINN
		{
			get
			{
				return _RequisitTxtINN;
			}

			set
			{
				_RequisitTxtINN = value;
			}
		}
		private TextBox _RegTxtPointName;

		internal TextBox RegTxtPointName
		{
			get
			{
				return _RegTxtPointName;
			}

			set
			{
				_RegTxtPointName = value;
			}
		}
		private Label _Label37;

		internal Label Label37
		{
			get
			{
				return _Label37;
			}

			set
			{
				_Label37 = value;
			}
		}
		private TextBox _RegTxtEmail;

		internal TextBox RegTxtEmail
		{
			get
			{
				return _RegTxtEmail;
			}

			set
			{
				_RegTxtEmail = value;
			}
		}
		private Label _Label41;

		internal Label Label41
		{
			get
			{
				return _Label41;
			}

			set
			{
				_Label41 = value;
			}
		}
		private Timer _tmrHttp;

		internal Timer tmrHttp
		{
			get
			{
				return _tmrHttp;
			}

			set
			{
				if (_tmrHttp != null)
				{
					_tmrHttp.Tick -= tmrHttp_Tick;
				}
				_tmrHttp = value;
				if (_tmrHttp != null)
				{
					_tmrHttp.Tick += tmrHttp_Tick;
				}
			}
		}
		private Button _RegBtnHelp;

		internal Button RegBtnHelp
		{
			get
			{
				return _RegBtnHelp;
			}

			set
			{
				_RegBtnHelp = value;
			}
		}
		private ComboBox _KeysCmbGroup;

		internal ComboBox KeysCmbGroup
		{
			get
			{
				return _KeysCmbGroup;
			}

			set
			{
				_KeysCmbGroup = value;
			}
		}
		private Panel _DiscPanel;

		internal Panel DiscPanel
		{
			get
			{
				return _DiscPanel;
			}

			set
			{
				_DiscPanel = value;
			}
		}
		private DataGridView _DiscDataGridScheme;

		internal DataGridView DiscDataGridScheme
		{
			get
			{
				return _DiscDataGridScheme;
			}

			set
			{
				_DiscDataGridScheme = value;
			}
		}
		private Label _Label1;

		internal Label Label1
		{
			get
			{
				return _Label1;
			}

			set
			{
				_Label1 = value;
			}
		}
		private Label _DiscBtnAdd;

		internal Label DiscBtnAdd
		{
			get
			{
				return _DiscBtnAdd;
			}

			set
			{
				_DiscBtnAdd = value;
			}
		}
		private Panel _DiscSchemePanel;

		internal Panel DiscSchemePanel
		{
			get
			{
				return _DiscSchemePanel;
			}

			set
			{
				_DiscSchemePanel = value;
			}
		}
		private Label _Label2;

		internal Label Label2
		{
			get
			{
				return _Label2;
			}

			set
			{
				_Label2 = value;
			}
		}
		private ComboBox _DiscSchemeCmbType;

		internal ComboBox DiscSchemeCmbType
		{
			get
			{
				return _DiscSchemeCmbType;
			}

			set
			{
				_DiscSchemeCmbType = value;
			}
		}
		private CheckBox _DiscSchemeChkActive;

		internal CheckBox DiscSchemeChkActive
		{
			get
			{
				return _DiscSchemeChkActive;
			}

			set
			{
				_DiscSchemeChkActive = value;
			}
		}
		private Label _Label4;

		internal Label Label4
		{
			get
			{
				return _Label4;
			}

			set
			{
				_Label4 = value;
			}
		}
		private TextBox _DiscSchemeTxtName;

		internal TextBox DiscSchemeTxtName
		{
			get
			{
				return _DiscSchemeTxtName;
			}

			set
			{
				_DiscSchemeTxtName = value;
			}
		}
		private Panel _DiscSchemePanelOpt3;

		internal Panel DiscSchemePanelOpt3
		{
			get
			{
				return _DiscSchemePanelOpt3;
			}

			set
			{
				_DiscSchemePanelOpt3 = value;
			}
		}
		private Label _Label13;

		internal Label Label13
		{
			get
			{
				return _Label13;
			}

			set
			{
				_Label13 = value;
			}
		}
		private NumericUpDown _DiscSchemeNudOpt3Value;

		internal NumericUpDown DiscSchemeNudOpt3Value
		{
			get
			{
				return _DiscSchemeNudOpt3Value;
			}

			set
			{
				_DiscSchemeNudOpt3Value = value;
			}
		}
		private TextBox _DiscSchemeTxtOpt3Barcode;

		internal TextBox DiscSchemeTxtOpt3Barcode
		{
			get
			{
				return _DiscSchemeTxtOpt3Barcode;
			}

			set
			{
				_DiscSchemeTxtOpt3Barcode = value;
			}
		}
		private Label _Label14;

		internal Label Label14
		{
			get
			{
				return _Label14;
			}

			set
			{
				_Label14 = value;
			}
		}
		private Panel _DiscSchemeRulePanel;

		internal Panel DiscSchemeRulePanel
		{
			get
			{
				return _DiscSchemeRulePanel;
			}

			set
			{
				_DiscSchemeRulePanel = value;
			}
		}
		private Label _Label42;

		internal Label Label42
		{
			get
			{
				return _Label42;
			}

			set
			{
				_Label42 = value;
			}
		}
		private TextBox _DiscSchemeRuleTxtValue;

		internal TextBox DiscSchemeRuleTxtValue
		{
			get
			{
				return _DiscSchemeRuleTxtValue;
			}

			set
			{
				_DiscSchemeRuleTxtValue = value;
			}
		}
		private ComboBox _DiscSchemeRuleCmbFor;

		internal ComboBox DiscSchemeRuleCmbFor
		{
			get
			{
				return _DiscSchemeRuleCmbFor;
			}

			set
			{
				_DiscSchemeRuleCmbFor = value;
			}
		}
		private Label _Label44;

		internal Label Label44
		{
			get
			{
				return _Label44;
			}

			set
			{
				_Label44 = value;
			}
		}
		private ComboBox _DiscSchemeRuleCmbIf;

		internal ComboBox DiscSchemeRuleCmbIf
		{
			get
			{
				return _DiscSchemeRuleCmbIf;
			}

			set
			{
				_DiscSchemeRuleCmbIf = value;
			}
		}
		private ComboBox _DiscSchemeRuleCmbAction;

		internal ComboBox DiscSchemeRuleCmbAction
		{
			get
			{
				return _DiscSchemeRuleCmbAction;
			}

			set
			{
				_DiscSchemeRuleCmbAction = value;
			}
		}
		private Label _Label15;

		internal Label Label15
		{
			get
			{
				return _Label15;
			}

			set
			{
				_Label15 = value;
			}
		}
		private NumericUpDown _DiscSchemeRuleNudValue;

		internal NumericUpDown DiscSchemeRuleNudValue
		{
			get
			{
				return _DiscSchemeRuleNudValue;
			}

			set
			{
				_DiscSchemeRuleNudValue = value;
			}
		}
		private Label _Label40;

		internal Label Label40
		{
			get
			{
				return _Label40;
			}

			set
			{
				_Label40 = value;
			}
		}
		private Label _Label45;

		internal Label Label45
		{
			get
			{
				return _Label45;
			}

			set
			{
				_Label45 = value;
			}
		}
		private Button _PrintLabelBtnPrint;

		internal Button PrintLabelBtnPrint
		{
			get
			{
				return _PrintLabelBtnPrint;
			}

			set
			{
				_PrintLabelBtnPrint = value;
			}
		}
		private TextBox _PrintLabelTxtPrinterName;

		internal TextBox PrintLabelTxtPrinterName
		{
			get
			{
				return _PrintLabelTxtPrinterName;
			}

			set
			{
				_PrintLabelTxtPrinterName = value;
			}
		}
		private Button _PrintLabelBtnPrintSelect;

		internal Button PrintLabelBtnPrintSelect
		{
			get
			{
				return _PrintLabelBtnPrintSelect;
			}

			set
			{
				_PrintLabelBtnPrintSelect = value;
			}
		}
		private Label _ReqLblWait;

		internal Label ReqLblWait
		{
			get
			{
				return _ReqLblWait;
			}

			set
			{
				_ReqLblWait = value;
			}
		}
		private Button _KeysBtnColorText;

		internal Button KeysBtnColorText
		{
			get
			{
				return _KeysBtnColorText;
			}

			set
			{
				_KeysBtnColorText = value;
			}
		}
		private Button _CrptBtnCheckConnect;

		internal Button CrptBtnCheckConnect
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _CrptBtnCheckConnect;
			}

			[System.Diagnostics.DebuggerNonUserCode()]
			set
			{
				EventHandler cClick = CrptBtnCheckConnect_Click;
				// Remove old event handlers
				if ((_CrptBtnCheckConnect != null))
				{
					_CrptBtnCheckConnect.Click -= cClick;
				}

				_CrptBtnCheckConnect = value;

				// Add new event handlers
				if ((_CrptBtnCheckConnect != null))
				{
					_CrptBtnCheckConnect.Click += cClick;
				}
			}
		}
	}
}
