using System.Collections.Generic;

namespace Cash.Model.MarketModel
{
    /// <summary>
    /// Full product detail; product_info lists the sections in the order they are shown.
    /// </summary>
    public class ProductDetailModel : BaseModel
    {
        /// <summary>
        /// 产品主键
        /// </summary>
        public string index_id { get; set; }
        /// <summary>
        ///产品名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 子标题
        /// </summary>
        public string sub_title { get; set; }
        /// <summary>
        /// 大图
        /// </summary>
        public string big_img_url { get; set; }
        /// <summary>
        /// 小图
        /// </summary>
        public string small_img_url { get; set; }
        /// <summary>
        /// 产品分类
        /// </summary>
        public string product_type { get; set; }
        /// <summary>
        /// 产品品级
        /// </summary>
        public string product_grade { get; set; }
        /// <summary>
        /// 产品详情
        /// </summary>
        public List<ProductDetailInfo> product_info { get; set; }
    }

    /// <summary>
    /// type picks the layout: 0 image above text, 1 fixed image, 2 fixed video.
    /// </summary>
    public class ProductDetailInfo
    {
        /// <summary>
        /// 产品详情分类标题
        /// </summary>
        public string product_info_title { get; set; }
        /// <summary>
        /// 图片类型：0-上图下文1-固定图片2-固定视频
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 详情图片
        /// </summary>
        public string img_url { get; set; }
        /// <summary>
        /// 查看产品详情
        /// </summary>
        public string url { get; set; }
    }

    /// <summary>
    /// Product list wrapper; entries carry top_flag so pinned items can be shown first.
    /// </summary>
    public class ProductModel : BaseModel
    {
        public List<ProductInfo> best_product_list { get; set; }
    }

    /// <summary>
    /// Summary form of a product as listed; apply_count is text and must be parsed before sorting.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// 产品主键
        /// </summary>
        public string index_id { get; set; }
        /// <summary>
        ///产品名称
        /// </summary>
        public string product_name { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 子标题
        /// </summary>
        public string sub_title { get; set; }
        /// <summary>
        /// 大图
        /// </summary>
        public string big_img_url { get; set; }
        /// <summary>
        /// 小图
        /// </summary>
        public string small_img_url { get; set; }
        /// <summary>
        /// 是否置顶
        /// </summary>
        public string top_flag { get; set; }
        /// <summary>
        /// 产品分类
        /// </summary>
        public string product_type { get; set; }
        /// <summary>
        /// 子类产品分类
        /// </summary>
        public string product_type_children { get; set; }
        /// <summary>
        ///产品品级
        /// </summary>
        public string product_grade { get; set; }
        /// <summary>
        /// 推荐类型
        /// </summary>
        public string apply_type { get; set; }
        /// <summary>
        /// 转化次数
        /// </summary>
        public string apply_count { get; set; }
    }
}
