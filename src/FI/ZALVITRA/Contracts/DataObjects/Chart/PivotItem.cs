/*
 * Tree node for a pivot value: a display value, a caption, a parent id, visibility and data flags,
 * and an array of child nodes of the same type. XML serialization recurses: each child is turned
 * into a document with ToXml, its root is wrapped in a Children element, and all wrappers go under
 * one Childrens element; deserialization reverses this by handing each wrapper's element named
 * root to FillFromXml. [JsonObject] without opt-in lets Json.NET include the public fields as well
 * as the properties. Visible starts as true, so an item read without a Visible element stays
 * visible.
 */
using Foresight.ServiceModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 数据透视中的值
    /// </summary>
    [JsonObject]
    public class PivotItem : DataTransferObject2
    {
        /// <summary>
        /// Version 1 is written as the VER element but is not checked when reading.
        /// </summary>
        private const byte VER = 1;
        /// <summary>
        /// 显示值
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// 父节点ID
        /// </summary>
        public string PID { get; set; }

        /// <summary>
        /// 可见性
        /// </summary>
        public bool Visible = true;

        /// <summary>
        /// 子节点
        /// </summary>
        public PivotItem[] Children;

        /// <summary>
        /// 是否有数据
        /// </summary>
        public bool HasData;

        #region 配置对象接口重写
        /// <summary>
        /// 重写反序列化方法
        /// </summary>
        /// <param name="node">指定对象所描述的节点</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (var x in node.Elements())
            {
                var name = x.Name.ToString();
                if (IsEqual(name, "Value"))
                {
                    this.Value = x.Value;
                }
                else if (IsEqual(name, "Text"))
                {
                    this.Text = x.Value;
                }
                else if (IsEqual(name, "Visible"))
                {
                    // bool.Parse accepts True or False in any letter case, matching the
                    // bool.ToString output written below, and throws on any other text, including
                    // an empty value.
                    this.Visible = bool.Parse(x.Value);
                }
                else if (IsEqual(name, "Childrens"))
                {
                    // Every element inside Childrens is taken as a wrapper for one child; the
                    // wrapper's own name is not checked.
                    List<PivotItem> list = new List<PivotItem>();
                    foreach (var wrapper in x.Elements())
                    {
                        PivotItem child = new PivotItem();
                        // Only the wrapper's element named root is read, so the root element that
                        // ToXml produces on the writing side must carry that name for children to
                        // round-trip.
                        child.FillFromXml(wrapper.Element("root"));
                        list.Add(child);
                    }
                    // An empty Childrens element gives an empty array, while a missing one leaves
                    // Children null.
                    this.Children = list.ToArray();
                }
                else if (IsEqual(name, "HasData"))
                {
                    this.HasData = bool.Parse(x.Value);
                }
                else if (IsEqual(name, "PID"))
                {
                    this.PID = x.Value;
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
            WriteString(node, "Value", this.Value);
            WriteString(node, "Text", this.Text);
            WriteString(node, "Visible", this.Visible.ToString());
            // A null Children array writes no Childrens element, so it reads back as null.
            if (Children != null)
            {
                XElement childrens = new XElement("Childrens");
                node.Add(childrens);
                foreach (var c in Children)
                {
                    XElement item = new XElement("Children");
                    // ToXml on the child serializes its own Children too, so the whole subtree is
                    // nested here; only the document's root element is kept.
                    item.Add(c.ToXml().Root);
                    childrens.Add(item);
                }
            }
            WriteString(node, "HasData", this.HasData.ToString());
            // PID is written only when it is not null, so a null PID produces no element and reads
            // back as null.
            if(PID!=null)
            WriteString(node, "PID", this.PID);
        }

        #endregion
    }
}
