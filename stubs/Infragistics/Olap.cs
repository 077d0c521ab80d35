// Stand-in for the OLAP types of a commercial control suite that no registry serves. The data
// source is an engine whose results only the chart reads: this holds its settings and computes
// nothing.
namespace Infragistics.Olap
{
    public enum DimensionType
    {
        Measure
    }

    public enum AggregatorType
    {
        Sum
    }

    public abstract class DataSourceBase
    {
        public string Cube { get; set; }

        public string Columns { get; set; }

        public string Rows { get; set; }

        public string Measures { get; set; }

        public static string GenerateInitialCube(string cubeName)
        {
            return cubeName;
        }

        public static string GenerateInitialItems(string itemNames)
        {
            return itemNames;
        }
    }
}
