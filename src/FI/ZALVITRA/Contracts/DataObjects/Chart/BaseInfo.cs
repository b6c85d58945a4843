/*
 * Carries the fields shared by the chart-side records (identity, category, grade, user, creation
 * time, level, creator and secret type) and maps them to and from child elements of one XML node.
 * Serializing writes a VER element and then one element per field after the base class output.
 * Deserializing walks every child once and takes whichever names it knows, ignoring the rest, so
 * derived classes can store their own elements in the same node and read them in a second pass.
 */
using System;
using System.Xml.Linq;

using Foresight.Data;
using Foresight.ServiceModel;
using Newtonsoft.Json;
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class BaseInfo : DataTransferObject2
    {
        /// <summary>
        /// Written as the VER element on every serialize; each derived class below writes its own
        /// VER as well, so one node can carry several.
        /// </summary>
        private const byte VER = 0;

        public string IID { get; set; }
        public string CategoryID { get; set; }
        public string CategoryName { get; set; }
        public string GradeName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// CreateTime keeps the text as received, while CreateTimeValue goes through the base
        /// DateTime helpers; they are separate elements and nothing here keeps them in step.
        /// </summary>
        public string CreateTime { get; set; }
        public DateTime CreateTimeValue { get; set; }
        public string Level { get; set; }
        public string Creater { get; set; }
        public bool IsMyCreate { get; set; }
        public int SecretType { get; set; }


        #region 序列化/反序列化

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            string eleName;

            // If a name repeats, the later element's value wins; unmatched names are skipped.
            foreach (XElement ele in node.Elements())
            {
                eleName = ele.Name.ToString();
                if (IsEqual(eleName, "IID"))
                {
                    this.IID = ele.Value;
                }
                else if (IsEqual(eleName, "CategoryID"))
                {
                    this.CategoryID = ele.Value;
                }
                else if (IsEqual(eleName, "CategoryName"))
                {
                    this.CategoryName = ele.Value;
                }
                else if (IsEqual(eleName, "GradeName"))
                {
                    this.GradeName = ele.Value;
                }
                else if (IsEqual(eleName, "UserName"))
                {
                    this.UserName = ele.Value;
                }
                else if (IsEqual(eleName, "CreateTime"))
                {
                    this.CreateTime = ele.Value;
                }
                else if (IsEqual(eleName, "CreateTimeValue"))
                {
                    this.CreateTimeValue = DataTransferObject2.ReadDateTime(ele);
                }
                else if (IsEqual(eleName, "Level"))
                {
                    this.Level = ele.Value;
                }
                else if (IsEqual(eleName, "Creator"))
                {
                    // The element is spelled Creator while the property is Creater, so an element
                    // named Creater is not read here.
                    this.Creater = ele.Value;
                }

                else if (IsEqual(eleName, "SecretType"))
                {
                    // Convert.ToInt32 throws on empty or non-numeric text, which aborts the whole
                    // fill.
                    this.SecretType = Convert.ToInt32(ele.Value);
                }

                else if (IsEqual(eleName, "IsMyCreate"))
                {
                    // Only the exact text 1 gives true; 0, true or an empty value all read as
                    // false, matching the 1/0 written below.
                    this.IsMyCreate = (ele.Value == "1");
                }
            }

        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());

            WriteString(node, "IID", this.IID);
            WriteString(node, "CategoryID", this.CategoryID);
            WriteString(node, "CategoryName", this.CategoryName);
            WriteString(node, "GradeName", this.GradeName);
            WriteString(node, "UserName", this.UserName);
            WriteString(node, "CreateTime", this.CreateTime);
            WriteDateTime(node, "CreateTimeValue", this.CreateTimeValue);
            WriteString(node, "Level", this.Level);
            WriteString(node, "Creator", this.Creater);
            WriteInteger(node, "SecretType", this.SecretType);
            WriteString(node, "IsMyCreate", this.IsMyCreate ? "1" : "0");
        }

        #endregion
    }
}
