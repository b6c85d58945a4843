/*
 * Kind of change to a routine-task object: add, modify or delete, numbered 0 to 2.
 */
using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 例行任务对象改变类型枚举
    /// </summary>
    public enum EMObjectChangedType
    {
        Add = 0,
        Modify = 1,
        Delete = 2
    }
}
