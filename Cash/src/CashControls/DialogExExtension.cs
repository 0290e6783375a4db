using HandyControl.Tools.Extension;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Cash.CashControls
{
    /// <summary>
    /// <see cref="DialogEx"/>的扩展方法。
    /// </summary>
    public static class DialogExExtension
    {
        /// <summary>
        /// 异步获取结果视图模型。
        /// <para>
        /// 对话框卸载后返回视图模型中的结果；出错时任务以异常结束。
        /// </para>
        /// <para>
        /// 范例：
        /// <![CDATA[
        /// [ICommand(Key ="按钮123")]
        /// private async void Execute()
        /// {
        ///     var wnd = DialogEx.From("测试A");
        ///     var result = await wnd.GetResultAsync<IDialogResultable<string>>();
        ///     MessageBox.Show("异步打印结果:" + result);
        /// }
        /// 
        /// [ICommand(Key = "按钮1234")]
        /// private void Execute2()
        /// {
        ///     var wnd = DialogEx.From("测试A");
        ///     wnd.ShowDialog();
        ///     var result = wnd.GetViewModel<IDialogResultable<string>>().Result;
        ///     MessageBox.Show("非异步打印结果:" + result);
        /// }
        /// ]]>
        /// </para>
        /// </summary>
        /// <typeparam name="TResult">要获取的结果类型。</typeparam>
        /// <param name="dialog">当前对话框。</param>
        public static Task<TResult> GetResultAsync<TResult>(this DialogEx dialog)
        {
            var tcs = new TaskCompletionSource<TResult>();
            try
            {
                // For a dialog that is already closed, the result is read at once instead of
                // waiting for Unloaded.
                if (dialog.IsClosed)
                {
                    InvokeResult();
                    return tcs.Task;
                }
                // Declared as null first so the lambda can refer to itself and unsubscribe.
                RoutedEventHandler onUnloaded = null;
                onUnloaded = (sender, args) =>
                {
                    // Detaching on the first unload keeps a later reload from reading the result
                    // again.
                    dialog.Unloaded -= onUnloaded;
                    InvokeResult();
                };
                dialog.Unloaded += onUnloaded;
                // Lets the view model close the dialog. If the view model is not an
                // IDialogResultable of TResult, this throws and the task faults instead of the
                // caller seeing the exception.
                dialog.GetViewModel<IDialogResultable<TResult>>().CloseAction = dialog.Close;
            }
            catch (Exception ex)
            {
                tcs.TrySetException(ex);
            }
            return tcs.Task;

            // Reads Result when called, so the value is whatever the view model holds at unload
            // time. A failed lookup faults the task.
            void InvokeResult()
            {
                try
                {
                    tcs.TrySetResult(dialog.GetViewModel<IDialogResultable<TResult>>().Result);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            }
        }

        /// <summary>
        /// 对对话框的视图模型进行统一初始化。
        /// <para>
        /// 范例:
        /// <![CDATA[
        /// var wnd = new MessageBoxTestWindow();
        /// wnd.ShowDialogExAsync().Initialize<MessageBoxTestViewModel>(i => i.Init());
        /// ]]>
        /// <para>
        /// MessageBoxTestViewModel为MessageBoxTestWindow的视图模型。
        /// </para>
        /// </para>
        /// </summary>
        public static DialogEx Initialize<TViewModel>(this DialogEx dialog, Action<TViewModel> configure)
        {
            // A null configure skips the view model lookup, so no type check runs. The dialog is
            // returned either way for chaining.
            if (configure != null) configure(dialog.GetViewModel<TViewModel>());
            return dialog;
        }

        /// <summary>
        /// 获取当前窗口的视图模型。
        /// </summary>
        /// <typeparam name="TViewModel">该窗口的视图模型类型。</typeparam>
        /// <param name="dialog">当前窗口</param>
        /// <returns>当前窗口的视图模型,类型为TViewModel。</returns>
        public static TViewModel GetViewModel<TViewModel>(this DialogEx dialog)
        {
            if (!(dialog.Content is FrameworkElement content)) throw new InvalidOperationException("The dialog is not a derived class of the FrameworkElement. ");
            // Matches derived types and implemented interfaces. A null DataContext fails the test
            // and throws.
            if (content.DataContext is TViewModel viewModel) return viewModel;
            throw new InvalidOperationException($"The view model of the dialog is not the {typeof(TViewModel)} type or its derived class. ");
        }
    }
}
