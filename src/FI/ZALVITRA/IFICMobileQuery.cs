using FI.ZALVITRA.Contracts;
using Foresight.ServiceModel;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects;
using Foresight;
using System.Resources;
using FI.ZALVITRA;
using FI.ZALVITRA.Contracts.DataObjects.Mobile;
using WorkspaceInfo = FI.ZALVITRA.Contracts.DataObjects.Mobile.WorkspaceInfo;
using BoardInfo = FI.ZALVITRA.Contracts.DataObjects.Mobile.BoardInfo;
using ChartInfo = FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo;


namespace FI.ZALVITRA.Contracts.Service
{
    /// <summary>
    /// FIC对象查询类　使用IFICQuery代替　　IFICMobileQuery 2012.07.10
    /// </summary>
    public interface IFICMobileQuery
    {
        /// <summary>
        /// 获得所有工作空间列表
        /// </summary>
        WorkspaceInfo[] GetWorkspaces();

        /// <summary>
        /// 根据工作空间GUID获得所有相关看板
        /// </summary>
        /// <param name="wspIID">工作空间GUID</param>
        BoardInfo[] GetBoards(string wspIID);

        /// <summary>
        /// Returns the mobile ChartInfo type chosen by the alias at the top of the file, not the
        /// Chart namespace type.
        /// </summary>
        ChartInfo[] GetCharts(string boardIID);

        /// <summary>
        /// maxrecords caps how much data a chart query returns to the mobile client.
        /// </summary>
        ChartQueryResult GetChartData(ChartQueryParam queryparam, int maxrecords);

        /// <summary>
        /// 钻取图形数据查询方法
        /// </summary>
        /// <param name="originalChartIID">创建时要使用的图形GUID</param>
        /// <param name="queryparam">查询参数</param>
        /// <param name="maxrecords">图形内容动态数量限制</param>
        ChartQueryResult GetDrilldownChartData(string originalChartIID, ChartQueryParam queryparam, int maxrecords);

       

        /// <summary>
        /// The mobile counterpart of the same check in IFICQuery.
        /// </summary>
        bool GetWorkspacePersonalCheck(string wspIID);
        /// <summary>
        /// 取得下钻URL列表
        /// </summary>
        /// <param name="ChartIID">图形GUID</param>
        /// <param name="param">图形查询参数</param>
        GeneratorUrl[] GetGeneratorUrls(string ChartIID, ChartQueryParam param);

        /// <summary>
        /// Lets the client check that the service is reachable.
        /// </summary>
        bool TestConnection();

        /// <summary>
        /// 批量保存收藏图形
        /// </summary>
        /// <param name="chartiids">收藏GUID数组</param>
        /// <param name="isadd">是否加入收藏</param>
        void SaveFavoriteCharts(string[] chartiids, bool isadd);
        /// <summary>
        /// 取得收藏夹图形
        /// </summary>
        ChartInfo[] GetFavoriteCharts();
    }
}
