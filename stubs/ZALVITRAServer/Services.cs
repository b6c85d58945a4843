// Stand-in for the BI server, which cannot be had here: the three services, answered from the store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FI.ZALVITRA;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects.Management;
using FI.ZALVITRA.Contracts.Service;
using Foresight.ServiceModel;
using Mobile = FI.ZALVITRA.Contracts.DataObjects.Mobile;

namespace ZALVITRAServer
{
    public class SystemService : IFICSystem
    {
        private readonly Store store;

        public SystemService(Store store)
        {
            this.store = store;
        }

        public bool TestConnection()
        {
            return true;
        }

        public ZALVITRAServerInfo GetServerInformation()
        {
            var info = new ZALVITRAServerInfo();
            info.AdditionalParams.AddRange(store.ServerParams.Select(p => new StringKeyValue { Key = p.Key, Value = p.Value }));
            return info;
        }
    }

    public class QueryService : IFICQuery
    {
        private readonly Store store;

        public QueryService(Store store)
        {
            this.store = store;
        }

        public bool TestConnection()
        {
            return true;
        }

        private static WorkSpace ToWorkSpace(WorkspaceEntry w)
        {
            return new WorkSpace { IID = w.IID, Level = w.Level, WSPName = w.Name, WSPDescription = w.Description, Creater = w.Creator, CreateTime = w.CreateTime };
        }

        private T Info<T>(Entry e, T info) where T : BaseInfo
        {
            info.IID = e.IID;
            info.CategoryID = e.CategoryID;
            info.CategoryName = store.Categories.Where(c => c.IID == e.CategoryID).Select(c => c.CategoryName).FirstOrDefault();
            info.Level = e.Level.ToString(CultureInfo.InvariantCulture);
            info.GradeName = store.Levels.Where(l => l.ID == e.Level).Select(l => l.GradeName).FirstOrDefault();
            info.Creater = e.Creator;
            info.CreateTimeValue = e.CreateTime;
            return info;
        }

        private WorkSpaceInfo ToWorkSpaceInfo(WorkspaceEntry w)
        {
            return Info(w, new WorkSpaceInfo { WSPName = w.Name, WSPDescription = w.Description, PersonalChecked = w.PersonalChecked });
        }

        private BoardInfo ToBoardInfo(BoardEntry b)
        {
            return Info(b, new BoardInfo { BoardName = b.Name, BoardDescription = b.Description });
        }

        private ChartInfo ToChartInfo(ChartEntry c)
        {
            return Info(c, new ChartInfo { ChartName = c.Name, ChartDescription = c.Description, ChartClassName = c.ChartType, IsFavorite = store.Favorites.Contains(c.IID) });
        }

        public WorkSpace[] GetWorkspaces()
        {
            return store.Workspaces.Select(ToWorkSpace).ToArray();
        }

        public WorkSpaceInfo[] GetWorkspaceByFilter(string groupIID, long level, string creator, string workspaceName)
        {
            return Store.Filter(store.Workspaces, groupIID, level, creator, workspaceName).Select(ToWorkSpaceInfo).ToArray();
        }

        public WorkSpaceInfo[] GetWorkspaceSaveAsList(string groupIID, long level, string creator, string workspaceName)
        {
            return GetWorkspaceByFilter(groupIID, level, creator, workspaceName);
        }

        public WorkSpacePivotInfo[] GetWorkSpacePivotInfo(string wspIID)
        {
            return store.Workspace(wspIID).Pivots;
        }

        public TableField[] GetDataTableFields(string dataTableIID)
        {
            return Store.Lookup(store.DataTables, dataTableIID, "Data table");
        }

        public WorkSpace GetDefaultWorkspace()
        {
            return ToWorkSpace(store.Workspace(store.DefaultWorkspaceIID));
        }

        public bool GetWorkspacePersonalCheck(string wspIID)
        {
            return store.Workspace(wspIID).PersonalChecked;
        }

        public WorkSpaceInfo GetWorkspaceByIID(string wspIID)
        {
            return ToWorkSpaceInfo(store.Workspace(wspIID));
        }

        public Board[] GetBoards(string wspiid)
        {
            store.Workspace(wspiid);
            return store.Boards.Where(b => b.WorkspaceIID == wspiid)
                .Select(b => new Board { IID = b.IID, Level = b.Level, BoardName = b.Name, BoardDescription = b.Description, Creater = b.Creator, BoardPivots = b.Pivots.ToList() })
                .ToArray();
        }

        public BoardPivots[] GetBoardPivots(string boardIID, string wspIID)
        {
            BoardEntry board = store.Board(boardIID);
            if (!string.IsNullOrEmpty(wspIID) && board.WorkspaceIID != wspIID)
            {
                throw new KeyNotFoundException("Board '" + boardIID + "' is not in workspace '" + wspIID + "'.");
            }
            return board.Pivots;
        }

