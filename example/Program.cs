// Example: points the library at a server (the stand-in by default) and prints what a few calls return.
//   dotnet run --project example -- [URL]
using System;
using System.Linq;
using FI.ZALVITRA;
using FI.ZALVITRA.Contracts.DataObjects.Chart;

namespace ZALVITRAExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            ZALVITRAClientContent.ServiceAddress = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            var system = ZALVITRAClientContent.CreateServiceClient<ZALVITRASystemClient>();
            var query = ZALVITRAClientContent.CreateZALVITRAQueryClient();
            var mobile = ZALVITRAClientContent.CreateZALVITRAMobileQueryClient();

            Console.WriteLine("Connected: " + system.TestConnection() + ", server " + system.GetServerInformation()["Version"]);
            var workspaces = query.GetWorkspaces();
            foreach (var workspace in workspaces)
                Console.WriteLine("Workspace " + workspace.IID + ": " + workspace.WSPName);

            // Only the first workspace's boards are walked; an empty workspace list makes
            // workspaces[0] fail, so the store needs at least one workspace.
            foreach (var board in query.GetBoards(workspaces[0].IID))
            {
                Console.WriteLine("  Board " + board.IID + ": " + board.BoardName);
                foreach (var chart in query.GetCharts(board.IID, false))
                {
                    Console.WriteLine("    Chart " + chart.ID + ": " + chart.Name + " (" + chart.ChartType + ")");
                    // Data comes back as a plain object, and its class decides how it is printed
                    // below.
                    object data = query.GetChartData(new ChartQueryParam { ChartIID = chart.ID }).Data;
                    // Data that is neither a ChartResult nor a GridResult, or is null, prints
                    // nothing.
                    var result = data as ChartResult;
                    if (result != null)
                        foreach (var series in result.Series)
                            Console.WriteLine("      " + series.Caption + ": " + string.Join(", ", series.Values.Select(v => v.DisplayValue)));
                    var grid = data as GridResult;
                    if (grid != null)
                        foreach (var row in grid.Rows)
                            Console.WriteLine("      " + string.Join(" | ", row.Values.Select(v => v.DisplayValue)));
                }
            }

            // This needs at least one board and one chart in the first workspace; with none, the
            // indexing fails.
            string first = query.GetCharts(query.GetBoards(workspaces[0].IID)[0].IID, false)[0].ID;
            mobile.SaveFavoriteCharts(new[] { first }, true);
            Console.WriteLine("Favourites: " + string.Join(", ", mobile.GetFavoriteCharts().Select(c => c.Name)));
        }
    }
}
