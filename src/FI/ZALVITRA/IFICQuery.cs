using System;
using System.Windows;
using System.Resources;

using FI.ZALVITRA.Contracts;
using Foresight.ServiceModel;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;
using Foresight;
using FI.ZALVITRA;
using FI.ZALVITRA.Contracts.DataObjects.Management;

namespace FI.ZALVITRA
{
    /// <summary>
    /// FIC对象查询类
    /// </summary>
    public interface IFICQuery
    {
        /// <summary>
        /// 获得所有工作空间
        /// </summary>
        WorkSpace[] GetWorkspaces();
        /// <summary>
        /// 获取工作空间列表
        /// </summary>
        /// <param name="groupIID">工作空间分类ID</param>
        /// <param name="level">工作空范围</param>
        /// <param name="creator">工作空间创建者</param>
        /// <param name="workspaceName">工作空间名称</param>
        WorkSpaceInfo[] GetWorkspaceByFilter(string groupIID, long level, string creator, string workspaceName);

        /// <summary>
        /// 根据工作空间类型  类别  级别  创建者  名称查询工作空间的信息 (另存时使用)
        /// </summary>
        WorkSpaceInfo[] GetWorkspaceSaveAsList(string groupIID, long level, string creator, string workspaceName);

        /// <summary>
        /// 获得业务组件信息
        /// </summary>
        /// <param name="wspIID">业务组件IID</param>
        WorkSpacePivotInfo[] GetWorkSpacePivotInfo(string wspIID);

        /// <summary>
        /// 取得表字段
        /// </summary>
        /// <param name="dataTableIID">数据表GUID</param>
        TableField[] GetDataTableFields(string dataTableIID);

        /// <summary>
        /// 获取系统默认指定的工作空间
        /// </summary>
        /// <returns>WorkSpace</returns>
        WorkSpace GetDefaultWorkspace();

        /// <summary>
        /// Answers a yes/no check for the given workspace GUID.
        /// </summary>
        bool GetWorkspacePersonalCheck(string wspIID);

        /// <summary>
        /// 根据工作空间GUID查询相关信息
        /// </summary>
        WorkSpaceInfo GetWorkspaceByIID(string wspIID);

        /// <summary>
        /// 查询工作空间对应的看板列表
        /// </summary>
        /// <param name="wspiid">工作空间GUID</param>
        Board[] GetBoards(string wspiid);

        /// <summary>
        /// 根据工作空间GUID和看板GUID查询业务组件
        /// </summary>
        /// <param name="boardIID">看板GUID</param>
        /// <param name="wspIID">工作空间GUID</param>
        BoardPivots[] GetBoardPivots(string boardIID, string wspIID);

        /// <summary>
        /// 获取看板信息（条件查询）
        /// </summary>
        /// <param name="groupIID">看板分类ID</param>
        /// <param name="level">看板级别</param> 
        /// <param name="creator">看板创建者</param>
        /// <param name="boardName">看板名称</param>
        /// <returns>看板信息</returns>
        BoardInfo[] GetBoardsByFilter(string groupIID, long level, string creator, string boardName);

        /// <summary>
        /// 根据看板类型  类别  级别  创建者  名称查询看板的信息 （另存时使用）
        /// </summary>
        BoardInfo[] GetBoardSaveAsList(string groupIID, long level, string creator, string boardName);

        /// <summary>
        /// 根据业务组件GUID取得数据表模型
        /// </summary>
        /// <param name="pivotIID">业务组件GUID</param>
        /// <param name="SearchField">字段名</param>
        /// <param name="SearchOprator">操作符</param>
        /// <param name="SValue">过滤值</param>
        /// <returns>数据表模型</returns>
        DataTableModel GetBoardPivotData(string pivotIID, string SearchField, string SearchOprator, string SValue);

        /// <summary>
        /// 查询看板对应的图形
        /// </summary>
        /// <param name="boardiid">看板GUID items</param>
        /// <param name="useDefault">是否将时间条件转换为字符串类型(在执行看板内全局过滤时设置为true)</param>
        ChartListItemInfo[] GetCharts(string boardiid, bool useDefault);

        /// <summary>
        /// 获取图形（条件查询） 
        /// </summary>
        /// <param name="type">图形类型</param>
        /// <param name="groupIID">分类ID</param>
        /// <param name="level">级别</param>
        /// <param name="chartName">名称</param>
        ChartInfo[] GetChartsByFilter(string type, string groupIID, long level, string creator, string chartName, bool getPinned);

