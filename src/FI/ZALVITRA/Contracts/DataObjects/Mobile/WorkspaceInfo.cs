/*
 * Holds a workspace record for the mobile contracts and maps it to XML child elements, independent
 * of the chart-side classes. The creation time travels as its Ticks count in decimal text and is
 * rebuilt from that count on reading. Element names are its own, for example Creater here against
 * Creator in BaseInfo.
 */
using System;
using System.Xml.Linq;

using Foresight.ServiceModel;

namespace FI.ZALVITRA.Contracts.DataObjects.Mobile
{
    public  class WorkspaceInfo:DataTransferObject2
    {
        public string IID { get; set; }
        public string WSPName { get; set; }
        public string Description { get; set; }
        public string Creater { get; set; }
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Falls back to the creation time when Description is null, empty or whitespace; that text
        /// uses the current culture's default DateTime format.
        /// </summary>
        public string DisplayDescription
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.Description))
                {
                    return this.Description;
                }
                else
                {
                    // A DateTime rebuilt from ticks has Kind Unspecified, which ToLocalTime treats
                    // as UTC, so the shown time is shifted from UTC to local.
                    return this.CreateTime.ToLocalTime().ToString();
                }
            }
        }

        #region 序列化/反序列化

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement ele in node.Elements())
            {
                string eleName = ele.Name.ToString();

                if (IsEqual(eleName, "IID"))
                {
                    this.IID = ele.Value;
                }
                else if (IsEqual(eleName, "WSPName"))
                {
                    this.WSPName = ele.Value;
                }
                else if (IsEqual(eleName, "Creater"))
                {
                    this.Creater = ele.Value;
                }
                else if (IsEqual(eleName, "CreateTime"))
                {
                    // long.Parse throws on empty or non-numeric text, and the ticks encoding does
                    // not keep the original Kind.
                    this.CreateTime = new DateTime(long.Parse(ele.Value));
                }
                else if (IsEqual(eleName, "Description"))
                {
                    this.Description = ele.Value;
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", this.IID);
            WriteString(node, "WSPName", this.WSPName);
            WriteString(node, "Creater", this.Creater);
            WriteString(node, "CreateTime", this.CreateTime.Ticks.ToString());
            WriteString(node, "Description", this.Description);
        }

        #endregion

    }
}
