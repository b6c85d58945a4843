namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// freechart单元格类型
    /// </summary>
    public enum FreeChartCellCalcType
    {
        /// <summary>
        /// 首行值计算方式
        /// </summary>
        FristRow    = 0,
        /// <summary>
        /// 求和值计算方式
        /// </summary>
        Sum         = 1,
        /// <summary>
        /// 平均值计算方式
        /// </summary>
        Avg         = 2,
        /// <summary>
        /// 计数值计算方式
        /// </summary>
        Count       = 3,
        /// <summary>
        /// 最大值计算方式
        /// </summary>
        Max         = 4,
        /// <summary>
        /// 最小值计算方式
        /// </summary>
        Min         = 5

    };
}
