// Stand-in for the chart controls of a commercial control suite that no registry serves. The chart
// is a renderer: this keeps what the window gives it and draws nothing.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Olap;

namespace Infragistics.Controls.Charts
{
    public enum OlapAxisSource
    {
        ColumnAxis
    }

    public class XamDataChart : Control
    {
        public List<FrameworkElement> Axes { get; } = new List<FrameworkElement>();
    }

    public class NumericYAxis : FrameworkElement
    {
    }

    public class OlapXAxis : FrameworkElement
    {
        public DataSourceBase DataSource { get; set; }

        public OlapAxisSource OlapAxisSource { get; set; }

        public NumericYAxis YAxis { get; set; }
    }
}
