namespace FI.ZALVITRA.Contracts.DataObjects
{
    /// <summary>
    /// ATT 用来标识取值方式
    /// </summary>
    public enum PivotValueMode
    {
        /// <summary>
        /// 从数据表中获取
        /// </summary>
        FromField       = 0,
        
        /// <summary>
        /// 从用户输入框中获取
        /// </summary>
        FromInput       = 1,
        
        /// <summary>
        /// 从表达式中获取
        /// </summary>
        FromCondition   = 2
    };
}
