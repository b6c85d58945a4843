using System;
using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.FRS
{
    /// <summary>
    /// 单元格下划线
    /// </summary>
    public enum ECellUnderLine
    {
        /// <summary>
        /// 无下划线
        /// </summary>
        None = 0,

        /// <summary>
        /// 单下划线
        /// </summary>
        Single = 1,

        /// <summary>
        /// 双下划线
        /// </summary>
        Double = 2
    }
}
