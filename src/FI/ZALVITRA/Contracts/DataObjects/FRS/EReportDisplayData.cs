/*
 * Describes a rendered report as a three-level tree: EReportDisplayData holds report-wide texts,
 * column widths and fixed row and column counts plus a list of ERowDisplayData, and each row holds
 * a list of ECellDisplayData with formatting and a value. Each level writes its own fields in
 * OnXmlSerialize and reads them back in OnXmlDeserialize. Nested rows and cells are written
 * through ToXml inside a DisplayRow or DisplayCell wrapper and read back through FillFromXml.
 * Reading matches child elements by name, so order does not matter and unknown names are ignored.
 * Null strings and lists are left out on write and stay null on read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.FRS
{
    [JsonObject]
    public sealed class EReportDisplayData : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element, but no reader branch consumes it.
        /// </summary>
        private const Byte VER = 0;

        public string BottomText;
        /// <summary>
        /// Holds one width per column, written as repeated ColWidth children. A null array writes
        /// nothing, while an empty array writes an empty ColWidths element that reads back as an
        /// empty array.
        /// </summary>
        public int[] ColWidths;
        public string DateText;
        public List<ERowDisplayData> DisplayRows;
        public int ErrorCode;
        public string ErrorMessage;
        /// <summary>
        /// Always written, so it reads back as 0 when never set. It is parsed with Int64.Parse,
        /// which throws on non-numeric text.
        /// </summary>
        public Int64 LastRefreshDataDatetime;
        public string Name;
        public string Title;
        public string UnitText;
        /// <summary>
        /// FixedCols and FixedRows are always written, even when zero, and are read back with
        /// int.Parse.
        /// </summary>
        public Int32 FixedCols;
        public Int32 FixedRows;
        public string UserPermissionDept;
        public string UserPermissionLoc;

        /// <summary>
        /// Simple string fields take the element text directly. Numbers go through int.Parse or
        /// Int64.Parse under the current culture and throw FormatException on bad text. The two
        /// collection elements are rebuilt from their children.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement n in node.Elements())
            {
                string name = n.Name.ToString();
                if (IsEqual(name, "BottomText"))
                    this.BottomText = n.Value;
                else if (IsEqual(name, "DateText"))
                    this.DateText = n.Value;
                else if (IsEqual(name, "ErrorCode"))
                    this.ErrorCode = int.Parse(n.Value);
                else if (IsEqual(name, "ErrorMessage"))
                    this.ErrorMessage = n.Value;
                else if (IsEqual(name, "LastRefreshDataDatetime"))
                    this.LastRefreshDataDatetime = Int64.Parse(n.Value);
                else if (IsEqual(name, "Name"))
                    this.Name = n.Value;
                else if (IsEqual(name, "Title"))
                    this.Title = n.Value;
                else if (IsEqual(name, "UnitText"))
                    this.UnitText = n.Value;
                else if (IsEqual(name, "ColWidths"))
                {
                    // Every child is parsed as a width regardless of its name, so the ColWidth tag
                    // is not checked. For example, three children 80, 120 and 60 give ColWidths
                    // {80, 120, 60} in that order.
                    var list = new List<int>();
                    foreach (var p in n.Elements())
                    {
                        list.Add(int.Parse(p.Value));
                    }
                    this.ColWidths = list.ToArray();
                }
                else if (IsEqual(name, "DisplayRows"))
                {
                    var list = new List<ERowDisplayData>();
                    foreach (var p in n.Elements())
                    {
                        var row = new ERowDisplayData();
                        // Each DisplayRow wrapper is looked up for a child named root, the element
                        // the row's own ToXml produced. If no such child exists, Element returns
                        // null and that null is what FillFromXml receives.
                        row.FillFromXml(p.Element("root"));
                        list.Add(row);
                    }
                    // Replaces any earlier list, and rows keep their XML order.
                    this.DisplayRows = list;
                }
                else if (IsEqual(name, "FixedCols"))
                {
                    this.FixedCols = int.Parse(n.Value);
                }
                else if (IsEqual(name, "FixedRows"))
                {
                    this.FixedRows = int.Parse(n.Value);
                }
                else if (IsEqual(name, "UserPermissionDept"))
                {
                    this.UserPermissionDept = n.Value;
                }
                else if (IsEqual(name, "UserPermissionLoc"))
                {
                    this.UserPermissionLoc = n.Value;
                }
            }
        }

        /// <summary>
        /// Writes VER first and then each field. Numbers are always written, while null strings and
        /// collections are omitted, so those come back null on read.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            if (this.BottomText != null)
                WriteString(node, "BottomText", BottomText);
            if (this.DateText != null)
                WriteString(node, "DateText", DateText);
            WriteInteger(node, "ErrorCode", this.ErrorCode);
            if (this.ErrorMessage != null)
                WriteString(node, "ErrorMessage", this.ErrorMessage);
            WriteInteger(node, "LastRefreshDataDatetime", this.LastRefreshDataDatetime);
            if (this.Name != null)
                WriteString(node, "Name", this.Name);
            if (this.Title != null)
                WriteString(node, "Title", this.Title);
            if (this.UnitText != null)
                WriteString(node, "UnitText", this.UnitText);
            if (this.ColWidths != null)
            {
                // The container is attached to node before its children are added. XElement keeps
                // the reference, so the later additions still appear in the output.
                XElement widths = new XElement("ColWidths");
                node.Add(widths);
                foreach (int width in this.ColWidths)
                {
                    WriteInteger(widths, "ColWidth", width);
                }
            }
            if (this.DisplayRows != null)
            {
                XElement rows = new XElement("DisplayRows");
                node.Add(rows);
                foreach (ERowDisplayData row in this.DisplayRows)
                {
                    // Each row is serialized to its own document, and that document's Root is
                    // nested inside a DisplayRow wrapper. The reader looks for this nested element
                    // under the name root.
                    XElement rowX = new XElement("DisplayRow");
                    rowX.Add(row.ToXml().Root);
                    rows.Add(rowX);
                }
            }
            WriteInteger(node, "FixedCols", this.FixedCols);
            WriteInteger(node, "FixedRows", this.FixedRows);
            if (this.UserPermissionDept != null)
                WriteString(node, "UserPermissionDept", this.UserPermissionDept);
            if (this.UserPermissionLoc != null)
                WriteString(node, "UserPermissionLoc", this.UserPermissionLoc);
        }
    }

    /// <summary>
    /// One report row: a Combination flag, a page-break flag and the row's cells in display order.
    /// </summary>
    [JsonObject]
    public sealed class ERowDisplayData : DataTransferObject2
    {
        private const Byte VER = 0;

        /// <summary>
        /// Combination is stored as "1" or "0", while PageBreaker is stored as "true" or "false".
        /// The two flags use different text forms, and each must be read back with its own rule.
        /// </summary>
        public bool Combination;
        public List<ECellDisplayData> DisplayCells;
        public bool PageBreaker;

        /// <summary>
        /// Combination is true only for the exact text "1", so "true" reads as false.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement n in node.Elements())
            {
                string name = n.Name.ToString();
                if (IsEqual(name, "Combination"))
                    this.Combination = n.Value == "1";
                else if (IsEqual(name, "DisplayCells"))
                {
                    var list = new List<ECellDisplayData>();
                    foreach (var p in n.Elements())
                    {
                        var cell = new ECellDisplayData();
                        // As with rows, each DisplayCell wrapper is looked up for the cell's
                        // element under the name root.
                        cell.FillFromXml(p.Element("root"));
                        list.Add(cell);
                    }
                    this.DisplayCells = list;
                }
                else if (IsEqual(name, "PageBreaker"))
                {
                    // Boolean.Parse accepts "true" or "false" in any letter case and throws
                    // FormatException on anything else, including "1".
                    this.PageBreaker = Boolean.Parse(n.Value);
                }
            }
        }

        /// <summary>
        /// Writes VER, Combination, any cells and then PageBreaker. A null DisplayCells list writes
        /// no element and reads back as null, while an empty list writes an empty DisplayCells
        /// element and reads back as an empty list.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "Combination", this.Combination ? "1" : "0");
            if (this.DisplayCells != null)
            {
                XElement cells = new XElement("DisplayCells");
                node.Add(cells);
                foreach (ECellDisplayData item in this.DisplayCells)
                {
                    XElement cell = new XElement("DisplayCell");
                    cell.Add(item.ToXml().Root);
                    cells.Add(cell);
                }
            }
            WriteString(node, "PageBreaker", PageBreaker ? "true" : "false");
        }
    }

    /// <summary>
    /// One report cell: alignment, bold, digits, thousands and underline formatting, indent,
    /// currency, the COL_ADL_ and ROW_ADL_ strings, color hints and a value typed as object.
    /// </summary>
    [JsonObject]
    public sealed class ECellDisplayData : DataTransferObject2
    {
        private const Byte VER = 0;

        /// <summary>
        /// Enum fields are stored as their integer values and cast back without a range check, so
        /// an integer outside the enum's members is kept as it is.
        /// </summary>
        public ECellAlignment Alignment;
        public bool Bold;
        public string COL_ADL_Department;
        public string COL_ADL_DepartmentName;
        public string COL_ADL_DepartmentType;
        public string COL_ADL_Location;
        public string COL_ADL_LocationName;
        public string Currency;
        public int Digits;
        public ECellDisplayType DisplayType;
        public int Indent;
        public string ROW_ADL_Department;
        public string ROW_ADL_DepartmentName;
        public string ROW_ADL_DepartmentType;
        public string ROW_ADL_Location;
        public string ROW_ADL_LocationName;
        public bool Thousands;
        public ECellUnderLine UnderLine;
        /// <summary>
        /// Written with SerializeObject and read with DeserializeObject, whose second output the
        /// reader discards.
        /// </summary>
        public object Value;

         /// <summary>
        /// 是否显示warn红色
        /// </summary>
        public bool DisplayAsRed;

        /// <summary>
        /// 字体颜色
        /// </summary>
        public string FontColor;

        /// <summary>
        /// Reads every field by element name. Bold, Thousands and DisplayAsRed are true only for
        /// the text "1", and Digits, Indent and the enum fields use int.Parse, which throws on
        /// non-numeric text.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement n in node.Elements())
            {
                string name = n.Name.ToString();
                if (IsEqual(name, "Alignment"))
                    this.Alignment = (ECellAlignment)int.Parse(n.Value);
                else if (IsEqual(name, "Bold"))
                    this.Bold = n.Value == "1";
                else if (IsEqual(name, "COL_ADL_Department"))
                    this.COL_ADL_Department = n.Value;
                else if (IsEqual(name, "COL_ADL_DepartmentName"))
                    this.COL_ADL_DepartmentName = n.Value;
                else if (IsEqual(name, "COL_ADL_DepartmentType"))
                    this.COL_ADL_DepartmentType = n.Value;
                else if (IsEqual(name, "COL_ADL_Location"))
                    this.COL_ADL_Location = n.Value;
                else if (IsEqual(name, "COL_ADL_LocationName"))
                    this.COL_ADL_LocationName = n.Value;
                else if (IsEqual(name, "Currency"))
                    this.Currency = n.Value;
                else if (IsEqual(name, "Digits"))
                    this.Digits = int.Parse(n.Value);
                else if (IsEqual(name, "DisplayType"))
                    this.DisplayType = (ECellDisplayType)int.Parse(n.Value);
                else if (IsEqual(name, "Indent"))
                    this.Indent = int.Parse(n.Value);
                else if (IsEqual(name, "ROW_ADL_Department"))
                    this.ROW_ADL_Department = n.Value;
                else if (IsEqual(name, "ROW_ADL_DepartmentName"))
                    this.ROW_ADL_DepartmentName = n.Value;
                else if (IsEqual(name, "ROW_ADL_DepartmentType"))
                    this.ROW_ADL_DepartmentType = n.Value;
                else if (IsEqual(name, "ROW_ADL_Location"))
                    this.ROW_ADL_Location = n.Value;
                else if (IsEqual(name, "ROW_ADL_LocationName"))
                    this.ROW_ADL_LocationName = n.Value;
                else if (IsEqual(name, "Thousands"))
                    this.Thousands = n.Value == "1";
                else if (IsEqual(name, "DisplayAsRed"))
                    this.DisplayAsRed = n.Value == "1";
                else if (IsEqual(name, "FontColor"))
                    this.FontColor = n.Value;
                else if (IsEqual(name, "UnderLine"))
                    this.UnderLine = (ECellUnderLine)int.Parse(n.Value);
                else if (IsEqual(name, "Value"))
                    this.Value = DeserializeObject(n, out _);
            }
        }

        /// <summary>
        /// Writes VER and then the formatting fields. Flags become "1" or "0", integers and enums
        /// are always written, and each ROW_ADL_ and COL_ADL_ string is written only when it is
        /// non-null.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteInteger(node, "Alignment", (int)this.Alignment);
            WriteString(node, "Bold", this.Bold ? "1" : "0");
            if (this.COL_ADL_Department != null)
                WriteString(node, "COL_ADL_Department", this.COL_ADL_Department);
            if (this.COL_ADL_DepartmentName != null)
                WriteString(node, "COL_ADL_DepartmentName", this.COL_ADL_DepartmentName);
            if (this.COL_ADL_DepartmentType != null)
                WriteString(node, "COL_ADL_DepartmentType", this.COL_ADL_DepartmentType);
            if (this.COL_ADL_Location != null)
                WriteString(node, "COL_ADL_Location", this.COL_ADL_Location);
            if (this.COL_ADL_LocationName != null)
                WriteString(node, "COL_ADL_LocationName", this.COL_ADL_LocationName);
            if (this.Currency != null)
                WriteString(node, "Currency", this.Currency);
            WriteInteger(node, "Digits", this.Digits);
            WriteInteger(node, "DisplayType", (int)this.DisplayType);
            WriteInteger(node, "Indent", this.Indent);
            if (this.ROW_ADL_Department != null)
                WriteString(node, "ROW_ADL_Department", this.ROW_ADL_Department);
            if (this.ROW_ADL_DepartmentName != null)
                WriteString(node, "ROW_ADL_DepartmentName", this.ROW_ADL_DepartmentName);
            if (this.ROW_ADL_DepartmentType != null)
                WriteString(node, "ROW_ADL_DepartmentType", this.ROW_ADL_DepartmentType);
            if (this.ROW_ADL_Location != null)
                WriteString(node, "ROW_ADL_Location", this.ROW_ADL_Location);
            if (this.ROW_ADL_LocationName != null)
                WriteString(node, "ROW_ADL_LocationName", this.ROW_ADL_LocationName);
            WriteString(node, "Thousands", this.Thousands ? "1" : "0");
            WriteInteger(node, "UnderLine", (int)this.UnderLine);
            // Value is typed as object, so it goes through SerializeObject rather than
            // WriteString, and it is read back with DeserializeObject.
            SerializeObject(node, "Value", this.Value);
            WriteString(node, "DisplayAsRed", this.DisplayAsRed ? "1" : "0");
            // FontColor is passed to WriteString without the null check that the other strings in
            // this method have.
            WriteString(node, "FontColor", this.FontColor);
        }
    }
}
