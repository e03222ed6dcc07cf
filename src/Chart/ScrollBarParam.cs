/*
 * Holds the scroll bar's numeric state and raises PropertyChanged for position, thumb size,
 * viewport size and enabled state. Setting ScrollBarThumSize also recomputes
 * ScrollBarViewportSize, turning a thumb percentage of the 0–100 track into the viewport value
 * that gives the thumb that share. The horizontal range values are plain stored numbers with no
 * change notification.
 */
using System.ComponentModel;

namespace Chart
{
    public class ScrollBarParam : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The track runs from 0 to 100, so position and thumb size read as percentages.
        /// </summary>
        public const int SCROLLBAR_MAXSIZE = 100;
        public const int SCROLLBAR_MINSIZE = 0;
        public const double SCROLLBAR_LARGE_CHANGE = 10;
        public const double SCROLLBAR_SMALL_CHANGE = 1;
        public const int SCROLLBAR_HEIGHT_SIZE = 10;

        private int mScrollBarPosition = 0;
        public int ScrollBarPosition
        {
            get { return mScrollBarPosition; }
            set 
            {
                // Each notifying setter raises PropertyChanged only when the value actually
                // changes, so assigning the same value is silent.
                if (mScrollBarPosition != value)
                {
                    mScrollBarPosition = value;
                    NotifyPropertyChanged("ScrollBarPosition");
                }
            }
        }

        private int mScrollBarThumbSize = 0;
        public int ScrollBarThumSize
        {
            get { return mScrollBarThumbSize; }
            set
            {
                if (mScrollBarThumbSize != value)
                {
                    mScrollBarThumbSize = value;
                    // The viewport is set before the thumb notification fires, so a listener to
                    // ScrollBarThumSize already sees the new viewport.
                    this.ScrollBarViewportSize = getScrollBarViewPortSize(value);
                    NotifyPropertyChanged("ScrollBarThumSize");
                }
            }
        }
        private int mScrollBarViewportSize = 0;
        public int ScrollBarViewportSize
        {
            get { return mScrollBarViewportSize; }
            set
            {
                if (mScrollBarViewportSize != value)
                {
                    mScrollBarViewportSize = value;
                    NotifyPropertyChanged("ScrollBarViewportSize");
                }
            }
        }
        /// <summary>
        /// A thumb covering t of 100 needs a viewport v with v / (100 + v) = t / 100, which gives v
        /// = 100t / (100 − t). Example: t 20 gives 2000 / 80 = 25, and t 50 gives 100. Integer
        /// division truncates the result, and t -1 gives 0.
        /// </summary>
        public int getScrollBarViewPortSize(int thumSize)
        {
            double viewportsize;

            // At t 100 the formula would divide by zero, so a viewport of 10000 is used instead,
            // which makes the thumb fill almost the whole track.
            if (thumSize == SCROLLBAR_MAXSIZE)
            {
                viewportsize = SCROLLBAR_MAXSIZE * 100;
            }
            else
            {
                viewportsize = ((thumSize) * SCROLLBAR_MAXSIZE) / (SCROLLBAR_MAXSIZE - thumSize);
            }

            return (int)viewportsize;
        }

        private bool isEnabled = false;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    NotifyPropertyChanged("IsEnabled");
                }
            }
        }

        private double mHorizontalRangeMin = 0;
        /// <summary>
        /// Unlike the properties above, this setter and the two after it store the value without
        /// raising PropertyChanged.
        /// </summary>
        public double HorizontalRangeMin
        {
            get { return mHorizontalRangeMin; }
            set
            {
                if (mHorizontalRangeMin != value)
                {
                    mHorizontalRangeMin = value;
                    return;
                }
            }
        }

        private double mHorizontalRangeMax = 0;
        public double HorizontalRangeMax
        {
            get { return mHorizontalRangeMax; }
            set
            {
                if (mHorizontalRangeMax != value)
                {
                    mHorizontalRangeMax = value;
                    return;
                }
            }
        }

        /// <summary>
        /// The default width of the shown window is 60000, in the same units as the range min and
        /// max.
        /// </summary>
        private double mHorizontalRange = 60000;
        public double HorizontalRange
        {
            get { return mHorizontalRange; }
            set
            {
                if (mHorizontalRange != value)
                {
                    mHorizontalRange = value;
                    return;
                }
            }
        }

        private int mTimeScale = 0;

        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this,  new PropertyChangedEventArgs(info));
            }
        }
    }
}
