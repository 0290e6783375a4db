using System.Drawing;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Newtonsoft.Json.Linq;

namespace Cash.Core.Database.BLL
{
    /// <summary>
    /// 金额识别设置：DisCernInfo 的描述即列名；窗口与串口的列记在其子项里
    /// </summary>
    public class DiscernBLL
    {
        private const string Table = "discern";

        public DiscernModel QueryDiscernInfo()
        {
            var model = DBHelper.Get<DiscernModel>(Table) ?? new DiscernModel { amplify_multiple = 1 };
            // 每种识别方式的设置都有一行（未保存过的为空值），设置页读取时不为 null
            model.WinInfo = model.WinInfo ?? new WindowInfo();
            model.SerialPortInfo = model.SerialPortInfo ?? new SerialPortInfo();
            model.FeatureInfo = model.FeatureInfo ?? new FeaturesInfo();
            model.SuperOcrInfo = model.SuperOcrInfo ?? new SuperOcrInfo();
            model.MultipleAreaInfo = model.MultipleAreaInfo ?? new MultipleAreaInfo();
            return model;
        }

        public MultipleAreaInfo QueryMultipleAreaInfo()
        {
            return QueryDiscernInfo().MultipleAreaInfo ?? new MultipleAreaInfo();
        }

        public bool UpdateDisCernInfo<T>(DisCernInfo info, T value)
        {
            string column = StringHelper.GetEnumDesc(info);
            switch (column)
            {
                case "horizontal_index":
                case "vertical_index":
                    return SetChild("WinInfo", column, value);
                case "input_port":
                case "output_port":
                case "baudrate":
                    return SetChild("SerialPortInfo", column, value);
                default:
                    return DBHelper.SetColumn(Table, column, value);
            }
        }

        public bool UpdateWinInfo(DisCernInfo info, int value) => UpdateDisCernInfo(info, value);
        public bool UpdateWinInfo(WindowInfo info) => DBHelper.SetColumn(Table, "WinInfo", info);
        public bool UpdateFeatureInfo(FeaturesInfo info) => DBHelper.SetColumn(Table, "FeatureInfo", info);
        public bool UpdateMultiple(MultipleAreaInfo info) => DBHelper.SetColumn(Table, "MultipleAreaInfo", info);
        public bool UpdateOcrInfo(Rectangle rect) => DBHelper.SetColumn(Table, "OcrInfo", rect);
        public bool UpdateSuperOcrInfo(SuperOcrInfo info) => DBHelper.SetColumn(Table, "SuperOcrInfo", info);
        public bool UpdateSuperOcrInfo(Rectangle rect) => SetChild("SuperOcrInfo", "AreaInfo", rect);

        /// <summary>
        /// 串口：只改传入的非空项
        /// </summary>
        public bool UpdateSerialPort(SerialPortInfo info)
        {
            bool ok = true;
            foreach (var p in JObject.FromObject(info).Properties())
                if (p.Value.Type != JTokenType.Null && !(p.Value.Type == JTokenType.Integer && (int)p.Value == 0))
                    ok &= SetChild("SerialPortInfo", p.Name, p.Value);
            return ok;
        }

        private bool SetChild(string child, string column, object value)
        {
            var row = DBHelper.Get<JObject>(Table) ?? new JObject();
            var obj = row[child] as JObject ?? new JObject();
            obj[column] = JToken.FromObject(value);
            return DBHelper.SetColumn(Table, child, obj);
        }
    }
}
