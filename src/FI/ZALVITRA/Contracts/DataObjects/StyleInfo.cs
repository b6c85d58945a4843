/*
 * Defines a style made of seven ZALVITRAColor values, an ID, a name, a description and a list of
 * StringKeyValue items, with XML read and write methods and JSON attributes. Each colour is saved
 * as one comma-separated "R,G,B,A" string produced by ZALVITRAColor.ToString. On load, that string
 * is rebuilt by the string constructor, which parses it with FillFromString. Items are written
 * through SerializeDTOArray and read back through DeserializeDTOArray. Colours missing from the
 * XML keep their field-initializer defaults.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects
{
     [JsonObject]
     public class StyleInfo : DataTransferObject2
     {
         /// <summary>
         /// Not written to JSON itself: Newtonsoft.Json writes the list as Items and, since Items
         /// has only a getter, fills this same list through it.
         /// </summary>
         List<StringKeyValue> _Items = new List<StringKeyValue>();

         /// <summary>
         /// 标题背景颜色
         /// </summary>
         [JsonProperty]
         public ZALVITRAColor WorkspaceTitleBackgroundColor = new ZALVITRAColor() {Red = 247, Green = 142, Blue = 30 };
         /// <summary>
         /// 标题文本颜色
         /// </summary>
         [JsonProperty]
         public ZALVITRAColor WorkspaceTitleForegroundColor = new ZALVITRAColor();
        /// <summary>
        /// 图表标题背景颜色
        /// </summary>
        [JsonProperty]
         public ZALVITRAColor ChartTitleBackgroundColor = new ZALVITRAColor() { Red = 247, Green = 142, Blue = 30 };
        /// <summary>
        /// 图形标题文本颜色
        /// </summary>
        [JsonProperty]
         public ZALVITRAColor ChartTitleForegroundColor = new ZALVITRAColor();
         /// <summary>
         /// chart边框
         /// </summary>
         [JsonProperty]
         public ZALVITRAColor ChartBorderColor = new ZALVITRAColor() { Red = 247, Green = 142, Blue = 30 };
         /// <summary>
         /// 模板颜色
         /// </summary>
         [JsonProperty]
         public ZALVITRAColor BoardBackgroundColor = new ZALVITRAColor() { Red = 27, Green = 65, Blue = 100 };
         /// <summary>
         /// 标题文本颜色
         /// </summary>
         [JsonProperty]
         public ZALVITRAColor BoardForegroundColor = new ZALVITRAColor();

         /// <summary>
         /// 描述
         /// </summary>
         [JsonProperty]
         public string Description { get; set; }

         /// <summary>
         /// Getter-only, so callers can change the contents of _Items but cannot swap the list
         /// itself.
         /// </summary>
         [JsonProperty]
         public List<StringKeyValue> Items
         {
             get
             {
                 return _Items;
             }
         }

        /// <summary>
        /// 编号，key
        /// </summary>
        [JsonProperty]
        public string ID
        {
             get;set;

        }
         /// <summary>
         /// 样式名称
         /// </summary>
         [JsonProperty]
         public string Name { get; set; }

         /// <summary>
         /// Children are matched by name in document order. Each colour element replaces its field
         /// with a new ZALVITRAColor whose unlisted channels start at 0 and alpha at 255.
         /// </summary>
         protected override void OnXmlDeserialize(XElement node)
         {
             base.OnXmlDeserialize(node);

             foreach (XElement child in node.Elements())
             {
                 string childName = child.Name.ToString();
                 if (IsEqual(childName, "Description")) Description = child.Value;
                 else if (IsEqual(childName, "ID")) ID = child.Value;
                 else if (IsEqual(childName, "Name")) Name = child.Value;
                 else if (IsEqual(childName, "WorkspaceTitleBackgroundColor")) WorkspaceTitleBackgroundColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "WorkspaceTitleForegroundColor")) WorkspaceTitleForegroundColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "ChartTitleBackgroundColor")) ChartTitleBackgroundColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "ChartBorderColor")) ChartBorderColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "BoardBackgroundColor")) BoardBackgroundColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "ChartTitleForegroundColor")) ChartTitleForegroundColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "BoardForegroundColor")) BoardForegroundColor = new ZALVITRAColor(child.Value);
                 else if (IsEqual(childName, "Items"))
                 {
                     // AddRange appends to the existing list instead of replacing it, so loading
                     // into a StyleInfo that already has items keeps them and adds the new ones
                     // after.
                     _Items.AddRange((StringKeyValue[])DeserializeDTOArray(child));
                 }
             }
         }

         /// <summary>
         /// Colours are written with ZALVITRAColor's own ToString, so for example the default chart
         /// border becomes "247,142,30,255", which the reader's string constructor parses back.
         /// </summary>
         protected override void OnXmlSerialize(XElement node)
         {
             base.OnXmlSerialize(node);

             node.WriteString("Description", Description);
             node.WriteString("ID", ID);
             node.WriteString("Name", Name);
             node.WriteString("WorkspaceTitleBackgroundColor", WorkspaceTitleBackgroundColor.ToString());
             node.WriteString("WorkspaceTitleForegroundColor", WorkspaceTitleForegroundColor.ToString());
             node.WriteString("ChartTitleBackgroundColor", ChartTitleBackgroundColor.ToString());
             node.WriteString("ChartBorderColor", ChartBorderColor.ToString());
             node.WriteString("BoardBackgroundColor", BoardBackgroundColor.ToString());
             node.WriteString("ChartTitleForegroundColor", ChartTitleForegroundColor.ToString());
             node.WriteString("BoardForegroundColor", BoardForegroundColor.ToString());
             // An empty list writes no Items element, and the reader then adds nothing, so an
             // empty list round-trips as empty.
             if (Items.Count > 0)
             {
                 var items = new XElement("Items");
                 node.Add(items);
                 SerializeDTOArray(items, Items.ToArray());
             }
         }
     }

     /// <summary>
     /// Holds four UInt16 channels: Alpha starts at 255 and the others at 0. Channels are not
     /// limited to 0-255, because FillFromString accepts any value that fits UInt16.
     /// </summary>
     [JsonObject]
     public class ZALVITRAColor:DataTransferObject2
     {
         public ZALVITRAColor() { }
         /// <summary>
         /// Parses through FillFromString, so a null, blank or partly invalid string leaves the
         /// affected channels at their defaults instead of throwing.
         /// </summary>
         public ZALVITRAColor(string s)
         {
             FillFromString(s);
         }
         public UInt16 Red, Green, Blue;
         public UInt16 Alpha = 255;
         /// <summary>
         /// Reads the same comma-separated text from a child named Color; without one, all channels
         /// keep their current values.
         /// </summary>
         protected override void OnXmlDeserialize(XElement node)
         {
             base.OnXmlDeserialize(node);

             foreach (XElement child in node.Elements())
             {
                 string childName = child.Name.ToString();
                 if (IsEqual(childName, "Color")) FillFromString(child.Value);
             }
         }

         protected override void OnXmlSerialize(XElement node)
         {
             base.OnXmlSerialize(node);
             node.WriteString("Color", ToString());
         }

         /// <summary>
         /// Splits on commas and assigns parts by position: Red, then Green, Blue, Alpha. The
         /// counter advances even for blank or unparsable parts, so "10,,30" sets Red to 10 and
         /// Blue to 30 and leaves Green unchanged. Parts past the fourth are ignored.
         /// UInt16.TryParse rejects negatives and numbers above 65535, and those parts are skipped
         /// too.
         /// </summary>
         public void FillFromString(string s)
         {

             if (string.IsNullOrWhiteSpace(s)) return;
             var arr = s.Split(',');
             var i = -1;
             foreach (var item in arr)
             {
                 i++;
                 if (string.IsNullOrWhiteSpace(item)) continue;
                 UInt16 v = 0;if (!UInt16.TryParse(item, out v)) continue;
                 switch (i)
                 {
                     case 0: Red = v;break;
                     case 1: Green = v;break;
                     case 2: Blue = v;break;
                     case 3: Alpha = v;break;
                 }
             }
         }

         /// <summary>
         /// Declared with new rather than override, so it runs only when called on a
         /// ZALVITRAColor-typed reference, as the calls in this file are. It always emits all four
         /// channels: Red 27, Green 65, Blue 100, Alpha 255 gives "27,65,100,255".
         /// </summary>
         public new string ToString()
         {
             return string.Format("{0},{1},{2},{3}", Red, Green, Blue,Alpha);
         }
     }
}
