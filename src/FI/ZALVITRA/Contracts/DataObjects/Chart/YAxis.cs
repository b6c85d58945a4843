namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Y坐标
    /// </summary>
    public enum YAxis
    {
        /// <summary>
        /// Y主坐标
        /// </summary>
        PrimaryY    = 0,

        /// <summary>
        /// Y附坐标
        /// </summary>
        SecondaryY  = 1
    };
}
