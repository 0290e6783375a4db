/*
 * Holds no state or commands; its constructor does no work.
 */
using System.Drawing.Printing;

namespace Cash.ViewModel.Setting.Print
{
    /// <summary>
    /// 打印测试
    /// </summary>
    public class PrintTestWindowViewModel 
    {
        public PrintTestWindowViewModel()
        {
        }
    }
}
