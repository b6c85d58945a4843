namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 图形类型
    /// </summary>
    public enum FigureType
    {
        /// <summary>
        /// 柱状图
        /// </summary>
        Column          = 0,
        /// <summary>
        /// 折线 从点到点
        /// </summary>
        Line            = 1,
        /// <summary>
        /// 堆叠柱状图
        /// </summary>
        StackedColumn   = 2,
        /// <summary>
        /// 平滑曲线
        /// </summary>
        SmoothLine      = 3
    };
}
