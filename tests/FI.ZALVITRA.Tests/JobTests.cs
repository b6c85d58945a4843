/*
 * Calls the client jobs end to end. Each test makes query, mobile or system clients through the
 * static factory on ZALVITRAClientContent, sends calls to the server held by the shared
 * ServerFixture, and checks the answers against the data that server loaded. Tests that save
 * something read server.Server.Store directly to see the change. Tests in the "Server" collection
 * share one fixture instance, and xUnit does not run tests of one collection in parallel. Two
 * tests point a client at a free port with nothing listening, to show which calls need a server.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using Foresight.ServiceModel;
using Xunit;

namespace FI.ZALVITRA.Tests
{
    /// <summary>
    /// Every job of the library, called through clients made by ZALVITRAClientContent against the
    /// server stand-in and its shipped data.json.
    /// </summary>
    [Collection("Server")]
    public class JobTests
    {
        /// <summary>
        /// The fixture gives the server's address and its in-memory Store, which the tests read
        /// after a save.
        /// </summary>
        private readonly ServerFixture server;

        public JobTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Each read builds a new client, so the tests copy one into a local variable once and
        /// reuse it.
        /// </summary>
        private static ZALVITRAQueryClient Query
        {
            get { return ZALVITRAClientContent.CreateZALVITRAQueryClient(); }
        }

        private static ZALVITRAMobileQueryClient Mobile
        {
            get { return ZALVITRAClientContent.CreateZALVITRAMobileQueryClient(); }
        }

        /// <summary>
        /// The IIDs keep the order of the results, so an assertion on them also checks that order.
        /// An array returned by a query can be passed straight in as the params argument.
        /// </summary>
        private static string[] Ids(params BaseInfo[] infos)
        {
            return infos.Select(i => i.IID).ToArray();
        }

        [Fact]
        public void SystemCheck()
        {
            var system = ZALVITRAClientContent.CreateServiceClient<ZALVITRASystemClient>();
            Assert.True(system.TestConnection());
            var info = system.GetServerInformation();
            Assert.Equal("1.0-stand-in", info["version"]);
            // A key the server does not send reads as an empty string, not an exception; the
            // server sends two extra parameters in all.
            Assert.Equal(string.Empty, info["missing"]);
            Assert.Equal(2, info.AdditionalParams.Count);
        }

        [Fact]
        public void Workspaces()
        {
            var query = Query;
            Assert.Equal(new[] { "Sales", "Operations" }, query.GetWorkspaces().Select(w => w.WSPName));
            WorkSpace home = query.GetDefaultWorkspace();
            Assert.Equal("wsp-sales", home.IID);
            Assert.Equal(new DateTime(2024, 3, 1, 9, 0, 0), home.CreateTime);

            // The filters ignore null, "" and level 0, as Store.Filter does. The first call
            // filters by category only, and the second by a case-insensitive part of the name, so
            // "SAL" finds Sales. The last call gets nothing because no workspace has both that
            // category and level 2.
            Assert.Equal(new[] { "wsp-ops" }, Ids(query.GetWorkspaceByFilter("cat-ops", 0, "", "")));
            Assert.Equal(new[] { "wsp-sales" }, Ids(query.GetWorkspaceByFilter(null, 0, null, "SAL")));
            Assert.Equal(new[] { "wsp-ops" }, Ids(query.GetWorkspaceSaveAsList(null, 2, "bob", null)));
            Assert.Empty(query.GetWorkspaceByFilter("cat-fin", 2, null, null));

            WorkSpaceInfo sales = query.GetWorkspaceByIID("wsp-sales");
            Assert.Equal("Sales", sales.WSPName);
            // The workspace info carries the category's name, not just its ID.
            Assert.Equal("Finance", sales.CategoryName);
            Assert.True(query.GetWorkspacePersonalCheck("wsp-sales"));
            Assert.Equal("Region", query.GetWorkSpacePivotInfo("wsp-sales").Single().Caption);
            Assert.Equal(new[] { "Region", "Revenue" }, query.GetDataTableFields("dt-sales").Select(f => f.FieldName));
        }

        [Fact]
        public void Boards()
        {
            var query = Query;
            Board[] boards = query.GetBoards("wsp-sales");
            Assert.Equal(new[] { "brd-revenue", "brd-customers" }, boards.Select(b => b.IID));
            // Boards come back in stored order, each with its board pivots and their default
            // value.
            Assert.Equal("North", boards[0].BoardPivots.Single().DefaultValue);

            BoardPivots pivot = query.GetBoardPivots("brd-revenue", "wsp-sales").Single();
            Assert.Equal("cpv-region", pivot.BoardChartPivots.Single().ChartPivotIID);
            Assert.Equal(new[] { "brd-customers", "brd-output" }, Ids(query.GetBoardsByFilter(null, 2, null, null)));
            Assert.Equal(new[] { "brd-output" }, Ids(query.GetBoardSaveAsList("cat-ops", 0, null, "out")));

            // The row filter takes a field, an operator and a value. ">" against 900 on Revenue
            // keeps North and West, "like" with "ou" matches part of the Region text, and an empty
            // field returns all three rows.
            DataTableModel rows = query.GetBoardPivotData("pvt-region", "Revenue", ">", "900");
            Assert.Equal(new[] { "North", "West" }, rows.Datas.Select(r => r.CellDatas[0]));
            Assert.Equal(new[] { "South" }, query.GetBoardPivotData("pvt-region", "Region", "like", "ou").Datas.Select(r => r.CellDatas[0]));
            Assert.Equal(3, query.GetBoardPivotData("pvt-region", "", null, null).Datas.Count);
        }

        [Fact]
        public void ChartLists()
        {
            var query = Query;
            ChartListItemInfo chart = query.GetCharts("brd-revenue", false).Single();
            Assert.Equal("cht-monthly", chart.ID);
            Assert.Equal("Column 2D", chart.ChartType);

            // The first argument filters by chart type on top of the shared filters, so "Grid 2D"
            // finds only the grid chart.
            Assert.Equal(new[] { "cht-top" }, Ids(query.GetChartsByFilter("Grid 2D", null, 0, null, null, false)));
            Assert.Equal(new[] { "cht-units" }, Ids(query.GetChartList(null, "cat-ops", 0, null)));
            // Empty strings and level 0 leave every filter open except the creator.
            Assert.Equal(new[] { "cht-monthly" }, Ids(query.GetChartSaveAsList("", "", 0, "ann", "")));
        }

        [Fact]
        public void ChartData()
        {
            var query = Query;
            var chart = Assert.IsType<ChartResult>(query.GetChartData(new ChartQueryParam { ChartIID = "cht-monthly" }).Data);
            Assert.Equal(new[] { "Jan", "Feb", "Mar" }, chart.XValues.Single().Values.Select(v => v.Value));
            Assert.Equal(1200.5, chart.Series.Single().Values[0].Value);

            // The drilldown returns the data of the chart named in the parameter, here the grid
            // cht-top, not of the chart passed first.
            var grid = Assert.IsType<GridResult>(query.GetDrilldownChartData("cht-monthly", new ChartQueryParam { ChartIID = "cht-top" }).Data);
            Assert.Equal("Acme", grid.Rows[0].Values[0].DisplayValue);
            Assert.Equal("Data", grid.Rows[0].Structure);

            Assert.Equal("detail.aspx?chart=cht-monthly", query.GetGeneratorUrls("cht-monthly", new ChartQueryParam()).Single().URL);
            // A chart with no generator URLs gets an empty array; Assert.Empty would fail on null.
            Assert.Empty(query.GetGeneratorUrls("cht-top", new ChartQueryParam()));

            var north = new PivotItem { Value = "N", Text = "North" };
            var pivots = new QueryPivots
            {
                Pivots = new[]
                {
                    new Pivot { IID = "p1", PivotItemList = new[] { north, north, new PivotItem { Value = "S", Text = "South" } } },
                    new Pivot { IID = "p2" },
                    new Pivot { IID = "p1" }
                }
            };
            // Each pivot IID is kept once, with the first occurrence winning, and each item value
            // is kept once within a pivot. So p1's doubled North leaves N and S, and the later
            // empty p1 is dropped.
            Pivot[] unique = query.DeduplicationPivots(pivots);
            Assert.Equal(new[] { "p1", "p2" }, unique.Select(p => p.IID));
            Assert.Equal(new[] { "N", "S" }, unique[0].PivotItemList.Select(i => i.Value));
        }

        [Fact]
        public void ChartClassCatalogueIsAnsweredWithoutAServer()
        {
            // Nothing listens on this port, so the answer must come without a request; Assert.Same
            // shows the client returns the static catalogue array itself.
            var offline = ZALVITRAClientContent.CreateServiceClient<ZALVITRAQueryClient>("http://127.0.0.1:" + ServerFixture.FreePort() + "/");
            Assert.Same(ChartClassDefines.ChartClasses, offline.GetChartClassList());
        }

        [Fact]
        public void LayoutsAndUserState()
        {
            var query = Query;
            var columns = new[] { new BaseGridWidth { ColumnKey = "Customer", Width = 140.5m, OrderIndex = 1 } };
            // Each grid layout save is checked in the server's store and then deleted, so no grid
            // widths are left for other tests. The Y-axis flag and the message state stay in the
            // store.
            query.SaveChartGridLayout(columns, "cht-top");
            Assert.Equal(140.5m, server.Server.Store.GridWidths["cht-top"].Single().Width);
            query.DeleteGridWidth("cht-top");
            Assert.False(server.Server.Store.GridWidths.ContainsKey("cht-top"));

            query.SaveManagementGridLayout(columns, "ChartManagement");
            Assert.Equal("Customer", server.Server.Store.ManagementGridWidths["ChartManagement"].Single().ColumnKey);
            query.DeleteManagementGridWidth("ChartManagement");
            Assert.False(server.Server.Store.ManagementGridWidths.ContainsKey("ChartManagement"));

            query.SaveUserOpertionValuesByY2Zero("cht-monthly", true);
            Assert.True(server.Server.Store.YAxisToZero["cht-monthly"]);
            query.SaveUserMessageShowState("msg-1", "shown");
            Assert.Equal("shown", server.Server.Store.MessageShowStates["msg-1"]);
        }

        [Fact]
        public void Settings()
        {
            var query = Query;
            UserParameters user = query.GetUserParameters();
            Assert.Equal("Ann Lee", user.UserName);
            Assert.True(query.CanAccessPublic());
            Assert.Equal("50", query.GetSysParamValue("PageSize"));

            StyleInfo skin = query.GetAllSKin().Single();
            // The skin's colour arrives as a ZALVITRAColor and prints as four comma-separated
            // parts.
            Assert.Equal("27,65,100,255", skin.BoardBackgroundColor.ToString());
            Assert.Equal("Segoe UI", skin.Items.Single().Value);
            Assert.Equal(new[] { "Finance", "Operations" }, query.GetGroupList().Select(c => c.CategoryName));
            Assert.Equal(new[] { "Private", "Public" }, query.GetLevelList().Select(l => l.GradeName));
            // The package logo comes back as one comma-separated string, compared as exact text.
            Assert.Equal("bG9nbw==,aWNv", query.GetPackageLogoICO(1, "pkg-sales", 1));
            Assert.Equal("Sales", query.GetDependencysByDCId("dc-sales").DataTables.Single().Values.Name.DisplayValue);
        }

        [Fact]
        public void MobileBrowsing()
        {
            var mobile = Mobile;
            Assert.True(mobile.TestConnection());
            Assert.Equal(new[] { "Sales", "Operations" }, mobile.GetWorkspaces().Select(w => w.WSPName));
            Assert.Equal(new[] { "Revenue", "Customers" }, mobile.GetBoards("wsp-sales").Select(b => b.BoardName));
            var chart = mobile.GetCharts("brd-revenue").Single();
            Assert.Equal(new DateTime(2024, 3, 2, 9, 0, 0), chart.CreateTime);
            Assert.False(mobile.GetWorkspacePersonalCheck("wsp-ops"));
            Assert.Single(mobile.GetGeneratorUrls("cht-monthly", new ChartQueryParam()));

            // The full chart data has three X values (Jan, Feb and Mar in the ChartData test), so
            // a limit of 2 shows the cut on both the X values and the series. The drilldown with a
            // limit of 1 keeps one grid row.
            var cut = Assert.IsType<ChartResult>(mobile.GetChartData(new ChartQueryParam { ChartIID = chart.IID }, 2).Data);
            Assert.Equal(2, cut.XValues.Single().Values.Length);
            Assert.Equal(2, cut.Series.Single().Values.Length);
            var rows = Assert.IsType<GridResult>(mobile.GetDrilldownChartData("cht-monthly", new ChartQueryParam { ChartIID = "cht-top" }, 1).Data);
            Assert.Equal("Acme", rows.Rows.Single().Values[0].DisplayValue);
        }

        [Fact]
        public void MobileFavourites()
        {
            var mobile = Mobile;
            // Saving with true adds the charts and saving with false removes them. The checks use
            // Contains rather than the whole list because the store is shared with other tests.
            mobile.SaveFavoriteCharts(new[] { "cht-top", "cht-units" }, true);
            mobile.SaveFavoriteCharts(new[] { "cht-top" }, false);
            var favourites = mobile.GetFavoriteCharts().Select(c => c.IID).ToArray();
            Assert.Contains("cht-units", favourites);
            Assert.DoesNotContain("cht-top", favourites);
        }

        [Fact]
        public void ClientSetUpCopiesTheDefaults()
        {
            Assert.Equal("en-us", ZALVITRAClientContent.LanguageID);
            Assert.Equal(ClientTypes.Silverlight, ZALVITRAClientContent.ClientType);
            Assert.Equal("ZALVITRA Mobile", ZALVITRAClientContent.AppName);

            // LoginSessionID is static state read by every factory call, so the finally block
            // resets it to keep it from leaking into other tests.
            ZALVITRAClientContent.LoginSessionID = "session-7";
            try
            {
                ZALVITRAQueryClient query = ZALVITRAClientContent.CreateZALVITRAQueryClient();
                Assert.Equal(server.Address, query.ServiceAddress);
                Assert.Equal("session-7", query.LoginSessionID);
                Assert.Equal(DataTransFormat.Binary, query.DataFormat);
                Assert.Equal("session-7", ZALVITRAClientContent.CreateZALVITRAMobileQueryClient().LoginSessionID);
                // An explicit address overrides the default one, while AppName is still copied
                // from the defaults.
                var other = ZALVITRAClientContent.CreateServiceClient<ZALVITRASystemClient>("http://127.0.0.1:9/");
                Assert.Equal("http://127.0.0.1:9/", other.ServiceAddress);
                Assert.Equal("ZALVITRA Mobile", other.AppName);
                // A client created with no address after this still reaches the fixture's server.
                Assert.True(ZALVITRAClientContent.CreateServiceClient<ZALVITRASystemClient>().TestConnection());
            }
            finally
            {
                ZALVITRAClientContent.LoginSessionID = string.Empty;
            }
        }

        [Fact]
        public void ChannelCarriesAnEnvelopeBothWays()
        {
            // Drives the channel by hand: a request envelope is written as XML and sent as UTF-8
            // bytes, and the reply bytes are decoded and read into a response envelope.
            var channel = new ZALVITRANetChannel(server.Address);
            Func<string, ZALVITRANetResponseObject> call = method =>
            {
                var request = new ZALVITRANetRequestObject { ServiceType = typeof(IFICSystem).FullName, MethodName = method, Parameters = new object[0] };
                byte[] reply = channel.Invoke(Encoding.UTF8.GetBytes(request.ToXml().ToString()));
                var response = new ZALVITRANetResponseObject();
                response.FillFromXml(XElement.Parse(Encoding.UTF8.GetString(reply)));
                return response;
            };
            Assert.Equal(true, call("TestConnection").Result);
            // An unknown method does not throw at the channel; it comes back as an envelope with
            // ErrorCode 1 and a message naming the method.
            ZALVITRANetResponseObject unknown = call("NoSuchMethod");
            Assert.Equal(1u, unknown.ErrorCode);
            Assert.Contains("NoSuchMethod", unknown.ErrorMessage);
        }

        [Fact]
        public void AnErrorReplyThrowsWithItsMessage()
        {
            // The client turns an error reply into an InvalidOperationException carrying the
            // server's text, here the same message Store.Find builds for a missing IID.
            var ex = Assert.Throws<InvalidOperationException>(() => Query.GetWorkspaceByIID("wsp-missing"));
            Assert.Equal("Workspace 'wsp-missing' not found.", ex.Message);
            // Saving a favourite with an unknown chart ID fails the same way.
            Assert.Throws<InvalidOperationException>(() => Mobile.SaveFavoriteCharts(new[] { "cht-missing" }, true));
        }

        [Fact]
        public void AClientPointedAtAClosedPortThrows()
        {
            // Nothing listens on the free port, so the call fails at the HTTP layer with
            // HttpRequestException rather than through an error reply.
            var client = ZALVITRAClientContent.CreateServiceClient<ZALVITRASystemClient>("http://127.0.0.1:" + ServerFixture.FreePort() + "/");
            Assert.Throws<HttpRequestException>(() => client.TestConnection());
        }
    }
}
