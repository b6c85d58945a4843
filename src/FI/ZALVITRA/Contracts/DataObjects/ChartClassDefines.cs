/*
 * Defines the known chart classes as pairs of a name constant and an ID constant, and gathers them
 * in one static table of ChartClassInfo entries. Name and ID lookups are linear, ordinal,
 * case-insensitive scans of that table: by name for the named properties and by ID for
 * GetNameByChartClassID. The Is... helpers instead compare an argument directly against one
 * constant pair. A miss returns null or false rather than throwing. ChartClassInfo is the
 * immutable pair each table entry stores.
 */
using System;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    /// <summary>
    /// 图表样式常量类
    /// </summary>
    public static class ChartClassDefines
    {
        #region 图表样式常量名称

        /// <summary>
        /// 预警
        /// </summary>
        public const string ALERT = "Alert";
        /// <summary>
        /// 条形图
        /// </summary>
        public const string BAR = "Bar 2D";
        /// <summary>
        /// 三维立体条形图
        /// </summary>
        public const string BAR3D = "Bar 3D";
        /// <summary>
        /// 柱状图
        /// </summary>
        public const string COLUMN = "Column 2D";
        /// <summary>
        /// 三维立体柱状图
        /// </summary>
        public const string COLUMN3D = "Column 3D";
        /// <summary>
        /// 柱-线结合体
        /// </summary>
        public const string COLUMNLINE = "Column-Line Combination";
        /// <summary>
        /// 收藏夹
        /// </summary>
        public const string FAVORITES = "Favorites";
        /// <summary>
        /// 自由样式
        /// </summary>
        public const string FREECHART = "Scorecard";
        /// <summary>
        /// FIChart财务报表
        /// </summary>
        public const string FRPT = "FIFRS";
        /// <summary>
        /// 仪表盘
        /// </summary>
        public const string GAUGE = "Gauge";
        /// <summary>
        /// 表格
        /// </summary>
        public const string GRID = "Grid 2D";
        /// <summary>
        /// 3D表格
        /// </summary>
        public const string GRID3D = "Grid 3D";
        /// <summary>
        /// 线图
        /// </summary>
        public const string LINE = "Line 2D";
        /// <summary>
        /// 立体线图
        /// </summary>
        public const string LINE3D = "Line 3D";
        /// <summary>
        /// 列表
        /// </summary>
        public const string LIST = "List";
        /// <summary>
        /// 饼图
        /// </summary>
        public const string PIE = "Pie";
        /// <summary>
        /// Rss
        /// </summary>
        public const string RSS = "RSS";
        /// <summary>
        /// 散点图
        /// </summary>
        public const string SCATTERPLOT = "Scatterplot";
        /// <summary>
        /// 股票价格图
        /// </summary>
        public const string STOCK = "Stock";
        /// <summary>
        /// 视频
        /// </summary>
        public const string VIDEO = "Video";
        /// <summary>
        /// 网页
        /// </summary>
        public const string WEBFORM = "WebForm";
        /// <summary>
        /// 地图
        /// </summary>
        public const string MAPVIEW = "Map View";

        #endregion 图表样式常量名称

        #region 对应的ID

        /// <summary>
        /// 预警
        /// </summary>
        public const string ALERT_ID = "DD84F196-0028-4E38-A36D-27C214F65C53";
        /// <summary>
        /// 条形图
        /// </summary>
        public const string BAR_ID = "2EF390CC-AB7A-402B-8624-6B38ECCC1440";
        /// <summary>
        /// 三维立体条形图
        /// </summary>
        public const string BAR3D_ID = "F7233BA2-B13C-4062-9E68-F2AE102B2ED2";
        /// <summary>
        /// 柱状图
        /// </summary>
        public const string COLUMN_ID = "2F9F6C14-FA70-4F31-8BAB-01A32933EFCE";
        /// <summary>
        /// 三维立体柱状图
        /// </summary>
        public const string COLUMN3D_ID = "228D7392-9BE7-4D22-87A0-61444B48F7D2";
        /// <summary>
        /// 柱-线结合体
        /// </summary>
        public const string COLUMNLINE_ID = "2254A334-3C12-4F1C-A12C-82FADA556BA4";
        /// <summary>
        /// 收藏夹
        /// </summary>
        public const string FAVORITES_ID = "FBA92B54-E4A1-4CED-8C71-72BA307909C5";
        /// <summary>
        /// 自由样式
        /// </summary>
        public const string FREECHART_ID = "7F8C5164-5960-4A65-9501-3DF88F90F4E5";
        /// <summary>
        /// FIChart财务报表
        /// </summary>
        public const string FRPT_ID = "DFEB1C9A-10A3-4BA3-BAD1-DA5108C703EA";
        /// <summary>
        /// 仪表盘
        /// </summary>
        public const string GAUGE_ID = "FD555BDE-8BAC-4F89-99CC-09C5D9C11F58";
        /// <summary>
        /// 表格
        /// </summary>
        public const string GRID_ID = "A570F4BD-79A9-488B-8D26-7D3871061718";
        /// <summary>
        /// 3D表格
        /// </summary>
        public const string GRID3D_ID = "10FDC141-4F5E-4EA8-AD69-1D1040CD3A5F";
        /// <summary>
        /// 线图
        /// </summary>
        public const string LINE_ID = "04941378-D5B2-462A-8A5F-C92BC344F1F1";
        /// <summary>
        /// 立体线图
        /// </summary>
        public const string LINE3D_ID = "9A6CBBEA-9108-4FC1-9A2E-1411139F41CF";
        /// <summary>
        /// 列表
        /// </summary>
        public const string LIST_ID = "0C0D543E-C659-4E9F-B408-CE9392A495AD";
        /// <summary>
        /// 饼图
        /// </summary>
        public const string PIE_ID = "18923B34-9288-4079-B16A-C04ED1E09A63";
        /// <summary>
        /// Rss
        /// </summary>
        public const string RSS_ID = "A43A7DC9-F8F3-4202-84F8-34B3239960CC";
        /// <summary>
        /// 散点图
        /// </summary>
        public const string SCATTERPLOT_ID = "3E47D021-F7E6-42EC-96E3-C4626C7E176B";
        /// <summary>
        /// 股票价格图
        /// </summary>
        public const string STOCK_ID = "2CA6E0D1-D675-4A2C-8BEF-325CFCD674BB";
        /// <summary>
        /// 视频
        /// </summary>
        public const string VIDEO_ID = "1A810091-A69B-4FD0-9A4C-5D57AF7EBE7F";
        /// <summary>
        /// 网页
        /// </summary>
        public const string WEBFORM_ID = "6F35DB66-32A8-43AE-8B4E-FB74FC8BA971";
        /// <summary>
        /// 地图
        /// </summary>
        public const string MAPVIEW_ID = "0C71443C-49B5-474D-B1CD-1A53030DEC53";

        #endregion 对应的ID

        /// <summary>
        /// The table holds 22 entries, one per name/ID constant pair, each built as (ID, name) to
        /// match the ChartClassInfo constructor. A new chart class needs both constants and a row
        /// here; without the row, the lookup methods cannot find it.
        /// </summary>
        private static ChartClassInfo[] _Defines = new ChartClassInfo[]
        {
             new ChartClassInfo(ALERT_ID,ALERT)
            ,new ChartClassInfo(BAR_ID,BAR)
            ,new ChartClassInfo(BAR3D_ID,BAR3D)
            ,new ChartClassInfo(COLUMN_ID,COLUMN)
            ,new ChartClassInfo(COLUMN3D_ID,COLUMN3D)
            ,new ChartClassInfo(COLUMNLINE_ID,COLUMNLINE)
            ,new ChartClassInfo(FAVORITES_ID,FAVORITES)
            ,new ChartClassInfo(FREECHART_ID,FREECHART)
            ,new ChartClassInfo(FRPT_ID,FRPT)
            ,new ChartClassInfo(GAUGE_ID,GAUGE)
            ,new ChartClassInfo(GRID_ID,GRID)
            ,new ChartClassInfo(GRID3D_ID,GRID3D)
            ,new ChartClassInfo(LINE_ID,LINE)
            ,new ChartClassInfo(LINE3D_ID,LINE3D)
            ,new ChartClassInfo(LIST_ID,LIST)
            ,new ChartClassInfo(PIE_ID,PIE)
            ,new ChartClassInfo(RSS_ID,RSS)
            ,new ChartClassInfo(SCATTERPLOT_ID,SCATTERPLOT)
            ,new ChartClassInfo(STOCK_ID,STOCK)
            ,new ChartClassInfo(VIDEO_ID,VIDEO)
            ,new ChartClassInfo(WEBFORM_ID,WEBFORM)
            ,new ChartClassInfo(MAPVIEW_ID,MAPVIEW)
        };

        /// <summary>
        /// Returns the backing array itself, not a copy, so assigning an element through it changes
        /// what every later lookup in this class finds.
        /// </summary>
        public static ChartClassInfo[] ChartClasses
        {
            get { return _Defines; }
        }



        /// <summary>
        /// Scans the table in order and returns the first entry whose Name equals the argument
        /// ignoring case, so "pie" and "PIE" both find the Pie entry. An unknown name returns null,
        /// and so does a null argument, since string.Compare ranks null below every non-null name.
        /// </summary>
        private static ChartClassInfo GetChartClassInfoByName(string name)
        {
            foreach (ChartClassInfo c in _Defines)
            {
                if (string.Compare(c.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取图表类型名称
        /// </summary>
        public static string GetNameByChartClassID(string iid)
        {
            // Maps an ID to its name by the same ordered scan, matching IDs ignoring case, so a
            // lowercase form of BAR_ID still yields "Bar 2D". It returns null for an unknown or
            // null ID and never treats the argument as a name.
            foreach (ChartClassInfo c in _Defines)
            {
                if (string.Equals(iid, c.ID, StringComparison.OrdinalIgnoreCase))
                {
                    return c.Name;
                }
            }
            return null;
        }

        #region 图表类型定义

        /// <summary>
        /// 预警
        /// </summary>
        public static ChartClassInfo Alert
        {
            // Each named property repeats the scan on every read instead of caching. The result is
            // the very object stored in the table, so it is reference-equal to the matching
            // ChartClasses element.
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.ALERT);
            }
        }

        /// <summary>
        /// 条形图
        /// </summary>
        public static ChartClassInfo Bar
        {
            get { return GetChartClassInfoByName(ChartClassDefines.BAR); }
        }
        /// <summary>
        /// 三维立体条形图
        /// </summary>
        public static ChartClassInfo Bar3D
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.BAR3D);
            }
        }
        /// <summary>
        /// 柱状图
        /// </summary>
        public static ChartClassInfo Column
        {
            get { return GetChartClassInfoByName(ChartClassDefines.COLUMN); }
        }
        /// <summary>
        ///  三维立体柱状图
        /// </summary>
        public static ChartClassInfo Column3D
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.COLUMN3D);
            }
        }
        /// <summary>
        ///  柱-线结合体
        /// </summary>
        public static ChartClassInfo ColumnLine
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.COLUMNLINE);
            }
        }
        /// <summary>
        /// 收藏夹
        /// </summary>
        public static ChartClassInfo Favorites
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.FAVORITES);
            }
        }
        /// <summary>
        /// 自由样式
        /// </summary>
        public static ChartClassInfo FreeChart
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.FREECHART);
            }
        }
        /// <summary>
        /// FIChart财务报表
        /// </summary>
        public static ChartClassInfo Frpt
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.FRPT);
            }
        }
        /// <summary>
        /// 仪表盘
        /// </summary>
        public static ChartClassInfo Gauge
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.GAUGE);
            }
        }
        /// <summary>
        /// 表格
        /// </summary>
        public static ChartClassInfo Grid
        {
            get { return GetChartClassInfoByName(ChartClassDefines.GRID); }
        }
        /// <summary>
        ///  3D表格
        /// </summary>
        public static ChartClassInfo Grid3D
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.GRID3D);
            }
        }
        /// <summary>
        /// 线图
        /// </summary>
        public static ChartClassInfo Line
        {
            get { return GetChartClassInfoByName(ChartClassDefines.LINE); }
        }
        /// <summary>
        /// 立体线图
        /// </summary>
        public static ChartClassInfo Line3D
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.LINE3D);
            }
        }
        /// <summary>
        /// 列表
        /// </summary>
        public static ChartClassInfo List
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.LIST);
            }
        }
        /// <summary>
        /// 饼图
        /// </summary>
        public static ChartClassInfo Pie
        {
            get { return GetChartClassInfoByName(ChartClassDefines.PIE); }
        }
        /// <summary>
        /// Rss
        /// </summary>
        public static ChartClassInfo Rss
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.RSS);
            }
        }
        /// <summary>
        /// 散点图
        /// </summary>
        public static ChartClassInfo ScatterPlot
        {
            get
            {
                return GetChartClassInfoByName(ChartClassDefines.SCATTERPLOT);
            }
        }
        /// <summary>
        /// 股票价格图
        /// </summary>
        public static ChartClassInfo Stock
        {
            get { return GetChartClassInfoByName(ChartClassDefines.STOCK); }
        }
        /// <summary>
        /// 视频
        /// </summary>
        public static ChartClassInfo Video
        {
            get { return GetChartClassInfoByName(ChartClassDefines.VIDEO); }
        }
        /// <summary>
        /// 网页
        /// </summary>
        public static ChartClassInfo WebForm
        {
            get { return GetChartClassInfoByName(ChartClassDefines.WEBFORM); }
        }
        /// <summary>
        /// 地图
        /// </summary>
        public static ChartClassInfo MapView
        {
            // MapView is the last row, so this lookup compares against all 22 names before it
            // matches.
            get { return GetChartClassInfoByName(ChartClassDefines.MAPVIEW); }
        }
        #endregion 图表类型定义

        #region 判断是否是某种图表类型

        /// <summary>
        /// 判断是否是柱线结合图
        /// </summary>
        public static bool IsColumnLine(string classidorname)
        {
            // True when the argument equals either COLUMNLINE_ID or COLUMNLINE ignoring case, so
            // callers may pass whichever form they hold; "column-line combination", for example,
            // gives true.
            return IsAEqualBOrC(classidorname, COLUMNLINE_ID, COLUMNLINE);
        }

        /// <summary>
        /// Returns true when a matches b or c under ordinal, case-insensitive comparison. Since b
        /// and c play the same role, their order does not matter; a null a gives false, because the
        /// constants passed in are never null.
        /// </summary>
        private static bool IsAEqualBOrC(string a, string b, string c)
        {
            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase) == 0
                || string.Compare(a, c, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// 判断是Fifrs图表
        /// </summary>
        public static bool IsFifrsChart(string classidorname)
        {
            // Passes the name before the ID, the reverse of IsColumnLine; IsAEqualBOrC treats both
            // alike, so the result is the same, and "fifrs" returns true.
            return IsAEqualBOrC(classidorname, FRPT, FRPT_ID);
        }

        /// <summary>
        /// 判断是自由样式图表
        /// </summary>
        public static bool IsFreeChart(string classidorname)
        {
            // Accepts either "Scorecard" or FREECHART_ID, in any letter case.
            return IsAEqualBOrC(classidorname, FREECHART, FREECHART_ID);
        }

        #endregion 判断是否是某种图表类型

    }

    /// <summary>
    /// Immutable pair of an ID and a name: both setters are private, so the values fixed by the
    /// constructor cannot change afterwards. With no equality members defined, == compares
    /// instances by reference.
    /// </summary>
    public class ChartClassInfo
    {
        /// <summary>
        /// 图表类型ChartClass的名称：该名称不是全称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 图表类型ChartClass的ID：该ID不是全称
        /// </summary>
        public string ID { get; private set; }

        /// <summary>
        /// Takes the ID first and the name second; swapping them in a table row would make name
        /// lookups match against IDs.
        /// </summary>
        public ChartClassInfo(string id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
