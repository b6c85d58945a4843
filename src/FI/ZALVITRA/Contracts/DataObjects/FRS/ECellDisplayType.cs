using Foresight.ServiceModel;


namespace FI.ZALVITRA.Contracts.DataObjects.FRS
{
    /// <summary>
    /// 报表单元格数字格式显示类型
    /// </summary>
    public enum ECellDisplayType
    {
        /// <summary>
        /// 描述
        /// </summary>
        Description = 0,

        /// <summary>
        /// 数字
        /// </summary>
        Number = 1,

        /// <summary>
        /// 百分比
        /// </summary>
        Percent = 2
    }
}