        public BoardInfo[] GetBoardsByFilter(string groupIID, long level, string creator, string boardName)
        {
            return Store.Filter(store.Boards, groupIID, level, creator, boardName).Select(ToBoardInfo).ToArray();
        }

        public BoardInfo[] GetBoardSaveAsList(string groupIID, long level, string creator, string boardName)
        {
            return GetBoardsByFilter(groupIID, level, creator, boardName);
        }

        /// <summary>
        /// The pivot's rows whose SearchField cell compares to SValue by SearchOprator (=, &lt;&gt;, &gt;,
        /// &lt;, &gt;=, &lt;=, like); numbers compare as numbers. An empty field gives every row.
        /// </summary>
        public DataTableModel GetBoardPivotData(string pivotIID, string SearchField, string SearchOprator, string SValue)
        {
            DataTableModel table = Store.Lookup(store.PivotData, pivotIID, "Pivot");
            if (string.IsNullOrEmpty(SearchField))
            {
                return table;
            }
            int column = table.ColumnNames.FindIndex(c => string.Equals(c, SearchField, StringComparison.OrdinalIgnoreCase));
            if (column < 0)
            {
                throw new KeyNotFoundException("Field '" + SearchField + "' not found.");
            }
            return new DataTableModel { ColumnNames = table.ColumnNames, Datas = table.Datas.Where(r => Matches(r.CellDatas[column], SearchOprator, SValue)).ToList() };
        }

        private static bool Matches(string cell, string op, string value)
        {
            decimal a, b;
            int order = decimal.TryParse(cell, NumberStyles.Number, CultureInfo.InvariantCulture, out a) && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out b)
                ? a.CompareTo(b) : string.Compare(cell, value, StringComparison.OrdinalIgnoreCase);
            switch ((op ?? "=").Trim().ToLowerInvariant())
            {
                case "=": return order == 0;
                case "<>": case "!=": return order != 0;
                case ">": return order > 0;
                case "<": return order < 0;
                case ">=": return order >= 0;
                case "<=": return order <= 0;
                case "like": return (cell ?? "").IndexOf(value ?? "", StringComparison.OrdinalIgnoreCase) >= 0;
                default: throw new NotSupportedException("Operator '" + op + "' is not supported.");
            }
        }

        public ChartListItemInfo[] GetCharts(string boardiid, bool useDefault)
        {
            store.Board(boardiid);
            return store.Charts.Where(c => c.BoardIID == boardiid)
                .Select(c => new ChartListItemInfo { ID = c.IID, Name = c.Name, Description = c.Description, Level = c.Level, ChartType = c.ChartType, Creater = c.Creator, CreateTime = c.CreateTime, IsFavorite = store.Favorites.Contains(c.IID) })
                .ToArray();
        }

        public ChartInfo[] GetChartsByFilter(string type, string groupIID, long level, string creator, string chartName, bool getPinned)
        {
            return store.FilterCharts(type, groupIID, level, creator, chartName).Select(ToChartInfo).ToArray();
        }

        public ChartInfo[] GetChartList(string type, string groupIID, long level, string chartName)
        {
            return store.FilterCharts(type, groupIID, level, null, chartName).Select(ToChartInfo).ToArray();
        }

        public ChartInfo[] GetChartSaveAsList(string type, string groupIID, long level, string creator, string chartName)
        {
            return GetChartsByFilter(type, groupIID, level, creator, chartName, false);
        }

        public ChartQueryResult GetChartData(ChartQueryParam queryparam)
        {
            return store.ChartData(queryparam.ChartIID, -1);
        }

        public ChartQueryResult GetDrilldownChartData(string originalChartIID, ChartQueryParam queryparam)
        {
            return store.ChartData(queryparam.ChartIID, -1);
        }

        public ChartClassInfo[] GetChartClassList()
        {
            return ChartClassDefines.ChartClasses;
        }

        public void SaveChartGridLayout(BaseGridWidth[] gridColumns, string chartIID)
        {
            store.Chart(chartIID);
            store.GridWidths[chartIID] = gridColumns;
        }

        public void SaveManagementGridLayout(BaseGridWidth[] gridColumns, string ManagementName)
        {
            store.ManagementGridWidths[ManagementName] = gridColumns;
        }

        public void DeleteGridWidth(string chartIID)
        {
            store.GridWidths.Remove(chartIID);
        }

        public void DeleteManagementGridWidth(string ManagementName)
        {
            store.ManagementGridWidths.Remove(ManagementName);
        }

        public void SaveUserOpertionValuesByY2Zero(string chartIID, bool SetYAxisToZero)
        {
            store.Chart(chartIID);
            store.YAxisToZero[chartIID] = SetYAxisToZero;
        }

