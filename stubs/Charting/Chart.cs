// Stand-in for the WPF Toolkit's charting assembly (System.Windows.Controls.DataVisualization.Toolkit),
// which no registry serves here. It holds only the Chart and LineSeries that Window1.xaml uses and
// draws nothing.
using System.Collections.ObjectModel;
using System.Windows.Markup;

namespace System.Windows.Controls.DataVisualization.Charting
{
    /// <summary>
    /// The series written inside the Chart element in XAML land in Series.
    /// </summary>
    [ContentProperty("Series")]
    public class Chart : Control
    {
        private Collection<LineSeries> _series = new Collection<LineSeries>();

        public Collection<LineSeries> Series
        {
            get { return _series; }
        }
    }

    public class LineSeries : Control
    {
    }
}
