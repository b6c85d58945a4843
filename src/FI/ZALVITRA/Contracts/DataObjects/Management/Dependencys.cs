/*
 * Declares data holders for dependency listings: Dependencys and DTDependencys group arrays of
 * DependencysItem, each of which wraps one Dependency with a display name and description.
 */
using Foresight.ServiceModel;
using FI.ZALVITRA.Contracts.DataObjects;
using FI.ZALVITRA.Contracts.DataObjects.Chart;

namespace FI.ZALVITRA.Contracts.DataObjects.Management
{
    [Newtonsoft.Json.JsonObject]
    public class Dependencys : DataTransferObject2
    {
        /// <summary>
        /// No XML overrides are declared in these classes. Their public fields are therefore
        /// handled only by the DataTransferObject2 defaults and by Json.NET's default opt-out
        /// member handling.
        /// </summary>
        public DependencysItem[] DataTables;
        public DependencysItem[] CustomFilterTypes;
    }

    [Newtonsoft.Json.JsonObject]
    public class DTDependencys : DataTransferObject2
    {
        public DependencysItem[] ChartTable;
        public DependencysItem[] DataTables;
        public DependencysItem[] DataTableMessages;
    }

    [Newtonsoft.Json.JsonObject]
    public class DependencysItem : DataTransferObject2
    {
        public Dependency Values;
    }
    [Newtonsoft.Json.JsonObject]
    public class Dependency : DataTransferObject2
    {
        /// <summary>
        /// 名称
        /// </summary>
        public DisplayData Name;

        /// <summary>
        /// 描述
        /// </summary>
        public DisplayData Description;
    }
}
