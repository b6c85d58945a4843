/*
 * Carries the styling and placement of one column of a free chart, and converts it to and from XML
 * through the DataTransferObject2 override hooks. Serialization writes a VER marker and then one
 * child element per field: text fields as strings, and the alignment enums as their integer
 * values. Deserialization walks the child elements and assigns each field whose element name
 * matches. Both methods use the same element names, so renaming an element on one side breaks
 * round trips.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class FreeChartColumn : DataTransferObject2
    {
        /// <summary>
        /// Format version written under the VER element on serialization; the deserialize loop
        /// below has no VER branch, so the value read back is not checked here.
        /// </summary>
        const byte VER = 1;
        public string IID;
        public string ChartIID;
        public string BackColor;
        public string Border;
        public string BorderColor;
        public string FontColor;
        public string Format;
        public int ColumnWidth;
        public HAlignment HAlign;
        public VAlignment VAlign;
        public int Indent;
        /// <summary>
        /// Bold, Italic, UnderLine and Visible are stored as integers rather than booleans, written
        /// with WriteInteger and parsed back with Convert.ToInt32.
        /// </summary>
        public int Bold;
        public int Italic;
        public int UnderLine;
        public int FontSize;
        public int LinkPath;
        public int OrderIndex;
        public int Visible;
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Elements are matched by name, not position, so their order in the XML does not
            // matter. An element name with no branch is passed over, a missing element leaves its
            // field at its default, and a repeated element overwrites the earlier value.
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
                else if (IsEqual(name, "ColumnWidth"))
                {
                    // Convert.ToInt32 on a string throws FormatException for text that is not an
                    // integer, including an empty element, and OverflowException for values
                    // outside Int32 range; either exception stops the rest of the loop.
                    ColumnWidth = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "HAlign"))
                {
                    // The integer is cast to the enum without a range check, so any number, for
                    // example 7, is accepted even if HAlignment defines no such member.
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
                else if (IsEqual(name, "LinkPath"))
                {
                    LinkPath = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "OrderIndex"))
                {
                    OrderIndex = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Visible"))
                {
                    Visible = Convert.ToInt32(item.Value);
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
            WriteInteger(node, "ColumnWidth", ColumnWidth);
            WriteInteger(node, "HAlign", (int)HAlign);
            WriteInteger(node, "VAlign", (int)VAlign);
            WriteInteger(node, "Indent", Indent);
            WriteInteger(node, "Bold", Bold);
            WriteInteger(node, "Italic", Italic);
            WriteInteger(node, "UnderLine", UnderLine);
            WriteInteger(node, "FontSize", FontSize);
            WriteInteger(node, "LinkPath", LinkPath);
            WriteInteger(node, "OrderIndex", OrderIndex);
            WriteInteger(node, "Visible", Visible);
        }
    }
}
