namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// freechart单元格
    /// </summary>
    public enum FreeChartCellType
    {
        /// <summary>
        /// 普通
        /// </summary>
        Common          = 0,
        /// <summary>
        /// 数据字段
        /// </summary>
        DTField         = 1,
        /// <summary>
        /// 公式
        /// </summary>
        Formula         = 2
    };
}
