/*
 * Holds one language's caption for a workspace pivot: the caption, its own id, a language code and
 * the id of the workspace pivot it belongs to. All four members map to data-table columns and take
 * part in opt-in JSON, and the XML overrides write and read one string element each.
 * WorkSpacePivotInfo keeps a list of these as XML text and rebuilds each one with XElement.Parse
 * and FillFromXml.
 */
using Foresight.Data;
using Foresight.ServiceModel;
using System.Xml.Linq;
using Newtonsoft.Json;


namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 工作空间WSP数据透视表中业务组件的多语种
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class WorkspacePivotLanguage : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element but not read back.
        /// </summary>
        private const byte VER = 0;
        /// <summary>
        /// 数据透视中业务组件的代码
        /// </summary>
        [FIDatatableColumnMapping("WorkspacePivotCaption")]
        [JsonProperty]
        public string WorkspacePivotCaption { get; set; } 

        /// <summary>
        /// 标识 GUID
        /// </summary>
        [FIDatatableColumnMapping("IID")]
        [JsonProperty]
        public string IID { get; set; } 

        /// <summary>
        /// 语种代码
        /// </summary>
        [FIDatatableColumnMapping("LanguageCode")]
        [JsonProperty]
        public string LanguageCode { get; set; } 

        /// <summary>
        /// 工作空间WSP数据透视表ID
        /// </summary>
        [FIDatatableColumnMapping("WorkspacePivotIID")]
        [JsonProperty]
        public string WorkspacePivotIID { get; set; } 

        #region 配置对象接口重写
        /// <summary>
        /// 重写反序列化方法
        /// </summary>
        /// <param name="node">指定对象所描述的节点</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            // The base class handles the node before this class's own elements are read.
            base.OnXmlDeserialize(node);
            // Elements are matched by name and every value is taken as a plain string, so no
            // element can cause a parse error here; unmatched names are skipped.
            foreach (var x in node.Elements())
            {    
                var name = x.Name.ToString();
                if (IsEqual(name, "WorkspacePivotCaption"))
                {
                    this.WorkspacePivotCaption = x.Value;
                }
                else if (IsEqual(name, "IID"))
                {
                    this.IID = x.Value;
                }
                else if (IsEqual(name, "LanguageCode"))
                {
                    this.LanguageCode = x.Value;
                }
                else if (IsEqual(name, "WorkspacePivotIID"))
                {
                    this.WorkspacePivotIID = x.Value;
                }
            }
        }

        /// <summary>
        /// 重写序列化方法
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            // 注意：
            // XElement：对节点的映射
            // XAttribute：对节点属性的映射
            // 二者都是属于对元素、节点等等的抽象，不过XAttribute只是作为节点的属性出现。
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            // Element order here need not match the reader, which looks each member up by name.
            WriteString(node, "WorkspacePivotCaption", this.WorkspacePivotCaption);
            WriteString(node, "IID", this.IID);
            WriteString(node, "LanguageCode", this.LanguageCode);
            WriteString(node, "WorkspacePivotIID", this.WorkspacePivotIID);
        }

        #endregion
    }
}
