/*
 * Carries a board index, a visibility flag, a selected flag, a Dock position and a list of
 * per-pivot selections, and converts them to and from XML; JSON is handled through the
 * JsonProperty attributes. BoardContainerPonseralData owns a list of BoardPivotPonseralInfo
 * objects. On save, each one is turned into XML by its own ToXml and stored as the text of a
 * BoardPivotPonseralInfo element. On load, that text is parsed again and passed to FillFromXml.
 * Flags are encoded as "1" and "0", and both classes write a VER value that their readers have no
 * branch for, so it is skipped on load.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Foresight.ServiceModel;
using System.Xml.Linq;
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    public class BoardContainerPonseralData : DataTransferObject2
    {
        //本类的版本
        const byte VER = 0;

        /// <summary>
        /// Index
        /// </summary>
        [JsonProperty]
        public int BoardIndex { get; set; }

        /// <summary>
        /// 显示的标记
        /// </summary>
        [JsonProperty]
        public bool Visibility { get; set; }

        /// <summary>
        /// 是否为有选。只有板块Set之后，才有可能起作用
        /// </summary>
        [JsonProperty]
        public bool Selected { get; set; }

        /// <summary>
        /// 透视在板块中间位置
        /// </summary>
        [JsonProperty]
        public Dock BoardPivotPosition { get; set; }

        /// <summary>
        /// BoardPivot个性化信息列表
        /// </summary>
        [JsonProperty]
        public List<BoardPivotPonseralInfo> BoardPivotPonseralInfos { get; set; }

        /// <summary>
        /// Children are matched by name in document order, so a repeated element lets the last one
        /// win, and unknown names, VER included, are ignored. An absent element leaves its property
        /// untouched, so a fresh object keeps false, 0 and a null list.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, which stops
                // the load with earlier properties already set. Flags are true only for the exact
                // text "1", so "true" gives false.
                if (IsEqual(name, "BoardIndex"))
                    this.BoardIndex = Convert.ToInt32(element.Value);
                else if (IsEqual(name, "Visibility"))
                    this.Visibility = element.Value == "1";
                else if (IsEqual(name, "Selected"))
                    this.Selected = element.Value == "1";
                else if (IsEqual(name, "BoardPivotPosition"))
                {
                    // The cast does not check that the integer names a defined Dock member, so any
                    // stored number is accepted as is.
                    this.BoardPivotPosition = (Dock)Convert.ToInt32(element.Value);
                }
                else if (IsEqual(name, "BoardPivotPonseralInfos"))
                {
                    // A new list replaces the old one rather than adding to it, and an empty
                    // container element yields an empty list, not null.
                    List<BoardPivotPonseralInfo> infos = new List<BoardPivotPonseralInfo>();
                    foreach (var item in element.Elements())
                    {
                        BoardPivotPonseralInfo pInfo = new BoardPivotPonseralInfo();
                        // Each child's text is itself a full XML document produced by ToXml on
                        // save; XElement.Parse throws XmlException if it is not well-formed.
                        pInfo.FillFromXml(XElement.Parse(item.Value));
                        infos.Add(pInfo);
                    }
                    this.BoardPivotPonseralInfos = infos;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            node.WriteString("VER", VER.ToString());
            node.WriteInteger("BoardIndex", this.BoardIndex);
            node.WriteString("Visibility", (this.Visibility) ? "1" : "0");
            node.WriteString("Selected", (this.Selected) ? "1" : "0");
            node.WriteInteger("BoardPivotPosition", (int)(this.BoardPivotPosition));

            // A null list writes no container and reads back as null on a fresh object, while an
            // empty list writes an empty container and reads back as an empty list.
            if (BoardPivotPonseralInfos != null)
            {
                XElement xBoardPivotPonseralInfos = new XElement("BoardPivotPonseralInfos");
                node.Add(xBoardPivotPonseralInfos);
                foreach (BoardPivotPonseralInfo item in BoardPivotPonseralInfos)
                {
                    // The nested object is stored as XML text inside a string element rather than
                    // as a child element tree, which is why the reader calls XElement.Parse on
                    // each value.
                    xBoardPivotPonseralInfos.WriteString("BoardPivotPonseralInfo", item.ToXml().ToString());
                }
            }
        }
    }

    public class BoardPivotPonseralInfo : DataTransferObject2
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
        /// 对应的BoardPivot的IID
        /// </summary>
        [JsonProperty]
        public string BoardPivotIID { get; set; }

        /// <summary>
        /// Same matching rules as the board reader: missing elements leave properties unchanged,
        /// and IsMultSelected is true only for "1".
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
                        // Child names are not checked, and XElement.Value joins the text of all
                        // descendants, so whatever text is nested under each SelectValue element
                        // is returned as the value.
                        values.Add(item.Value);
                    }
                    this.SelectValues = values;
                }
                else if (IsEqual(name, "IsMultSelected"))
                    this.IsMultSelected = element.Value == "1";
                else if (IsEqual(name, "BoardPivotIID"))
                    this.BoardPivotIID = element.Value;
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            node.WriteString("VER", VER.ToString());
            // Each string gets its own SelectValue element, and WriteString is then called on that
            // element rather than on the SelectValues container; a null list writes nothing.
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
            node.WriteString("BoardPivotIID", this.BoardPivotIID);

        }
    }
}
