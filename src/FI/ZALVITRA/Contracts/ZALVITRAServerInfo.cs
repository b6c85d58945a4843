/*
 * Holds server settings as an ordered list of string key and value pairs and moves them as XML in
 * the form params, then param, then key and value. Reads go through GetAdditionalParam or the
 * indexer, and callers change the set by editing the list that AdditionalParams returns.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts
{
    public class ZALVITRAServerInfo : DataTransferObject2
    {
        private const byte VER = 0;

        public List<StringKeyValue> AdditionalParams
        {
            get
            {
                // Returns the live list, not a copy, so edits made through it are what
                // OnXmlSerialize writes.
                return _Params; 
            }
        }

        /// <summary>
        /// Returns the value of the first pair whose key matches, so an earlier duplicate hides
        /// later ones. A missing key gives string.Empty, the same as a key stored with an empty
        /// value.
        /// </summary>
        public string GetAdditionalParam(string key)
        {
            foreach (StringKeyValue p in _Params)
            {
                if (DataTransferObject2.IsEqual(p.Key, key))
                {
                    return p.Value;
                }
            }

            return string.Empty;
        }
        
        /// <summary>
        /// A read-only shortcut for GetAdditionalParam, so a missing key also gives string.Empty
        /// here.
        /// </summary>
        public string this[string key]
        {
            get
            {
                return GetAdditionalParam(key); 
            }
        }  
        
        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);

            foreach (XElement childNode in node.Elements())
            {
                if (DataTransferObject2.IsEqual(childNode.Name.ToString(), "params"))
                {
                    foreach (XElement p in childNode.Elements("param"))
                    {
                        // If a param has no key or value child, Element returns null and .Value
                        // throws NullReferenceException.
                        string key = p.Element("key").Value;
                        string value = p.Element("value").Value;

                        // Pairs are appended to the existing list, so reading into an object that
                        // already holds params adds to them.
                        _Params.Add(new StringKeyValue()
                        {
                            Key = key,
                            Value = value
                        });
                    }
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);

            WriteString(node, "VER", VER.ToString());

            // The params element is written even when the list is empty.
            XElement paramsNode = new XElement("params");
            node.Add(paramsNode);
            foreach (StringKeyValue p in _Params)
            {
                XElement pNode = new XElement("param");
                paramsNode.Add(pNode);
                WriteString(pNode, "key", p.Key);
                WriteString(pNode, "value", p.Value);
            }
        }

        private List<StringKeyValue> _Params = new List<StringKeyValue>();
    }
}
