// Stand-in for the maker's framework (Foresight.Data), which cannot be had here; src/ only registers
// these types as contract types and maps columns with the attribute.
using System;

namespace Foresight.Data
{
    public enum FIDataTableColumnTypes
    {
    }

    public class FIDataTableColumn
    {
    }

    public class FIDataTable
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class FIDatatableColumnMappingAttribute : Attribute
    {
        public FIDatatableColumnMappingAttribute(string columnName)
        {
            ColumnName = columnName;
        }

        public string ColumnName { get; private set; }
    }
}
