namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 枚举类
    /// </summary>
    public enum RMenuType
    {
        /// <summary>
        /// 空间类型
        /// </summary>
        Workspace   = 0,
        /// <summary>
        /// 看板类型
        /// </summary>
        Board       = 1,
        /// <summary>
        /// 图形类型
        /// </summary>
        Chart       = 2
    };
}
