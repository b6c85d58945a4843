/*
 * Horizontal alignment with None at 0, then left, center and right.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 水平对齐枚举类
    /// </summary>
    public enum HAlignment
    {
        None    = 0,
        Left    = 1,
        Center  = 2,
        Right   = 3
    };
}
