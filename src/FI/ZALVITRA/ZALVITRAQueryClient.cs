/*
 * Client for the IFICQuery service. Every method except GetChartClassList sends an operation name
 * and its own arguments, in parameter order, through Invoke_, and returns the typed result when
 * there is one. GetChartClassList answers from ChartClassDefines without a remote call. The
 * service identity is the full name of the IFICQuery interface, returned by ServiceTypeClassName.
 * Many parameters are plain strings, so the compiler cannot catch two of them swapped at a call
 * site.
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
using FI.ZALVITRA.Contracts.DataObjects.Management;
using FI.ZALVITRA.Contracts.Service;
using IChart = FI.ZALVITRA.Contracts.DataObjects.Chart;
using Foresight.Data;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;

namespace FI.ZALVITRA
{    
    public class ZALVITRAQueryClient : ZALVITRAHttpClientBase, IFICQuery
    {
        /// <summary>
        /// Read once per type; every call to ServiceTypeClassName returns this same string.
        /// </summary>
        static readonly string SVC_TYPE = typeof(IFICQuery).FullName;

        public ZALVITRAQueryClient()
        {
        }

        public ZALVITRAQueryClient(string serviceaddress)
            : base(serviceaddress)
        {
        }

        public override string ServiceTypeClassName
        {
            get { return SVC_TYPE; }
        }

        #region IFICQuery Members

        public bool TestConnection()
        {
            return base.Invoke_<bool>("TestConnection");
        }

        public FI.ZALVITRA.Contracts.DataObjects.WorkSpace[] GetWorkspaces()
        {
            // Returns DataObjects.WorkSpace records, not the Chart.WorkSpaceInfo records that the
            // filter methods below return; ContractTypes lists both kinds.
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.WorkSpace[]>("GetWorkspaces");

        }

        public FI.ZALVITRA.Contracts.DataObjects.WorkSpace GetDefaultWorkspace()
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.WorkSpace>("GetDefaultWorkspace");
        }
        
        public bool GetWorkspacePersonalCheck(string wspIID)
        {
            return base.Invoke_<bool>("GetWorkspacePersonalCheck", wspIID);
        }

        /// <summary>
        /// The filter values go in the order groupIID, level, creator, workspaceName; level is a
        /// long, so it is boxed as a long even for small values such as 1.
        /// </summary>
        public FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpaceInfo[] GetWorkspaceByFilter(string groupIID, long level, string creator, string workspaceName)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpaceInfo[]>("GetWorkspaceByFilter", groupIID, level, creator, workspaceName);
        }

        /// <summary>
        /// Same arguments and result type as GetWorkspaceByFilter; only the operation name differs.
        /// </summary>
        public FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpaceInfo[] GetWorkspaceSaveAsList(string groupIID, long level, string creator, string workspaceName)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpaceInfo[]>("GetWorkspaceSaveAsList", groupIID, level, creator, workspaceName);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Board[] GetBoards(string wspiid)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Board[]>("GetBoards", wspiid);
        }
        
        /// <summary>
        /// boardIID is the first argument and wspIID the second; both are strings, so swapping them
        /// at a call site compiles without error.
        /// </summary>
        public FI.ZALVITRA.Contracts.DataObjects.BoardPivots[] GetBoardPivots(string boardIID, string wspIID)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.BoardPivots[]>("GetBoardPivots", boardIID, wspIID);
        }

        /// <summary>
        /// Same layout as GetWorkspaceByFilter for boards, with boardName in the last position.
        /// </summary>
        public FI.ZALVITRA.Contracts.DataObjects.Chart.BoardInfo[] GetBoardsByFilter(string groupIID, long level,
                string creator, string boardName)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.BoardInfo[]>("GetBoardsByFilter", groupIID, level, creator, boardName);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Chart.BoardInfo[] GetBoardSaveAsList(string groupIID, long level,
                string creator, string boardName)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.BoardInfo[]>("GetBoardSaveAsList", groupIID, level, creator, boardName);
        }

        /// <summary>
        /// useDefault goes as the second argument; the result is ChartListItemInfo, not the
        /// Chart.ChartInfo returned by the chart filter methods.
        /// </summary>
        public ChartListItemInfo[] GetCharts(string boardiid, bool useDefault)
        {
            return base.Invoke_<ChartListItemInfo[]>("GetCharts", boardiid, useDefault);
        }

        /// <summary>
        /// Six arguments in the order shown, ending with getPinned. GetChartList takes type,
        /// groupIID and level with chartName but no creator or getPinned. GetChartSaveAsList adds
        /// creator but not getPinned.
        /// </summary>
        public FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[] GetChartsByFilter(string type, string groupIID,
                long level, string creator, string chartName, bool getPinned)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[]>("GetChartsByFilter", type, groupIID, level, creator, chartName, getPinned);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[] GetChartList(string type, string groupIID,
                long level, string chartName)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[]>("GetChartList", type, groupIID, level, chartName);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[] GetChartSaveAsList(string type, string groupIID,
                                    long level, string creator, string chartName)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[]>("GetChartSaveAsList", type, groupIID, level, creator, chartName);
        }

        /// <summary>
        /// Sends only queryparam, while the mobile client's GetChartData also sends a record limit.
        /// </summary>
        public ChartQueryResult GetChartData(ChartQueryParam queryparam)
        {
            return base.Invoke_<ChartQueryResult>("GetChartData", queryparam);
        }

        public ChartQueryResult GetDrilldownChartData(string originalChartIID, ChartQueryParam queryparam)
        {
            // The original chart id goes before queryparam in the arguments.
            return base.Invoke_<ChartQueryResult>("GetDrilldownChartData", originalChartIID, queryparam);
        }

        public ChartClassInfo[] GetChartClassList()
        {
            // Returns whatever ChartClassDefines.ChartClasses holds; no request is made, so
            // ServiceAddress and the session fields play no part here.
            return ChartClassDefines.ChartClasses;
        }

        public StyleInfo[] GetAllSKin()
        {
            return base.Invoke_<StyleInfo[]>("GetAllSKin");
        }

        public CategoryInfo[] GetGroupList()
        {
            return base.Invoke_<CategoryInfo[]>("GetGroupList");
        }

        public LevelInfo[] GetLevelList()
        {
            return base.Invoke_<LevelInfo[]>("GetLevelList");
        }


        public FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpacePivotInfo[] GetWorkSpacePivotInfo(string wspIID)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpacePivotInfo[]>("GetWorkSpacePivotInfo", wspIID);
        }

        public FI.ZALVITRA.Contracts.DataObjects.Chart.TableField[] GetDataTableFields(string dataTableIID)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.TableField[]>("GetDataTableFields", dataTableIID);
        }

        public FI.ZALVITRA.Contracts.DataObjects.GeneratorUrl[] GetGeneratorUrls(string ChartIID, ChartQueryParam param)
        {
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.GeneratorUrl[]>("GetGeneratorUrls", ChartIID, param);
        }

        
        public FI.ZALVITRA.Contracts.DataObjects.Chart.Pivot[] DeduplicationPivots(QueryPivots query)
        {
            // The whole QueryPivots object is sent as the single argument, and the reply is read
            // as a Pivot array.
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.Chart.Pivot[]>("DeduplicationPivots", query);
        }

        public FI.ZALVITRA.Contracts.DataObjects.DataTableModel GetBoardPivotData(string pivotIID, string SearchField, string SearchOprator, string SValue)
        {
            // Sends four strings in the order pivot id, search field, operator, value; since all
            // are strings, their order is not checked by the compiler.
            return base.Invoke_<FI.ZALVITRA.Contracts.DataObjects.DataTableModel>("GetBoardPivotData", pivotIID, SearchField, SearchOprator, SValue);
        }

        public UserParameters GetUserParameters()
        {
            return base.Invoke_<UserParameters>("GetUserParameters");
        }


        public void SaveChartGridLayout(BaseGridWidth[] gridColumns, string chartIID)
        {
            // The column array goes first and the chart id second; SaveManagementGridLayout has
            // the same shape, keyed by a management name instead.
            Invoke_("SaveChartGridLayout", gridColumns, chartIID);
        }

        public void SaveManagementGridLayout(BaseGridWidth[] gridColumns, string ManagementName)
        {
            Invoke_("SaveManagementGridLayout", gridColumns, ManagementName);
        }

        public void DeleteGridWidth(string chartIID)
        {
            // DeleteGridWidth and DeleteManagementGridWidth each send their single key string and
            // expect no result.
            Invoke_("DeleteGridWidth", chartIID);
        }

        public void DeleteManagementGridWidth(string ManagementName)
        {
            Invoke_("DeleteManagementGridWidth", ManagementName);
        }

        public bool CanAccessPublic()
        {
            return base.Invoke_<bool>("CanAccessPublic");
        }

        public string GetSysParamValue(string val)
        {
            // Passes the requested key and returns the reply string without changing it.
            return base.Invoke_<string>("GetSysParamValue", val);
        }

        public void SaveUserOpertionValuesByY2Zero(string chartIID, bool SetYAxisToZero)
        {
            Invoke_("SaveUserOpertionValuesByY2Zero", chartIID, SetYAxisToZero);
        }

        public string GetPackageLogoICO(long level, string objectIID, long objectType)
        {
            // Arguments go as long, string, long in that order; objectType is a plain long, not an
            // enum, so any value compiles.
            return base.Invoke_<string>("GetPackageLogoICO", level, objectIID, objectType);
        }

        public Dependencys GetDependencysByDCId(string dataconnectionid)
        {
            return base.Invoke_<Dependencys>("GetDependencysByDCId", dataconnectionid);
        }
        public WorkSpaceInfo GetWorkspaceByIID(string wspIID)
        {
            return base.Invoke_<WorkSpaceInfo>("GetWorkspaceByIID", wspIID);
        }

        public void SaveUserMessageShowState(string MessagePoolID, string ShowState)
        {
            base.Invoke_<WorkSpaceInfo>("SaveUserMessageShowState", MessagePoolID, ShowState);
        }
        #endregion
    }
}
