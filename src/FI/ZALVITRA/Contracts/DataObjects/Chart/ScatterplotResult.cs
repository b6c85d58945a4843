using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Component of scatterplot chart(point) 
    /// </summary>
    [JsonObjectAttribute]
    public class ScatterplotData : DataTransferObject2
    {
        /// <summary>
        /// Unlike the result classes, ScatterplotData derives from DataTransferObject2 directly and
        /// is nested inside ScatterplotResult under a Data wrapper.
        /// </summary>
        private const Byte VER = 0;

        /// <summary>
        /// Color of the point as HTML color string .
        /// </summary>
        public string Color;

        /// <summary>
        /// Shape of chart point as integer.
        /// </summary>
        public int Shape;

        /// <summary>
        /// Value of the series element(point).Used for formatting value.
        /// </summary>
        public object SeriesValue;

        /// <summary>
        /// Label of series element(point)
        /// </summary>
        public string SeriesText;
        public DisplayDecimalData XValue;
        public DisplayDecimalData YValue;

        #region Serialization

        /// <summary>
        /// Load properties specific to derived object from XML element
        /// </summary>
        /// <param name="node">XML Element to be read</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (XElement element in node.Elements())
            {
                String nName = element.Name.ToString();
                if (IsEqual(nName, "Color"))
                {
                    this.Color = element.Value;

                }
                else if (IsEqual(nName, "Shape"))
                {
                    this.Shape = Convert.ToInt32(element.Value);
                }
                else if (IsEqual(nName, "SeriesValue"))
                {
                    // SeriesValue is an object of any supported type, so the type is read back
                    // from the element.
                    this.SeriesValue = DataTransferObject2.DeserializeObject(element, out _);
                }
                else if (IsEqual(nName, "XValue"))
                {
                    // The cast throws if the stored element deserializes to anything other than
                    // DisplayDecimalData.
                    this.XValue =(DisplayDecimalData) DataTransferObject2.DeserializeObject(element, out _);
                }
                else if (IsEqual(nName, "YValue"))
                {
                    this.YValue =(DisplayDecimalData) DataTransferObject2.DeserializeObject(element, out _);
                }
                else if (IsEqual(nName, "SeriesText"))
                {
                    this.SeriesText = element.Value;

                }
            }
        }

        /// <summary>
        /// Serialize derived object properties to XML Element.
        /// </summary>
        /// <param name="node">XML Element to be written</param>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "Color", this.Color);
            WriteInteger(node, "Shape", this.Shape);

            // SerializeObject is used for the object-typed and DisplayDecimalData fields so their
            // type travels with them, matching DeserializeObject on read.
            SerializeObject(node, "SeriesValue", this.SeriesValue);
            WriteString(node, "SeriesText", this.SeriesText);
            SerializeObject(node, "XValue", this.XValue);
            SerializeObject(node, "YValue", this.YValue);
        }

        #endregion

    }


    /// <summary>
    /// One target line on a scatter plot; TargetType and LineStyle are plain integer ids and are
    /// not checked against any range here.
    /// </summary>
    [JsonObjectAttribute]
    public class ScatterplotTarget : DataTransferObject2
    {
        private const Byte VER = 0;

        /// <summary>
        /// Target caption
        /// </summary>
        public string Caption;

        /// <summary>
        /// Target type
        /// By Id.
        /// </summary>
        public int TargetType;

        /// <summary>
        /// Line Style
        /// By ID.
        /// </summary>
        public int LineStyle;

        /// <summary>
        /// Weight of the Target Line
        /// </summary>
        public double Weight;

        /// <summary>
        /// Color of the display line of Target Line
        /// </summary>
        public string Color;

        /// <summary>
        /// If the line displayed.
        /// </summary>
        public bool Visible;

        /// <summary>
        /// Value of target
        /// </summary>
        public decimal Value;

        /// <summary>
        /// Display formatted Value of target.
        /// </summary>
        public String DisplayValue { get; set; }

        #region Serialization

        /// <summary>
        /// Load properties specific to derived object from XML element
        /// </summary>
        /// <param name="node">XML Element to be read</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                String nName = element.Name.ToString();

                if (IsEqual(nName, "Value"))
                {
                    // Value is written and read under the invariant culture, so both sides read
                    // one decimal separator whatever their own culture.
                    this.Value = Convert.ToDecimal(element.Value, CultureInfo.InvariantCulture);

                }
                else if (IsEqual(nName, "Caption"))
                {
                    this.Caption = element.Value;
                }
                else if (IsEqual(nName, "TargetType"))
                {
                    this.TargetType = Convert.ToInt32(element.Value);
                }
                else if (IsEqual(nName, "LineStyle"))
                {
                    this.LineStyle = Convert.ToInt32(element.Value);
                }

                else if (IsEqual(nName, "Weight"))
                {
                    this.Weight = Convert.ToDouble(element.Value, CultureInfo.InvariantCulture);

                }

                else if (IsEqual(nName, "Color"))
                {
                    this.Color = element.Value;

                }

                else if (IsEqual(nName, "Visible"))
                {
                    // Only the exact text "1" reads as true; anything else, including "True",
                    // reads as false, which matches how the writer encodes Visible.
                    this.Visible = (element.Value == "1");

                }
                else if (IsEqual(nName, "DisplayValue"))
                {
                    this.DisplayValue = element.Value;
                }
            }
        }

        /// <summary>
        /// Serialize derived object properties to XML Element.
        /// </summary>
        /// <param name="node">XML Element to be written</param>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "Caption", this.Caption);
            WriteInteger(node, "TargetType", this.TargetType);
            WriteInteger(node, "LineStyle", this.LineStyle);

            WriteFloat(node, "Weight", this.Weight);
            WriteString(node, "Color", this.Color);
            WriteString(node, "Visible", Visible ? "1" : "0");

            WriteString(node, "Value", this.Value.ToString(CultureInfo.InvariantCulture));

            WriteString(node, "DisplayValue", this.DisplayValue);
        }

        #endregion

    }

    /// <summary>
    /// Holds the points, target lines and axis settings of one scatter plot.
    /// </summary>
    [JsonObjectAttribute]
    public class ScatterplotResult: ChartResultBase
    {
        private const Byte VER = 0;

        /// <summary>
        /// Scatter plot points.
        /// </summary>
        public ScatterplotData[] Data;

        /// <summary>
        /// X-Axis caption
        /// </summary>
        public string XCaption;

        /// <summary>
        /// Y-Axis caption
        /// </summary>
        public string YCaption;
        
        /// <summary>
        /// Collection of targets
        /// Target are shown as vertical/horizontal lines with a caption on the chart.
        /// </summary>
        public ScatterplotTarget[] Target;

        /// <summary>
        /// Max Value of Y Axis
        /// </summary>
        public Decimal? YMax;

        /// <summary>
        /// Min Value of Y Axis
        /// </summary>
        public Decimal? YMin;

        /// <summary>
        /// Max Value of X Axis
        /// </summary>
        public Decimal? XMax;

        /// <summary>
        /// Min value of X Axis.
        /// </summary>
        public Decimal? XMin;

        /// <summary>
        /// If labels hidden.
        /// </summary>
        public bool HideLabels;

        /// <summary>
        /// X Axis's number format
        /// </summary>
        public string XAxisFormat;
	
        /// <summary>
        /// X Axis Instance id
        /// </summary>
        public String XIID;

        /// <summary>
        /// Y Axis Instance Id
        /// </summary>
        public String YIID;

        /// <summary>
        /// Name of the series
        /// </summary>
        public String SeriesName;

        #region Serialization

        /// <summary>
        /// Load properties specific to derived object from XML element
        /// </summary>
        /// <param name="node">XML Element to be read</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (XElement element in node.Elements())
            {
                String nName = element.Name.ToString();
                // The collection element is named Datas and Targets in XML while the fields are
                // Data and Target; these names must match the writer's below.
                if (IsEqual(nName, "Datas"))
                {
                    List<ScatterplotData> items = new List<ScatterplotData>();

                    foreach (XElement xItem in element.Elements())
                    {
                        ScatterplotData point = new ScatterplotData();
                        point.FillFromXml(xItem.Element("root"));
                        items.Add(point);
                    }
                    this.Data = items.ToArray();
                }
                else if (IsEqual(nName, "YCaption"))
                {
                    this.YCaption = element.Value;
                }
                else if (IsEqual(nName, "XCaption"))
                {
                    this.XCaption = element.Value;
                }
                else if (IsEqual(nName, "Targets"))
                {
                    List<ScatterplotTarget> items = new List<ScatterplotTarget>();
                    foreach (XElement xTarget in element.Elements())
                    {
                        var target = new ScatterplotTarget();
                        target.FillFromXml(xTarget.Element("root"));
                        items.Add(target);
                    }
                    this.Target = items.ToArray();
                }
                else if (IsEqual(nName, "YMax"))
                {
                    // Axis bounds are written only when set, so a missing element leaves the
                    // nullable at null, meaning no fixed bound.
                    this.YMax = Convert.ToDecimal(element.Value, CultureInfo.InvariantCulture);
                }
                else if (IsEqual(nName, "YMin"))
                {
                    this.YMin = Convert.ToDecimal(element.Value, CultureInfo.InvariantCulture);
                }

                else if (IsEqual(nName, "XMax"))
                {
                    this.XMax = Convert.ToDecimal(element.Value, CultureInfo.InvariantCulture);

                }
                else if (IsEqual(nName, "XMin"))
                {
                    this.XMin = Convert.ToDecimal(element.Value, CultureInfo.InvariantCulture);
                }
                else if (IsEqual(nName, "HideLabels"))
                {
                    // HideLabels is written with bool.ToString, as "True" or "False", which
                    // Convert.ToBoolean accepts; it differs from the "1"/"0" form
                    // ScatterplotTarget uses for Visible.
                    this.HideLabels = Convert.ToBoolean(element.Value);
                }
                else if (IsEqual(nName, "XAxisFormat"))
                {
                    this.XAxisFormat = element.Value;
                }
                else if (IsEqual(nName, "XIID"))
                {
                    this.XIID = element.Value;
                }

                else if (IsEqual(nName, "YIID"))
                {
                    this.YIID = element.Value;
                }

                else if (IsEqual(nName, "SeriesName"))
                {
                    this.SeriesName = element.Value;

                }
            }
        }

        /// <summary>
        /// Serialize derived object properties to XML Element.
        /// </summary>
        /// <param name="node">XML Element to be written</param>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            if (this.Data != null)
            {
                XElement eRoot = new XElement("Datas");
                node.Add(eRoot);

                foreach (ScatterplotData point in this.Data)
                {
                    XElement eItem = new XElement("Data");
                    eItem.Add(point.ToXml().Root);
                    eRoot.Add(eItem);
                }
            }
            WriteString(node, "XCaption", this.XCaption);
            WriteString(node, "YCaption", this.YCaption);

            if (Target != null)
            {
                XElement eRoot = new XElement("Targets");
                node.Add(eRoot);
                foreach (ScatterplotTarget target in Target)
                {
                    XElement eTarget = new XElement("Target");
                    eTarget.Add(target.ToXml().Root);
                    eRoot.Add(eTarget);
                }
            }

            // Each bound is written only when it has a value, as invariant decimal text; an unset
            // bound writes no element.
            if (this.YMax.HasValue)
            {
                WriteString(node, "YMax", this.YMax.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (this.YMin.HasValue)
            {

                WriteString(node, "YMin", this.YMin.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (this.XMax.HasValue)
            {
                WriteString(node, "XMax", this.XMax.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (this.XMin.HasValue)
            {
                WriteString(node, "XMin", this.XMin.Value.ToString(CultureInfo.InvariantCulture));
            }

            WriteString(node, "HideLabels", this.HideLabels.ToString());
            WriteString(node, "XAxisFormat", this.XAxisFormat);
            WriteString(node, "XIID", this.XIID);
            WriteString(node, "YIID", this.YIID);
            WriteString(node, "SeriesName", this.SeriesName);
        }
        #endregion


    }
}
