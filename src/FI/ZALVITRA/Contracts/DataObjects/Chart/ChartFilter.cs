/*
 * Carries one chart filter condition and converts it to and from a flat XML element with one child
 * per property. The condition is made of a column, a value, operator and character strings, an
 * order index and two integer codes. OnXmlSerialize writes a VER element and then each property.
 * OnXmlDeserialize walks the children, matches each name against the property list and assigns the
 * text, converting the three integer fields. ChartQueryParam embeds these objects in its Filters
 * list.
 */
using Foresight.ServiceModel;
using System;
using Foresight.Data;
using System.Xml.Linq;
using Foresight.Serialization;
using Foresight;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 图形过滤器参数
    /// </summary>
    [JsonObject]
    public class ChartFilter : DataTransferObject2
    {

        /// <summary>
        /// Written as the VER element on every serialize; the reader has no branch for that name,
        /// so the value is never checked when reading.
        /// </summary>
        private const byte VER = 0;


        #region 属性

        [JsonProperty]
        public string ChartIID { get; set; }

        [JsonProperty]
        public string ColumnName { get; set; }

        [JsonProperty]
        public string FilterValue { get; set; }

        [JsonProperty]
        public string IID { get; set; }

        [JsonProperty]
        public string OperationString { get; set; }

        [JsonProperty]
        public int OrderIndex { get; set; }

        [JsonProperty]
        public string LeftChar { get; set; }

        [JsonProperty]
        public string RightChar { get; set; }

        [JsonProperty]
        public string JoinChar { get; set; }

        [JsonProperty]
        public int FilterType { get; set; }

        [JsonProperty]
        public int ColumnType { get; set; }

        /// <summary>
        /// It has no [JsonProperty], but [JsonObject] defaults to opt-out member serialization in
        /// Newtonsoft.Json, so it is still included in JSON. It is written to and read from XML
        /// like the other properties.
        /// </summary>
        public string DataSourceIID { get; set; }

        #endregion

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Children may arrive in any order. A name that matches no branch, VER included, is
            // skipped, a repeated name overwrites the earlier value, and a missing one leaves the
            // property at its default (null or 0).
            foreach (XElement item in node.Elements())
            {
                string itemName = item.Name.ToString();
                if (IsEqual(itemName, "ChartIID"))
                {
                    this.ChartIID = item.Value;
                }
                else if (IsEqual(itemName, "ColumnName"))
                {
                    this.ColumnName = item.Value;
                }
                else if (IsEqual(itemName, "FilterValue"))
                {
                    this.FilterValue = item.Value;
                }
                else if (IsEqual(itemName, "IID"))
                {
                    this.IID = item.Value;
                }
                else if (IsEqual(itemName, "OperationString"))
                {
                    this.OperationString = item.Value;
                }
                else if (IsEqual(itemName, "OrderIndex"))
                {
                    // Convert.ToInt32 on element text: an empty or non-numeric element throws
                    // FormatException rather than giving 0, because element text is never null.
                    this.OrderIndex = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "LeftChar"))
                {
                    this.LeftChar = item.Value;
                }
                else if (IsEqual(itemName, "RightChar"))
                {
                    this.RightChar = item.Value;
                }
                else if (IsEqual(itemName, "JoinChar"))
                {
                    this.JoinChar = item.Value;
                }
                else if (IsEqual(itemName, "FilterType"))
                {
                    this.FilterType = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(itemName, "DataSourceIID"))
                {
                    this.DataSourceIID = item.Value;
                }
                else if (IsEqual(itemName, "ColumnType"))
                {
                    this.ColumnType = Convert.ToInt32(item.Value);
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "ChartIID", ChartIID);

            WriteString(node, "ColumnName", ColumnName);

            WriteString(node, "FilterValue", FilterValue);

            WriteString(node, "IID", IID);

            WriteString(node, "OperationString", OperationString);

            WriteInteger(node, "OrderIndex", OrderIndex);

            WriteString(node, "LeftChar", LeftChar);

            WriteString(node, "RightChar", RightChar);

            WriteString(node, "JoinChar", JoinChar);

            WriteInteger(node, "FilterType", FilterType);

            WriteString(node, "DataSourceIID", DataSourceIID);

            WriteInteger(node, "ColumnType", ColumnType);
        }
    }
}
