namespace Cash.Model.Database
{
    /// <summary>
    /// Schema of one database column, as read from table metadata.
    /// </summary>
    public class TableInfoModel
    {
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName
        {
            get;
            set;
        }
        /// <summary>
        /// 列的数据类型
        /// </summary>
        public string TypeName
        {
            get;
            set;
        }
        /// <summary>
        /// 是否为主键
        /// </summary>
        public bool IsPrimaryKey
        {
            get;
            set;
        }
        /// <summary>
        /// 列的默认值
        /// </summary>
        public string DefaultValue
        {
            get;
            set;
        }
        /// <summary>
        /// 是否允许为空
        /// </summary>
        public bool AllowNull
        {
            get;
            set;
        }
        /// <summary>
        /// 最大长度
        /// </summary>
        public int MaxLength
        {
            // Length limit of the column. Its meaning for types without a length depends on the
            // metadata source.
            get;
            set;
        }
        /// <summary>
        /// 是否为非聚集索引
        /// </summary>
        public bool IsNonAggregateIndex
        {
            get;
            set;
        }

       
    }
}
