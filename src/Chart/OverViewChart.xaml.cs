/*
 * Builds this control's chart: a chart area on the chartAreaCanvas element and one series named
 * "leakrate" that uses the log type and polygon draw type constants.
 */
using System;
using System.Windows.Controls;
namespace Chart
{
    /// <summary>
    /// OverViewChart.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OverViewChart : UserControl
    {
        private ChartArea chartArea;
        private Series series;

        const int TYPE_LINEAR = 0;
        const int TYPE_LOG = 1;
        const int TYPE_TIME = 2;

        const int DRAW_TYPE_LINE = 0;
        const int DRAW_TYPE_AREA = 1;
        const int DRAW_TYPE_POLYGON = 2;

        private const String LEAKRATE_CHART = "leakrate";

        public OverViewChart()
        {
            InitializeComponent();
            // This has to run after InitializeComponent, because that call is what assigns
            // chartAreaCanvas from the XAML.
            init();
        }

        public void init()
        {
            chartArea = new ChartArea(chartAreaCanvas);
            series = new Series(chartArea, LEAKRATE_CHART, TYPE_LOG, DRAW_TYPE_POLYGON);
        }


    }
}
