using Cash.Model.Struct;
using System;

namespace Cash.Model.PCModel.Discern
{
    /// <summary> 窗口信息 </summary>
    public class DiscernWindowInfo
    {
        #region 成员变量
        /// <summary> 句柄 </summary>
        private IntPtr _Hwnd;
        /// <summary> 标题名称 </summary>
        private string _WindowText;
        /// <summary> 类名 </summary>
        private string _ClassName;
        /// <summary> 窗口结构体 </summary>
        private StructModel.WINDOWINFO _WndInfo;
        /// <summary> 进程实例 </summary>
        private System.Diagnostics.Process _Process;
        #endregion
        #region 公共属性
        /// <summary> 句柄 </summary>
        public IntPtr Hwnd
        {
            // This handle is the window's identity. The constructor sets it, while the other
            // fields start empty until they are filled in.
            get { return this._Hwnd; }
            set { this._Hwnd = value; }
        }

        /// <summary> 标题名称 </summary>
        public string WindowText
        {
            // This may be null until the window text is read.
            get { return this._WindowText; }
            set { this._WindowText = value; }
        }

        /// <summary> 类名 </summary>
        public string ClassName
        {
            // This may be null until the class name is read.
            get { return this._ClassName; }
            set { this._ClassName = value; }
        }
        /// <summary> 窗口结构体 </summary>
        public StructModel.WINDOWINFO WndInfo
        {
            // This is a struct, so the getter returns a copy. Changing a field of the returned
            // value does not change the stored one.
            get { return this._WndInfo; }
            set { this._WndInfo = value; }
        }
        /// <summary> 进程实例 </summary>
        public System.Diagnostics.Process Process
        {
            // This may be null. It is not disposed here.
            get { return this._Process; }
            set { this._Process = value; }
        }
        #endregion
        #region 构造方法

        /// <summary>
        /// Only the handle is required. The title, class, info and process are filled in
        /// afterwards.
        /// </summary>
        public DiscernWindowInfo(IntPtr hWnd)
        {
            this._Hwnd = hWnd;
        }
        #endregion
    }
}
