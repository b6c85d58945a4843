/*
 * Horizontal alignment for table columns: left, center or right, numbered 0 to 2.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 表格水平对齐枚举类
    /// </summary>
    public enum ColumnHorizontalAlignment
    {
        Left    = 0,

        Center  = 1,

        Right   = 2
    };
}
