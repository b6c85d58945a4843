namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 权限判断类型枚举
    /// </summary>
    public enum JudgePermissionType
    {
        /// <summary>
        /// 0 is the default value and names no save, open or edit action.
        /// </summary>
        None        = 0,
        /// <summary>
        /// 保存空间
        /// </summary>
        SaveWorkspace = 1,
        /// <summary>
        /// 保存看板
        /// </summary>
        SaveBoard = 2,
        /// <summary>
        /// 另存空间
        /// </summary>
        SaveAsWorkspace = 3,
        /// <summary>
        /// 另存看板
        /// </summary>
        SaveAsBoard = 4,
        /// <summary>
        /// 新建空间
        /// </summary>
        NewWorkspace = 5,
        /// <summary>
        /// 打开空间
        /// </summary>
        OpenWorkspace = 6,
        /// <summary>
        /// 编辑空间内所有组件内容
        /// </summary>
        EditWorkspacePivot = 7,
        /// <summary>
        /// 编辑当前组件图形内容
        /// </summary>
        EditChart = 8,
        /// <summary>
        /// 图形另存为
        /// </summary>
        SaveAsChart=9
    };
}
