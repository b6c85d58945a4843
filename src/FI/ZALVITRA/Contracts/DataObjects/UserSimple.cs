/*
 * Carries one user's identifiers and names, plus a selection flag, between services as JSON or
 * XML. UserGroupSimple nests an array of these in its "Users" element. Reading walks the child
 * elements and fills the property whose name matches, skipping the rest, so order does not matter.
 * Writing emits one element per property in a fixed order, with the flag as "1" or "0".
 */
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class UserSimple : DataTransferObject2
    {
        [JsonProperty]
        public string IID
        {
            get;
            set;
        }

        [JsonProperty]
        public bool IsSelected
        {
            get;
            set;
        }

        [JsonProperty]
        public string UserID
        {
            get;
            set;
        }

        [JsonProperty]
        public string UserName
        {
            get;
            set;
        }

        [JsonProperty]
        public string DisplayName
        {
            get;
            set;
        }

        [JsonProperty]
        public string PrincipalName
        {
            get;
            set;
        }

        [JsonProperty]
        public string FirstName
        {
            get;
            set;
        }

        [JsonProperty]
        public string LastName
        {
            get;
            set;
        }

        [JsonProperty]
        public string DistinguishedName
        {
            get;
            set;
        }

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            // When an element name repeats, the last occurrence wins, because each match
            // overwrites the property.
            foreach (XElement childNode in node.Elements())
            {
                string elementName = childNode.Name.ToString();
                if (IsEqual(elementName, "IID"))
                {
                    this.IID = childNode.Value;
                }
                else if (IsEqual(elementName, "IsSelected"))
                {
                    // Only the exact text "1" is read as true, so any other text, including
                    // "True", gives false.
                    this.IsSelected = childNode.Value == "1";
                }
                else if (IsEqual(elementName, "UserID"))
                {
                    this.UserID = childNode.Value;
                }
                else if (IsEqual(elementName, "UserName"))
                {
                    this.UserName = childNode.Value;
                }
                else if (IsEqual(elementName, "DisplayName"))
                {
                    this.DisplayName = childNode.Value;
                }
                else if (IsEqual(elementName, "PrincipalName"))
                {
                    this.PrincipalName = childNode.Value;
                }
                else if (IsEqual(elementName, "FirstName"))
                {
                    this.FirstName = childNode.Value;
                }
                else if (IsEqual(elementName, "LastName"))
                {
                    this.LastName = childNode.Value;
                }
                else if (IsEqual(elementName, "DistinguishedName"))
                {
                    this.DistinguishedName = childNode.Value;
                }
            }
        }

        /// <summary>
        /// Uses the same element names the reader matches, so the two methods must change together.
        /// Renaming one side drops that field on read without error, because unmatched elements are
        /// skipped.
        /// </summary>
        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "IID", this.IID);
            // Follows the same "1"/"0" convention UserGroupSimple uses for its own IsSelected
            // flag.
            WriteString(node, "IsSelected", this.IsSelected ? "1" : "0");
            WriteString(node, "UserID", this.UserID);
            WriteString(node, "UserName", this.UserName);
            WriteString(node, "DisplayName", this.DisplayName);
            WriteString(node, "PrincipalName", this.PrincipalName);
            WriteString(node, "FirstName", this.FirstName);
            WriteString(node, "LastName", this.LastName);
            WriteString(node, "DistinguishedName", this.DistinguishedName);
        }
    }
}
