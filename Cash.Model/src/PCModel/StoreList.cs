/*
 * Describes a paged store list response with the BaseModel status fields; the page totals are int
 * here, while each store entry keeps its id, code and name as strings.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    public class StoreList: BaseModel
    {
        public List<StoreDetailObject> store_list { get; set; }
        public int total_size { get; set; }
        public int total_page { get; set; }
    }

    public class StoreDetailObject
    {
        public string store_id { get; set; }
        public string store_code { get; set; }
        public string store_name { get; set; }
    }
}
