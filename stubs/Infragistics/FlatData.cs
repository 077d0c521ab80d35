// Stand-in for the flat OLAP data source of a commercial control suite that no registry serves:
// it holds the items and settings that the window gives it and computes nothing.
using System.Collections;
using System.Collections.Generic;
using Infragistics.Olap;

namespace Infragistics.Olap.FlatData
{
    public class FlatDataSource : DataSourceBase
    {
        public IEnumerable ItemsSource { get; set; }

        public List<CubeMetadata> CubesSettings { get; } = new List<CubeMetadata>();

        public List<HierarchyDescriptor> HierarchyDescriptors { get; } = new List<HierarchyDescriptor>();
    }

    public class CubeMetadata
    {
        public List<DimensionMetadata> DimensionSettings { get; } = new List<DimensionMetadata>();
    }

    public class DimensionMetadata
    {
        public string SourcePropertyName { get; set; }

        public string DisplayName { get; set; }

        public DimensionType DimensionType { get; set; }

        public AggregatorType AggregatorType { get; set; }

        public string DisplayFormat { get; set; }
    }

    public class HierarchyDescriptor
    {
        public string SourcePropertyName { get; set; }

        public List<HierarchyLevelDescriptor> LevelDescriptors { get; } = new List<HierarchyLevelDescriptor>();
    }

    public class HierarchyLevelDescriptor
    {
        public string LevelName { get; set; }

        public string LevelExpressionPath { get; set; }
    }
}
