/*
 * Pairs an IID string with a URL string and reads and writes both as XML child elements named
 * after the fields, plus a VER value the reader ignores.
 */
using System;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class GeneratorUrl : DataTransferObject2
    {
        const byte VER = 0;

        /// <summary>
        /// These are public fields rather than properties; with JsonObject and no opt-in
        /// attributes, Json.NET includes public fields by default.
        /// </summary>
        public string IID;

        public string URL;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);


            foreach (XElement child in node.Elements())
            {
                String childName = child.Name.ToString();
                if (IsEqual(childName, "IID"))
                    IID = child.Value;
                else if (IsEqual(childName, "URL"))
                    URL = child.Value;
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);


            node.WriteString("VER", VER.ToString());
            node.WriteString("IID", IID);
            node.WriteString("URL", URL);
        }

    }
}
