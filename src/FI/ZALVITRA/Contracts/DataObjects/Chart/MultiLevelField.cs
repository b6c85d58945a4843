/*
 * Describes one level of a multi-level field entry: its own id, the id, code and name of the table
 * field it refers to, and a level number that the summary says starts at 1. The same five members
 * are exposed three ways: mapped to data-table columns by attribute, to JSON through opt-in
 * properties, and to XML through the two overrides, which write and read one child element per
 * member. TableField keeps a list of these and stores each one's XML as element text, which it
 * parses back with XElement.Parse before calling FillFromXml.
 */
using System;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Newtonsoft.Json;
using Foresight.Data;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 表字段
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class MultiLevelField : DataTransferObject2
    {
        /// <summary>
        /// Written out as the VER element, but the deserializer below does not read it back.
        /// </summary>
        private const byte VER = 0;

        /// <summary>
        /// GUID
        /// </summary>
        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; } 

        /// <summary>
        /// 父品牌GUID
        /// </summary>
        [FIDatatableColumnMapping("TableFieldIID")]
        [JsonProperty]
        public string TableFieldIID { get; set; }

        /// <summary>
        /// 品牌代码
        /// </summary>
        [FIDatatableColumnMapping("TableFieldCode")]
        [JsonProperty]
        public string TableFieldCode { get; set; } 

        /// <summary>
        /// 品牌名称
        /// </summary>
        [FIDatatableColumnMapping("TableFieldName")]
        [JsonProperty]
        public string TableFieldName { get; set; } 

        /// <summary>
        /// 所属级别 从1开始
        /// </summary>
        [FIDatatableColumnMapping("Level")]
        [JsonProperty]
        public int Level { get; set; } 

        #region 配置对象接口重写
        /// <summary>
        /// 重写反序列化方法
        /// </summary>
        /// <param name="node">指定对象所描述的节点</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            // The base class handles the node before this class's own elements are read.
            base.OnXmlDeserialize(node);
            // Each child is matched by name, so element order does not matter; unmatched names,
            // VER among them, are skipped, and a repeated name keeps the last value.
            foreach (var x in node.Elements())
            {
                var name = x.Name.ToString();
                if (IsEqual(name, "IID"))
                {
                    this.IID = x.Value;
                }
                else if (IsEqual(name, "TableFieldIID"))
                {
                    this.TableFieldIID = x.Value;
                }
                else if (IsEqual(name, "TableFieldCode"))
                {
                    this.TableFieldCode = x.Value;
                }
                else if (IsEqual(name, "TableFieldName"))
                {
                    this.TableFieldName = x.Value;
                }
                else if (IsEqual(name, "Level"))
                {
                    // Convert.ToInt32 throws FormatException on empty or non-numeric text, which
                    // aborts the whole read; a missing Level element leaves the property at 0.
                    this.Level = Convert.ToInt32(x.Value);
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
            WriteString(node, "IID", this.IID);
            WriteString(node, "TableFieldIID", this.TableFieldIID);
            WriteString(node, "TableFieldCode", this.TableFieldCode);
            WriteString(node, "TableFieldName", this.TableFieldName);
            // Level is written as an integer, the form Convert.ToInt32 expects when it is read
            // back.
            WriteInteger(node, "Level", this.Level);
        }

        #endregion
    }
}
