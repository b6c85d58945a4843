/*
 * Describes one column of a data table: the owning table's id, its data type, name, own id,
 * position, plugin id, a source number and an optional list of MultiLevelField entries. Every
 * member except the list maps to a data-table column, and all of them, the list included, take
 * part in opt-in JSON. XML writes one element per scalar, with the enum and the numbers as
 * integers, and stores each MultiLevelField as its complete XML text inside a MultiLevelFields
 * element; reading parses that text with XElement.Parse and fills a new object from it.
 * IFICQuery.GetDataTableFields returns arrays of this type.
 */
using System;
using System.Collections.Generic;
using Foresight.ServiceModel;
using System.Xml.Linq;
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;
using Newtonsoft.Json;
using Foresight.Data;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 表字段
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class TableField : DataTransferObject2
    {
        /// <summary>
        /// 版本信息
        /// </summary>
        private const byte VER = 0;

        /// <summary>
        /// 数据表GUID
        /// </summary>
        [FIDatatableColumnMapping("DataTableID")]
        [JsonProperty]
        public string DataTableIID { get; set; } 

        /// <summary>
        /// 字段数据类型
        /// </summary>
        [FIDatatableColumnMapping("FieldDataType")]
        [JsonProperty]
        public DBDataType FieldDataType { get; set; } 

        /// <summary>
        /// 字段名称
        /// </summary>
        [FIDatatableColumnMapping("FieldName")]
        [JsonProperty]
        public string FieldName { get; set; } 

        /// <summary>
        /// 字段GUID
        /// </summary>
        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; } 

        /// <summary>
        /// 字段在表中的顺序
        /// </summary>
        [FIDatatableColumnMapping("OrderIndex")]
        [JsonProperty]
        public int OrderIndex { get; set; } 

        /// <summary>
        /// 插件GUID
        /// </summary>
        [FIDatatableColumnMapping("PluginIID")]
        [JsonProperty]
        public string PluginIID { get; set; }
        
        /// <summary>
        /// 来源
        /// </summary>
        [FIDatatableColumnMapping("AppType")]
        [JsonProperty]
        public int AppType { get; set; }

        /// <summary>
        /// 多级品牌
        /// </summary>
        [JsonProperty]
        public List<MultiLevelField> MultiLevelFields { get; set; }

        #region 配置对象接口重写
        /// <summary>
        /// 重写反序列化方法
        /// </summary>
        /// <param name="node">指定对象所描述的节点</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            // The base class handles the node before this class's own elements are read.
            base.OnXmlDeserialize(node);
            // Children are matched by name, so their order does not matter; unmatched names, VER
            // among them, are ignored.
            foreach (var x in node.Elements())
            {

                var name = x.Name.ToString();
                if (IsEqual(name, "DataTableIID"))
                {
                    this.DataTableIID = x.Value;
                }
                else if (IsEqual(name, "FieldDataType"))
                {
                    // The integer is cast to DBDataType with no range check, so a value such as 0
                    // or 7 gives an unnamed enum value instead of an error; non-numeric text
                    // throws FormatException.
                    this.FieldDataType = (DBDataType)Convert.ToInt32(x.Value);
                }
                else if (IsEqual(name, "FieldName"))
                {
                    this.FieldName = x.Value;
                }
                else if (IsEqual(name, "IID"))
                {
                    this.IID = x.Value;
                }
                else if (IsEqual(name, "OrderIndex"))
                {
                    // OrderIndex stays 0 when the element is absent; non-numeric text throws
                    // FormatException.
                    this.OrderIndex = Convert.ToInt32(x.Value);
                }
                else if (IsEqual(name, "PluginIID"))
                {
                    this.PluginIID = x.Value;
                }
                else if (IsEqual(name, "AppType"))
                {
                    // AppType is a plain integer here, with no enum applied to it.
                    this.AppType = Convert.ToInt32(x.Value);
                }
                else if (IsEqual(name, "MultiLevelFields"))
                {
                    // A MultiLevelFields element always creates a new list, empty when the element
                    // has no children; without the element the property stays null.
                    this.MultiLevelFields = new List<MultiLevelField>();
                    foreach (var fieldElement in x.Elements())
                    {
                        MultiLevelField field = new MultiLevelField();
                        // The child's text is itself an XML document, the string form of a field's
                        // ToXml written by the serializer; XElement.Parse throws XmlException when
                        // that text is not well-formed.
                        field.FillFromXml(XElement.Parse(fieldElement.Value));
                        this.MultiLevelFields.Add(field);
                    }
                }
            }
        }

        /// <summary>
        /// 重写序列化方法
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            // 注意：
            // XElement：对节点的映射
            // XAttribute：对节点属性的映射
            // 二者都是属于对元素、节点等等的抽象，不过XAttribute只是作为节点的属性出现。
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "DataTableIID", this.DataTableIID);
            // The enum is written as its number, for example dtDate as 4, which the reader casts
            // back to DBDataType.
            WriteInteger(node, "FieldDataType", (int)this.FieldDataType);
            WriteString(node, "FieldName", this.FieldName);
            WriteString(node, "IID", this.IID);
            WriteInteger(node, "OrderIndex", this.OrderIndex);
            WriteString(node, "PluginIID", this.PluginIID);
            WriteInteger(node, "AppType", this.AppType);
            // A null list writes no MultiLevelFields element, so it reads back as null.
            if (this.MultiLevelFields != null)
            {
                XElement fields = new XElement("MultiLevelFields");
                node.Add(fields);
                foreach (var field in MultiLevelFields)
                {
                    // Each field goes in as text rather than as a nested element, which is why the
                    // reader parses each child's value instead of walking its elements.
                    WriteString(fields, "MultiLevelField", field.ToXml().ToString());
                }
            }
        }

        #endregion
    }
}
