using System;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// GUID
    /// </summary>
    public static class Guid2
    {
        /// <summary>
        /// 判断GUID是否为空
        /// </summary>
        /// <param name="id">要判断的GUID对象</param>
        /// <returns>如果GUID是空</returns>
        public static bool IsNullOrEmpty(this Guid? id)
        {
            // Returns true both for null and for Guid.Empty.
            return !id.HasValue || (id.Value == Guid.Empty);
        }
    }
}