        public StyleInfo[] GetAllSKin()
        {
            return store.Skins.ToArray();
        }

        public CategoryInfo[] GetGroupList()
        {
            return store.Categories.ToArray();
        }

        public LevelInfo[] GetLevelList()
        {
            return store.Levels.ToArray();
        }

        public GeneratorUrl[] GetGeneratorUrls(string ChartIID, ChartQueryParam param)
        {
            store.Chart(ChartIID);
            GeneratorUrl[] urls;
            return store.GeneratorUrls.TryGetValue(ChartIID, out urls) ? urls : new GeneratorUrl[0];
        }

        /// <summary>
        /// The pivots sent, each IID once, and each pivot's items each value once.
        /// </summary>
        public Pivot[] DeduplicationPivots(QueryPivots query)
        {
            Pivot[] pivots = (query.Pivots ?? new Pivot[0]).GroupBy(p => p.IID).Select(g => g.First()).ToArray();
            foreach (Pivot pivot in pivots.Where(p => p.PivotItemList != null))
            {
                pivot.PivotItemList = pivot.PivotItemList.GroupBy(i => i.Value).Select(g => g.First()).ToArray();
            }
            return pivots;
        }

        public UserParameters GetUserParameters()
        {
            return store.UserParameters;
        }

        public bool CanAccessPublic()
        {
            return store.UserParameters.CanAccessPublic;
        }

        public string GetSysParamValue(string val)
        {
            return Store.Lookup(store.SysParams, val, "System parameter");
        }

        public string GetPackageLogoICO(long level, string objectIID, long objectType)
        {
            return Store.Lookup(store.PackageLogos, objectIID, "Package");
        }

        public Dependencys GetDependencysByDCId(string dataconnectionid)
        {
            return Store.Lookup(store.Dependencys, dataconnectionid, "Data connection");
        }

        public void SaveUserMessageShowState(string MessagePoolID, string ShowState)
        {
            store.MessageShowStates[MessagePoolID] = ShowState;
        }
    }

    public class MobileQueryService : IFICMobileQuery
    {
        private readonly Store store;
        private readonly QueryService query;

        public MobileQueryService(Store store)
        {
            this.store = store;
            query = new QueryService(store);
        }

        private Mobile.ChartInfo ToChartInfo(ChartEntry c)
        {
            return new Mobile.ChartInfo { IID = c.IID, Level = c.Level, Name = c.Name, ChartType = c.ChartType, Description = c.Description, Creater = c.Creator, CreateTime = c.CreateTime };
        }

        public Mobile.WorkspaceInfo[] GetWorkspaces()
        {
            return store.Workspaces.Select(w => new Mobile.WorkspaceInfo { IID = w.IID, WSPName = w.Name, Description = w.Description, Creater = w.Creator, CreateTime = w.CreateTime }).ToArray();
        }

        public Mobile.BoardInfo[] GetBoards(string wspIID)
        {
            store.Workspace(wspIID);
            return store.Boards.Where(b => b.WorkspaceIID == wspIID)
                .Select(b => new Mobile.BoardInfo { IID = b.IID, Level = b.Level, BoardName = b.Name, Description = b.Description, Creater = b.Creator, CreateTime = b.CreateTime })
                .ToArray();
        }

        public Mobile.ChartInfo[] GetCharts(string boardIID)
        {
            store.Board(boardIID);
            return store.Charts.Where(c => c.BoardIID == boardIID).Select(ToChartInfo).ToArray();
        }

        public ChartQueryResult GetChartData(ChartQueryParam queryparam, int maxrecords)
        {
            return store.ChartData(queryparam.ChartIID, maxrecords);
        }

        public ChartQueryResult GetDrilldownChartData(string originalChartIID, ChartQueryParam queryparam, int maxrecords)
        {
            return store.ChartData(queryparam.ChartIID, maxrecords);
        }

        public bool GetWorkspacePersonalCheck(string wspIID)
        {
            return query.GetWorkspacePersonalCheck(wspIID);
        }

        public GeneratorUrl[] GetGeneratorUrls(string ChartIID, ChartQueryParam param)
        {
            return query.GetGeneratorUrls(ChartIID, param);
        }

        public bool TestConnection()
        {
            return true;
        }

        public void SaveFavoriteCharts(string[] chartiids, bool isadd)
        {
            foreach (string iid in chartiids)
            {
                store.Chart(iid);
                store.Favorites.Remove(iid);
                if (isadd)
                {
                    store.Favorites.Add(iid);
                }
            }
        }

        public Mobile.ChartInfo[] GetFavoriteCharts()
        {
            return store.Favorites.Select(store.Chart).Select(ToChartInfo).ToArray();
        }
    }
}
