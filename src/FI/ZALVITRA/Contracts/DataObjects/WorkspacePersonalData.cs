/*
 * Holds a checked flag and a list of WorkspacePivotPonseralInfo entries, each with selected
 * strings, a multi-select flag and a pivot IID, and converts them to and from XML. On save, every
 * entry is turned into XML by its own ToXml and stored as the text of a WorkspacePivotPonseralInfo
 * element. On load, that text is parsed again and passed to FillFromXml. Flags are encoded as "1"
 * and "0", and both classes write a VER value their readers skip.
 */
using System.Collections.Generic;

using Newtonsoft.Json;
using Foresight.ServiceModel;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    public class WorkspacePersonalData : DataTransferObject2
    {
        //本类的版本
        const byte VER = 0;

        /// <summary>
        /// 选择框是否勾选
        /// </summary>
        [JsonProperty]
        public bool IsChecked { get; set; }

        /// <summary>
        /// Pivot配置项列表
        /// </summary>
        [JsonProperty]
        public List<WorkspacePivotPonseralInfo> WorkspacePivotPonseralInfos { get; set; }

        /// <summary>
        /// A missing element leaves its property at its current value, and a repeated one lets the
        /// last win; IsChecked is true only for the exact text "1".
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (IsEqual(name, "IsChecked"))
                    this.IsChecked = element.Value == "1";
                else if (IsEqual(name, "WorkspacePivotPonseralInfos"))
                {
                    // A new list replaces any earlier one, and an empty container yields an empty
                    // list rather than null.
                    List<WorkspacePivotPonseralInfo> infos = new List<WorkspacePivotPonseralInfo>();
                    foreach (var item in element.Elements())
                    {
                        WorkspacePivotPonseralInfo pInfo = new WorkspacePivotPonseralInfo();
                        // The child's text must be well-formed XML, as written by ToXml on save,
                        // or XElement.Parse throws XmlException and the load stops.
                        pInfo.FillFromXml(XElement.Parse(item.Value));
                        infos.Add(pInfo);
                    }
                    this.WorkspacePivotPonseralInfos = infos;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            node.WriteString("VER", VER.ToString());
            node.WriteString("IsChecked", (this.IsChecked) ? "1" : "0");

            // A null list writes no container, so a fresh object reads it back as null; an empty
            // list round-trips as empty.
            if (WorkspacePivotPonseralInfos != null)
            {
                XElement xWorkspacePivotPonseralInfos = new XElement("WorkspacePivotPonseralInfos");
                node.Add(xWorkspacePivotPonseralInfos);
                foreach (WorkspacePivotPonseralInfo item in WorkspacePivotPonseralInfos)
                {
                    // Each entry is stored as XML text inside a string element rather than as
                    // nested elements, matching the XElement.Parse call in the reader.
                    xWorkspacePivotPonseralInfos.WriteString("WorkspacePivotPonseralInfo", item.ToXml().ToString());
                }
            }
        }
    }

    public class WorkspacePivotPonseralInfo : DataTransferObject2
    {
        //本类的版本
        const byte VER = 0;

        /// <summary>
        /// 选择的列表值
        /// </summary>
        [JsonProperty]
        public List<string> SelectValues { get; set; }

        /// <summary>
        /// 是否是多选
        /// </summary>
        [JsonProperty]
        public bool IsMultSelected { get; set; }

        /// <summary>
        /// WorkspacePivot的IID
        /// </summary>
        [JsonProperty]
        public string WorkspacePivotIID { get; set; }

        /// <summary>
        /// IsMultSelected is true only for the exact text "1", and names not listed here are
        /// ignored.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (IsEqual(name, "SelectValues"))
                {
                    List<string> values = new List<string>();
                    foreach (var item in element.Elements())
                    {
                        // Child names are not checked, and XElement.Value joins all descendant
                        // text, so whatever text is nested under each SelectValue element is
                        // returned as the value.
                        values.Add(item.Value);
                    }
                    this.SelectValues = values;
                }
                else if (IsEqual(name, "IsMultSelected"))
                    this.IsMultSelected = element.Value == "1";
                else if (IsEqual(name, "WorkspacePivotIID"))
                    this.WorkspacePivotIID = element.Value;
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            node.WriteString("VER", VER.ToString());
            // Each string gets its own SelectValue element, and WriteString is called on that
            // element rather than on the container; a null list writes nothing.
            if (SelectValues != null)
            {
                XElement xSelectValues = new XElement("SelectValues");
                node.Add(xSelectValues);
                foreach (string item in SelectValues)
                {
                    XElement xItem = new XElement("SelectValue");
                    xSelectValues.Add(xItem);
                    xItem.WriteString("SelectValue", item);
                }
            }

            node.WriteString("IsMultSelected", this.IsMultSelected ? "1" : "0");
            node.WriteString("WorkspacePivotIID", this.WorkspacePivotIID);

        }
    }
}
