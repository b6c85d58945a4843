/*
 * Client for the IFICMobileQuery service. Each method passes an operation name and its own
 * arguments, in parameter order, to Invoke_ with the expected result type, and returns what
 * Invoke_ returns. The service identity comes from ServiceTypeClassName, which returns the full
 * name of the IFICMobileQuery interface.
 */
using Foresight.ServiceModel;
using Foresight.Arithmetics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Foresight.Net;
using Foresight.Service;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects.Mobile;
using FI.ZALVITRA.Contracts.DataObjects.Management;
using IChart = FI.ZALVITRA.Contracts.DataObjects.Chart;
using Foresight.Data;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;




namespace FI.ZALVITRA
{
    public class ZALVITRAMobileQueryClient : ZALVITRAHttpClientBase, Contracts.Service.IFICMobileQuery
    {
        /// <summary>
        /// Computed once per type from the interface's FullName, so moving or renaming the
        /// interface changes the string ServiceTypeClassName returns.
        /// </summary>
        static readonly string SVC_TYPE = typeof(FI.ZALVITRA.Contracts.Service.IFICMobileQuery).FullName;

        public ZALVITRAMobileQueryClient()
        {
        }

        public ZALVITRAMobileQueryClient(string serviceaddress)
            : base(serviceaddress)
        {
        }

        public override string ServiceTypeClassName
        {
            get { return SVC_TYPE; }
        }

        #region IFICMobileQuery Members

        public FI.ZALVITRA.Contracts.DataObjects.Mobile.BoardInfo[] GetBoards(string wspIID)
        {
            // The operation name is a string literal separate from the C# method name; renaming
            // the C# method leaves this string unchanged. The same holds for every method in this
            // class.
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Mobile.BoardInfo[]>("GetBoards", wspIID);
        }

        public ChartQueryResult GetChartData(ChartQueryParam queryparam, int maxrecords)
        {
            // Unlike ZALVITRAQueryClient.GetChartData, this sends maxrecords as a second argument
            // after queryparam.
            return base.Invoke_<ChartQueryResult>("GetChartData", queryparam, maxrecords);
        }

        public ChartQueryResult GetDrilldownChartData(string originalChartIID, ChartQueryParam queryparam, int maxrecords)
        {
            return base.Invoke_<ChartQueryResult>("GetDrilldownChartData", originalChartIID, queryparam, maxrecords);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo[] GetCharts(string boardIID)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo[]>("GetCharts", boardIID);
        }

        public FI.ZALVITRA.Contracts.DataObjects.GeneratorUrl[] GetGeneratorUrls(string ChartIID, ChartQueryParam param)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.GeneratorUrl[]>("GetGeneratorUrls", ChartIID, param);
        }

        public bool GetWorkspacePersonalCheck(string wspIID)
        {
            return base.Invoke_<bool>("GetWorkspacePersonalCheck", wspIID);
        }

        public WorkspaceInfo[] GetWorkspaces()
        {
            return base.Invoke_<WorkspaceInfo[]>("GetWorkspaces");
        }

        public bool TestConnection()
        {
            return base.Invoke_<bool>("TestConnection");
        }

        public void SaveFavoriteCharts(string[] chartiids, bool isadd)
        {
            // Uses the non-generic Invoke_ because nothing is returned; isadd goes as the second
            // argument, after the id array.
            Invoke_("SaveFavoriteCharts", chartiids, isadd);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo[] GetFavoriteCharts()
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo[]>("GetFavoriteCharts");
        }

        #endregion

    }
}
