/*
 * Wraps a WPF ScrollBar that pans a fixed-width time window across a longer data range and reports
 * where that window starts. init creates the ScrollBarParam state and must run before any other
 * member. SetRangeSize then sets the data range, thumb size and enabled state on the UI thread.
 * Each move of the bar fires onValueChanged with a start time computed from the position. The
 * position runs from 0 to 100, and the shown fraction cRangePercent scales it, so position 100
 * puts the window at the end of the range.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Chart
{
    /// <summary>
    /// ScrollBar.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ScrollBar : UserControl
    {
        public delegate void DelegateValueChanged(int startTime);
        public event DelegateValueChanged onValueChanged;

        /// <summary>
        /// Holds the position, thumb and range state; it stays null until init runs.
        /// </summary>
        private ScrollBarParam mScrollBarParam;
        /// <summary>
        /// Fraction of the data span that is shown, HorizontalRange / (max − min); at 1 every
        /// position maps to the start time HorizontalRangeMin.
        /// </summary>
        private double cRangePercent = 1;

        public ScrollBar()
        {
            InitializeComponent();
        }

        public void init()
        {
            mScrollBarParam = new ScrollBarParam();
            // Makes the parameter object the DataContext, so its PropertyChanged notifications
            // reach any bindings that read it.
            this.DataContext = mScrollBarParam;

            scrollBar.Maximum = ScrollBarParam.SCROLLBAR_MAXSIZE;
            scrollBar.Minimum = ScrollBarParam.SCROLLBAR_MINSIZE;
            scrollBar.LargeChange = ScrollBarParam.SCROLLBAR_LARGE_CHANGE;
            scrollBar.SmallChange = ScrollBarParam.SCROLLBAR_SMALL_CHANGE;
            // A thumb size of -1 gives a viewport size of 0 in ScrollBarParam; the bar starts at
            // the end position and stays disabled until SetRangeSize finds more data than fits.
            mScrollBarParam.ScrollBarThumSize = -1;
            mScrollBarParam.ScrollBarPosition = ScrollBarParam.SCROLLBAR_MAXSIZE;
            scrollBar.IsEnabled = false;
        }

        public void SetHorizontalShowRange(double range)
        {
            mScrollBarParam.HorizontalRange = range;
        }

        public double GetHorizontalRangeMax()
        {
            return mScrollBarParam.HorizontalRangeMax;
        }

        public double GetHorizontalRangeMin()
        {
            return mScrollBarParam.HorizontalRangeMin;
        }

        public int GetScrollBarPosition()
        {
            return mScrollBarParam.ScrollBarPosition;
        }

        public void SetEnabled(bool flag)
        {
            mScrollBarParam.IsEnabled = flag;
        }

        public bool GetEnabled()
        {
            return mScrollBarParam.IsEnabled;
        }

        public void Reset()
        {
            mScrollBarParam.ScrollBarPosition = ScrollBarParam.SCROLLBAR_MAXSIZE;
            mScrollBarParam.HorizontalRangeMin = 0;
            // With cRangePercent back at 1, the computed start time is HorizontalRangeMin, here 0,
            // at any position; the thumb size is left as it was.
            mScrollBarParam.HorizontalRangeMax = mScrollBarParam.HorizontalRange;
            cRangePercent = 1;
        }

        public double GetStartTimeToPosition()
        {
            // Example: min 0, max 240000, cRangePercent 0.25 and position 100 give 240000 × 0.75 =
            // 180000, so the window 180000–240000 ends at the range max; position 0 gives 0.
            return mScrollBarParam.HorizontalRangeMin + (mScrollBarParam.HorizontalRangeMax - mScrollBarParam.HorizontalRangeMin) * ((1 - cRangePercent) * mScrollBarParam.ScrollBarPosition / 100);
        }

        void sbChartTimeRange_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The new value is truncated to an int, so the 0–100 track moves in whole steps.
            mScrollBarParam.ScrollBarPosition = (int)e.NewValue;
            double startTimeValue = mScrollBarParam.HorizontalRangeMin + (mScrollBarParam.HorizontalRangeMax - mScrollBarParam.HorizontalRangeMin) * ((1 - cRangePercent) * mScrollBarParam.ScrollBarPosition / 100);
            onValueChanged( (int)startTimeValue );
        }

        public void SetRangeSize(double minValue, double maxValue)
        {
            // Runs synchronously on the control's dispatcher, so callers on other threads can use
            // this method.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Scrolling is enabled only when maxValue is larger than the shown range;
                    // otherwise the thumb and position are reset and the bar is disabled.
                    if (mScrollBarParam.HorizontalRange < (maxValue))
                    {
                        if (scrollBar.IsEnabled == false)
                        {
                            scrollBar.IsEnabled = true;
                        }

                        mScrollBarParam.HorizontalRangeMin = minValue;
                        mScrollBarParam.HorizontalRangeMax = maxValue;
                        // Example: a HorizontalRange of 60000 over 0–240000 gives 0.25 and a thumb
                        // size of 25.
                        cRangePercent = mScrollBarParam.HorizontalRange / (mScrollBarParam.HorizontalRangeMax - mScrollBarParam.HorizontalRangeMin);
                        mScrollBarParam.ScrollBarThumSize = (int)(100* cRangePercent);
                    }
                    else
                    {
                        mScrollBarParam.ScrollBarThumSize = -1;
                        mScrollBarParam.ScrollBarPosition = ScrollBarParam.SCROLLBAR_MAXSIZE;

                        if (scrollBar.IsEnabled == true)
                        {
                            scrollBar.IsEnabled = false;
                        }
                    }
                }
                catch (System.Threading.Tasks.TaskCanceledException)
                {
                }
            }));
        }

        public bool IsControlling()
        {
            // While the user drags the thumb or holds a button, the mouse is captured within the
            // scroll bar.
            return scrollBar.IsMouseCaptureWithin;
        }
    }
}
