/*
 * Holds the layout and display settings of one chart and turns a laid-out canvas into the plot
 * rectangle that drawing code reads. ChartAdjust has to run after the canvas has a size. Its first
 * call records that size as a baseline, and later calls scale the font against it. Each call then
 * derives the text bands, plot width, height and top-left corner from the margins and font size.
 * Range, setpoint, marker and axis flags are plain stored values: their setters raise no change
 * notification, and they matter only when other code reads them.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media;

namespace Chart
{
	public class ChartParam : INotifyPropertyChanged
	{
		/// <summary>
		/// Time spans in milliseconds. For example, MIN5 is 5 × 60000 = 300000 ms, and HOUR5 is 300
		/// minutes, or 18000000 ms.
		/// </summary>
		public const double ZERO = 0 ; 
		public const double MIN1 = 1* 60000;
		public const double MIN2 = 2* 60000;
		public const double MIN3 = 3* 60000;
		public const double MIN5 = 5* 60000;
		public const double MIN10 = 10* 60000;
		public const double MIN15 = 15* 60000;
		public const double MIN30 =30 * 60000;
		public const double HOUR1 = 60*60*1000;
		public const double HOUR2 = 120*60*1000;
		public const double HOUR5 = 300*60*1000;
		public const double HOUR10 = 600*60*1000;
		public const double HOUR24 = 1440*60*1000;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Baseline canvas size. Zero in either field means it is not yet captured, so the next
		/// ChartAdjust captures it again.
		/// </summary>
		private Double mCanvasDefaultWidthSize;
		private Double mCanvasDefaultHeightSize;
		/// <summary>
		/// Bands reserved around the plot for axis text, recomputed from the current font size on
		/// each ChartAdjust.
		/// </summary>
		private Double mChartAreaTopTextHeightSize;
		private Double mChartAreaBottomTextHeightSize;
		private Double mChartAreaLeftTextWidthSize;
		private Double mChartAreaRightTextWidthSize;
		private String mFirstAxisTitle;
		private String mHorizontalAxisTitle;
		private int mLeftAxisScaleTextLength;
		/// <summary>
		/// Base size written through FontSize. mCurrentFontSize is this value scaled by canvas
		/// growth, and it is what FontSize returns.
		/// </summary>
		private int mDefaultFontSize;
		private int mCurrentFontSize;
		private bool isMouseEnter;
		private System.Windows.Point mMousePosition;
		private System.Windows.Media.Color mChartAreaGridColor;
		private System.Windows.Media.Color mMouseCusorColor;

		// Chart 관련 Parameter
		// 1. 가로 세로 축 텍스트, 타이틀 표시 여부
		public bool VerticalAxisTitleShow	{ get; set; } = true;	
		public bool HorizontalAxisTitleShow	{ get; set; } = false;
		public bool HorizontalAxisTextShow	{ get; set; } = true;
		public bool VerticalAxisTextShow	{ get; set; } = true;
		
		// setpoint
		public bool IsSetpoint1Show { get; set; } = false;
		public bool IsSetpoint2Show { get; set; } = false;
		public bool IsSetpoint3Show { get; set; } = false;
		public System.Windows.Media.Color Setpoint1Color { get; set; }
		public System.Windows.Media.Color Setpoint2Color { get; set; }
		public System.Windows.Media.Color Setpoint3Color { get; set; }
		public double Setpoint1Value { get; set; } = -1.0;
		public double Setpoint2Value { get; set; } = -1.0;
		public double Setpoint3Value { get; set; } = -1.0;

		public bool IsMarker1Add { get; set; } = false;
		public bool IsMarker2Add { get; set; } = false;
		public bool IsMarker3Add { get; set; } = false;
		public bool IsMarker4Add { get; set; } = false;
		public bool IsMarker1Remove { get; set; } = false;
		public bool IsMarker2Remove { get; set; } = false;
		public bool IsMarker3Remove { get; set; } = false;
		public bool IsMarker4Remove { get; set; } = false;

		public bool IsSubTextShow { get; set; } = false;
		public String SubText { get; set; } = "";

		public bool MouseAssistFlag {get; set; } = false;

		/// <summary>
		/// Sample string measured in ChartAdjust to reserve width for the left axis labels; a
		/// longer sample widens the left band.
		/// </summary>
		public String LeftAxisScaleTextFormat { get; set; } = "FFFF";

		// for Property 
		public int HorizontalAxisScaleNum { get; set; } = 3;
		/// <summary>
		/// ChartAdjust overwrites this when the log scale is in use and both vertical show bounds
		/// are non-zero.
		/// </summary>
		public int VerticalAxisScaleNum { get; set; } = 4;

		public Color FrameColor { get; set; } = System.Windows.Media.Colors.Black;
		public Color BackGroundColor { get; set; } = System.Windows.Media.Colors.White;
		public Color GridColor { get; set; } = System.Windows.Media.Colors.Black;

		// 0 : No 1: Dot , 2: Line
		public int GridType { get; set; } = ChartGrid.DASH;
		public int SeriesScaleType { get; set; } = Series.TYPE_LOG;
		public int SeriesDrawType { get; set; } = Series.DRAW_TYPE_POLYGON;
		public bool UseTimeScale { get; set; } = true;

		
		// 폰트 설정
		public Color FontColor { get; set; } = System.Windows.Media.Colors.Black;

		// 2. 표시 영역 축척 결정
		// (오른쪽 끝에서 왼쪽 끝으로의 시간을 의미함)
		private Double mHorizontalRangeMin = ZERO;
		private Double mHorizontalRangeMax = ZERO;

		private Double mHorizontalShowRangeMin = ZERO;
		private Double mHorizontalShowRangeMax = ZERO;
		/// <summary>
		/// Visible horizontal window, which defaults to MIN1, or 60000 ms.
		/// </summary>
		private Double mHorizontalShowRange = MIN1;

		private Double mVerticalRangeMin = ZERO;
		private Double mVerticalRangeMax = ZERO;

		private Double mVerticalShowRangeMin = ZERO;
		private Double mVerticalShowRangeMax = ZERO;

		/// <summary>
		/// Margins start at 5 on every side and the base font at 14. The canvas baseline stays
		/// zero, so the first ChartAdjust captures it.
		/// </summary>
		public ChartParam()
		{
			mChartAreaGridColor = System.Windows.Media.Colors.Black;
			mMouseCusorColor = System.Windows.Media.Colors.DodgerBlue;
			mChartAreaTopMargin = 5;
			mChartAreaBottomMargin = 5;
			mChartAreaLeftMargin = 5;
			mChartAreaRightMargin = 5;

			mDefaultFontSize = 14;
			mCurrentFontSize = mDefaultFontSize;
			// set point color
			Setpoint1Color = System.Windows.Media.Colors.Red;
			Setpoint2Color = System.Windows.Media.Colors.Yellow;
			Setpoint3Color = System.Windows.Media.Colors.Cyan;
			
			isMouseEnter = false;
		}

		public void ChartAdjust(Canvas canvas)
		{

			// Baseline capture truncates the canvas size to whole units and resets the font to its
			// base size. A canvas that still reports zero leaves the baseline unset for the next
			// call.
			if (mCanvasDefaultWidthSize == ZERO
				|| mCanvasDefaultHeightSize == ZERO)
			{
				mCanvasDefaultWidthSize = (int)(canvas.ActualWidth);
				mCanvasDefaultHeightSize = (int)(canvas.ActualHeight);
				mCurrentFontSize = mDefaultFontSize;
			}
			else
			{
				// The scale is the mean of height growth and width growth. Example: baseline
				// 400×300 and canvas 600×300 give ratios 1.0 and 1.5, a mean of 1.25, and 125
				// after ×100.
				double currentRatio = (canvas.ActualHeight / mCanvasDefaultHeightSize + canvas.ActualWidth / mCanvasDefaultWidthSize) / 2 * 100;
				// Keeps two decimals and drops the rest. With base font 14 and ratio 1.25, the
				// font becomes (int)17.5 = 17.
				currentRatio = System.Math.Truncate(currentRatio)/100 ;
				mCurrentFontSize = (int)(mDefaultFontSize * currentRatio);
			}
			
			if (VerticalAxisTitleShow)
			{
				// With the title shown, the left band holds three title heights, the measured
				// label sample and half the font. FontSize / 2 is integer division, so 17 gives 8.
				mChartAreaLeftTextWidthSize = ChartUtil.MeasureText(VerticalAxisTitle, FontSize).Height * 3
										+ ChartUtil.MeasureText(LeftAxisScaleTextFormat, FontSize).Width
										+ FontSize / 2;
			}
			else
			{
				mChartAreaLeftTextWidthSize = ChartUtil.MeasureText(LeftAxisScaleTextFormat, FontSize).Width
										+ FontSize / 2;
			}
			// The top band is one font size, the right band two, and the bottom band five quarters
			// in integer math: 17 × 5 / 4 = 21.
			mChartAreaTopTextHeightSize = FontSize;
			mChartAreaRightTextWidthSize = FontSize * 2;
			mChartAreaBottomTextHeightSize = FontSize * 5 / 4;


			// The plot gets what is left of the truncated canvas after margins and bands. For
			// example, 600 − 5 − 100 − 34 − 5 = 456.
			mChartAreaWidthSize = (int)canvas.ActualWidth
				- mChartAreaLeftMargin
				- mChartAreaLeftTextWidthSize
				- mChartAreaRightTextWidthSize
				- mChartAreaRightMargin;

			mChartAreaHeightSize = (int)canvas.ActualHeight
				- mChartAreaTopMargin
				- mChartAreaBottomMargin
				- mChartAreaTopTextHeightSize
				- mChartAreaBottomTextHeightSize;

			mChartAreaLeftPosition = mChartAreaLeftMargin + mChartAreaLeftTextWidthSize;
			mChartAreaTopPosition = mChartAreaTopMargin + mChartAreaTopTextHeightSize;


			if (SeriesScaleType == Series.TYPE_LOG)
			{
				if (VerticalShowRangeMax != 0 && VerticalShowRangeMin != 0)
				{
					// Decades between the bounds, minus one: min 1 and max 10000 give floor(4) − 1
					// = 3, which replaces any earlier VerticalAxisScaleNum.
					int numberScale = (int)System.Math.Floor(System.Math.Log10(VerticalShowRangeMax) - System.Math.Log10(VerticalShowRangeMin)) - 1;
					VerticalAxisScaleNum = numberScale;
				}
			}
		}

		/// <summary>
		/// Only stores the margins; the plot rectangle uses them from the next ChartAdjust call.
		/// </summary>
		public void SetChartAreaMargin(int topMargin, int bottomMargin, int leftMargin, int rightMargin)
		{
			mChartAreaTopMargin = topMargin;
			mChartAreaBottomMargin = bottomMargin;
			mChartAreaLeftMargin = leftMargin;
			mChartAreaRightMargin = rightMargin;
		}

		private Double mChartAreaWidthSize;
		private Double mChartAreaHeightSize;
		private Double mChartAreaLeftPosition;
		private Double mChartAreaTopPosition;
		private Double mChartAreaTopMargin;
		private Double mChartAreaBottomMargin;
		private Double mChartAreaLeftMargin;
		private Double mChartAreaRightMargin;

		/// <summary>
		/// Written by ChartAdjust, so a value set here lasts only until the next adjust.
		/// </summary>
		public Double ChartAreaWidthSize { get => mChartAreaWidthSize; set => mChartAreaWidthSize = value; }
		public Double ChartAreaHeightSize { get => mChartAreaHeightSize; set => mChartAreaHeightSize = value; }
		public Double ChartAreaLeftPosition { get => mChartAreaLeftPosition; set => mChartAreaLeftPosition = value; }
		public Double ChartAreaTopPosition { get => mChartAreaTopPosition; set => mChartAreaTopPosition = value; }
		public Double ChartAreaTopMargin { get => mChartAreaTopMargin; set => mChartAreaTopMargin = value; }
		public Double ChartAreaBottomMargin { get => mChartAreaBottomMargin; set => mChartAreaBottomMargin = value; }
		public Double ChartAreaLeftMargin { get => mChartAreaLeftMargin; set => mChartAreaLeftMargin = value; }
		public Double ChartAreaRightMargin { get => mChartAreaRightMargin; set => mChartAreaRightMargin = value; }

		/// <summary>
		/// Reads the scaled current size but writes the base size, so a new value reaches the
		/// getter only after the next ChartAdjust.
		/// </summary>
		public int FontSize { get => mCurrentFontSize; set => mDefaultFontSize = value; }

		public bool IsMouseEnter { get => isMouseEnter; set => isMouseEnter = value; }
		public System.Windows.Point MousePosition { get => mMousePosition; set => mMousePosition = value; }
		public System.Windows.Media.Color MouseCursorColor { get => mMouseCusorColor; set => mMouseCusorColor = value; }
		public String VerticalAxisTitle { get => mFirstAxisTitle; set => mFirstAxisTitle = value; }
		public String HorizontalAxisTitle { get => mHorizontalAxisTitle; set => mHorizontalAxisTitle = value; }

		/// <summary>
		/// The range setters store the value as given; they keep no ordering between Min and Max
		/// and raise no change event.
		/// </summary>
		public double HorizontalRangeMin { get => mHorizontalRangeMin; set 
			{
				if(mHorizontalRangeMin != value)
					mHorizontalRangeMin = value; 
			} 
		}
		public double HorizontalRangeMax { get => mHorizontalRangeMax; set 
			{
				if(mHorizontalRangeMax != value)
					mHorizontalRangeMax = value; 
			} 
		}

		public Double HorizontalShowRangeMin { get => mHorizontalShowRangeMin; set
			{
				if (mHorizontalShowRangeMin != value)
					mHorizontalShowRangeMin = value;
			}
		}
		public Double HorizontalShowRangeMax { get => mHorizontalShowRangeMax; set 
			{ 
				if(mHorizontalShowRangeMax != value)
					mHorizontalShowRangeMax = value; 
			} 
		}
		public double HorizontalShowRange { get => mHorizontalShowRange; set => mHorizontalShowRange = value; }
		public Double VerticalRangeMin { get => mVerticalRangeMin; set 
			{ 
				if(mVerticalRangeMin != value)
					mVerticalRangeMin = value; 
			} 
		}
		public Double VerticalRangeMax { get => mVerticalRangeMax; set 
			{ 
				if(mVerticalRangeMax != value )
					mVerticalRangeMax = value; 
			} 
		}
		public Double VerticalShowRangeMin { get => mVerticalShowRangeMin; set
			{ 
				if(mVerticalShowRangeMin != value )
					mVerticalShowRangeMin = value; 
			}
		}
		public Double VerticalShowRangeMax { get => mVerticalShowRangeMax; set 
			{
				if (mVerticalShowRangeMax != value)
					mVerticalShowRangeMax = value; 
			} 
		}

		protected void NotifyPropertyChanged(String info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(info));
			}
		}
	}
}
