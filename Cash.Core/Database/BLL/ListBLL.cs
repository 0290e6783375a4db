using System.Collections.Generic;
using System.Linq;
using Cash.Model.PCModel;

namespace Cash.Core.Database.BLL
{
    /// <summary>
    /// 首页应用菜单：每个按钮一行
    /// </summary>
    public class MenuConfigBLL
    {
        private const string Table = "menu";

        public List<MenuInfoModel> QueryInfo() => DBHelper.GetAll<MenuInfoModel>(Table);

        public void AddInfo(List<MenuInfoModel> list)
        {
            foreach (var m in list)
                DBHelper.Put(Table, m.btn_str, m);
        }

        public bool RemoveInfo(string btn_str) => DBHelper.Delete(Table, btn_str);

        public void ClearInfo() => DBHelper.Clear(Table);
    }

    /// <summary>
    /// 清台步骤：每种支付方式一组，组内按 number 顺序执行
    /// </summary>
    public class CleartPlatBLL
    {
        private const string Table = "clear_plat";

        public List<ClearPlatModel> Query() => DBHelper.GetAll<ClearPlatModel>(Table).OrderBy(c => c.number).ToList();

        public void Insert(List<ClearPlatModel> list)
        {
            foreach (var c in list)
            {
                if (string.IsNullOrEmpty(c.id))
                    c.id = System.Guid.NewGuid().ToString("N");
                DBHelper.Put(Table, c.id, c);
            }
        }

        public void Clear() => DBHelper.Clear(Table);
    }

    /// <summary>
    /// 开机启动的程序，按 number 顺序
    /// </summary>
    public class BootOrderBLL
    {
        private const string Table = "boot_order";

        public List<BootOrderModel> Query() => DBHelper.GetAll<BootOrderModel>(Table).OrderBy(b => b.number).ToList();

        public bool Insert(BootOrderModel model)
        {
            if (string.IsNullOrEmpty(model.id))
                model.id = System.Guid.NewGuid().ToString("N");
            model.add_time = model.update_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return DBHelper.Put(Table, model.id, model);
        }

        public bool Delete(string id) => DBHelper.Delete(Table, id);
    }
}
