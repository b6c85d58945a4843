/*
 * Plain data holder for a menu entry, with no XML or JSON serialization code of its own.
 */
namespace FI.ZALVITRA.Contracts.DataObjects.Chart
{
    public class MenuData
    {
        public string IID { get; set; }
        public string Creater { get; set; }
        public int Level { get; set; }
        public int SecretType { get; set; }
        public string ChartClassIID { get; set; }
    }
}
