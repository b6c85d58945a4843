/*
 * Defines the list of types handed to the DataTransferObject2 serializer, and the request envelope
 * for one remote call. ZALVITRANetRequestObject carries identity, language, target and argument
 * fields. It exposes them through JSON attributes and through hand-written OnXmlSerialize and
 * OnXmlDeserialize overrides. The XML writer and reader must stay in step: every element name
 * written needs a matching branch when read, apart from VER, which is written but never read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Foresight.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Foresight.Arithmetics;
using Foresight.Service;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.Chart;
using FI.ZALVITRA.Contracts.DataObjects.FRS;
using FI.ZALVITRA.Contracts.DataObjects.Mobile;

namespace FI.ZALVITRA.Contracts
{
    public static class DataContractTypes
    {
        /// <summary>
        /// Hands the whole ContractTypes array to DataTransferObject2 in one call; as a static
        /// readonly field, the array is initialized by the runtime before this method first reads
        /// it.
        /// </summary>
        public static void RegisterKnownTypes()
        {
            // Called from the ZALVITRAHttpClientBase static constructor, so it runs once per process
            // before the first request.
            DataTransferObject2.RegisterKnownTypes(ContractTypes);
        }

        /// <summary>
        /// Each data-object type sits next to its array form, because a result such as BoardInfo[]
        /// is a different Type from BoardInfo. Names are written in full because the Chart and
        /// Mobile namespaces both declare BoardInfo and ChartInfo, and this file imports both, so a
        /// short name would be ambiguous. string[] and the two Dictionary types appear without a
        /// paired element type.
        /// </summary>
        public static readonly Type[] ContractTypes = new Type[] { 

            // Foresight Data

            typeof(FIDataTableColumnTypes),
            typeof(FIDataTableColumn),
            typeof(FIDataTableColumn[]),
            typeof(FIDataTable),
            typeof(FIDataTable[]),

            typeof(Dictionary<string,FIDataTable>),
            typeof(Dictionary<string,bool>),
            
            typeof(NetRequestObject),
            typeof(NetRequestObject[]),
            typeof(NetResponseObject),
            typeof(NetResponseObject[]),
            typeof(StringKeyValue),
            typeof(StringKeyValue[]),
            typeof(IntKeyValue),
            typeof(IntKeyValue[]),
            typeof(Int64KeyValue),
            typeof(Int64KeyValue[]),
            typeof(ZALVITRAServerInfo),
            typeof(ZALVITRAServerInfo[]),
            typeof(ZALVITRANetRequestObject),
            typeof(ZALVITRANetRequestObject[]),
            typeof(ZALVITRANetResponseObject),
            typeof(ZALVITRANetResponseObject[]),


            typeof(FI.ZALVITRA.Contracts.DataObjects.WorkSpace),
            typeof(FI.ZALVITRA.Contracts.DataObjects.WorkSpace[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Board),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Board[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.ChartListItemInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.ChartListItemInfo[]),

            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryParam),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryParam[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryPivot),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryPivot[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartFilter),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartFilter[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryY),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartQueryY[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.FreeChartCell),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.FreeChartCell[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.DrilldownParameter),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.DrilldownParameter[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.HierarchyParameter),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.HierarchyParameter[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.FreeChartDisplayData),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.FreeChartDisplayData[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.StyleInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.StyleInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.RssItem),
            typeof(FI.ZALVITRA.Contracts.DataObjects.RssItem[]),

            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.CustomizedChart),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.CustomizedChart[]),

            typeof(FI.ZALVITRA.Contracts.DataObjects.ZALVITRAColor),
            typeof(FI.ZALVITRA.Contracts.DataObjects.ZALVITRAColor[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Mobile.WorkspaceInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Mobile.WorkspaceInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Mobile.BoardInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Mobile.BoardInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Mobile.ChartInfo[]),


            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.GaugeResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.GaugeResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.GridResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.GridResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ScorecardResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ScorecardResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ScatterplotResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ScatterplotResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.DisplayDecimalData),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.DisplayDecimalData[]),

            typeof(FI.ZALVITRA.Contracts.DataObjects.GeneratorUrl),
            typeof(FI.ZALVITRA.Contracts.DataObjects.GeneratorUrl[]),


            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.FrptChartDataResult),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.FrptChartDataResult[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.FRS.EReportDisplayData),
            typeof(FI.ZALVITRA.Contracts.DataObjects.FRS.EReportDisplayData[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.FRS.ERowDisplayData),
            typeof(FI.ZALVITRA.Contracts.DataObjects.FRS.ERowDisplayData[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.FRS.ECellDisplayData),
            typeof(FI.ZALVITRA.Contracts.DataObjects.FRS.ECellDisplayData[]),

            typeof(string[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpaceInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpaceInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.BoardInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.BoardInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.ChartInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.BoardPivots),
            typeof(FI.ZALVITRA.Contracts.DataObjects.BoardPivots[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.CategoryInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.CategoryInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.LevelInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.LevelInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpacePivotInfo),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.WorkSpacePivotInfo[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.TableField),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.TableField[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.Pivot),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.Pivot[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.QueryPivots),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.QueryPivots[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.DataTableModel),
            typeof(FI.ZALVITRA.Contracts.DataObjects.DataTableModel[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.UserParameters),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Chart.UserParameters[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Management.Dependencys),
            typeof(FI.ZALVITRA.Contracts.DataObjects.Management.Dependencys[]),
            typeof(FI.ZALVITRA.Contracts.DataObjects.BaseObject.BaseGridWidth),
            typeof(FI.ZALVITRA.Contracts.DataObjects.BaseObject.BaseGridWidth[])
        };
    }

    /// <summary>
    /// One remote call: who is calling (LoginIID, SessionID), locale values (LanguageID,
    /// UtcOffset), the target (AppName, ServiceType, MethodName) and the arguments (Parameters).
    /// The fields are public so both the JSON attributes and the XML overrides reach the same
    /// storage.
    /// </summary>
    [JsonObject]
    public class ZALVITRANetRequestObject : DataTransferObject2
    {
        /// <summary>
        /// Written as a VER element on every XML serialization; OnXmlDeserialize has no branch for
        /// it, so a VER element in input is skipped like any unknown name.
        /// </summary>
        private const byte VER = 0;

        [JsonProperty]
        public string LoginIID = string.Empty;

        [JsonProperty]
        public string SessionID = string.Empty;

        /// <summary>
        /// Kept when incoming XML has no LanguageID element, because deserialization only
        /// overwrites fields whose element it finds; the same holds for every other default here.
        /// </summary>
        [JsonProperty]
        public string LanguageID = "en-us";

        [JsonProperty]
        public int UtcOffset = 0;

        [JsonProperty]
        public int Flag = 0;

        [JsonProperty]
        public string AppName = string.Empty;

        [JsonProperty]
        public string ServiceType = string.Empty;

        [JsonProperty]
        public string MethodName = string.Empty;

        /// <summary>
        /// RequestTime has a JsonProperty, but neither XML method writes or reads it, so an object
        /// rebuilt from XML keeps RequestTime at 0.
        /// </summary>
        [JsonProperty]
        public long RequestTime = 0;

        [JsonProperty]
        public object[] Parameters;        

        /// <summary>
        /// Calls the base override first, then scans only the direct children of node. A child
        /// whose name matches no branch is ignored, and a repeated element overwrites the value
        /// taken from the earlier one.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            string name;
            foreach (var subnode in node.Elements())
            {
                // XName.ToString gives the expanded name, which carries a {namespace} prefix when
                // the element has a namespace, and that full string is what IsEqual receives.
                name = subnode.Name.ToString();
                if (DataTransferObject2.IsEqual(name,"LoginIID"))
                {
                    this.LoginIID = subnode.Value;
                }
                else if (DataTransferObject2.IsEqual(name,"SessionID"))
                {
                    this.SessionID = subnode.Value;
                }
                else if (DataTransferObject2.IsEqual(name,"LanguageID"))
                {
                    this.LanguageID = subnode.Value;
                }
                else if (DataTransferObject2.IsEqual(name, "UtcOffset"))
                {
                    // Convert.ToInt32 on the element text throws FormatException for empty or
                    // non-numeric text such as "" or "abc", and OverflowException above
                    // 2147483647. That exception ends the whole loop. XElement.Value is never
                    // null, so Convert's null-gives-zero case is not reached; Flag below behaves
                    // the same way.
                    this.UtcOffset = Convert.ToInt32(subnode.Value);
                }
                else if (DataTransferObject2.IsEqual(name, "Flag"))
                {
                    this.Flag = Convert.ToInt32(subnode.Value);
                }
                else if (DataTransferObject2.IsEqual(name,"AppName"))
                {
                    this.AppName = subnode.Value;
                }
                else if (DataTransferObject2.IsEqual(name,"ServiceType"))
                {
                    this.ServiceType = subnode.Value;
                }
                else if (DataTransferObject2.IsEqual(name,"MethodName"))
                {
                    this.MethodName = subnode.Value;
                }
                else if (DataTransferObject2.IsEqual(name,"Parameters"))
                {
                    // Children are turned into objects in document order and their element names
                    // are not checked. A Parameters element with no children yields a zero-length
                    // array, not null.
                    List<object> list = new List<object>();
                    foreach (var item in subnode.Elements())
                    {
                        list.Add(DataTransferObject2.DeserializeObject(item, out _));
                    }
                    this.Parameters = list.ToArray();
                }               
            }
        }

        /// <summary>
        /// Writes the base part first, then one element per field, with the Parameters block last;
        /// OnXmlDeserialize matches by name, so this order does not affect reading the XML back.
        /// </summary>
        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);

            DataTransferObject2.WriteString(node, "VER", VER.ToString());
            DataTransferObject2.WriteString(node, "LoginIID", this.LoginIID);
            DataTransferObject2.WriteString(node, "SessionID", this.SessionID);
            DataTransferObject2.WriteString(node, "LanguageID", this.LanguageID);
            // UtcOffset and Flag are written as integers and parsed back with Convert.ToInt32.
            DataTransferObject2.WriteInteger(node, "UtcOffset", this.UtcOffset);
            DataTransferObject2.WriteInteger(node, "Flag", this.Flag);
            DataTransferObject2.WriteString(node, "AppName", this.AppName);
            DataTransferObject2.WriteString(node, "ServiceType", this.ServiceType);
            DataTransferObject2.WriteString(node, "MethodName", this.MethodName);            
            // No Parameters element is written for a null array, so the reader leaves Parameters
            // null. An empty array writes an empty element that reads back as zero-length, so null
            // and empty stay distinct across a round trip.
            if (this.Parameters != null)
            {
                XElement subnode = new XElement("Parameters");
                // The container is attached to node before any item is added, so each
                // SerializeObject call writes straight into the tree being built.
                node.Add(subnode);

                foreach (var item in this.Parameters)
                {
                    // Every argument is written under the element name "object"; because
                    // OnXmlDeserialize ignores child names, the name only labels the XML and does
                    // not affect reading it back.
                    DataTransferObject2.SerializeObject(subnode, "object", item);
                }
            }
        }
    }
}
