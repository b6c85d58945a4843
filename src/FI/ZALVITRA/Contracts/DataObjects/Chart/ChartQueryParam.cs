/*
 * Bundles what a chart query request carries and converts it to and from XML: refresh and mode
 * flags, chart and source ids, pivot, Y and hierarchy selections, drilldown state, filters, extra
 * key/value parameters and a language code. Simple values become one child element each, with
 * booleans written as "1" or "0". Lists (Pivots, Filters, Params) become a wrapper element holding
 * one item element per entry, and each item element wraps that entry's own XML root. Single
 * objects (Y, SelectedX, SelectedZ, DrilldownParameter) are stored as XML text inside a string
 * element and parsed back with XElement.Parse.
 */
using Foresight.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public sealed class ChartQueryParam : DataTransferObject2
    {

        /// <summary>
        /// Written as VER; OnXmlDeserialize has no branch for it, so the value is not compared on
        /// read.
        /// </summary>
        private const byte VER = 2;

        [JsonProperty]
        public bool ForceRefresh;


        [JsonProperty]
        public string ChartIID;

        [JsonProperty]
        public ChartQueryPivot[] Pivots;

        [JsonProperty]
        public ChartQueryY Y;

        [JsonProperty]
        public HierarchyParameter SelectedX;

        [JsonProperty]
        public HierarchyParameter SelectedZ;

        [JsonProperty]
        public string SourceIID;

        [JsonProperty]
        public bool PivotOrSelectedYChanged;

        [JsonProperty]
        public bool Preview;

        [JsonProperty]
        public bool IsDrilldownRefresh;

        [JsonProperty]
        public DrilldownParameter DrilldownParameter;

        [JsonProperty]
        public long ChartModifyTime;

        //筛选
        [JsonProperty]
        public ChartFilter[] Filters;



        [JsonProperty]
        public bool IsFirstLoad;

        [JsonProperty]
        public string SecondGetIdentitifer;



        /// <summary>
        /// Starts as an empty string and is only written when non-null. An input with no
        /// LanguageCode element therefore leaves it empty rather than null.
        /// </summary>
        [JsonProperty]
        public string LanguageCode = "";//语言类型



        /// <summary>
        /// It has no [JsonProperty], but under [JsonObject]'s default opt-out mode Newtonsoft.Json
        /// still serializes public fields, so it appears in JSON as well as in XML.
        /// </summary>
        public ChartQueryParams[] Params;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Children are matched by name in any order. Unknown names such as VER are skipped,
            // and a repeated name overwrites. Any member whose element is absent keeps its initial
            // value: null, false, 0 or the empty LanguageCode.
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "ForceRefresh"))
                {
                    // Only the exact text "1" gives true; "0", "true", an empty element or any
                    // other text gives false. The same rule holds for every boolean read here.
                    this.ForceRefresh = (item.Value == "1");
                }
                else if (IsEqual(itemName, "ChartIID"))
                {
                    this.ChartIID = item.Value;
                }
                else if (IsEqual(itemName, "Pivots"))
                {
                    List<ChartQueryPivot> pivotList = new List<ChartQueryPivot>();
                    // Every child is taken as an entry whatever its name, and the entry is filled
                    // from that child's element named root. An empty Pivots element gives an empty
                    // array, while no Pivots element at all leaves the field null.
                    foreach (XElement pivotElement in item.Elements())
                    {
                        ChartQueryPivot pivot = new ChartQueryPivot();
                        pivot.FillFromXml(pivotElement.Element("root"));
                        pivotList.Add(pivot);
                    }
                    this.Pivots = pivotList.ToArray();
                }
                else if (IsEqual(itemName, "Y"))
                {
                    this.Y = new ChartQueryY();
                    // The element text is itself an XML document, so it is parsed first. Text that
                    // is not well-formed XML makes XElement.Parse throw an XmlException.
                    Y.FillFromXml(XElement.Parse(item.Value));
                }
                else if (IsEqual(itemName, "SelectedX"))
                {
                    this.SelectedX = new HierarchyParameter();
                    SelectedX.FillFromXml(XElement.Parse(item.Value));
                }
                else if (IsEqual(itemName, "SelectedZ"))
                {
                    this.SelectedZ = new HierarchyParameter();
                    SelectedZ.FillFromXml(XElement.Parse(item.Value));
                }
                else if (IsEqual(itemName, "SourceIID"))
                {
                    this.SourceIID = item.Value;
                }
                else if (IsEqual(itemName, "PivotOrSelectedYChanged"))
                {
                    this.PivotOrSelectedYChanged = (item.Value == "1");
                }
                else if (IsEqual(itemName, "Preview"))
                {
                    this.Preview = (item.Value == "1");
                }
                else if (IsEqual(itemName, "IsDrilldownRefresh"))
                {
                    this.IsDrilldownRefresh = (item.Value == "1");
                }
                else if (IsEqual(itemName, "DrilldownParameter"))
                {
                    this.DrilldownParameter = new DrilldownParameter();
                    this.DrilldownParameter.FillFromXml(XElement.Parse(item.Value));
                }

                else if (IsEqual(itemName, "ChartModifyTime"))
                {
                    // long.Parse throws on an empty or non-numeric element. The writer always
                    // emits this element from the field's ToString, so its own output has a number
                    // here.
                    this.ChartModifyTime = long.Parse(item.Value);
                }
                else if (IsEqual(itemName, "Filters"))
                {
                    List<ChartFilter> filterList = new List<ChartFilter>();
                    foreach (XElement filterElement in item.Elements())
                    {
                        ChartFilter filter = new ChartFilter();
                        filter.FillFromXml(filterElement.Element("root"));
                        filterList.Add(filter);
                    }
                    this.Filters = filterList.ToArray();
                }
                else if (IsEqual(itemName, "IsFirstLoad"))
                {
                    this.IsFirstLoad = (item.Value == "1");
                }
                else if (IsEqual(itemName, "SecondGetIdentitifer"))
                {
                    this.SecondGetIdentitifer = item.Value;
                }

                else if (IsEqual(itemName, "LanguageCode"))
                {
                    this.LanguageCode = item.Value;
                }
                else if (IsEqual(itemName, "Params"))
                {
                    List<ChartQueryParams> paramsList = new List<ChartQueryParams>();
                    foreach (XElement queryParamsElement in item.Elements())
                    {
                        ChartQueryParams queryParams = new ChartQueryParams();
                        queryParams.FillFromXml(queryParamsElement.Element("root"));
                        paramsList.Add(queryParams);
                    }
                    this.Params = paramsList.ToArray();
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "ForceRefresh", this.ForceRefresh ? "1" : "0");
            WriteString(node, "ChartIID", ChartIID);
            // A null list writes no element and reads back as null. An empty list writes an empty
            // Pivots element and reads back as an empty array, so the two stay distinct across a
            // round trip.
            if (Pivots != null)
            {
                XElement pivotRootNode = new XElement("Pivots");
                node.Add(pivotRootNode);
                foreach (var item in Pivots)
                {
                    XElement pivotItemNode = new XElement("Pivot");
                    // The reader looks for a child named root inside each Pivot element, so the
                    // root element of the entry's XML must carry that name to be found.
                    pivotItemNode.Add(item.ToXml().Root);
                    pivotRootNode.Add(pivotItemNode);
                }
            }
            if (Y != null)
            {
                // The XML document is written as its text, which is what the XElement.Parse step in
                // OnXmlDeserialize expects.
                WriteString(node, "Y", Y.ToXml().ToString());
            }
            if (SelectedX != null)
            {
                WriteString(node, "SelectedX", SelectedX.ToXml().ToString());
            }
            if (SelectedZ != null)
            {
                WriteString(node, "SelectedZ", SelectedZ.ToXml().ToString());
            }
            // SourceIID, SecondGetIdentitifer and LanguageCode are skipped when null, so on read
            // those members keep their initial values.
            if (SourceIID != null)
            {
                WriteString(node, "SourceIID", SourceIID);
            }
            WriteString(node, "PivotOrSelectedYChanged", this.PivotOrSelectedYChanged ? "1" : "0");
            WriteString(node, "Preview", this.Preview ? "1" : "0");
            WriteString(node, "IsDrilldownRefresh", this.IsDrilldownRefresh ? "1" : "0");

            if (this.DrilldownParameter != null)
            {
                WriteString(node, "DrilldownParameter", this.DrilldownParameter.ToXml().ToString());
            }

            // Always written, even when zero, so the reader's long.Parse has a value to work on.
            WriteString(node, "ChartModifyTime", this.ChartModifyTime.ToString());

            if (Filters != null)
            {
                XElement filterRootNode = new XElement("Filters");
                node.Add(filterRootNode);
                foreach (var item in this.Filters)
                {
                    XElement filterItemNode = new XElement("Filter");
                    filterItemNode.Add(item.ToXml().Root);
                    filterRootNode.Add(filterItemNode);
                }
            }
            WriteString(node, "IsFirstLoad", IsFirstLoad ? "1" : "0");
            if (this.SecondGetIdentitifer != null)
            {
                WriteString(node, "SecondGetIdentitifer", this.SecondGetIdentitifer);
            }
            if (this.LanguageCode != null)
            {
                WriteString(node, "LanguageCode", this.LanguageCode);
            }
            if (this.Params != null)
            {
                XElement paramsRootNode = new XElement("Params");
                node.Add(paramsRootNode);
                foreach (ChartQueryParams item in this.Params)
                {
                    XElement paramsItemNode = new XElement("Param");
                    paramsItemNode.Add(item.ToXml().Root);
                    paramsRootNode.Add(paramsItemNode);
                }
            }
        }
    }
}
