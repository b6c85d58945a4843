// Stand-in for the BI server, which cannot be had here: its in-memory store, loaded from a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects.Management;
using Newtonsoft.Json;

namespace ZALVITRAServer
{
    /// <summary>
    /// What workspaces, boards and charts share: the fields the filter calls look at.
    /// </summary>
    public class Entry
    {
        public string IID;
        public string Name;
        public string Description;
        public string CategoryID;
        public int Level;
        public string Creator;
        public DateTime CreateTime;
    }

    public class WorkspaceEntry : Entry
    {
        public bool PersonalChecked;
        public WorkSpacePivotInfo[] Pivots = new WorkSpacePivotInfo[0];
    }

    public class BoardEntry : Entry
    {
        public string WorkspaceIID;
        public BoardPivots[] Pivots = new BoardPivots[0];
    }

    public class ChartEntry : Entry
    {
        public string BoardIID;
        public string ChartType;
    }

    public class Store
    {
        public Dictionary<string, string> ServerParams = new Dictionary<string, string>();
        public Dictionary<string, string> SysParams = new Dictionary<string, string>();
        public string DefaultWorkspaceIID;
        public List<WorkspaceEntry> Workspaces = new List<WorkspaceEntry>();
        public List<BoardEntry> Boards = new List<BoardEntry>();
        public List<ChartEntry> Charts = new List<ChartEntry>();
        public Dictionary<string, TableField[]> DataTables = new Dictionary<string, TableField[]>();
        public Dictionary<string, DataTableModel> PivotData = new Dictionary<string, DataTableModel>();
        public Dictionary<string, ChartResult> ChartResults = new Dictionary<string, ChartResult>();
        public Dictionary<string, GridResult> GridResults = new Dictionary<string, GridResult>();
        public Dictionary<string, GeneratorUrl[]> GeneratorUrls = new Dictionary<string, GeneratorUrl[]>();
        public List<StyleInfo> Skins = new List<StyleInfo>();
        public List<CategoryInfo> Categories = new List<CategoryInfo>();
        public List<LevelInfo> Levels = new List<LevelInfo>();
        public UserParameters UserParameters = new UserParameters();
        public Dictionary<string, Dependencys> Dependencys = new Dictionary<string, Dependencys>();
        public Dictionary<string, string> PackageLogos = new Dictionary<string, string>();
        public Dictionary<string, BaseGridWidth[]> GridWidths = new Dictionary<string, BaseGridWidth[]>();
        public Dictionary<string, BaseGridWidth[]> ManagementGridWidths = new Dictionary<string, BaseGridWidth[]>();
        public Dictionary<string, bool> YAxisToZero = new Dictionary<string, bool>();
        public Dictionary<string, string> MessageShowStates = new Dictionary<string, string>();
        public List<string> Favorites = new List<string>();

        public static Store Load(string path)
        {
            return JsonConvert.DeserializeObject<Store>(File.ReadAllText(path));
        }

        public WorkspaceEntry Workspace(string iid)
        {
            return Find(Workspaces, iid, "Workspace");
        }

        public BoardEntry Board(string iid)
        {
            return Find(Boards, iid, "Board");
        }

        public ChartEntry Chart(string iid)
        {
            return Find(Charts, iid, "Chart");
        }

        public static T Find<T>(IEnumerable<T> entries, string iid, string what) where T : Entry
        {
            T entry = entries.FirstOrDefault(e => string.Equals(e.IID, iid, StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                throw new KeyNotFoundException(what + " '" + iid + "' not found.");
            }
            return entry;
        }

        public static TValue Lookup<TValue>(Dictionary<string, TValue> values, string key, string what)
        {
            TValue value;
            if (key == null || !values.TryGetValue(key, out value))
            {
                throw new KeyNotFoundException(what + " '" + key + "' not found.");
            }
            return value;
        }

        /// <summary>
        /// The entries of the given category, level and creator whose name contains the given
        /// text; an empty argument (null, "" or level 0) does not filter.
        /// </summary>
        public static IEnumerable<T> Filter<T>(IEnumerable<T> entries, string categoryID, long level, string creator, string name) where T : Entry
        {
            return entries.Where(e => (string.IsNullOrEmpty(categoryID) || string.Equals(e.CategoryID, categoryID, StringComparison.OrdinalIgnoreCase))
                && (level == 0 || e.Level == level)
                && (string.IsNullOrEmpty(creator) || string.Equals(e.Creator, creator, StringComparison.OrdinalIgnoreCase))
                && (string.IsNullOrEmpty(name) || (e.Name ?? "").IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0));
        }

        public IEnumerable<ChartEntry> FilterCharts(string type, string categoryID, long level, string creator, string name)
        {
            return Filter(Charts, categoryID, level, creator, name).Where(c => string.IsNullOrEmpty(type) || string.Equals(c.ChartType, type, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The stored result of the chart, with at most <paramref name="maxrecords"/> values on each X
        /// axis and series, or grid rows (no cut when it is below 0).
        /// </summary>
        public ChartQueryResult ChartData(string chartIID, int maxrecords)
        {
            Chart(chartIID);
            ChartResultBase result;
            ChartResult chart;
            GridResult grid;
            if (ChartResults.TryGetValue(chartIID, out chart))
            {
                chart = JsonConvert.DeserializeObject<ChartResult>(JsonConvert.SerializeObject(chart));
                if (maxrecords >= 0)
                {
                    foreach (var x in chart.XValues ?? new ChartResultX[0])
                    {
                        x.Values = x.Values?.Take(maxrecords).ToArray();
                    }
                    foreach (var series in chart.Series ?? new Series[0])
                    {
                        series.Values = series.Values?.Take(maxrecords).ToArray();
                    }
                }
                result = chart;
            }
            else if (GridResults.TryGetValue(chartIID, out grid))
            {
                grid = JsonConvert.DeserializeObject<GridResult>(JsonConvert.SerializeObject(grid));
                if (maxrecords >= 0)
                {
                    grid.Rows = grid.Rows?.Take(maxrecords).ToArray();
                }
                result = grid;
            }
            else
            {
                throw new KeyNotFoundException("Chart '" + chartIID + "' has no data.");
            }
            return new ChartQueryResult { Data = result };
        }
    }
}
