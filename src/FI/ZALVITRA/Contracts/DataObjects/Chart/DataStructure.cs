/*
 * Defines chart data-transfer objects and how each maps to and from XML on top of
 * DataTransferObject2. Each class overrides OnXmlSerialize so the base writes its part first,
 * followed by a VER element and the class's own fields. Each OnXmlDeserialize lets the base read
 * first, then scans every child element by name, so a field whose element is missing keeps its
 * default. Arrays become a wrapper element with one child per item, and each child carries that
 * item's own ToXml root. ChartUserSelfValue and Z are stored instead as XML text inside one
 * element and parsed again on read. ChartResult adds X values, series and a Z entry to the shared
 * settings in ChartResultBase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// An axis value list: identifiers, caption, visibility and a DisplayData array. ChartResult
    /// uses it both for XValues and for Z.
    /// </summary>
    [JsonObject]
    public class ChartResultX : DataTransferObject2
    {
        /// <summary>
        /// Written on every serialize as its decimal text, "0" here. None of the deserializers in
        /// these classes read it back.
        /// </summary>
        private const byte VER = 0x00;
        public string IID;
        public string Caption;
        public string FieldName;
        /// <summary>
        /// Written as "1" or "0". On read, anything other than exactly "1" gives false, including
        /// "true".
        /// </summary>
        public bool Visible;
        public DisplayData[] Values;

        /// <summary>
        /// The base reads first. Each child is then matched by name: a later duplicate overwrites
        /// an earlier one, unknown names are skipped, and a missing name leaves the field
        /// unchanged.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var element in node.Elements())
            {
                var elementKey = element.Name.ToString();
                if (IsEqual(elementKey, "IID"))
                    IID = element.Value;
                else if (IsEqual(elementKey, "Caption"))
                    Caption = element.Value;
                else if (IsEqual(elementKey, "FieldName"))
                    FieldName = element.Value;
                else if (IsEqual(elementKey, "Visible"))
                    Visible = ("1" == element.Value);
                else if (IsEqual(elementKey, "Values"))
                {
                    // Every child of Values counts as one item whatever its own name. The item's
                    // data must sit in an inner element named root, which is how the writer nests
                    // each ToXml root. An empty Values element gives a zero-length array, not
                    // null.
                    List<DisplayData> temp = new List<DisplayData>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new DisplayData();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    Values = temp.ToArray();
                }
            }
        }

        /// <summary>
        /// Writes the base part, the version and the scalar fields, then the Values collection.
        /// Visible uses the same "1"/"0" code that the reader tests for.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            // IID is written through SerializeObject rather than WriteString, but the reader takes
            // it back as the element's plain text.
            SerializeObject(node, "IID", IID);

            WriteString(node, "Caption", Caption);
            WriteString(node, "FieldName", FieldName);
            WriteString(node, "Visible", Visible ? "1" : "0");
            // A null array writes no Values element, so it reads back as null. An empty array
            // writes an empty wrapper and reads back with length zero. A null entry makes the
            // ToXml call throw.
            if (Values != null)
            {
                XElement collection = new XElement("Values");
                node.Add(collection);
                foreach (var subelement in Values)
                {
                    // Each item is wrapped in a Value element around its ToXml root, the layout
                    // that Element("root") expects on read.
                    var xElement = new XElement("Value");
                    xElement.Add(subelement.ToXml().Root);
                    collection.Add(xElement);
                }

            }


        }


    }

    /// <summary>
    /// A chart series: its values plus display options such as axis, figure type, XYZ flag, colour
    /// and target marking. Enum fields travel as integers.
    /// </summary>
    [JsonObject]
    public class Series : DataTransferObject2
    {
        /// <summary>
        /// Version 1 here, written as "1", while the other classes write "0".
        /// </summary>
        private const byte VER = 0x01;
        public string IID;
        public string Caption;
        public string FieldName;
        public DisplayData[] Values;
        public bool Visible;
        public YAxis YAxisType;
        public FigureType ColumnOrLine;
        public ChartXYZFlag Type;
        public string Color;
        /// <summary>
        /// Unlike Visible, this flag and MultipleColors are written with bool.ToString(), giving
        /// "True" or "False", and read with Convert.ToBoolean. A stored "1" or "0" therefore throws
        /// FormatException.
        /// </summary>
        public bool IsTarget;
        public bool MultipleColors;

        /// <summary>
        /// Uses the same name-matching loop as ChartResultX, extended with the axis, figure, type,
        /// colour and flag fields.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var element in node.Elements())
            {
                var elementKey = element.Name.ToString();
                if (IsEqual(elementKey, "IID"))
                    IID = element.Value;
                else if (IsEqual(elementKey, "Caption"))
                    Caption = element.Value;
                else if (IsEqual(elementKey, "FieldName"))
                    FieldName = element.Value;
                else if (IsEqual(elementKey, "Visible"))
                    Visible = ("1" == element.Value);
                else if (IsEqual(elementKey, "Values"))
                {
                    List<DisplayData> temp = new List<DisplayData>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new DisplayData();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    Values = temp.ToArray();
                }
                else if (IsEqual(elementKey, "YAxisType"))
                    YAxisType = (YAxis)Convert.ToInt32(element.Value);
                else if (IsEqual(elementKey, "ColumnOrLine"))
                    ColumnOrLine = (FigureType)Convert.ToInt32(element.Value);
                else if (IsEqual(elementKey, "Type"))
                    Type = (ChartXYZFlag)Convert.ToInt32(element.Value);
                else if (IsEqual(elementKey, "Color"))
                    Color = element.Value;
                else if (IsEqual(elementKey, "IsTarget"))
                    IsTarget = Convert.ToBoolean(element.Value);
                else if (IsEqual(elementKey, "MultipleColors"))
                    MultipleColors = Convert.ToBoolean(element.Value);
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            SerializeObject(node, "IID", IID);

            WriteString(node, "Caption", Caption);
            WriteString(node, "FieldName", FieldName);
            WriteString(node, "Visible", Visible ? "1" : "0");
            if (Values != null)
            {
                XElement collection = new XElement("Values");
                node.Add(collection);
                foreach (var subelement in Values)
                {
                    var xElement = new XElement("Value");
                    xElement.Add(subelement.ToXml().Root);
                    collection.Add(xElement);
                }

            }
            // Enums are written as their integer values, the form that Convert.ToInt32 expects on
            // read.
            WriteInteger(node, "YAxisType", (int)YAxisType);
            WriteInteger(node, "ColumnOrLine", (int)ColumnOrLine);

            WriteInteger(node, "Type", (int)Type);
            // Color is left out when null, so a reader leaves it null. An empty string is still
            // written and reads back as empty.
            if (Color != null)
            {
                WriteString(node, "Color", Color);
            }

            WriteString(node, "IsTarget", IsTarget.ToString());
            WriteString(node, "MultipleColors", MultipleColors.ToString());
        }
    }

    /// <summary>
    /// Carries an array of Pivot objects, using the same wrapper, Pivot and root layout as
    /// ChartResultBase.Pivots.
    /// </summary>
    [JsonObject]
    public class QueryPivots : DataTransferObject2
    {
        private const byte VER = 0x00;
        public Pivot[] Pivots;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var element in node.Elements())
            {
                var elementKey = element.Name.ToString();
                if (IsEqual(elementKey, "Pivots"))
                {
                    // Each child is one Pivot, filled from its inner root element. An empty Pivots
                    // element gives an empty array.
                    List<Pivot> temp = new List<Pivot>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new Pivot();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    Pivots = temp.ToArray();
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            // A null Pivots array writes nothing and therefore deserializes back to null.
            if (Pivots != null)
            {
                XElement collection = new XElement("Pivots");
                node.Add(collection);
                foreach (var subelement in Pivots)
                {
                    var xElement = new XElement("Pivot");
                    xElement.Add(subelement.ToXml().Root);
                    collection.Add(xElement);
                }

            }
        }
    }

    /// <summary>
    /// Abstract holder of the chart settings shared by result types. ChartResult calls its
    /// serializers before handling its own fields.
    /// </summary>
    [JsonObject]
    public abstract class ChartResultBase : DataTransferObject2
    {
        private const byte VER = 0x00;

        public string ClassName;
        public string ClassIID;
        public string IID;
        public string Name;
        public string Description;
        public string Notes;
        public string InternalNotes;
        /// <summary>
        /// Written as a Colors element with one Color child per entry. The reader takes the text of
        /// every child regardless of its name.
        /// </summary>
        public string[] Colors;

        /// <summary>
        /// Set to 900 by the constructor, which stays in place when the XML has no RefreshTimeSpan
        /// element.
        /// </summary>
        public int RefreshTimeSpan;
        /// <summary>
        /// Holds the UTC clock in 100-nanosecond ticks. It is set at construction and replaced when
        /// the XML supplies a value.
        /// </summary>
        public long AsofTime;

        public string TempValue;
        public Pivot[] Pivots;
        public string Title;
        /// <summary>
        /// Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the machine's decimal
        /// separator is.
        /// </summary>
        public decimal DisplayXWithInclinedValue;
        public bool StarZero;
        public string ColorScheme;
        public string DestChartIID;
        public string DestChartClassName;
        public string ZCaption;
        /// <summary>
        /// Written as desturlitem children and read back as the text of every child.
        /// </summary>
        public string[] DestUrl { get; set; }
        public int Level;

        /// <summary>
        /// Each ExtensionColumn is wrapped in an EColumn element around its ToXml root and read
        /// back through the inner root element.
        /// </summary>
        public ExtensionColumn[] EColumns { get; set; }

        public string YAxisFormat;
        public string SecondYAxisFormat;
        public string YAxisLable;
        public string SecondYAxisLable;
        public string DataTableIID;

        public ChartFilter[] Filters { get; set; }

        [JsonProperty]
        public ChartUserSelfInfoIntf ChartUserSelfValue { get; set; }

        public string SecondGetIdentitifer;
        public bool CacheExpired;

        public int SecretType;

        public string Creater;
        public bool IsMyCreate;

        public int Doughnut;
        public int DisplayCreateTime;
        public int NoteCount;
        /// <summary>
        /// The XML methods here neither write nor read this field, so it keeps its initializer
        /// value of true.
        /// </summary>
        public bool AutoRefresh = true;
        public string MapPath;
        public string MapPathTitle;
        public int DefaultFixedColumns;
        public int FixedColumns;
        public bool FixedColumnsEnabled = false;
        public bool UseChartPersonal = false;
        /// <summary>
        /// Starts true, so XML without a HasData element reads as having data.
        /// </summary>
        public bool HasData = true;

        /// <summary>
        /// A single pass over the child elements, dispatching on name. Flags test for "1". Integers
        /// go through Convert with the current culture, and an empty or non-numeric element throws
        /// FormatException.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var element in node.Elements())
            {
                var elementKey = element.Name.ToString();
                if (IsEqual(elementKey, "ClassName"))
                    ClassName = element.Value;
                else if (IsEqual(elementKey, "ClassIID"))
                    ClassIID = element.Value;
                else if (IsEqual(elementKey, "IID"))
                    IID = element.Value;
                else if (IsEqual(elementKey, "Name"))
                    Name = element.Value;
                else if (IsEqual(elementKey, "Description"))
                    Description = element.Value;
                else if (IsEqual(elementKey, "Notes"))
                    Notes = element.Value;
                else if (IsEqual(elementKey, "InternalNotes"))
                    InternalNotes = element.Value;
                else if (IsEqual(elementKey, "Colors"))
                {
                    // Collects the text of every child in document order. An empty Colors element
                    // gives an empty array.
                    List<string> temp = new List<string>();
                    foreach (var subElement in element.Elements())
                    {
                        temp.Add(subElement.Value);
                    }
                    Colors = temp.ToArray();
                }
                else if (IsEqual(elementKey, "RefreshTimeSpan"))
                {
                    RefreshTimeSpan = Convert.ToInt32(element.Value);
                }
                else if (IsEqual(elementKey, "Doughnut"))
                {
                    Doughnut = Convert.ToInt32(element.Value);
                }
                else if (IsEqual(elementKey, "DisplayCreateTime"))
                {
                    DisplayCreateTime = Convert.ToInt32(element.Value);
                }
                else if (IsEqual(elementKey, "AsofTime"))
                {
                    // AsofTime is parsed as Int64 to match the long tick count written by
                    // WriteInteger.
                    AsofTime = Convert.ToInt64(element.Value);
                }
                else if (IsEqual(elementKey, "TempValue"))
                    TempValue = element.Value;
                else if (IsEqual(elementKey, "Pivots"))
                {
                    List<Pivot> temp = new List<Pivot>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new Pivot();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    Pivots = temp.ToArray();
                }
                else if (IsEqual(elementKey, "Title"))
                    Title = element.Value;
                else if (IsEqual(elementKey, "StarZero"))
                    StarZero = element.Value == "1";
                else if (IsEqual(elementKey, "ColorScheme"))
                    ColorScheme = element.Value;
                else if (IsEqual(elementKey, "DisplayXWithInclinedValue"))
                    DisplayXWithInclinedValue = Convert.ToDecimal(element.Value, CultureInfo.InvariantCulture);
                else if (IsEqual(elementKey, "DestChartIID"))
                    DestChartIID = element.Value;
                else if (IsEqual(elementKey, "DestChartClassName"))
                    DestChartClassName = element.Value;
                else if (IsEqual(elementKey, "ZCaption"))
                    ZCaption = element.Value;
                else if (IsEqual(elementKey, "Level"))
                    Level = Convert.ToInt32(element.Value);
                else if (IsEqual(elementKey, "DestUrl"))
                {
                    List<string> temp = new List<string>();
                    foreach (var subElement in element.Elements())
                    {
                        temp.Add(subElement.Value);
                    }
                    DestUrl = temp.ToArray();
                }
                else if (IsEqual(elementKey, "EColumns"))
                {
                    List<ExtensionColumn> temp = new List<ExtensionColumn>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new ExtensionColumn();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    EColumns = temp.ToArray();
                }
                else if (IsEqual(elementKey, "YAxisFormat"))
                    YAxisFormat = element.Value;
                else if (IsEqual(elementKey, "SecondYAxisFormat"))
                    SecondYAxisFormat = element.Value;
                else if (IsEqual(elementKey, "YAxisLable"))
                    YAxisLable = element.Value;
                else if (IsEqual(elementKey, "SecondYAxisLable"))
                    SecondYAxisLable = element.Value;
                else if (IsEqual(elementKey, "DataTableIID"))
                    DataTableIID = element.Value;
                else if (IsEqual(elementKey, "Filters"))
                {
                    List<ChartFilter> temp = new List<ChartFilter>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new ChartFilter();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    Filters = temp.ToArray();
                }
                else if (IsEqual(elementKey, "ChartUserSelfValue"))
                {
                    var objChartUserInfo = new ChartUserSelfInfoIntf();
                    // The element's text is itself XML, produced by OnXmlSerialize from
                    // ChartUserSelfValue.ToXml(). If that text is malformed, XElement.Parse
                    // throws.
                    objChartUserInfo.FillFromXml(XElement.Parse(element.Value));
                    ChartUserSelfValue = objChartUserInfo;
                }
                else if (IsEqual(elementKey, "SecondGetIdentitifer"))
                    SecondGetIdentitifer = element.Value;
                else if (IsEqual(elementKey, "SecretType"))
                    SecretType = Convert.ToInt32(element.Value);
                else if (IsEqual(elementKey, "Creater"))
                    Creater = element.Value;
                else if (IsEqual(elementKey, "IsMyCreate"))
                    IsMyCreate = ("1" == element.Value);
                else if (IsEqual(elementKey, "CacheExpired"))
                    CacheExpired = ("1" == element.Value);
                else if (IsEqual(elementKey, "NoteCount"))
                    NoteCount = Convert.ToInt16(element.Value);

                else if (IsEqual(elementKey, "MapPath"))
                    MapPath = element.Value;
                else if (IsEqual(elementKey, "MapPathTitle"))
                    MapPathTitle = element.Value;
                else if (IsEqual(elementKey, "FixedColumns"))
                    FixedColumns = Convert.ToInt16(element.Value);
                else if (IsEqual(elementKey, "DefaultFixedColumns"))
                    DefaultFixedColumns = Convert.ToInt16(element.Value);
                else if (IsEqual(elementKey, "FixedColumnsEnabled"))
                    FixedColumnsEnabled = element.Value == "1";
                else if (IsEqual(elementKey, "UseChartPersonal"))
                    UseChartPersonal = element.Value == "1";
                else if (IsEqual(elementKey, "HasData"))
                    HasData = element.Value == "1";
            }
        }

        /// <summary>
        /// Writes the base part, VER and every field. Most scalars are written even when null or
        /// zero. TempValue, ColorScheme, DestChartClassName, ZCaption, SecondGetIdentitifer,
        /// ChartUserSelfValue and the arrays are left out when null.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "ClassName", ClassName);
            WriteString(node, "ClassIID", ClassIID);
            WriteString(node, "IID", IID);

            WriteString(node, "Name", Name);
            WriteString(node, "Description", Description);
            WriteString(node, "Notes", Notes);
            WriteString(node, "InternalNotes", InternalNotes);
            if (Colors != null)
            {
                XElement collection = new XElement("Colors");
                node.Add(collection);
                foreach (var color in Colors)
                {
                    // ToString is called on each entry, so every entry must be non-null. The same
                    // holds for DestUrl below.
                    WriteString(collection, "Color", color.ToString());
                }

            }
            WriteInteger(node, "RefreshTimeSpan", RefreshTimeSpan);
            WriteInteger(node, "AsofTime", AsofTime);
            if (TempValue != null) WriteString(node, "TempValue", TempValue);
            if (Pivots != null)
            {
                XElement collection = new XElement("Pivots");
                node.Add(collection);
                foreach (var subelement in Pivots)
                {
                    var xElement = new XElement("Pivot");
                    xElement.Add(subelement.ToXml().Root);
                    collection.Add(xElement);
                }

            }
            WriteString(node, "Title", Title);
            // StarZero and the later flags are written as "1"/"0", matching the reader's test for
            // "1".
            WriteString(node, "StarZero", StarZero ? "1" : "0");
            if (ColorScheme != null)
                WriteString(node, "ColorScheme", ColorScheme);
            // The decimal goes through WriteFloat, and the reader parses it back with the
            // invariant culture.
            WriteFloat(node, "DisplayXWithInclinedValue", DisplayXWithInclinedValue);
            WriteString(node, "DestChartIID", DestChartIID);
            if (DestChartClassName != null)
                WriteString(node, "DestChartClassName", DestChartClassName);
            if (ZCaption != null)
                WriteString(node, "ZCaption", ZCaption);
            WriteInteger(node, "Level", Level);
            if (DestUrl != null)
            {
                XElement collection = new XElement("DestUrl");
                node.Add(collection);
                foreach (var url in DestUrl)
                {
                    WriteString(collection, "desturlitem", url.ToString());
                }

            }
            if (EColumns != null)
            {
                XElement collection = new XElement("EColumns");
                node.Add(collection);
                foreach (var subelement in EColumns)
                {
                    var xElement = new XElement("EColumn");
                    xElement.Add(subelement.ToXml().Root);
                    collection.Add(xElement);
                }

            }
            WriteString(node, "YAxisFormat", YAxisFormat);
            WriteString(node, "SecondYAxisFormat", SecondYAxisFormat);
            WriteString(node, "YAxisLable", YAxisLable);
            WriteString(node, "SecondYAxisLable", SecondYAxisLable);
            WriteString(node, "DataTableIID", DataTableIID);
            if (Filters != null)
            {
                XElement collection = new XElement("Filters");
                node.Add(collection);
                foreach (var subelement in Filters)
                {
                    var xElement = new XElement("ChartFilter");
                    xElement.Add(subelement.ToXml().Root);
                    collection.Add(xElement);
                }

            }
            if (ChartUserSelfValue != null)
            {
                // Stored as the text of ToXml(), so the nested object appears escaped inside one
                // element instead of as child elements.
                WriteString(node, "ChartUserSelfValue", ChartUserSelfValue.ToXml().ToString());
            }
            if (SecondGetIdentitifer != null)
                WriteString(node, "SecondGetIdentitifer", SecondGetIdentitifer);
            WriteInteger(node, "SecretType", SecretType);
            WriteString(node, "Creater", Creater);
            WriteString(node, "IsMyCreate", IsMyCreate ? "1" : "0");

            WriteString(node, "CacheExpired", CacheExpired ? "1" : "0");

            WriteInteger(node, "Doughnut", Doughnut);
            WriteInteger(node, "DisplayCreateTime", DisplayCreateTime);
            WriteInteger(node, "NoteCount", NoteCount);
            WriteString(node, "MapPath", MapPath);
            WriteString(node, "MapPathTitle", MapPathTitle);
            WriteInteger(node, "DefaultFixedColumns", DefaultFixedColumns);
            WriteInteger(node, "FixedColumns", FixedColumns);
            WriteString(node, "FixedColumnsEnabled", FixedColumnsEnabled ? "1" : "0");
            WriteString(node, "UseChartPersonal", UseChartPersonal ? "1" : "0");
            WriteString(node, "HasData", HasData ? "1" : "0");
        }

        /// <summary>
        /// Sets defaults that remain when the matching element is missing from the XML: 900 for
        /// RefreshTimeSpan, the current UTC tick count for AsofTime, and 1 for DisplayCreateTime.
        /// </summary>
        protected ChartResultBase()
        {
            RefreshTimeSpan = 900;
            AsofTime = DateTime.Now.ToUniversalTime().Ticks;
            DisplayCreateTime = 1;
        }


    }

    /// <summary>
    /// A concrete chart result: the shared settings from ChartResultBase plus X values, series and
    /// an optional Z entry.
    /// </summary>
    [JsonObject]
    public class ChartResult : ChartResultBase
    {
        private const byte VER = 0x00; 
        public ChartResultX[] XValues;
        public Series[] Series;
        public ChartResultX Z;

        /// <summary>
        /// The base deserializer runs over the node first and has no case for these three names.
        /// This loop then walks the same children again to pick them up.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (var element in node.Elements())
            {
                var elementKey = element.Name.ToString();
                if (IsEqual(elementKey, "XValues"))
                {
                    // Each child of XValues is one ChartResultX, filled from its inner root
                    // element. The wrapper's own name is not checked.
                    List<ChartResultX> temp = new List<ChartResultX>();
                    foreach (var subElement in element.Elements())
                    {
                        var obj = new ChartResultX();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    XValues = temp.ToArray();
                }
                else if (IsEqual(elementKey, "Series"))
                {
                    List<Series> temp = new List<Series>();
                    foreach (var subElement in element.Elements())
                    {
                        Series obj = new Series();
                        obj.FillFromXml(subElement.Element("root"));
                        temp.Add(obj);
                    }
                    // this.Series names the field. Inside this class, Series also names the type,
                    // as the declaration of obj above shows.
                    this.Series = temp.ToArray();
                }
                else if (IsEqual(elementKey, "Z"))
                {
                    // Z is stored as XML text, so it is parsed and passed straight to FillFromXml.
                    // It is not looked up through a root child the way collection items are.
                    var tempX = new ChartResultX();
                    tempX.FillFromXml(XElement.Parse(element.Value));
                    Z = tempX;
                }
            }
        }

        /// <summary>
        /// The base writes all the shared settings first. This level then adds its version and the
        /// three chart-specific fields.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            if (XValues != null)
            {
                XElement collection = new XElement("XValues");
                node.Add(collection);
                foreach (var xvalue in XValues)
                {
                    // Each X value is wrapped in XValue, and each series below in Serie, around
                    // its ToXml root. The reader accepts any wrapper name and looks for root
                    // inside it.
                    var xElement = new XElement("XValue");
                    xElement.Add(xvalue.ToXml().Root);
                    collection.Add(xElement);
                }

            }
            if (this.Series != null)
            {
                XElement collection = new XElement("Series");
                node.Add(collection);
                foreach (var series in this.Series)
                {
                    var xElement = new XElement("Serie");
                    xElement.Add(series.ToXml().Root);
                    collection.Add(xElement);
                }

            }
            if (Z != null)
            {

                // Z is written as XML text, the counterpart of the XElement.Parse call on read.
                // When Z is null, no element is written and Z reads back as null.
                WriteString(node, "Z", Z.ToXml().ToString());
            }
        }
    }
}
