/*
 * Stores a container's height, left, top, width and z-index plus three visibility flags, and reads
 * and writes them as XML child elements, with JSON driven by the JsonProperty attributes. Integers
 * go through WriteInteger on save and Convert.ToInt32 on load, flags are written as "1" or "0",
 * and a VER value is written that the reader skips.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    /// <summary>
    /// Visibility and BorderVisibility start as true, so XML without those elements leaves them
    /// true, while PivotVisibility starts false.
    /// </summary>
    public class ChartContainerPonseralData : DataTransferObject2
    {
        //本类的版本
        const byte VER = 0;

        /// <summary>
        /// 高度[1~]
        /// </summary>
        [JsonProperty]
        public int ContainerHeight { get; set; }

        /// <summary>
        /// 左[0~]
        /// </summary>
        [JsonProperty]
        public int ContainerLeft { get; set; }

        /// <summary>
        /// 顶部[0~]
        /// </summary>
        [JsonProperty]
        public int ContainerTop { get; set; }

        /// <summary>
        /// 宽度[1~]
        /// </summary>
        [JsonProperty]
        public int ContainerWidth { get; set; }

        /// <summary>
        /// Z轴[0~]
        /// </summary>
        [JsonProperty]
        public int ContainerZIndex { get; set; }

        /// <summary>
        /// 看得见Chart
        /// </summary>
        [JsonProperty]
        public Boolean Visibility { get; set; } = true;

        /// <summary>
        /// 是否Chart的边界
        /// </summary>
        [JsonProperty]
        public Boolean BorderVisibility { get; set; } = true;

        /// <summary>
        /// 是否显示Pivot
        /// </summary>
        [JsonProperty]
        public Boolean PivotVisibility { get; set; }

        /// <summary>
        /// Children are matched by name; unknown ones, VER included, are ignored, and a repeated
        /// element lets the last one win. Values are assigned without checking the ranges in the
        /// property comments, so a height of 0 or a negative left is kept.
        /// </summary>
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                // Convert.ToInt32 throws FormatException for empty or non-numeric text, which
                // stops the load partway with earlier properties already set.
                if (IsEqual(name, "ContainerHeight"))
                    this.ContainerHeight = Convert.ToInt32(element.Value);
                else if (IsEqual(name, "ContainerLeft"))
                    this.ContainerLeft = Convert.ToInt32(element.Value);
                else if (IsEqual(name, "ContainerTop"))
                    this.ContainerTop = Convert.ToInt32(element.Value);
                else if (IsEqual(name, "ContainerWidth"))
                    this.ContainerWidth = Convert.ToInt32(element.Value);
                else if (IsEqual(name, "ContainerZIndex"))
                    this.ContainerZIndex = Convert.ToInt32(element.Value);
                else if (IsEqual(name, "Visibility"))
                    this.Visibility = element.Value == "1";
                else if (IsEqual(name, "BorderVisibility"))
                    this.BorderVisibility = element.Value == "1";
                else if (IsEqual(name, "PivotVisibility"))
                    this.PivotVisibility = element.Value == "1";
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            node.WriteString("VER", VER.ToString());
            node.WriteInteger("ContainerHeight", this.ContainerHeight);
            node.WriteInteger("ContainerLeft", this.ContainerLeft);
            node.WriteInteger("ContainerTop", this.ContainerTop);
            node.WriteInteger("ContainerWidth", this.ContainerWidth);
            node.WriteInteger("ContainerZIndex", this.ContainerZIndex);

            // The reader treats only the exact text "1" as true, so this encoding and the reader's
            // check must change together.
            node.WriteString("Visibility", (this.Visibility) ? "1" : "0");
            node.WriteString("BorderVisibility", (this.BorderVisibility) ? "1" : "0");
            node.WriteString("PivotVisibility", (this.PivotVisibility) ? "1" : "0");
        }
    }
}
