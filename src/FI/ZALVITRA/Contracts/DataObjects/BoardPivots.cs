/*
 * Describes one pivot on a board: caption, default value, flags, value mode, the chart pivots it
 * drives, selected values and per-language captions. Board stores it in XML through ToXml and
 * FillFromXml.
 */
using System;
using System.Collections.Generic;
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class BoardPivots : DataTransferObject2
    {
        const byte VER = 0;
        [JsonProperty]
        public string IID { get; set; }
        [JsonProperty]
        public string Caption { get; set; }
        [JsonProperty]
        public string DefaultValue { get; set; }
        [JsonProperty]
        public int Flags { get; set; }
        [JsonProperty]
        public bool InstantSearch { get; set; }
        [JsonProperty]
        public PivotValueMode ValueMode { get; set; }
        [JsonProperty]
        public List<BoardPivotItem> BoardChartPivots { get; set; }
        /// <summary>
        /// Though lacking JsonProperty, this and the next two properties still go into JSON,
        /// because JsonObject defaults to opt-out member serialization.
        /// </summary>
        public string[] SelectedValues { get; set; }
        public bool IsMulting { get; set; }
        public List<BoardPivotLanguage> Languages { get; set; }
    }
}
