/*
 * Describes one chart filter selector: its caption, source column, selectable items, chosen values
 * and display options. It converts this to and from XML through the DataTransferObject2 hooks.
 * Serialization writes the base content, a VER marker, then the fields, nesting each item list as
 * PivotItem wrappers around each item's own XML and each string array as one child per entry.
 * Deserialization walks the children and fills each field whose element name matches. Booleans use
 * two encodings: AllowMultiSelect, IsMulting, UseDataSource and ShowAll as "1"/"0", and Visible
 * and IsHierarchy as Boolean.ToString text.
 */
using FI.ZALVITRA.Contracts.DataObjects.Enumeration;
using Foresight.ServiceModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    [JsonObject]
    public class Pivot : DataTransferObject2
    {
        /// <summary>
        /// Version marker written under VER; the reader below has no VER branch, so it does not
        /// steer parsing here.
        /// </summary>
        const byte VER = 3;
        /// <summary>
        /// 内部ID
        /// </summary>
        public string IID { get; set; }
        /// <summary>
        /// 表头
        /// </summary>
        public string Caption;
        /// <summary>
        /// 列名
        /// </summary>
        public string Column;
        /// <summary>
        /// 枚举选择器项目集合
        /// </summary>
        public PivotItem[] PivotItemList;
        /// <summary>
        /// Serialized and read the same way as PivotItemList but under its own PivotOtherItemList
        /// element, so the two lists never mix.
        /// </summary>
        public PivotItem[] PivotOtherItemList;
        /// <summary>
        /// 默认选择的枚举项Key集合
        /// </summary>
        public string[] SelectedValues;
        /// <summary>
        /// 选择项目的显示值
        /// </summary>
        public string[] SelectedDisplayValues;
        /// <summary>
        /// 默认选值
        /// </summary>
        public string DefaultValue { get; set; }
        /// <summary>
        /// 显示选值
        /// </summary>
        [JsonIgnore]
        public DisplayFlag DisplayField { get; set; }
        /// <summary>
        /// 选择器类型
        /// </summary>
        public PivotType Type;
        public int Position;

        public string SelectCaption { get; set; }
        public string MaxPivotValue { get; set; }
        public string MinPivotValue { get; set; }
        public Boolean AllowMultiSelect = false; 
        public Boolean IsMulting = false; 
        public bool UseDataSource = false;
        public string SelectedLevel { get; set; }
        public Boolean ShowIDValue = false; 
        public String PluginIID; 
        public bool ShowAll = false;
        public int IsInstantSearch = 0;
        public string Format { get; set; }
        public string UseTimeZone;
        /// <summary>
        /// The field named PivotType is of type ChartPivotValueMode, while the Type field above
        /// holds the PivotType enum; both are written as integers, under the elements PivotType and
        /// Type.
        /// </summary>
        public ChartPivotValueMode PivotType;
        public int DataType;
        public string[] Level;
        public Boolean IsHierarchy = false;

        protected override void OnXmlDeserialize(XElement node)
        {
            base.OnXmlDeserialize(node);
            // Elements are matched by name, so their order is free. Unknown names are skipped,
            // absent ones leave the field's initial value (for example Visible stays true), and a
            // repeated element overwrites the earlier one.
            foreach (var item in node.Elements())
            {
                var name = item.Name.ToString();
                if (IsEqual(name, "IID"))
                {
                    IID = item.Value;
                }
                else if (IsEqual(name, "Caption"))
                {
                    Caption = item.Value;
                }
                else if (IsEqual(name, "Column"))
                {
                    Column = item.Value;
                }
                else if (IsEqual(name, "PivotItemList"))
                {
                    List<PivotItem> list = new List<PivotItem>();
                    foreach (var subitem in item.Elements())
                    {
                        PivotItem pivotItem = new PivotItem();
                        // The wrapper's child named root is passed to FillFromXml; if the wrapper
                        // lacks one, Element returns null and FillFromXml receives that null. The
                        // wrapper's own name is not checked.
                        pivotItem.FillFromXml(subitem.Element("root"));
                        list.Add(pivotItem);
                    }
                    PivotItemList = list.ToArray();
                }
                else if (IsEqual(name, "PivotOtherItemList"))
                {
                    List<PivotItem> list = new List<PivotItem>();
                    foreach (var subitem in item.Elements())
                    {
                        PivotItem pivotItem = new PivotItem();
                        pivotItem.FillFromXml(subitem.Element("root"));
                        list.Add(pivotItem);
                    }
                    PivotOtherItemList = list.ToArray();
                }
                else if (IsEqual(name, "SelectedValues"))
                {
                    List<string> list = new List<string>();
                    foreach (var subitem in item.Elements())
                    {
                        // Every child's text is taken regardless of its name, so the SelectedValue
                        // element names written on serialization are not checked. An empty
                        // SelectedValues element yields an empty array, not null.
                        list.Add(subitem.Value);
                    }
                    SelectedValues = list.ToArray();
                }
                else if (IsEqual(name, "Type"))
                {
                    // The cast has no range check, so any integer, for example 9, becomes a Type
                    // value even if PivotType defines no such member.
                    Type = (PivotType)Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Position"))
                {
                    Position = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "DefaultValue"))
                {
                    DefaultValue = item.Value;
                }
                else if (IsEqual(name, "DisplayField"))
                {
                    // DisplayField is excluded from JSON by its JsonIgnore attribute, yet it
                    // travels in XML as an integer that is cast back to DisplayFlag without a
                    // range check.
                    DisplayField =(DisplayFlag) Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "AllowMultiSelect"))
                {
                    // True only for the exact text "1"; "0", "true" or an empty element all give
                    // false, which matches the "1"/"0" form the writer emits.
                    AllowMultiSelect = item.Value=="1";
                }
                else if (IsEqual(name, "IsMulting"))
                {
                    IsMulting = item.Value == "1";
                }
                else if (IsEqual(name, "UseDataSource"))
                {
                    UseDataSource = item.Value == "1";
                }
                else if (IsEqual(name, "ShowAll"))
                {
                    ShowAll = item.Value == "1";
                }
                else if (IsEqual(name, "YCaption"))
                {
                    // The YCaption element fills SelectCaption, and the writer uses the same
                    // element name, so the pair stays consistent.
                    SelectCaption = item.Value;
                }
                else if (IsEqual(name, "SelectedLevel"))
                {
                    SelectedLevel = item.Value;
                }
                else if (IsEqual(name, "PivotType"))
                {
                    this.PivotType =(ChartPivotValueMode) Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "Format"))
                {
                    Format = item.Value;
                }
                else if (IsEqual(name, "DataType"))
                {
                    DataType = Convert.ToInt32(item.Value);
                }
                else if (IsEqual(name, "SelectedDisplayValues"))
                {
                    List<string> list = new List<string>();
                    foreach (var subitem in item.Elements())
                    {
                        list.Add(subitem.Value);
                    }
                    SelectedDisplayValues = list.ToArray();
                }
                else if (IsEqual(name, "Level"))
                {
                    List<string> list = new List<string>();
                    foreach (var subitem in item.Elements())
                    {
                        list.Add(subitem.Value);
                    }
                    Level = list.ToArray();
                }
                else if (IsEqual(name, "Visible"))
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, the form
                    // Boolean.ToString writes, and throws FormatException for other text such as
                    // "1".
                    Visible = Convert.ToBoolean(item.Value);
                }
                else if (IsEqual(name, "IsHierarchy"))
                {
                    IsHierarchy = Convert.ToBoolean(item.Value);
                }
            }
        }

        protected override void OnXmlSerialize(XElement node)
        {
            base.OnXmlSerialize(node);
            WriteString(node, "VER", VER.ToString());
            WriteString(node, "IID", IID);
            WriteString(node, "Caption", Caption);
            WriteString(node, "Column", Column);
            // A null list writes no element and stays null after reading, while an empty list
            // writes an empty element and reads back as an empty array.
            if (PivotItemList != null)
            {
                XElement element = new XElement("PivotItemList");
                node.Add(element);
                foreach (var pivotItem in PivotItemList)
                {
                    XElement itemElement = new XElement("PivotItem");
                    itemElement.Add(pivotItem.ToXml().Root);
                    element.Add(itemElement);
                }
            }
            if (PivotOtherItemList != null)
            {
                XElement element = new XElement("PivotOtherItemList");
                node.Add(element);
                foreach (var pivotItem in PivotOtherItemList)
                {
                    XElement itemElement = new XElement("PivotItem");
                    itemElement.Add(pivotItem.ToXml().Root);
                    element.Add(itemElement);
                }
            }
            if (SelectedValues != null)
            {
                XElement element = new XElement("SelectedValues");
                node.Add(element);
                foreach (var value in SelectedValues)
                {
                    // value.ToString() is called on each entry, so every entry must be non-null or
                    // serialization throws NullReferenceException.
                    WriteString(element, "SelectedValue", value.ToString());
                }
            }
            WriteInteger(node, "Type", (int)Type);
            WriteInteger(node, "Position", Position);
            // DefaultValue, SelectCaption and SelectedLevel are written only when non-null; the
            // reader then finds no element, so a null stays null after a round trip.
            if (DefaultValue!=null)
            {
                WriteString(node, "DefaultValue", DefaultValue);
            }
            WriteInteger(node, "DisplayField", (int)DisplayField);
            WriteString(node, "AllowMultiSelect",AllowMultiSelect?"1":"0");
            WriteString(node, "IsMulting",IsMulting?"1":"0");
            WriteString(node, "UseDataSource",UseDataSource? "1":"0");
            WriteString(node, "ShowAll",ShowAll?"1":"0");
            if (SelectCaption!=null)
            {
                WriteString(node, "YCaption", SelectCaption);
            }
            if (SelectedLevel != null)
            {
                WriteString(node, "SelectedLevel", SelectedLevel);
            }
            WriteInteger(node, "PivotType", (int)PivotType);
            // Format is written unconditionally, unlike the nullable strings above, so how a null
            // is handled is left to WriteString.
            WriteString(node,"Format", Format);
            WriteInteger(node, "DataType", DataType);
            if (SelectedDisplayValues != null)
            {
                XElement element = new XElement("SelectedDisplayValues");
                node.Add(element);
                foreach (var value in SelectedDisplayValues)
                {
                    WriteString(element, "SelectedDisplayValue", value.ToString());
                }
            }
            // Level entries are written as Lv children and read back by taking every child's text
            // in turn, so their order is kept.
            if (Level != null)
            {
                XElement element = new XElement("Level");
                node.Add(element);
                foreach (var level in Level)
                {
                    WriteString(element, "Lv", level.ToString());
                }
            }
            // Visible and IsHierarchy are written as "True"/"False" text, the form
            // Convert.ToBoolean accepts on reading.
            WriteString(node, "Visible", Visible.ToString());
             WriteString(node, "IsHierarchy",IsHierarchy.ToString());
        }

        /// <summary>
        /// Declared after the methods but initialized to true, and that value is kept when a
        /// document has no Visible element.
        /// </summary>
        public Boolean Visible = true;
    }
}
