/*
 * Kinds of object that a routine-task change can concern, per the summary: workspaces, boards,
 * charts, messages, data tables and connections, users and user groups with their permissions and
 * access rights, shared items, package import and export, and chart colors. Values run
 * consecutively from 0 to 40, then jump to 10000 and 10001 for the two Server_ entries.
 * EMObjectChangedType gives the kind of change: add, modify or delete.
 */
using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.Enumeration
{
    /// <summary>
    /// 例行任务对象分类枚举
    /// </summary>
    public enum EMObjectChangedCatalog
    {
        Workspace       = 0,
        Board           = 1,
        Chart           = 2,
        Message         = 3,
        DataTable       = 4,
        DataConnection  = 5,
        Style           = 6,
        Language        = 7,
        User            = 8,
        Logo            = 9,
        FunctionalGroup = 10,
        GlobalFilter    = 11,
        Plugin          = 12,
        UserGroup       = 13,
        Filters         = 14,
        UserInGroup     = 15,
        UserPermissions = 16, 
        UserGroupPermissions = 17,
        UserDataTableAccessRights = 18, 
        UserGroupDataTableAccessRights = 19, 
        UserFilterAuthrization = 20, 
        UserGroupFilterAuthrization = 21,
        ChartData       = 22,
        ChartDataError  = 23,
        SharedWorkspace = 24,
        SharedBoard     = 25,
        SharedChart     = 26,
        SharedMessage   = 27,
        ExportPackage   = 28,
        ImportPackage   = 29,
        ExportLicense   = 30,
        ExportDataConnection = 31,
        ImportDataConnection = 32,
        PurgePackage    = 33,
        SliverlightDllChanged = 34,
        DataTableClass  = 35,
        UserDataTableClassAccessRights = 36,
        UserGroupDataTableClassAccessRights = 37,
        ExportToExps    = 38,//打包导出为exps插件的提示信息
        ExportToExcel   = 39,//打包导出为excel插件的提示信息
        ChartColor      = 40,
        Server_DcType   = 10000,
        Server_DtType   = 10001
    }
}
