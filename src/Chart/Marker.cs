/*
 * Shows a marked data point on the chart as a full-height vertical line plus a small triangle
 * whose tip rests on the point's value. AddData replaces whatever entry the list holds, and Draw
 * adds shapes only after setShow(true). Draw uses getStartNum and getEndNum to pick the list
 * indexes whose times fall in the visible horizontal window. It then maps time to X linearly, and
 * maps value to Y either linearly or by log10 according to ChartParam.SeriesScaleType, clamped to
 * the vertical range.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Chart {
    class Marker {
        /// <summary>
        /// Scale type codes compared against ChartParam.SeriesScaleType. Any value other than
        /// TYPE_LINEAR maps Y by log10.
        /// </summary>
        public const int TYPE_LINEAR = 1;
        public const int TYPE_LOG = 0;
        public const int TYPE_TIME = 2;

        private Canvas mCanvas;
        private ChartParam mChartParam;
        private List<SeriesData> mMakerList;

        private SolidColorBrush mColor = new SolidColorBrush(Colors.LightGray);
        private Boolean IsShow = false;

        public Marker(Canvas canvas, ChartParam param) {
            this.mCanvas = canvas;
            this.mChartParam = param;
            mMakerList = new List<SeriesData>();
        }

        public Marker(Canvas canvas, ChartParam param, SolidColorBrush color) {
            this.mCanvas = canvas;
            this.mChartParam = param;
            mColor = color;
            mMakerList = new List<SeriesData>();
        }

        //Return List
        public List<SeriesData> getMarkerData() {
            // Returns the live list, not a copy, so changes made through it affect what Draw
            // shows.
            return mMakerList;
        }
        public void setShow(Boolean show) {
            IsShow = show;
        }
        public void setColor(SolidColorBrush color) {
            mColor = color;
        }

        /// <summary>
        /// Returns the first index whose time is later than startTime and not before
        /// HorizontalShowRangeMin. It returns -1 when there is none or the list is empty.
        /// </summary>
        private int getStartNum(double startTime) {
            if (mMakerList != null) {
                for (int i = 0; i < mMakerList.Count; i++) {
                    if (startTime < mMakerList[i].time && mChartParam.HorizontalShowRangeMin <= mMakerList[i].time) {
                        return i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns Count, which Draw uses as an exclusive end, when the last entry's time is at or
        /// before endTime. Otherwise it scans back from the last entry to index 1 for one earlier
        /// than endTime and within HorizontalShowRangeMax, and returns that index, or Count if the
        /// scan finds none. An empty list gives -1.
        /// </summary>
        private int getEndNum(double endTime) {
            if (mMakerList != null) {
                if (mMakerList.Count == 0) {
                    return -1;
                } else {
                    if (mMakerList[mMakerList.Count - 1].time > endTime) {
                        for (int i = mMakerList.Count - 1; i > 0; i--) {
                            if (mMakerList[i].time < endTime && mMakerList[i].time <= mChartParam.HorizontalShowRangeMax) {
                                return i;
                            }
                        }
                    }
                    return mMakerList.Count;
                }
            }
            return -1;
        }

        // Methods ///////////////////////////////////////////////////////////////////

        public void AddData(SeriesData data) {
            //データ一つ目
            mMakerList.Clear();
            // The list is cleared before the add, so it holds only this entry afterwards.
            mMakerList.Add(data);
        }
        public void RemoveData(int no) {
            if (mMakerList.Count > 0) {
                mMakerList.RemoveAt(no);
            }
        }
        public void ClearData() {
            mMakerList.Clear();
        }

        private double getPointX(double value) {
            // Example: left 50, width 500 and a range of 0 to 1000 put time 250 at 50 + 500 × 0.25
            // = 175.
            return mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize * (value - mChartParam.HorizontalShowRangeMin) / (mChartParam.HorizontalShowRangeMax - mChartParam.HorizontalShowRangeMin);
        }

        private double getPointY(double value,double min,double max) {
            
            // For log scale a zero bound is replaced by 1 in these local copies only. Values at or
            // above max are pinned to max and values below min to min, and the mapping itself then
            // uses the range stored in ChartParam.
            if (mChartParam.SeriesScaleType == TYPE_LOG) {
                if (max == 0) {
                    max = 1;
                }
                if (min == 0) {
                    min = 1;
                }
            }
            if (max <= value) {  //最大値以上はそこに設置して
                return getPointYtoValue(max);
            } else if(value < min){ //下回ってたら線形の最低値に
                return getPointYtoValue(min);
            } else {    //その通り表示しましょう
                return getPointYtoValue(value);
            }
        }

        private double getPointYtoValue(double value) {
            // Linear example: top 20, height 300 and range 0 to 100 map value 25 to 20 + 300 ×
            // 0.75 = 245. Log example: range 1 to 1000 maps value 10 to 1 - 1/3 of the height, so
            // 20 + 200 = 220.
            if (mChartParam.SeriesScaleType == TYPE_LINEAR) {
                return mChartParam.ChartAreaTopPosition
                        + mChartParam.ChartAreaHeightSize *
                        (1 - (value - mChartParam.VerticalShowRangeMin) / (mChartParam.VerticalShowRangeMax - mChartParam.VerticalShowRangeMin));
            } else {
                return mChartParam.ChartAreaTopPosition
                        + mChartParam.ChartAreaHeightSize *
                        (1 - (Math.Log10(value) - Math.Log10(mChartParam.VerticalShowRangeMin))
                        / (Math.Log10(mChartParam.VerticalShowRangeMax) - Math.Log10(mChartParam.VerticalShowRangeMin)));
            }
        }

        public void Draw() {
            if (IsShow) {
                int marker_start = getStartNum(mChartParam.HorizontalShowRangeMin);
                int marker_end = getEndNum(mChartParam.HorizontalShowRangeMax);
                if (marker_start != -1 && marker_end != -1) {
                    try {
                        for (int i = marker_start; i < marker_end ; i++) {
                            Line line = new Line();
                            line.StrokeThickness = 2;
                            line.Stroke = mColor;
                            line.X1 = getPointX(mMakerList[i].time);
                            line.X2 = getPointX(mMakerList[i].time);
                            line.Y1 = mChartParam.ChartAreaTopPosition;
                            line.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                            mCanvas.Children.Add(line);

                            PointCollection polygonPoints = new PointCollection();
                            double X = getPointX(mMakerList[i].time);
                            double Y = getPointY(mMakerList[i].value,mChartParam.VerticalShowRangeMin,mChartParam.VerticalShowRangeMax);
                            polygonPoints.Add(new Point(X, Y));
                            // The triangle has its tip at the value and its 10-pixel-wide base 10
                            // pixels above, so it points down onto the point.
                            polygonPoints.Add(new Point(X - 5, Y - 10));
                            polygonPoints.Add(new Point(X + 5, Y - 10));
                            Polygon polygon = new Polygon();
                            polygon.Points = polygonPoints;
                            polygon.Fill = mColor;
                            mCanvas.Children.Add(polygon);
                        }
                    } catch (IndexOutOfRangeException) {
                        //何かのタイミングで範囲を超えたとき用
                    }
                }
            }
        }
    }
}
