/*
 * Holds one cell of a free-format chart grid and moves it through XML by overriding the
 * DataTransferObject2 read and write hooks, while JSON uses the [JsonProperty] fields.
 * OnXmlSerialize lets the base class write first, then adds VER and one element per member, with
 * Data nested as the XML text of a FreeChartDisplayData. OnXmlDeserialize also runs the base read
 * first, then walks the child elements and assigns each member whose name IsEqual matches. Element
 * order therefore does not matter, and names not matched here, VER included, are skipped. A member
 * whose element is absent keeps its current value.
 */
using System;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// One cell of a free-format chart grid, with position, span and styling. Alignment and
    /// calc/cell types travel as integers.
    /// </summary>
    [JsonObject]
    public class FreeChartCell : DataTransferObject2
    {
        /// <summary>
        /// Version 1, unlike the other chart objects. Still only written, not checked on read.
        /// </summary>
        private const byte VER = 0x01;

        /// <summary>
        /// Both identifiers are plain strings copied as text in both directions, with no format
        /// check.
        /// </summary>
        [JsonProperty]
        public string IID;
        [JsonProperty]
        public string ChartIID;

        [JsonProperty]
        public FreeChartCellCalcType CellCalcType;
        [JsonProperty]
        public FreeChartCellType CellType;
        [JsonProperty]
        public string CellValue;

        [JsonProperty]
        public string BackColor;
        [JsonProperty]
        public string Border;	// border css
        [JsonProperty]
        public string BorderColor;
        [JsonProperty]
        public string FontColor;
        [JsonProperty]
        public string Format;	// .NET format
        /// <summary>
        /// Span and index values are copied as numbers with no range check, so zero or negative
        /// values pass through unchanged in both directions.
        /// </summary>
        [JsonProperty]
        public int ColSpan;
        [JsonProperty]
        public int ColumnIndex;
        [JsonProperty]
        public int RowSpan;
        [JsonProperty]
        public int RowIndex;

        /// <summary>
        /// Both alignments are written as their underlying integers and cast back on read.
        /// </summary>
        [JsonProperty]
        public HAlignment HAlign;	//Left, Center,or Right
        [JsonProperty]
        public VAlignment VAlign;	//Top, Middle, or Bottom
        [JsonProperty]
        public int Indent;
        /// <summary>
        /// Style flags are integers rather than booleans and are written as numbers, not "1"/"0"
        /// text.
        /// </summary>
        [JsonProperty]
        public int Bold;
        [JsonProperty]
        public int Italic;
        [JsonProperty]
        public int UnderLine;
        [JsonProperty]
        public int FontSize;
        /// <summary>
        /// Kept as text; nothing here turns it into a Type.
        /// </summary>
        [JsonProperty]
        public string ValueType; //"System.Decimal"

        /// <summary>
        /// Nested as the complete XML text of the display data inside one element, not as child
        /// elements, so its members do not appear at this level.
        /// </summary>
        [JsonProperty]
        public FreeChartDisplayData Data;

        /// <summary>
        /// Each matching element overwrites its member, so when a name appears twice the later
        /// element wins.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            
            // Only direct children are visited; nested content such as Data is handled by its own
            // parse.
            foreach (XElement el in node.Elements())
            {
                string memberName = el.Name.ToString();

                if (IsEqual(memberName, "IID"))
                    this.IID = el.Value;
                else if (IsEqual(memberName, "ChartIID"))
                    this.ChartIID = el.Value;
                else if (IsEqual(memberName, "CellCalcType"))
                {
                    // The cast accepts any integer, including ones with no defined
                    // FreeChartCellCalcType member.
                    this.CellCalcType = (FreeChartCellCalcType)Convert.ToInt32(el.Value);
                }
                else if (IsEqual(memberName, "CellType"))
                {
                    // An empty or non-numeric value makes Convert.ToInt32 throw FormatException,
                    // which ends the read with the later elements unapplied; the same holds for
                    // every integer member here.
                    this.CellType = (FreeChartCellType)Convert.ToInt32(el.Value);
                }
                else if (IsEqual(memberName, "CellValue"))
                    this.CellValue = el.Value;
                else if (IsEqual(memberName, "BackColor"))
                    this.BackColor = el.Value;
                else if (IsEqual(memberName, "Border"))
                    this.Border = el.Value;
                else if (IsEqual(memberName, "BorderColor"))
                    this.BorderColor = el.Value;
                else if (IsEqual(memberName, "FontColor"))
                    this.FontColor = el.Value;
                else if (IsEqual(memberName, "Format"))
                    this.Format = el.Value;
                else if (IsEqual(memberName, "ColSpan"))
                    this.ColSpan = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "ColumnIndex"))
                    this.ColumnIndex = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "RowSpan"))
                        this.RowSpan = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "RowIndex"))
                    this.RowIndex = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "HAlign"))
                {
                    this.HAlign = (HAlignment)Convert.ToInt32(el.Value);
                }
                else if (IsEqual(memberName, "VAlign"))
                {
                    this.VAlign = (VAlignment)Convert.ToInt32(el.Value);
                }
                else if (IsEqual(memberName, "Indent"))
                    this.Indent = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "Bold"))
                    this.Bold = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "Italic"))
                    this.Italic = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "UnderLine"))
                    this.UnderLine = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "FontSize"))
                    this.FontSize = Convert.ToInt32(el.Value);
                else if (IsEqual(memberName, "ValueType"))
                    this.ValueType = el.Value;
                else if (IsEqual(memberName, "Data"))
                {
                    // Data is stored as escaped XML text and parsed a second time. Malformed text
                    // makes XElement.Parse throw and stops the whole read.
                    var data = new FreeChartDisplayData();
                    // Parsing the text with XElement.Parse reverses the ToXml().ToString() done in
                    // OnXmlSerialize.
                    data.FillFromXml(XElement.Parse(el.Value));
                    // Data is set only after FillFromXml returns, so a failed parse leaves the
                    // previous Data in place.
                    this.Data = data;
                }
            }
        }

        /// <summary>
        /// Elements go out in a fixed order after the base class's own, but the reader matches by
        /// name and does not rely on that order.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            // VER holds 1, so this writes the text "1".
            DataTransferObject2.WriteString(node, "VER", VER.ToString());
            // String members are written even when null; what WriteString emits for null decides
            // what the reader gets back.
            DataTransferObject2.WriteString(node, "IID", this.IID);
            DataTransferObject2.WriteString(node, "ChartIID", this.ChartIID);
            // The enum casts here are the inverse of the integer casts in OnXmlDeserialize.
            DataTransferObject2.WriteInteger(node, "CellCalcType", (int)this.CellCalcType);
            DataTransferObject2.WriteInteger(node, "CellType", (int)this.CellType);
            DataTransferObject2.WriteString(node, "CellValue", this.CellValue);
            DataTransferObject2.WriteString(node, "BackColor", this.BackColor);
            DataTransferObject2.WriteString(node, "Border", this.Border);
            DataTransferObject2.WriteString(node, "BorderColor", this.BorderColor);
            DataTransferObject2.WriteString(node, "FontColor", this.FontColor);
            DataTransferObject2.WriteString(node, "Format", this.Format);
            // Numbers go through WriteInteger, and since Bold, Italic and UnderLine are integers,
            // any value, not just 0 or 1, survives a round trip.
            DataTransferObject2.WriteInteger(node, "ColSpan", this.ColSpan);
            DataTransferObject2.WriteInteger(node, "ColumnIndex", this.ColumnIndex);
            DataTransferObject2.WriteInteger(node, "RowSpan", this.RowSpan);
            DataTransferObject2.WriteInteger(node, "RowIndex", this.RowIndex);
            DataTransferObject2.WriteInteger(node, "HAlign", (int)this.HAlign);
            DataTransferObject2.WriteInteger(node, "VAlign", (int)this.VAlign);
            DataTransferObject2.WriteInteger(node, "Indent", this.Indent);
            DataTransferObject2.WriteInteger(node, "Bold", this.Bold);
            DataTransferObject2.WriteInteger(node, "Italic", this.Italic);
            DataTransferObject2.WriteInteger(node, "UnderLine", this.UnderLine);
            DataTransferObject2.WriteInteger(node, "FontSize", this.FontSize);
            DataTransferObject2.WriteString(node, "ValueType", this.ValueType);
            // Omitted when null, so the reader leaves Data null.
            if (this.Data != null)
                DataTransferObject2.WriteString(node, "Data", this.Data.ToXml().ToString());
        }
    }

}
