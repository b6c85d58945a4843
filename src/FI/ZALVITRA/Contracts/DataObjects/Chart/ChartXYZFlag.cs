namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// X,Y或Z枚举类
    /// </summary>
    public enum ChartXYZFlag
    {
        /// <summary>
        /// X
        /// </summary>
        X   = 0,
        /// <summary>
        /// Y
        /// </summary>
        Y   = 1,
        /// <summary>
        /// Z
        /// </summary>
        Z   = 2,
        /// <summary>
        /// XY
        /// </summary>
        XY  = 3
    };
}
