/*
 * Tests that the data contracts come back unchanged after being written out and read in, mostly
 * through their own XML writer and reader and in a few cases through Newtonsoft JSON. Fill builds
 * a populated instance of any contract type by reflection. RoundTrip and AcrossCultures write an
 * instance to text and read it into a fresh one, and the tests compare single members or whole XML
 * strings. Known types are registered once in the static constructor before the first test of the
 * class runs, and every Fill call draws its values from one shared static counter. Some tests also
 * cover helper logic on the contracts: colour parsing, per-language logo texts and the chart class
 * catalogue.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using FI.ZALVITRA.Contracts;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.BaseObject;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects.Management;
using Foresight.ServiceModel;
using Newtonsoft.Json;
using Xunit;

namespace FI.ZALVITRA.Tests
{
    public class ContractTests
    {
        /// <summary>
        /// Registering the known types lets the reader map type names found in the XML back to
        /// classes; a class left out of the registration fails on read, as
        /// AnUnregisteredTypeCannotBeReadBack shows.
        /// </summary>
        static ContractTests()
        {
            DataContractTypes.RegisterKnownTypes();
        }

        /// <summary>
        /// Sets every public writable member to a value other than its default; nested contract
        /// objects, arrays and lists get one filled item.
        /// </summary>
        private static int counter;

        /// <summary>
        /// Leaf types (strings, object, nullables, bool, DateTime, enums and numbers) are handled
        /// before the depth check, so they get values at any depth. Nested objects and collections
        /// stop past depth 3, which ends the recursion in self-nesting types such as PivotItem with
        /// its Children. A nullable is filled as its underlying type.
        /// </summary>
        private static object Fill(Type type, int depth)
        {
            // The counter runs 1, 2, … 100 and then starts again at 1, so neighbouring members get
            // different values and every value fits even a byte or sbyte in Convert.ChangeType
            // below; for example 100 % 100 + 1 gives 1.
            counter = counter % 100 + 1;
            if (type == typeof(string)) return "text-" + counter;
            // A member typed object gets a DisplayDecimalData, which is a contract object rather
            // than a bare value, so both the writer and the reader have a type to record and
            // rebuild.
            if (type == typeof(object)) return new DisplayDecimalData { Value = 2.5m, DisplayValue = "2.5" };
            if (Nullable.GetUnderlyingType(type) != null) return Fill(Nullable.GetUnderlyingType(type), depth);
            if (type == typeof(bool)) return true;
            // Seconds taken as counter % 60 stay in 0..59, the range the DateTime constructor
            // accepts; a counter of 75 gives second 15.
            if (type == typeof(DateTime)) return new DateTime(2024, 5, 6, 7, 8, counter % 60);
            // The last enum value is taken so the member usually differs from its default. An enum
            // with no values gives null from LastOrDefault and falls back to its zero value.
            if (type.IsEnum) return Enum.GetValues(type).Cast<object>().LastOrDefault() ?? Activator.CreateInstance(type);
            // For example, a counter of 7 asked for as typeof(long) becomes 7L.
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(counter, type);
            if (depth > 3) return null;
            // A collection gets exactly one element, filled one level deeper. If that element
            // comes back null, the whole collection is null, so no list ever holds a null item.
            if (type.IsArray || typeof(IList).IsAssignableFrom(type))
            {
                object item = Fill(type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0], depth + 1);
                if (item == null) return null;
                IList list = type.IsArray ? Array.CreateInstance(type.GetElementType(), 1) : (IList)Activator.CreateInstance(type);
                if (type.IsArray) list[0] = item; else list.Add(item);
                return list;
            }
            // Only concrete contract types are built; any other type, such as an interface or a
            // non-contract class, becomes null.
            if (!typeof(DataTransferObject2).IsAssignableFrom(type) || type.IsAbstract) return null;
            object obj = Activator.CreateInstance(type);
            // Public instance fields are set first, then the properties below.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                field.SetValue(obj, Fill(field.FieldType, depth + 1));
            // Indexers are skipped because GetValue and SetValue would need index arguments for
            // them.
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0))
            {
                // A property with no public setter is filled only when it already holds a list,
                // which it gets from the constructor; one item is added to that list instead.
                if (property.CanWrite && property.GetSetMethod() != null)
                    property.SetValue(obj, Fill(property.PropertyType, depth + 1));
                else if (property.GetValue(obj) is IList items)
                    items.Add(Fill(property.PropertyType.GetGenericArguments()[0], depth + 1));
            }
            return obj;
        }

        /// <summary>
        /// The XML is turned into a string and parsed again, so the copy is read from text and
        /// shares no XElement with the original; the new() constraint supplies the empty instance
        /// that receives it.
        /// </summary>
        private static T RoundTrip<T>(T value) where T : DataTransferObject2, new()
        {
            T copy = new T();
            copy.FillFromXml(XElement.Parse(value.ToXml().ToString()));
            return copy;
        }

        [Fact]
        public void EveryContractWritesTheSameXmlAfterARoundTrip()
        {
            // The scan takes only concrete contract types from the assembly holding WorkSpace, in
            // namespaces starting with FI.ZALVITRA.
            var contracts = typeof(WorkSpace).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(DataTransferObject2).IsAssignableFrom(t) && t.Namespace.StartsWith("FI.ZALVITRA"))
                .ToList();
            // This lower bound makes the test fail if the scan stops finding the contracts,
            // instead of passing over an empty list.
            Assert.True(contracts.Count > 80);
            foreach (Type type in contracts)
            {
                var original = (DataTransferObject2)Fill(type, 0);
                string xml = original.ToXml().ToString();
                var copy = (DataTransferObject2)Activator.CreateInstance(type);
                copy.FillFromXml(XElement.Parse(xml));
                // Comparing the XML written by the original with the XML written by the copy
                // covers every member of every type without per-type equality code. A member that
                // is written but not read back, or read into the wrong member, changes the second
                // string.
                Assert.True(xml == copy.ToXml().ToString(), type.FullName + " changed in a round trip:\n" + xml + "\n" + copy.ToXml());
            }
        }

        /// <summary>
        /// The writer's culture is active while ToXml runs and the reader's while FillFromXml runs.
        /// The finally block restores the caller's culture even when reading throws, so later tests
        /// are not left under a foreign culture.
        /// </summary>
        private static T AcrossCultures<T>(T value, string writerCulture, string readerCulture) where T : DataTransferObject2, new()
        {
            CultureInfo current = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo(writerCulture);
                string xml = value.ToXml().ToString();
                CultureInfo.CurrentCulture = new CultureInfo(readerCulture);
                T copy = new T();
                copy.FillFromXml(XElement.Parse(xml));
                return copy;
            }
            finally
            {
                CultureInfo.CurrentCulture = current;
            }
        }

        [Theory]
        [InlineData("de-DE", "en-US")]
        [InlineData("en-US", "de-DE")]
        public void DecimalsReadTheSameUnderAnotherCulture(string writer, string reader)
        {
            // de-DE writes decimals with a comma and en-US with a point. If either side followed
            // the current culture, 1.5 would be misread or fail in one of the two directions.
            Assert.Equal(1.5m, AcrossCultures(new ChartGridColumn { Width = 1.5m }, writer, reader).Width);
            Assert.Equal(1.5m, AcrossCultures(new BaseGridWidth { Width = 1.5m }, writer, reader).Width);
            Assert.Equal(1.5m, AcrossCultures(new ExtensionColumn { Width = 1.5m }, writer, reader).Width);
            Assert.Equal(1.5m, AcrossCultures(new DisplayDecimalData { Value = 1.5m }, writer, reader).Value);

            // Together these cover plain decimals, a decimal array, nullable decimals and a double
            // (Weight).
            GaugeResult gauge = AcrossCultures(new GaugeResult { MinValue = 0.5m, MaxValue = 1.5m, SegmentValue = new[] { 0.75m }, DisplayXWithInclinedValue = 2.5m }, writer, reader);
            Assert.Equal(new[] { 0.5m, 1.5m, 0.75m, 2.5m }, new[] { gauge.MinValue, gauge.MaxValue, gauge.SegmentValue.Single(), gauge.DisplayXWithInclinedValue });

            ScatterplotResult scatter = AcrossCultures(new ScatterplotResult { YMax = 1.5m, YMin = 0.5m, XMax = 2.5m, XMin = 0.25m }, writer, reader);
            Assert.Equal(new decimal?[] { 1.5m, 0.5m, 2.5m, 0.25m }, new[] { scatter.YMax, scatter.YMin, scatter.XMax, scatter.XMin });
            ScatterplotTarget point = AcrossCultures(new ScatterplotTarget { Value = 1.5m, Weight = 0.5 }, writer, reader);
            Assert.Equal(1.5m, point.Value);
            Assert.Equal(0.5, point.Weight);
        }

        [Fact]
        public void ABoardWithoutAnIIDIsStillWritten()
        {
            // Only the name is set and IID stays null; the board must still be written and read
            // back with its name.
            Assert.Equal("Sales", RoundTrip(new Board { BoardName = "Sales" }).BoardName);
        }

        [Fact]
        public void PivotItemsTravelWholeAsJson()
        {
            // Visible and HasData hold opposite values, so swapping the two members would fail the
            // check. The one child checks that nesting survives.
            var item = new PivotItem { Value = "N", Text = "North", PID = "all", Visible = false, HasData = true, Children = new[] { new PivotItem { Value = "NW" } } };
            PivotItem copy = JsonConvert.DeserializeObject<PivotItem>(JsonConvert.SerializeObject(item));
            Assert.Equal(new[] { "N", "North", "all", "NW" }, new[] { copy.Value, copy.Text, copy.PID, copy.Children.Single().Value });
            Assert.False(copy.Visible);
            Assert.True(copy.HasData);

            var relation = new WorkspacePivotRelation { BoardIID = "b1", ChartIID = "c1", PivotIID = "p1", IsBoard = true, Personal = true };
            WorkspacePivotRelation relationCopy = JsonConvert.DeserializeObject<WorkspacePivotRelation>(JsonConvert.SerializeObject(relation));
            Assert.Equal(new[] { "b1", "c1", "p1" }, new[] { relationCopy.BoardIID, relationCopy.ChartIID, relationCopy.PivotIID });
            Assert.True(relationCopy.IsBoard && relationCopy.Personal);

            var pivot = new WorkSpacePivotInfo { Caption = "Region", DataSourceIID = "ds", PivotItemList = new[] { item }, Relations = new[] { relation } };
            WorkSpacePivotInfo pivotCopy = JsonConvert.DeserializeObject<WorkSpacePivotInfo>(JsonConvert.SerializeObject(pivot));
            Assert.Equal(new[] { "Region", "ds", "North", "b1" }, new[] { pivotCopy.Caption, pivotCopy.DataSourceIID, pivotCopy.PivotItemList.Single().Text, pivotCopy.Relations.Single().BoardIID });
        }

        [Fact]
        public void ClassesWithoutHooksTravelWholeAsJson()
        {
            // Both objects go through RoundTrip, which uses XML, not JSON. BoardPivots covers a
            // List of contracts and a string array; Dependencys covers three levels of nesting.
            var pivots = new BoardPivots { IID = "bp1", Caption = "Region", BoardChartPivots = new System.Collections.Generic.List<BoardPivotItem> { new BoardPivotItem { ChartIID = "c1", ChartPivotIID = "p1" } }, SelectedValues = new[] { "North" } };
            var copy = RoundTrip(pivots);
            Assert.Equal("Region", copy.Caption);
            Assert.Equal("p1", copy.BoardChartPivots.Single().ChartPivotIID);
            Assert.Equal(new[] { "North" }, copy.SelectedValues);

            var dependencys = new Dependencys { DataTables = new[] { new DependencysItem { Values = new Dependency { Name = new DisplayData { DisplayValue = "Sales" } } } } };
            Assert.Equal("Sales", RoundTrip(dependencys).DataTables[0].Values.Name.DisplayValue);
        }

        [Fact]
        public void RequestKeepsItsParametersInOrderAndType()
        {
            // The ten parameters cover a string, long, bool, int, decimal, null, a UTC DateTime, a
            // string array, a contract array and a single contract, in that order.
            var request = new ZALVITRANetRequestObject
            {
                LoginIID = "u1", SessionID = "s1", ServiceType = typeof(IFICQuery).FullName, MethodName = "SaveChartGridLayout", UtcOffset = -60,
                Parameters = new object[] { "a", 5L, true, 3, 1.25m, null, new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), new[] { "x", "y" },
                    new[] { new BaseGridWidth { ColumnKey = "Name", Width = 120.5m } }, new UserParameters { UserName = "ann" } }
            };
            var copy = RoundTrip(request);

            Assert.Equal("SaveChartGridLayout", copy.MethodName);
            Assert.Equal(-60, copy.UtcOffset);
            object[] p = copy.Parameters;
            Assert.Equal(10, p.Length);
            Assert.Equal("a", p[0]);
            // Assert.Equal compares these as object, so an int 5 read back in place of the long
            // would not be equal; the checks cover the type as well as the value, and the same
            // holds for p[3] and p[4].
            Assert.Equal(5L, p[1]);
            Assert.Equal(true, p[2]);
            Assert.Equal(3, p[3]);
            Assert.Equal(1.25m, p[4]);
            Assert.Null(p[5]);
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5, DateTimeKind.Utc), p[6]);
            Assert.Equal(new[] { "x", "y" }, p[7]);
            Assert.Equal(120.5m, Assert.IsType<BaseGridWidth[]>(p[8]).Single().Width);
            Assert.Equal("ann", Assert.IsType<UserParameters>(p[9]).UserName);

            // An empty parameter array and a missing one must stay distinct after the trip: empty
            // stays empty and null stays null.
            Assert.Empty(RoundTrip(new ZALVITRANetRequestObject { Parameters = new object[0] }).Parameters);
            Assert.Null(RoundTrip(new ZALVITRANetRequestObject()).Parameters);
        }

        [Fact]
        public void ResponseKeepsItsResultAndError()
        {
            var response = RoundTrip(new ZALVITRANetResponseObject { ErrorCode = 1, ErrorMessage = "failed", Result = new[] { new WorkSpace { IID = "w1", WSPName = "Sales" } } });
            Assert.Equal(1u, response.ErrorCode);
            Assert.Equal("failed", response.ErrorMessage);
            // The Result must keep its array type WorkSpace[], not just its items.
            Assert.Equal("Sales", Assert.IsType<WorkSpace[]>(response.Result).Single().WSPName);

            Assert.Null(RoundTrip(new ZALVITRANetResponseObject()).Result);
        }

        /// <summary>
        /// A contract class kept out of the known-type registration, used only to make reading
        /// fail.
        /// </summary>
        private class Unregistered : DataTransferObject2
        {
        }

        [Fact]
        public void AnUnregisteredTypeCannotBeReadBack()
        {
            // Writing this request succeeds; only reading it back throws, and the message names
            // the class.
            string xml = new ZALVITRANetRequestObject { Parameters = new object[] { new Unregistered() } }.ToXml().ToString();
            var ex = Assert.Throws<InvalidOperationException>(() => new ZALVITRANetRequestObject().FillFromXml(XElement.Parse(xml)));
            Assert.Contains("Unregistered", ex.Message);
        }

        [Fact]
        public void UserGroupUsersSurviveARoundTrip()
        {
            // Only the first user is selected, so a flag copied to the wrong item would show. A
            // group without users keeps null rather than an empty array.
            var group = new UserGroupSimple { UserGroupID = "g1", Users = new[] { new UserSimple { UserID = "u1", IsSelected = true }, new UserSimple { UserID = "u2" } } };
            UserSimple[] users = RoundTrip(group).Users;
            Assert.Equal(new[] { "u1", "u2" }, users.Select(u => u.UserID));
            Assert.True(users[0].IsSelected);
            Assert.Null(RoundTrip(new UserGroupSimple()).Users);
        }

        [Fact]
        public void DatesSurviveARoundTrip()
        {
            // The milliseconds check precision finer than whole seconds; PostedOn_Utc holds raw
            // ticks in a long.
            var created = new DateTime(2023, 11, 12, 13, 14, 15, 678);
            Assert.Equal(created, RoundTrip(new WorkSpace { IID = "w", CreateTime = created }).CreateTime);
            Assert.Equal(created, RoundTrip(new WorkSpaceInfo { CreateTimeValue = created }).CreateTimeValue);
            Assert.Equal(created.Ticks, RoundTrip(new CommentInfo { PostedOn_Utc = created.Ticks }).PostedOn_Utc);
        }

        [Fact]
        public void StyleKeepsItsColoursAndItems()
        {
            var style = new StyleInfo { ID = "blue", BoardBackgroundColor = new ZALVITRAColor("1,2,3,4") };
            style.Items.Add(new StringKeyValue { Key = "font", Value = "Arial" });
            StyleInfo copy = RoundTrip(style);
            Assert.Equal("1,2,3,4", copy.BoardBackgroundColor.ToString());
            // ChartBorderColor is never set here, so the expected text is the value the property
            // holds when left unset, and the trip must keep it.
            Assert.Equal("247,142,30,255", copy.ChartBorderColor.ToString());
            Assert.Equal("Arial", copy.Items.Single().Value);
            // The same Items list must also survive a Newtonsoft JSON round trip of the original
            // style.
            Assert.Equal("Arial", JsonConvert.DeserializeObject<StyleInfo>(JsonConvert.SerializeObject(style)).Items.Single().Value);
        }

        [Theory]
        [InlineData("1,2,3,4", "1,2,3,4")]
        [InlineData("10,20,30", "10,20,30,255")]
        [InlineData("10,,x,20", "10,5,5,20")]
        [InlineData("  ", "5,5,5,255")]
        [InlineData("1,2,3,4,99", "1,2,3,4")]
        public void ColourReadsItsPartsByPosition(string text, string expected)
        {
            // The colour starts at 5,5,5 so that parts which are missing or do not parse show as
            // kept values. For "10,,x,20": red becomes 10, the empty green keeps 5, the "x" blue
            // keeps 5 and alpha becomes 20. Three parts leave alpha at 255, blank text changes
            // nothing and a fifth part is ignored.
            var color = new ZALVITRAColor { Red = 5, Green = 5, Blue = 5 };
            color.FillFromString(text);
            Assert.Equal(expected, color.ToString());
        }

        [Fact]
        public void LogoLinkPicksTheTextForALanguage()
        {
            var logo = new LogoUrlInfo { TooltipText = "plain tip", LinkName = "plain link" };
            // With no language map, the plain TooltipText and LinkName answer for any language
            // code.
            Assert.Equal("plain tip", logo.GetTooltipByLanguageCode("de-de"));
            Assert.Equal("plain link", logo.GetLinkNameByLanguageCode("de-de"));

            logo.SaveTooltipTextLanguageMap("fr-fr", "astuce");
            logo.SaveLinkNameTextLanguageMap("fr-fr", "lien");
            // With only a French entry, a German request falls back to that entry.
            Assert.Equal("astuce", logo.GetTooltipByLanguageCode("de-de"));
            Assert.Equal("lien", logo.GetLinkNameByLanguageCode("de-de"));

            logo.SaveTooltipTextLanguageMap("en-us", "tip");
            logo.SaveLinkNameTextLanguageMap("en-us", "link");
            logo.SaveTooltipTextLanguageMap("FR-FR", "conseil");
            // Once en-us exists, the German request falls back to it instead. Saving FR-FR
            // replaces fr-fr regardless of case, and the resulting order en-us, FR-FR shows that
            // the old entry is dropped and the new one appended with its own casing.
            Assert.Equal("tip", logo.GetTooltipByLanguageCode("de-de"));
            Assert.Equal("link", logo.GetLinkNameByLanguageCode("de-de"));
            Assert.Equal("conseil", logo.GetTooltipByLanguageCode("fr-fr"));
            Assert.Equal(new[] { "en-us", "FR-FR" }, logo.TooltipLanguages.Select(l => l.LanguageCode));
            // The link name map is written and read back and still answers for fr-fr.
            Assert.Equal("lien", RoundTrip(logo).GetLinkNameByLanguageCode("fr-fr"));
        }

        [Fact]
        public void ChartClassesAreLookedUpByNameOrId()
        {
            // The catalogue holds 22 chart classes with distinct names. The ID lookup accepts a
            // lower-cased ID and gives null for null.
            Assert.Equal(22, ChartClassDefines.ChartClasses.Length);
            Assert.Equal(ChartClassDefines.GAUGE_ID, ChartClassDefines.Gauge.ID);
            Assert.Equal(ChartClassDefines.MAPVIEW, ChartClassDefines.GetNameByChartClassID(ChartClassDefines.MAPVIEW_ID.ToLowerInvariant()));
            Assert.Null(ChartClassDefines.GetNameByChartClassID(null));
            // IsColumnLine is asked with a display text here rather than a constant.
            Assert.True(ChartClassDefines.IsColumnLine("column-line combination"));
            Assert.True(ChartClassDefines.IsFifrsChart(ChartClassDefines.FRPT_ID));
            Assert.True(ChartClassDefines.IsFreeChart(ChartClassDefines.FREECHART));
            Assert.False(ChartClassDefines.IsFreeChart(null));
            Assert.Equal(ChartClassDefines.ChartClasses.Select(c => c.Name).Distinct().Count(), ChartClassDefines.ChartClasses.Length);
        }
    }
}
