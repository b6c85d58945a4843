/*
 * A workspace record with names, creator, sharing level, security type, per-user flags and nested
 * personal pin-board data. It is serialized to XML by hand and to JSON through Json.NET, which
 * with a bare JsonObject includes public properties unless they are marked JsonIgnore. CreateTime
 * carries JsonIgnore, so it appears only in the XML form. PersonalData is not nested as child
 * elements: its own XML is stored as escaped text inside a PersonalData element and parsed back
 * from that text.
 */
using System;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    /// <summary>
    /// Workspace 工作空间
    /// </summary>
    [JsonObject]
    public class WorkSpace : Foresight.ServiceModel.DataTransferObject2
    {

        /// <summary>
        /// ID
        /// </summary>
        [JsonProperty]
        public string IID { get; set; }
        /// <summary>
        ///  共享级别
        /// </summary>
        [JsonProperty]
        public int Level { get; set; }
        /// <summary>
        /// 工作区描述
        /// </summary>
        [JsonProperty]
        public string WSPDescription { get; set; }
        /// <summary>
        /// 工作区名称
        /// </summary>
        [JsonProperty]
        public string WSPName { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string Creater { get; set; }
        /// <summary>
        /// 创建人名称 替换UserNo
        /// </summary>
        public string CreaterName { get; set; }
        /// <summary>
        /// 是否是我创建的
        /// </summary>
        public bool IsMyCreate { get; set; }
        /// <summary>
        /// 是否是我收藏的
        /// </summary>
        public bool IsFavorite { get; set; }
        /// <summary>
        /// 安全类型
        /// </summary>
        public int SecretType { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [JsonIgnore]
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 个人数据
        /// </summary>
        [JsonProperty]
        public WorkSpacePinBoards PersonalData { get; set; }

        /// <summary>
        /// Matches elements by name: Level and SecretType use Convert.ToInt32, and the flags are
        /// true only for "1". CreateTime is read with DateTime.Parse under the current culture, so
        /// it must match the text that WriteDateTime produced.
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
                    this.Level = Convert.ToInt32(n.Value);
                else if (IsEqual(name, "WSPDescription"))
                    this.WSPDescription = n.Value;
                else if (IsEqual(name, "WSPName"))
                    this.WSPName = n.Value;
                else if (IsEqual(name, "Creator"))
                    this.Creater = n.Value;
                else if (IsEqual(name, "CreaterName"))
                    this.CreaterName = n.Value;
                else if (IsEqual(name, "SecretType"))
                    this.SecretType = Convert.ToInt32(n.Value);
                else if (IsEqual(name, "PersonalData"))
                {
                    var pdata = new WorkSpacePinBoards();
                    // n.Value is the unescaped XML text written by OnXmlSerialize. XElement.Parse
                    // turns it back into an element and throws XmlException if the text is not
                    // well-formed.
                    pdata.FillFromXml( XElement.Parse(n.Value));
                    this.PersonalData = pdata;
                }
                else if (IsEqual(name, "IsMyCreate"))
                    this.IsMyCreate = n.Value == "1";
                else if (IsEqual(name, "IsFavorite"))
                    this.IsFavorite = n.Value == "1";
                else if (IsEqual(name, "CreateTime"))
                    this.CreateTime = DateTime.Parse(n.Value);
               
            }
        }

        /// <summary>
        /// Writes each property in a fixed order, and PersonalData is the only value skipped when
        /// null.
        /// </summary>
        protected override void OnXmlSerialize(System.Xml.Linq.XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", this.IID);
            WriteInteger(node, "Level", this.Level);
            WriteString(node, "WSPDescription", this.WSPDescription);
            WriteString(node, "WSPName", this.WSPName);
            // The Creater property is written under the element name Creator, and the reader
            // matches Creator too, so the spelling must change on both sides together.
            WriteString(node, "Creator", this.Creater);
            WriteString(node, "CreaterName", this.CreaterName);
            WriteInteger(node, "SecretType", this.SecretType);
            if (this.PersonalData != null)
            {
                // The pin-board XML is stored as a string, so it is escaped inside this element
                // rather than added as child nodes.
                WriteString(node, "PersonalData", this.PersonalData.ToXml().ToString());
            }
            WriteString(node, "IsMyCreate", IsMyCreate?"1":"0");
            WriteString(node, "IsFavorite", IsFavorite ? "1" : "0");
            // WriteDateTime decides the text format, and the reader parses it with DateTime.Parse,
            // so the two must agree on a form the current culture can read.
            WriteDateTime(node, "CreateTime", CreateTime);      
        }
    }

}
