/*
 * Links a workspace pivot to a board or a chart: ids of the board, the chart and the pivot, plus
 * flags saying whether the target is a board and whether it is personal. [JsonObject] without
 * opt-in lets Json.NET pick up the public fields. XML writes each id as a string and each flag as
 * "1" or "0", and reading treats only the exact text "1" as true. WorkSpacePivotInfo nests these
 * inside Relation wrappers.
 */
using Foresight.Data;
using Foresight.ServiceModel;
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;
using System.Xml.Linq;
using Newtonsoft.Json;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    /// <summary>
    /// 对象类型
    /// </summary>
    [JsonObject]
    public class WorkspacePivotRelation : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element but not read back.
        /// </summary>
        private const byte VER = 0;
        /// <summary>
        /// 看板GUID
        /// </summary>
        public string BoardIID;
        /// <summary>
        /// 图形GUID
        /// </summary>
        public string ChartIID;

        /// <summary>
        /// 数据透视GUID
        /// </summary>
        public string PivotIID;

        /// <summary>
        /// true: 看板
        /// </summary>
        public bool IsBoard;

        /// <summary>
        /// true:个人用户
        /// </summary>
        public bool Personal;

        #region 配置对象接口重写
        /// <summary>
        /// 重写反序列化方法
        /// </summary>
        /// <param name="node">指定对象所描述的节点</param>
        protected override void OnXmlDeserialize(XElement node)
        {
            // The base class handles the node before this class's own elements are read.
            base.OnXmlDeserialize(node);

            // Elements are matched by name; unmatched names, VER among them, are skipped.
            foreach (var x in node.Elements())
            {
                string name = x.Name.ToString();

                if (IsEqual(name, "BoardIID"))
                {
                    BoardIID = x.Value;
                }
                if (IsEqual(name, "ChartIID"))
                {
                    ChartIID = x.Value;
                }
                else if (IsEqual(name, "PivotIID"))
                {
                    PivotIID = x.Value;
                }
                else if (IsEqual(name, "IsBoard"))
                {
                    // Only the exact text "1" gives true; "true", "True" or an empty value all
                    // read as false.
                    IsBoard = (x.Value == "1");
                }
                else if (IsEqual(name, "Personal"))
                {
                    Personal = (x.Value == "1");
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
            WriteString(node, "BoardIID", BoardIID);
            WriteString(node, "ChartIID", ChartIID);
            WriteString(node, "PivotIID", PivotIID);
            // Flags are written as "1" or "0", the form the reader tests for.
            WriteString(node, "IsBoard", IsBoard?"1":"0");
            WriteString(node, "Personal", Personal?"1":"0");
        }
        #endregion
    }
}
