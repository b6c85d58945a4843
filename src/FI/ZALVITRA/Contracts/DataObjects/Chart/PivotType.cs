namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Pivot类型
    /// </summary>
    public enum PivotType
    {
        /// <summary>
        /// 普通类型
        /// </summary>
        Common  = 0,
        /// <summary>
        /// Y类型
        /// </summary>
        Y       = 1,
        /// <summary>
        /// X轴级别类型
        /// </summary>
        XLevel  = 2,
        /// <summary>
        /// Z轴级别类型
        /// </summary>
        ZLevel  = 3,       
    };
}
