/*
 * Links a chart to one pivot with its caption and owner; UserIID and Personal share state, with
 * Personal derived whenever UserIID is set.
 */
using Foresight.ServiceModel;
using Newtonsoft.Json;

namespace FI.ZALVITRA.Contracts.DataObjects
{
    [JsonObject]
    public class BoardPivotItem : DataTransferObject2
    {
        const byte VER = 0;

        private string _UserIID;
        private bool _Personal;
        public string ChartIID { get; set; }
        public string PivotCaption { get; set; }
        public string UserIID
        {
            get
            {
                return _UserIID;
            }
            set
            {
                _UserIID = value;
                // Personal becomes true only for a non-empty UserIID whose text differs from
                // Guid.Empty.ToString(), compared case-sensitively; setting Personal afterwards
                // overrides this until UserIID is assigned again.
                _Personal = !string.IsNullOrEmpty(_UserIID) && _UserIID != System.Guid.Empty.ToString();
            }
        }
        public bool Personal
        {
            get
            {
                return _Personal;
            }
            set
            {
                _Personal = value;
            }
        }
        [JsonProperty]
        public string ChartPivotIID { get; set; }
    }
}
