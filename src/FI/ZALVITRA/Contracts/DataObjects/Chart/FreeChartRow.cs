/*
 * Carries the styling of one row of a free chart plus the row's cells, and converts it to and from
 * XML through the DataTransferObject2 hooks. Scalar fields follow the same name-matched pattern as
 * the column object, with RowHeight in place of ColumnWidth and no LinkPath. The cells are nested:
 * each FreeChartCell is serialized through its own ToXml and wrapped in a cell element under
 * FCells. On reading, the root child of each wrapper is handed to a new FreeChartCell through
 * FillFromXml.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class FreeChartRow : DataTransferObject2
    {
        const byte VER = 1;
        public string IID;
        public string ChartIID;
        public string BackColor;
        public string Border;
        public string BorderColor;
        public string FontColor;
        public string Format;
        public int RowHeight;
        public HAlignment HAlign;
        public VAlignment VAlign;
        public int Indent;
        public int Bold;
        public int Italic;
        public int UnderLine;
        public int FontSize;
        public int OrderIndex;
        public int Visible;
        /// <summary>
        /// Null means the row carries no cells. Serialization then omits the FCells element, and
        /// deserialization assigns FCells only when that element is present, so null survives a
        /// round trip.
        /// </summary>
        public FreeChartCell[] FCells = null;
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Child elements are matched by name, so their order is free; unknown names are passed
            // over, absent ones leave defaults, and repeats overwrite earlier values.
            foreach (var item in node.Elements())
            {
                var name = item.Name.ToString();
                if (IsEqual(name, "IID"))
                {
                    IID = item.Value;
                }
                else if (IsEqual(name, "ChartIID"))
                {
                    ChartIID = item.Value;
                }
                else if (IsEqual(name, "BackColor"))
                {
                    BackColor = item.Value;
                }
                else if (IsEqual(name, "Border"))
                {
                    Border = item.Value;
                }
                else if (IsEqual(name, "BorderColor"))
                {
                    BorderColor = item.Value;
                }
                else if (IsEqual(name, "FontColor"))
                {
                    FontColor = item.Value;
                }
                else if (IsEqual(name, "Format"))
                {
                    Format = item.Value;
                }
                else if (IsEqual(name, "RowHeight"))
                {
                    RowHeight = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "HAlign"))
                {
                    HAlign = (HAlignment)Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "VAlign"))
                {
                    VAlign = (VAlignment)Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Indent"))
                {
                    Indent = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Bold"))
                {
                    Bold = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Italic"))
                {
                    Italic = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "UnderLine"))
                {
                    UnderLine = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "FontSize"))
                {
                    FontSize = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "OrderIndex"))
                {
                    OrderIndex = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Visible"))
                {
                    Visible = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "FCells"))
                {
                    // Every child of FCells is read as a cell whatever its own name, so the cell
                    // wrapper name written on serialization is not checked here.
                    List<FreeChartCell> list = new List<FreeChartCell>();
                    foreach (var subitem in item.Elements())
                    {
                        FreeChartCell cell = new FreeChartCell();
                        // Element returns null when the wrapper has no child named root, and that
                        // null is then what FillFromXml receives; a round trip therefore depends
                        // on the root of the cell's ToXml being named root.
                        cell.FillFromXml(subitem.Element("root"));
                        list.Add(cell);
                    }
                    // An FCells element with no children gives an empty array, not null, so an
                    // empty array also round-trips as empty.
                    FCells = list.ToArray();
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "IID", IID);
            WriteString(node, "ChartIID", ChartIID);
            WriteString(node, "BackColor", BackColor);
            WriteString(node, "Border", Border);
            WriteString(node, "BorderColor", BorderColor);
            WriteString(node, "FontColor", FontColor);
            WriteString(node, "Format", Format);
            WriteInteger(node, "RowHeight", RowHeight);
            WriteInteger(node, "HAlign", (int)HAlign);
            WriteInteger(node, "VAlign", (int)VAlign);
            WriteInteger(node, "Indent", Indent);
            WriteInteger(node, "Bold", Bold);
            WriteInteger(node, "Italic", Italic);
            WriteInteger(node, "UnderLine", UnderLine);
            WriteInteger(node, "FontSize", FontSize);
            WriteInteger(node, "OrderIndex", OrderIndex);
            WriteInteger(node, "Visible", Visible);
            // Cells are written after all scalar fields and in array order, and that order is what
            // the reader rebuilds.
            if (FCells != null)
            {
                XElement element = new XElement("FCells");
                node.Add(element);
                foreach (var cell in FCells)
                {
                    XElement cellElement = new XElement("cell");
                    // The Root element of each cell's own XML document is nested inside the cell
                    // wrapper, one level down, which the reader unwraps again.
                    cellElement.Add(cell.ToXml().Root);
                    element.Add(cellElement);
                }
            }
        }
    }
}
