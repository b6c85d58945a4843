/*
 * Holds a gauge chart's display data and round-trips it through XML on top of the chart base
 * fields. OnXmlSerialize writes the base fields first, then a VER element and one element per
 * field. OnXmlDeserialize lets the base read first, then walks the child elements and fills
 * whichever field each name matches. GaugeColor and Value travel as XML text inside a string
 * element and are reparsed on read, while SegmentValue and Labels are nested elements, so each
 * reader branch must match the shape its writer produces.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// Defines a Gauge
    /// </summary>
    [JsonObjectAttribute]
    public class GaugeResult : ChartResultBase
    {
        /// <summary>
        /// Written out as the VER element; no branch in OnXmlDeserialize matches that name, so
        /// reading skips it.
        /// </summary>
        private const Byte VER = 0;

        /// <summary>
        /// Units of Measure
        /// </summary>
        public String MeasuringUnit;

        /// <summary>
        /// Format Mask for Display
        /// </summary>
        public String GaugeFormat;

        /// <summary>
        /// Gauge Color
        /// </summary>
        public ZALVITRAColor GaugeColor;

        /// <summary>
        /// DefaultY
        /// </summary>
        public String DefaultY;

        /// <summary>
        /// Value
        /// </summary>
        public DisplayData Value;

        /// <summary>
        /// MaxValue
        /// </summary>
        public decimal MaxValue;

        /// <summary>
        /// MinValue
        /// </summary>
        public decimal MinValue;

        /// <summary>
        /// SegmentValue
        /// </summary>
        public decimal[] SegmentValue;

        /// <summary>
        /// Formatted values for the labels next to the segments.
        /// </summary>
        public DisplayData[] Labels;

        /// <summary>
        /// Label of the Gauge.
        /// </summary>
        public String UnitLabel;

        #region Serialization

        /// <summary>
        /// Load properties specific to derived object from XML element
        /// </summary>
        /// <param name="node">XML Element to be read</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            // Element order does not matter: any name with no branch, VER included, is ignored,
            // and a repeated name replaces the earlier value.
            foreach (XElement element in node.Elements())
            {
                String nName = element.Name.ToString();
                if (IsEqual(nName, "MeasuringUnit"))
                {
                    this.MeasuringUnit = element.Value;
                }
                else if (IsEqual(nName, "GaugeFormat"))
                {
                    this.GaugeFormat = element.Value;
                }
                else if (IsEqual(nName, "GaugeColor"))
                {
                    ZALVITRAColor gauge = new ZALVITRAColor();
                    // GaugeColor arrives as the text of an XML document written by OnXmlSerialize,
                    // so the value is parsed into an element before the color fills itself from
                    // it.
                    gauge.FillFromXml(XElement.Parse(element.Value));

                    this.GaugeColor = gauge;
                }
                else if (IsEqual(nName, "DefaultY"))
                {
                    this.DefaultY = element.Value;
                }
                else if (IsEqual(nName, "Value"))
                {
                    var val = new DisplayData();
                    val.FillFromXml(XElement.Parse(element.Value));

                    this.Value = val;
                }

                else if (IsEqual(nName, "MaxValue"))
                {
                    // Parsed and written under the invariant culture, so both sides read one
                    // decimal separator whatever their own culture.
                    this.MaxValue = Decimal.Parse(element.Value, CultureInfo.InvariantCulture);
                }

                else if (IsEqual(nName, "MinValue"))
                {
                    // Text that is not a decimal, or an empty element, makes Decimal.Parse throw
                    // and ends the whole read.
                    this.MinValue = Decimal.Parse(element.Value, CultureInfo.InvariantCulture);
                }

                else if (IsEqual(nName, "SegmentValue"))
                {
                    List<Decimal> segments = new List<Decimal>();

                    // Every child is read as one segment whatever its name, in document order; the
                    // writer names them Segment. For example, segments 10 and 20.5 come back as
                    // [10, 20.5], and an empty SegmentValue element gives an empty array rather
                    // than null.
                    foreach (var seg in element.Elements())
                    {
                        segments.Add(Decimal.Parse(seg.Value, CultureInfo.InvariantCulture));
                    }

                    this.SegmentValue = segments.ToArray();
                }

                else if (IsEqual(nName, "Labels"))
                {
                    List<DisplayData> labels = new List<DisplayData>();
                    foreach (var xLabel in element.Elements())
                    {
                        DisplayData label = new DisplayData();
                        // Each Label wrapper holds the label's own document root, which the reader
                        // expects to be named root.
                        label.FillFromXml(xLabel.Element("root"));
                        labels.Add(label);
                    }
                    this.Labels = labels.ToArray();
                }
                else if (IsEqual(nName, "UnitLabel"))
                {
                    this.UnitLabel = element.Value;
                }



            }
        }

        /// <summary>
        /// Serialize derived object properties to XML Element.
        /// </summary>
        /// <param name="node">XML Element to be written</param>
        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);

            WriteString(node, "VER", VER.ToString());
            WriteString(node, "MeasuringUnit", this.MeasuringUnit);
            WriteString(node, "GaugeFormat", this.GaugeFormat);

            // GaugeColor and Value are written only when set, so an unset one stays null on the
            // reading side after a round trip.
            if (this.GaugeColor != null)
            {
                WriteString(node, "GaugeColor", this.GaugeColor.ToXml().ToString());
            }


            WriteString(node, "DefaultY", this.DefaultY);

            if (this.Value != null)
            {
                WriteString(node, "Value", this.Value.ToXml().ToString());
            }

            // MaxValue and MinValue are always written, so a value of 0 is sent as 0 and read back
            // as 0 instead of being left out.
            WriteString(node, "MaxValue", this.MaxValue.ToString(CultureInfo.InvariantCulture));
            WriteString(node, "MinValue", this.MinValue.ToString(CultureInfo.InvariantCulture));

            // A null SegmentValue writes no element and stays null when read; an empty array
            // writes an empty SegmentValue element.
            if (this.SegmentValue != null)
            {
                XElement eRoot = new XElement("SegmentValue");
                node.Add(eRoot);
                foreach (Decimal dec in this.SegmentValue)
                {
                    WriteString(eRoot, "Segment", dec.ToString(CultureInfo.InvariantCulture));
                }
            }

            if (this.Labels != null)
            {
                XElement eLabels = new XElement("Labels");
                node.Add(eLabels);
                foreach (DisplayData label in this.Labels)
                {
                    XElement eLabel = new XElement("Label");
                    // The label document's root element is nested as a real child, unlike
                    // GaugeColor and Value, which travel as escaped text.
                    eLabel.Add(label.ToXml().Root);
                    eLabels.Add(eLabel);
                }
            }

            WriteString(node, "UnitLabel", this.UnitLabel);
        }
        #endregion
    }
}
