/*
 * Extends Pivot with workspace-level data: relations to boards and charts, a data source id, two
 * integer flags and per-language captions. Both overrides run Pivot's handling first and then add
 * or read their own elements, so one node holds both sets. Relations are nested as real elements,
 * each WorkspacePivotRelation's root inside a Relation wrapper under Relations; languages are
 * stored as each WorkspacePivotLanguage's XML text under Languages and are rebuilt with
 * XElement.Parse and FillFromXml. IFICQuery.GetWorkSpacePivotInfo returns arrays of this type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 工作空间PIVOT信息
    /// </summary>
    [JsonObject]
    public class WorkSpacePivotInfo : Pivot
    {
        /// <summary>
        /// Written as the VER element but not read back by this class.
        /// </summary>
        private const byte VER = 0;

        /// <summary>
        /// 业务组件的关系
        /// </summary>
        public WorkspacePivotRelation[] Relations;

        /// <summary>
        /// 数据源GUID
        /// </summary>
        public string DataSourceIID { get; set; }

        /// <summary>
        /// 是否现实ID列只现实前ID列的值
        /// </summary>
        public int ShowIDValue { get; set; }

        /// <summary>
        /// 是否使用全局过滤器
        /// </summary>
        public int UseGlobalFilter { get; set; }

        /// <summary>
        /// 各语种的表头
        /// </summary>
        public List<WorkspacePivotLanguage> Languages { get; set; }

        #region 配置对象接口重写
        /// <summary>
        /// 重写反序列化方法
        /// </summary>
        /// <param name="node">指定对象所描述的节点</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            // Pivot's deserializer runs first; the loop below handles only this class's element
            // names.
            base.OnXmlDeserialize(node);

            foreach (var x in node.Elements())
            {
                string name = x.Name.ToString();

                if (IsEqual(name, "Relations"))
                {
                    List<WorkspacePivotRelation> relations = new List<WorkspacePivotRelation>();
                    foreach (var wrapper in x.Elements())
                    {
                        WorkspacePivotRelation relation = new WorkspacePivotRelation();
                        // Each wrapper must hold the relation's element named root, which has to
                        // match the root that ToXml produces on the writing side.
                        relation.FillFromXml(wrapper.Element("root"));
                        relations.Add(relation);
                    }
                    // An empty Relations element gives an empty array; a missing one leaves
                    // Relations null.
                    this.Relations = relations.ToArray();
                }
                else if (IsEqual(name, "DataSourceIID"))
                {
                    DataSourceIID = x.Value;
                }
                else if (IsEqual(name, "ShowIDValue"))
                {
                    // ShowIDValue and UseGlobalFilter are stored as integers rather than bools;
                    // non-numeric text throws FormatException.
                    ShowIDValue = Convert.ToInt32(x.Value);
                }
                else if (IsEqual(name, "UseGlobalFilter"))
                {
                    UseGlobalFilter = Convert.ToInt32(x.Value);
                }
                else if (IsEqual(name, "Languages"))
                {
                    // A Languages element always creates a new list; without it the property stays
                    // null.
                    this.Languages = new List<WorkspacePivotLanguage>();
                    foreach (var language in x.Elements())
                    {
                        WorkspacePivotLanguage lang = new WorkspacePivotLanguage();
                        // Each child's text is parsed as a complete XML document, so text that is
                        // not well-formed throws XmlException.
                        lang.FillFromXml(XElement.Parse(language.Value));
                        this.Languages.Add(lang);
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
            // A null Relations array writes nothing, so it reads back as null.
            if (Relations != null)
            {
                XElement relations = new XElement("Relations"); // 添加 整个关系的集合
                node.Add(relations);
                foreach (WorkspacePivotRelation relation in Relations)
                {
                    XElement item = new XElement("Relation"); // 关系的一条（序列化后的）数据
                    // Only the root of the relation's document is added, under a Relation wrapper
                    // whose name the reader does not check.
                    item.Add(relation.ToXml().Root);
                    relations.Add(item);
                }
            }
            WriteString(node, "DataSourceIID", DataSourceIID);
            WriteInteger(node,"ShowIDValue", ShowIDValue);
            WriteInteger(node,"UseGlobalFilter", UseGlobalFilter);
            // A null Languages list writes no element and reads back as null.
            if (this.Languages != null)
            {
                //----------保存各语种
                XElement languages = new XElement("Languages");
                node.Add(languages);
                foreach (var language in Languages)
                {
                    // The element name WorkspacePivotLanguage is not checked when reading; only
                    // the text, which holds the language's serialized XML, is used.
                    WriteString(languages, "WorkspacePivotLanguage", language.ToXml().ToString());
                }
            }
        }
        #endregion
    }
}
