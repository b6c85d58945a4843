namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 显示标识
    /// </summary>
    public enum DisplayFlag
    {
        /// <summary>
        /// ID
        /// </summary>
        ID      = 0,
        /// <summary>
        /// 名称
        /// </summary>
        Name    = 1
    };
}
