using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 通用配置 标题可见性
    /// </summary>
    public enum PivotCaptionVisible
    {
        /// <summary>
        /// 可见
        /// </summary>
        Visible = 0,

        /// <summary>
        /// 不可见
        /// </summary>
        NotVisible = 1
    }
}
