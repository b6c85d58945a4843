/*
 * Describes one chart grid column and carries it in two formats: Newtonsoft JSON, which writes
 * public members except those marked JsonIgnore, and a hand-written XML form built on
 * DataTransferObject2. OnXmlSerialize writes one child element per member. OnXmlDeserialize walks
 * the child elements and matches each name to a member, so element order does not matter and
 * unmatched names are passed over, the VER element among them. Booleans are carried as "1"/"0" and
 * enums as their integer values.
 */
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class ChartGridColumn : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element on every serialize; the reader has no branch for it, so it
        /// has no effect when read back.
        /// </summary>
        private const byte VER = 0;

        public bool TotalColumn;
        public decimal Width { get; set; }
        public int Sort { get; set; }
        public int OrderIndex { get; set; }

        public string IID;
        public string Caption;
        public string FieldName;
        /// <summary>
        /// Excluded from JSON by JsonIgnore and left out of both XML methods, so this value is lost
        /// in either format and comes back null.
        /// </summary>
        [JsonIgnore]
        public string KeyCaption { get; set; }
        public string ZValue;
        public string Color;
        public ColumnHorizontalAlignment Alignment;
        public bool Visible;
        public ChartXYZFlag Type;
        public int IsURL;
        public string HyperlinkDisplayText;
        public string Format;
        
        public int ClockFormat;
        /// <summary>
        /// Starts as an empty string, so a column read from XML without a ColumnBackColor element
        /// keeps "".
        /// </summary>
        public string ColumnBackColor = "";

      public string UseTimeZone;
        public int CanFilter;
      /// <summary>
      /// Stays dtString unless a DBDataType element is read; its integer is cast straight to the
      /// enum, so an unknown number such as 99 gives an undefined enum value rather than an error.
      /// </summary>
      public ZALVITRA.Contracts.DataObjects.Enumeration.DBDataType DBDataType = ZALVITRA.Contracts.DataObjects.Enumeration.DBDataType.dtString;

        private string _ExpressionFieldName;

        /// <summary>
        /// Falls back to FieldName whenever the stored value is null or empty. With FieldName
        /// "Amount" and nothing set, it returns "Amount", and setting it to "" brings the fallback
        /// back. Neither JSON nor XML stores the value, so after a round trip the getter returns
        /// FieldName.
        /// </summary>
        [JsonIgnore]
        public string ExpressionFieldName
      {
            get
          {
                if (!string.IsNullOrEmpty(_ExpressionFieldName))
                return _ExpressionFieldName;

            return this.FieldName;
          
            }
            set
          {
            _ExpressionFieldName = value;
            }
        }

      /// <summary>
      /// Base members are read first; each child element then overwrites its field, so a duplicated
      /// element leaves the last value. Numbers go through Convert with the current culture, except
      /// Width, which uses the invariant culture to match the writer. Empty or non-numeric text
      /// throws FormatException, and members with no element keep their initial values.
      /// </summary>
      protected override void OnXmlDeserialize(XElement node)
      {
        base.OnXmlDeserialize(node);

        foreach (var el in node.Elements())
        {
          string memberName = el.Name.ToString();

          // Only the exact text "1" gives true; "true" or "True" would read as false.
          if (IsEqual(memberName, "TotalColumn"))
            this.TotalColumn = el.Value == "1";
          else if (IsEqual(memberName, "IID"))
            this.IID = el.Value;
          else if (IsEqual(memberName, "Caption"))
            this.Caption = el.Value;
          else if (IsEqual(memberName, "FieldName"))
            this.FieldName = el.Value;
          else if (IsEqual(memberName, "ZValue"))
            this.ZValue = el.Value;
          else if (IsEqual(memberName, "Color"))
            this.Color = el.Value;
          else if (IsEqual(memberName, "Alignment"))
            this.Alignment = (ColumnHorizontalAlignment)Convert.ToInt32(el.Value);
          else if (IsEqual(memberName, "Visible"))
            this.Visible = el.Value == "1";
          else if (IsEqual(memberName, "Type"))
            this.Type = (ChartXYZFlag)Convert.ToInt32(el.Value);
          else if (IsEqual(memberName, "IsURL"))
            this.IsURL = Convert.ToInt32(el.Value);
            else if (IsEqual(memberName, "HyperlinkDisplayText"))
                this.HyperlinkDisplayText = el.Value;
            else if (IsEqual(memberName, "Width"))
                this.Width = Convert.ToDecimal(el.Value, CultureInfo.InvariantCulture);
            else if (IsEqual(memberName, "Sort"))
                this.Sort = Convert.ToInt32(el.Value);
            else if (IsEqual(memberName, "OrderIndex"))
                this.OrderIndex = Convert.ToInt32(el.Value);
            else if (IsEqual(memberName, "Format"))
                this.Format = el.Value;
            else if (IsEqual(memberName, "ClockFormat"))
                this.ClockFormat = Convert.ToInt32(el.Value);
            else if (IsEqual(memberName, "ColumnBackColor"))
                this.ColumnBackColor = el.Value;
            else if (IsEqual(memberName, "CanFilter"))
                this.CanFilter = Convert.ToInt32(el.Value);
            else if (IsEqual(memberName, "DBDataType"))
                this.DBDataType = (ZALVITRA.Contracts.DataObjects.Enumeration.DBDataType)Convert.ToInt32(el.Value);
            else if (IsEqual(memberName, "UseTimeZone"))
                this.UseTimeZone = el.Value;
        }
      }

      /// <summary>
      /// Writes base members first, then VER, then every member of this class except KeyCaption and
      /// ExpressionFieldName. Only ZValue and Color are skipped when null.
      /// </summary>
      protected override void OnXmlSerialize(XElement node)
      {
        base.OnXmlSerialize(node);
  
        DataTransferObject2.WriteString(node, "VER", VER.ToString());

        DataTransferObject2.WriteString(node, "TotalColumn", this.TotalColumn ? "1" : "0");

        DataTransferObject2.WriteString(node, "IID", this.IID);
        DataTransferObject2.WriteString(node, "Caption", this.Caption);
        DataTransferObject2.WriteString(node, "FieldName", this.FieldName);

        if (this.ZValue != null)
          DataTransferObject2.WriteString(node, "ZValue", this.ZValue);

        if (this.Color != null)
          DataTransferObject2.WriteString(node, "Color", this.Color);

        DataTransferObject2.WriteInteger(node, "Alignment", (int)this.Alignment);
        DataTransferObject2.WriteString(node, "Visible", this.Visible ? "1" : "0");
        DataTransferObject2.WriteInteger(node, "Type", (int)this.Type);
        DataTransferObject2.WriteInteger(node, "IsURL", this.IsURL);

        DataTransferObject2.WriteString(node, "HyperlinkDisplayText", this.HyperlinkDisplayText);

        DataTransferObject2.WriteString(node, "Format", this.Format);
        // With the invariant culture, 12.5 is written as "12.5" under any machine locale and reads
        // back as 12.5 through the invariant parse.
        DataTransferObject2.WriteString(node, "Width", this.Width.ToString(CultureInfo.InvariantCulture));
        DataTransferObject2.WriteInteger(node, "Sort", this.Sort);
        DataTransferObject2.WriteInteger(node, "OrderIndex", this.OrderIndex);
        DataTransferObject2.WriteInteger(node, "ClockFormat", this.ClockFormat);
        DataTransferObject2.WriteString(node, "ColumnBackColor", this.ColumnBackColor);

        DataTransferObject2.WriteInteger(node, "CanFilter", this.CanFilter);
        DataTransferObject2.WriteInteger(node, "DBDataType", (int)this.DBDataType);
        DataTransferObject2.WriteString(node, "UseTimeZone", this.UseTimeZone);
      }
    }
}
