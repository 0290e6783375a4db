using System.Collections.Generic;
using System.Linq;
using Cash.Model.PCModel;

namespace Cash.Core.Database.BLL
{
    /// <summary>
    /// 打印机：每台一行，is_default 的那台为默认打印机
    /// </summary>
    public class PrinterConfigBLL
    {
        private const string Table = "printer";

        public List<PrinterConfigModel> GetPrinterAllInfo()
        {
            return DBHelper.GetAll<PrinterConfigModel>(Table).OrderBy(p => p.sort).ToList();
        }

        public PrinterConfigModel GetDefaultPrinter()
        {
            var all = GetPrinterAllInfo();
            return all.FirstOrDefault(p => p.is_default) ?? all.FirstOrDefault() ?? new PrinterConfigModel();
        }

        public PrinterConfigModel Query()
        {
            return GetDefaultPrinter();
        }

        /// <summary>
        /// 扫码点单的打印设置（客户联、厨房联），在默认打印机上
        /// </summary>
        public PrinterConfigModel GetScanInfo()
        {
            return GetDefaultPrinter();
        }

        /// <summary>
        /// 新增或修改一台；设为默认时其余取消默认
        /// </summary>
        public bool InsertPrinter(PrinterConfigModel model)
        {
            if (string.IsNullOrEmpty(model.id))
                model.id = System.Guid.NewGuid().ToString("N");
            if (model.is_default)
            {
                foreach (var other in GetPrinterAllInfo().Where(p => p.is_default && p.id != model.id))
                {
                    other.is_default = false;
                    DBHelper.Put(Table, other.id, other);
                }
            }
            return DBHelper.Put(Table, model.id, model);
        }
    }
}
