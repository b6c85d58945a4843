/*
 * Carries one grid column's user-chosen width, order position and sort setting, and converts it to
 * and from XML by hand in OnXmlSerialize and OnXmlDeserialize. The writer puts out a version
 * element first and then one element per property. The reader matches child elements by name, so
 * their order does not matter.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Newtonsoft.Json;
using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.BaseObject
{
    /// <summary>
    /// 表格前端用户调整列宽基类
    /// </summary>
    [JsonObject]
    public class BaseGridWidth : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element, but the reader has no branch for VER, so it is skipped on
        /// load.
        /// </summary>
        private const Byte VER = 0;


        /// <summary>
        /// 列Key
        /// </summary>
        [Foresight.Data.FIDatatableColumnMapping("ColumnKey")]
        [JsonProperty]
        public String ColumnKey { get; set; }

        /// <summary>
        /// 列宽
        /// </summary>
        [Foresight.Data.FIDatatableColumnMapping("Width")]
        [JsonProperty]
        public decimal Width { get; set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        [Foresight.Data.FIDatatableColumnMapping("OrderIndex")]
        [JsonProperty]
        public Int32 OrderIndex { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        [Foresight.Data.FIDatatableColumnMapping("Sort")]
        [JsonProperty]
        public FI.ZALVITRA.Contracts.DataObjects.Enumeration.EMLayoutSort Sort { get; set; }

        protected override void OnXmlDeserialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement n in node.Elements())
            {
                string name = n.Name.ToString();
                // Unknown element names fall through every branch and are ignored. Width is parsed
                // with the invariant culture, so "12.5" reads as 12.5 on any machine, while
                // OrderIndex and Sort use the current culture. Any integer is accepted for Sort,
                // even one that matches no enum member.
                if (IsEqual(name, "ColumnKey"))
                    this.ColumnKey = n.Value;
                else if (IsEqual(name, "Width"))
                    this.Width = Convert.ToDecimal(n.Value, CultureInfo.InvariantCulture);
                else if (IsEqual(name, "OrderIndex"))
                    this.OrderIndex = Convert.ToInt32(n.Value);
                else if (IsEqual(name, "Sort"))
                    this.Sort = (Enumeration.EMLayoutSort)Convert.ToInt32(n.Value);
            }
        }

        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "ColumnKey", this.ColumnKey);
            WriteFloat(node, "Width", this.Width);
            WriteInteger(node, "OrderIndex", this.OrderIndex);
            WriteInteger(node, "Sort", (Int32)Sort);
        }

    }
}
