/*
 * Field data types numbered from 1, so the default value 0 names no member.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 数据字段类型枚举
    /// </summary>
    public enum DBDataType
    {
        dtString    = 1,
        dtInteger   = 2,
        dtFloat     = 3,
        dtDate      = 4,
        dtBoolean   = 5,
        dtGuid      = 6
    }
}
