/*
 * Holds the settings of one extension column of a chart and converts them to and from a flat XML
 * element with one child per property. The settings are display strings, target chart and URL
 * strings, a width and an order index. Every property is written unconditionally and read back by
 * name, and Width and OrderIndex are converted from text on the way in.
 */
using Foresight.ServiceModel;
using System;
using System.Globalization;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 图形的扩展属性，内置指标，展现了子图外挂的信息
    /// </summary>
    [JsonObject]
    public class ExtensionColumn : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element; the reader has no branch for it.
        /// </summary>
        private const byte VER = 0;

        /// <summary>
        /// Only IID, ColumnHeader and ColumnTitle carry FIDatatableColumnMapping, each with its own
        /// property name as the argument; the other properties have none.
        /// </summary>
        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; }

        [FIDatatableColumnMapping("ColumnHeader")]
        [JsonProperty]
        public string ColumnHeader { get; set; }

        [FIDatatableColumnMapping("ColumnTitle")]
        [JsonProperty]
        public string ColumnTitle { get; set; }

        /// <summary>
        /// 目标图形
        /// </summary>
        public string DestChartIID { get; set; }

        /// <summary>
        /// Like the other properties without [JsonProperty], it is still included in JSON because
        /// [JsonObject] defaults to opt-out member serialization.
        /// </summary>
        public string DestChartClassName { get; set; }

        /// <summary>
        /// 目标URL
        /// </summary>
        public string DestUrl { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public decimal Width { get; set; }

        /// <summary>
        /// 顺序
        /// </summary>
        public int OrderIndex { get; set; }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Names that match no branch are skipped, and a repeated name overwrites. A missing
            // element leaves the property at null or 0.
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "IID"))
                {
                    this.IID = item.Value;
                }
                else if (IsEqual(itemName, "ColumnHeader"))
                {
                    this.ColumnHeader = item.Value;
                }
                else if (IsEqual(itemName, "ColumnTitle"))
                {
                    this.ColumnTitle = item.Value;
                }
                else if (IsEqual(itemName, "DestChartIID"))
                {
                    this.DestChartIID = item.Value;
                }
                else if (IsEqual(itemName, "DestChartClassName"))
                {
                    this.DestChartClassName = item.Value;
                }
                else if (IsEqual(itemName, "DestUrl"))
                {
                    this.DestUrl = item.Value;
                }
                else if (IsEqual(itemName, "Width"))
                {
                    // Read under the invariant culture it is written with, so the decimal separator
                    // does not depend on either side's culture.
                    this.Width = Convert.ToDecimal(item.Value, CultureInfo.InvariantCulture);
                }
                else if (IsEqual(itemName, "OrderIndex"))
                {
                    // Written by OrderIndex.ToString() and read with Convert.ToInt32, both under
                    // the current culture. An empty element throws FormatException.
                    this.OrderIndex = Convert.ToInt32(item.Value);
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "IID", IID);
            WriteString(node, "ColumnHeader", ColumnHeader);
            WriteString(node, "ColumnTitle", ColumnTitle);
            WriteString(node, "DestChartIID", DestChartIID);
            WriteString(node, "DestChartClassName", DestChartClassName);
            WriteString(node, "DestUrl", DestUrl);
            // Width is written under the invariant culture, matching the parse in OnXmlDeserialize.
            WriteString(node, "Width", Width.ToString(CultureInfo.InvariantCulture));
            WriteString(node, "OrderIndex", OrderIndex.ToString());
        }
    }
}
