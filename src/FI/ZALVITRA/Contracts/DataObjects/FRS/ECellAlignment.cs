using Foresight.ServiceModel;


namespace FI.ZALVITRA.Contracts.DataObjects.FRS
{
    /// <summary>
    /// 单元格内容的对齐方式
    /// </summary>
    public enum ECellAlignment
    {
        /// <summary>
        /// 左对齐
        /// </summary>
        Left = 0,

        /// <summary>
        /// 居中对齐
        /// </summary>
        Center = 1,

        /// <summary>
        /// 右对齐
        /// </summary>
        Right = 2
    }
}
