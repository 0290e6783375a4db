using Newtonsoft.Json;

namespace Cash.Core.Extend
{
    public static class JsonConvertHelper
    {
        public static string ToJson(object value, bool indented = false)
        {
            return JsonConvert.SerializeObject(value, indented ? Formatting.Indented : Formatting.None);
        }
    }
}
