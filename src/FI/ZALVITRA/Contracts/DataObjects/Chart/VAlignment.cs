/*
 * Vertical alignment with None at 0, then top, center and bottom.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 垂直对齐枚举类
    /// </summary>
    public enum VAlignment
    {
        None    = 0,
        Top     = 1,
        Center  = 2,
        Bottom  = 3
    };
}