        /// <summary>
        /// 财务分析系统图形列表
        /// </summary>
        ChartInfo[] GetChartList(string type, string groupIID, long level, string chartName);

        /// <summary>
        /// 根据图形类型  类别  级别  名称查询图形的信息 （另存时使用）
        /// </summary>
        ChartInfo[] GetChartSaveAsList(string type, string groupIID, long level, string creator, string chartName);

        /// <summary>
        /// 编辑NChart时  根据图形查询相关数据
        /// </summary>
        ChartQueryResult GetChartData(ChartQueryParam queryparam);

        /// <summary>
        /// 钻取图形数据查询方法
        /// </summary>
        /// <param name="originalChartIID">创建时要使用的图形GUID</param>
        /// <param name="queryparam">查询参数</param>
        ChartQueryResult GetDrilldownChartData(string originalChartIID, ChartQueryParam queryparam);


        /// <summary>
        /// 获取默认图形类型
        /// </summary>
        /// <returns>ChartClassInfo[]</returns>
        ChartClassInfo[] GetChartClassList();

        /// <summary>
        /// 保存图形设计器中列的宽度  
        /// </summary>
        /// <param name="gridColumns">带有时间的实体</param>
        /// <param name="chartIID">图形GUID</param>
        void SaveChartGridLayout(BaseGridWidth[] gridColumns, string chartIID);

        /// <summary>
        /// 保存管理器中的网格宽
        /// </summary>
        /// <param name="gridColumns">带有时间的实体</param>
        /// <param name="ManagementName">Table表名(ChartManagement Workspace)</param>
        void SaveManagementGridLayout(BaseGridWidth[] gridColumns, string ManagementName);

        /// <summary>
        /// 删除图形表格宽度信息
        /// </summary>
        /// <param name="chartIID">图形GUID </param>
        void DeleteGridWidth(string chartIID);

        /// <summary>
        /// 删除当前表表管理器网格集合
        /// </summary>
        /// <param name="ManagementName"> Table表名(ChartManagement Workspace)</param>
        void DeleteManagementGridWidth(string ManagementName);

        /// <summary>
        /// 保存使用者点击按钮改变Y轴是否为0的状态
        /// </summary>
        /// <param name="chartIID">图形GUID</param>
        /// <param name="SetYAxisToZero">是否将Y轴设置为以0为起点</param>
        void SaveUserOpertionValuesByY2Zero(string chartIID, bool SetYAxisToZero);

        /// <summary>
        /// Lets the client check that the service is reachable before issuing other queries.
        /// </summary>
        bool TestConnection();

        /// <summary>
        /// 查询所有皮肤
        /// </summary>
        /// <returns>list stylename</returns>
        StyleInfo[] GetAllSKin();

        /// <summary>
        /// 查询工作空间和看板共有的分类
        /// </summary>
        /// <returns>CategoryInfo[]</returns>
        CategoryInfo[] GetGroupList();

        //查询ALLINONE图形的无钻取层级列表
        LevelInfo[] GetLevelList();

        /// <summary>
        /// Returns the drill-down URL list for a chart, given its current query parameters.
        /// </summary>
        GeneratorUrl[] GetGeneratorUrls(string ChartIID, ChartQueryParam param);

        /// <summary>
        /// 根据qps获得去重的KEY VALUE数组
        /// </summary>
        /// <param name="query">QueryPivot </param>
        Pivot[] DeduplicationPivots(QueryPivots query);

        /// <summary>
        /// Returns the parameters of the current user.
        /// </summary>
        UserParameters GetUserParameters();

        /// <summary>
        /// 判断当前用户能否访问公共内容。
        /// </summary>
        bool CanAccessPublic();
        //查询当前系统参数值
        string GetSysParamValue(string val);

        /// <summary>
        /// 获取包logo、ico
        /// </summary>
        /// <param name="level">包级别</param>
        /// <param name="objectIID">包号</param>
        /// <param name="objectType">包类型</param>
        /// <returns>以,连接的logo和ico(64进制)</returns>
        string GetPackageLogoICO(long level, string objectIID, long objectType);

        /// <summary>
        /// 通过数据源GUID获取依赖关系信息
        /// </summary>
        Dependencys GetDependencysByDCId(string dataconnectionid);

        // 保存用户重大消息的展示状态
        void SaveUserMessageShowState(string MessagePoolID, String ShowState);
    }
}
