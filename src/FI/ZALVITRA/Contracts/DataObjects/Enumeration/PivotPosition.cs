using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 子看板子图形 标题位置枚举
    /// </summary>
    public enum PivotPosition
    {
        /// <summary>
        /// 下
        /// </summary>
        Bottom = 0,

        /// <summary>
        /// 上
        /// </summary>
        Top = 1
    }
}
