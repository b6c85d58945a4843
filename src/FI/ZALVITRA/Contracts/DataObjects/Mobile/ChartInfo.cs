/*
 * ChartInfo and BoardInfo are summary records that each carry an IID, a sharing level, a name,
 * creator, description, creation time and a privacy flag. Each converts itself to and from XML by
 * overriding OnXmlSerialize and OnXmlDeserialize. Both read child elements by name, so order is
 * free and unknown elements are ignored. Times are written as tick counts and flags as "1" or "0".
 * Unlike the report objects, neither class writes a VER element.
 */
using System;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Mobile
{
    /// <summary>
    /// Workspace 工作空间
    /// </summary>
    public class ChartInfo : Foresight.ServiceModel.DataTransferObject2
    {

        /// <summary>
        /// ID
        /// </summary>
        public string IID { get; set; }
        /// <summary>
        ///  共享级别
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 分析图名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 分析图类型
        /// </summary>
        public string ChartType { get; set; }

        /// <summary>
        /// 分析图描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }
       

        /// <summary>
        /// 是否私有
        /// </summary>
        public bool IsPrivate { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// Level uses int.Parse and throws on non-numeric text, and IsPrivate is true only for "1".
        /// CreateTime is rebuilt from its tick count, so its DateTimeKind comes back as Unspecified
        /// even when a UTC or local time was saved.
        /// </summary>
        protected override void OnXmlDeserialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement n in node.Elements())
            {
                string name = n.Name.ToString();
                if (IsEqual(name, "IID"))
                    this.IID = n.Value;
                else if (IsEqual(name, "Level"))
                    this.Level = int.Parse(n.Value);
                else if (IsEqual(name, "Name"))
                    this.Name = n.Value;
                else if (IsEqual(name, "ChartType"))
                    this.ChartType = n.Value;
                else if (IsEqual(name, "Creater"))
                    this.Creater = n.Value;
               
                else if (IsEqual(name, "IsPrivate"))
                    this.IsPrivate = n.Value == "1";
                else if (IsEqual(name, "CreateTime"))
                    this.CreateTime = new DateTime(Int64.Parse(n.Value));
                else if (IsEqual(name, "Description"))
                    this.Description = n.Value;
            }
        }

        /// <summary>
        /// Writes every property, null strings included, with CreateTime as its Ticks value. For
        /// example, DateTime.MinValue becomes "0" and reads back as the same instant.
        /// </summary>
        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", this.IID);
            WriteInteger(node, "Level", this.Level);
            WriteString(node, "Name", this.Name);
            WriteString(node, "ChartType", this.ChartType);
            WriteString(node, "Creater", this.Creater);
            WriteString(node, "IsPrivate", this.IsPrivate ? "1" : "0");
            WriteString(node, "CreateTime", this.CreateTime.Ticks.ToString());
            WriteString(node, "Description", this.Description);
        }
    }

    /// <summary>
    /// Has the same layout as ChartInfo, with BoardName in place of Name, IsPersonal in place of
    /// IsPrivate, and no ChartType.
    /// </summary>
    public class BoardInfo : Foresight.ServiceModel.DataTransferObject2
    {

        /// <summary>
        /// ID
        /// </summary>
        public string IID { get; set; }
        /// <summary>
        ///  共享级别
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 小工具名称
        /// </summary>
        public string BoardName { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }

        /// <summary>
        /// 小工具描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 是否私有
        /// </summary>
        public bool IsPersonal { get; set; }

       
        /// <summary>
        /// Mirrors ChartInfo's reader: IsPersonal is true only for "1", and CreateTime is rebuilt
        /// from ticks without its DateTimeKind.
        /// </summary>
        protected override void OnXmlDeserialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlDeserialize(node);
            foreach (XElement n in node.Elements())
            {
                string name = n.Name.ToString();
                if (IsEqual(name, "IID"))
                    this.IID = n.Value;
                else if (IsEqual(name, "Level"))
                    this.Level = int.Parse(n.Value);
                else if (IsEqual(name, "BoardName"))
                    this.BoardName = n.Value;
                else if (IsEqual(name, "Creater"))
                    this.Creater = n.Value;
                else if (IsEqual(name, "CreateTime"))
                    this.CreateTime = new DateTime(Int64.Parse(n.Value));
                else if (IsEqual(name, "IsPersonal"))
                    this.IsPersonal = n.Value == "1";
                else if (IsEqual(name, "Description"))
                    this.Description = n.Value;
            }
        }

        /// <summary>
        /// The element names written here, such as BoardName and IsPersonal, must match what
        /// IsEqual accepts in the reader's branches, or the value is dropped on load.
        /// </summary>
        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", this.IID);
            WriteInteger(node, "Level", this.Level);
            WriteString(node, "BoardName", this.BoardName);
            WriteString(node, "Creater", this.Creater);
            // Ticks keep full precision, so a round trip returns the same instant to the tick.
            WriteString(node, "CreateTime", this.CreateTime.Ticks.ToString());
            WriteString(node, "IsPersonal", this.IsPersonal ? "1" : "0");
            WriteString(node, "Description", this.Description);
        }

      
    }
}
