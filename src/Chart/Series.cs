/*
 * Keeps a list of readings for one chart series and draws the visible part of it onto a WPF
 * Canvas. All sizes and settings come from the shared ChartParam: the plot area, the visible time
 * and value ranges, the scale type, the draw style and the setpoints. Draw is the entry point.
 * getStartNum and getEndNum turn the horizontal range into an index span. Then either DrawLine
 * adds a stroked path through averaged points, or GetPathGeometry builds the region above the
 * curve and DrawColor fills each value band under it, cut at setpoint values and coloured by
 * setpoint colours. getPointX, getPointY and getPointYtoValue map readings to pixels, while
 * getSeriesTimeToXPos and getSeriesDataToTime go from a canvas position back to a time and a
 * reading, and the isDataRemove flag makes drawing calls do nothing while Dequeue removes leading
 * readings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Chart
{
    /// <summary>
    /// Holds no copy of the chart settings: every coordinate is computed from mChartParam when
    /// drawn, so changes to the parameters show on the next Draw.
    /// </summary>
    class Series
    {
        /// <summary>
        /// Scale types compared with ChartParam.SeriesScaleType. getPointYtoValue tests only for
        /// TYPE_LINEAR, so TYPE_LOG and TYPE_TIME both map values through log10, while the zero
        /// correction in getPointY applies only to TYPE_LOG.
        /// </summary>
        public const int TYPE_LINEAR = 1;
        public const int TYPE_LOG = 0;
        public const int TYPE_TIME = 2;
        /// <summary>
        /// Draw styles compared with ChartParam.SeriesDrawType; Draw's switch has branches for the
        /// line and polygon styles.
        /// </summary>
        public const int DRAW_TYPE_LINE = 0;
        public const int DRAW_TYPE_BAR = 1;
        public const int DRAW_TYPE_POLYGON = 2;
        /// <summary>
        /// Caller-supplied label exposed through TAG; nothing in this class reads it.
        /// </summary>
        private string _Tag;
        /// <summary>
        /// Target for every shape; the drawing methods only add children, so each Draw call stacks
        /// new shapes on top of whatever is already on the canvas.
        /// </summary>
        private Canvas mCanvas;
        private Color _Color;
        /// <summary>
        /// Read on every coordinate calculation and by Draw to pick the draw style and the setpoint
        /// bands.
        /// </summary>
        private ChartParam mChartParam;
        /// <summary>
        /// True only while Dequeue's RemoveRange runs; Draw and drawSeries return without drawing
        /// when it is set.
        /// </summary>
        private bool isDataRemove = false;
        /// <summary>
        /// Readings in index order. getStartNum, getEndNum and the drawing code treat the list as
        /// sorted by ascending time; SetData may replace it with the caller's own list object.
        /// </summary>
        private List<SeriesData> _SeriesData;

        /// <summary>
        /// Starts with an empty list, so Draw finds no visible index and draws nothing until data
        /// is added.
        /// </summary>
        public Series(Canvas canvas, ChartParam param, string tag, Color color)
        {
            mCanvas = canvas;
            mChartParam = param;
            _Tag = tag;
            _Color = color;
            _SeriesData = new List<SeriesData>();
        }

        public string TAG
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }
        /// <summary>
        /// Base colour for the line stroke and for the band below the lowest drawn setpoint; a new
        /// value is used from the next Draw.
        /// </summary>
        public Color Color
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }
        /// <summary>
        /// Appends at the end with no ordering check, so readings must arrive in ascending time for
        /// the index searches to find the right visible span.
        /// </summary>
        public void AddData(SeriesData data)
        {
            _SeriesData.Add(data);
        }

        /// <summary>
        /// Stores the given list object itself, so later changes the caller makes to it are seen
        /// here, and reset or Dequeue also change the caller's list. A null list makes getStartNum
        /// and getEndNum return -1, so Draw draws nothing, but AddData, GetData and GetDataSize
        /// then throw.
        /// </summary>
        public void SetData(List<SeriesData> data)
        {
            _SeriesData = data;
        }

        /// <summary>
        /// Does not fail for an index past the end: an empty list yields a new (0, 0) reading and
        /// an index beyond the last returns the last reading. Example: with 3 readings, GetData(7)
        /// returns the reading at index 2. A negative index still reaches the list indexer, which
        /// throws.
        /// </summary>
        public SeriesData GetData(int no)
        {
            if (_SeriesData.Count == 0)
            {
                return new SeriesData(0, 0);
            }
            else
            {
                if (_SeriesData.Count - 1 < no)
                {
                    return _SeriesData[_SeriesData.Count - 1];
                }
                else
                {
                    return _SeriesData[no];
                }
            }
        }

        public int GetDataSize()
        {
            return _SeriesData.Count;
        }
        /// <summary>
        /// Removes one reading by index; later readings shift down by one, so indices a caller
        /// holds past that point now refer to the next reading.
        /// </summary>
        public void RemoveData(int no)
        {
            _SeriesData.RemoveAt(no);
        }
        /// <summary>
        /// Drops the oldest num readings from the front. The flag brackets the removal so Draw and
        /// drawSeries skip work meanwhile; if RemoveRange throws because num is negative or larger
        /// than the count, the flag stays true and later draws do nothing.
        /// </summary>
        public void Dequeue(int num)
        {
            isDataRemove = true;
            _SeriesData.RemoveRange(0, num);
            isDataRemove = false;
        }

        /// <summary>
        /// Linear map from time to canvas x across the horizontal range. Example: left 50, width
        /// 400, range 0 to 100 and time 25 give 50 + 400 * 25 / 100 = 150. Times outside the range
        /// land outside the plot area, since nothing clamps them.
        /// </summary>
        private double getPointX(double value)
        {
            return mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize * (value - mChartParam.HorizontalShowRangeMin) / (mChartParam.HorizontalShowRangeMax - mChartParam.HorizontalShowRangeMin);
        }

        /// <summary>
        /// Clamps the value to the min and max passed in before mapping, so out-of-range readings
        /// sit on the band edge instead of leaving the plot. The mapping itself still uses the
        /// chart's vertical range. Example in log mode: a min of 0 becomes 1, so a reading of 0
        /// falls below min and is drawn as 1, keeping log10 finite.
        /// </summary>
        private double getPointY(double value, double min, double max)
        {
            //対数スケールの場合にValueが0の場合にマイナスに計算されてしまう為、値を修正する。
            if (mChartParam.SeriesScaleType == Series.TYPE_LOG)
            {
                if (max == 0)
                {
                    max = 1;
                }
                if (min == 0)
                {
                    min = 1;
                }
            }

            //表示範囲外のChartは描画されないようにする。
            if (max <= value)
            {
                // A value equal to max also lands here; it maps to the same pixel either way.
                return getPointYtoValue(max);
            }
            else if (value < min)
            {
                return getPointYtoValue(min);
            }
            else
            {
                return getPointYtoValue(value);
            }
        }

        /// <summary>
        /// Maps a value to canvas y with larger values higher on screen, because the fraction is
        /// subtracted from 1. Linear example: top 20, height 200, range 0 to 100 and value 25 give
        /// 20 + 200 * (1 - 0.25) = 170. No clamping happens here, so callers outside getPointY pass
        /// band limits straight through.
        /// </summary>
        private double getPointYtoValue(double value)
        {
            if (mChartParam.SeriesScaleType == Series.TYPE_LINEAR)
            {
                return mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize * (1 - (value - mChartParam.VerticalShowRangeMin) / (mChartParam.VerticalShowRangeMax - mChartParam.VerticalShowRangeMin));
            }
            else
            {
                // Log example: range 1 to 1000 and value 10 give a fraction of 1/3, so y = 20 +
                // 200 * 2/3, about 153.3 with the same top and height. Log10 of zero or a negative
                // number is not finite, so the value and both range ends must be positive on this
                // branch.
                return mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize * (1 - (Math.Log10(value) - Math.Log10(mChartParam.VerticalShowRangeMin)) / (Math.Log10(mChartParam.VerticalShowRangeMax) - Math.Log10(mChartParam.VerticalShowRangeMin)));
            }
        }

        /// <summary>
        /// Inverts getPointX, turning a canvas x into a time in the horizontal range. Example: left
        /// 50, width 400, range 0 to 100 and point X 150 give 100 * 100 / 400 + 0 = 25. The
        /// returned time comes only from the range and the point, not from the readings, and an x
        /// left of the plot gives a time before the range start.
        /// </summary>
        public double getSeriesTimeToXPos(Point mPoint)
        {
            double result = -1;
            int startCount = getStartNum(mChartParam.HorizontalShowRangeMin);
            int endCount = getEndNum(mChartParam.HorizontalShowRangeMax);
            result = (mChartParam.HorizontalShowRangeMax - mChartParam.HorizontalShowRangeMin) * (mPoint.X - mChartParam.ChartAreaLeftPosition) / mChartParam.ChartAreaWidthSize + mChartParam.HorizontalShowRangeMin;
            if (startCount != -1 && endCount != -1)
            {
                for (int i = startCount + 1; i < endCount; i++)
                {
                    if (_SeriesData[i].time >= result)
                    {
                        break;

                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the first visible reading whose time is at or after mTime and returns its time and
        /// value with the caller's x and the y where it is drawn. Example: visible times 10, 20, 30
        /// and mTime 15 return the reading at 20. px is passed through unchanged, so x is not
        /// recomputed from the reading's time.
        /// </summary>
        public SeriesData getSeriesDataToTime(double mTime, double px)
        {
            double time = -1;
            double value = -1;
            // Same span searches Draw uses, so a time past the last visible reading finds nothing.
            int startCount = getStartNum(mChartParam.HorizontalShowRangeMin);
            int endCount = getEndNum(mChartParam.HorizontalShowRangeMax);
            double x = px;
            double y;
            //時間情報
            if (startCount != -1 && endCount != -1)
            {
                // endCount is the last visible reading, so the search includes it.
                for (int i = startCount; i <= endCount; i++)
                {
                    if (_SeriesData[i].time >= mTime)
                    {
                        time = _SeriesData[i].time;
                        value = _SeriesData[i].value;
                        break;
                    }
                }
            }
            // -1 doubles as the not-found marker: with no visible span or no reading at or after
            // mTime, time and value stay -1 and y is -1 with no pixel mapping. A found reading
            // whose value is exactly -1 is returned the same way.
            if (value == -1)
            {
                return new SeriesData(time, value, x, -1);
            }

            // Clamped to the vertical range, so y matches where the reading sits on the drawn
            // curve.
            y = getPointY(value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax);

            return new SeriesData(time, value, x, y);
        }

        /// <summary>
        /// Same guard as Draw, which checks the flag again itself.
        /// </summary>
        public void drawSeries(int thinning)
        {

            if (!isDataRemove)
            {
                Draw(thinning);
            }
        }
        /// <summary>
        /// Raw time of a reading by index; -1 only when the list is null, and an out-of-range index
        /// throws from the list indexer.
        /// </summary>
        public double getSeriesDataTime(int no)
        {
            if (_SeriesData != null)
            {
                return _SeriesData[no].time;
            }
            return -1;
        }
        /// <summary>
        /// Linear scan for the first reading strictly after startTime, relying on ascending times.
        /// Example: times 0, 10, 20, 30 and startTime 10 give 2, so a reading exactly at the range
        /// start is left out. Returns -1 for a null or empty list, or when every time is at or
        /// before startTime.
        /// </summary>
        private int getStartNum(double startTime)
        {
            if (_SeriesData != null)
            {                
                for (int i = 0; i < _SeriesData.Count; i++)
                {
                    if (startTime < _SeriesData[i].time)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// When the newest reading lies past endTime, scans backward for the last reading strictly
        /// before endTime; otherwise the last index counts as visible. Example: times 0, 10, 20, 30
        /// with endTime 25 give 2, and endTime 40 gives 3. The backward loop stops before index 0,
        /// so if no index from 1 up qualifies it falls through to Count - 1. Returns -1 only for a
        /// null or empty list.
        /// </summary>
        private int getEndNum(double endTime)
        {
            if (_SeriesData != null)
            {
                if (_SeriesData.Count > 0)
                {
                    if (_SeriesData[_SeriesData.Count - 1].time > endTime)
                    {
                        for (int i = _SeriesData.Count - 1; i > 0; i--)
                        {
                            if (_SeriesData[i].time < endTime)
                            {
                                return i;
                            }
                        }
                    }
                    return _SeriesData.Count - 1;
                }
            }
            return -1;
        }
        /// <summary>
        /// Empties the existing list object rather than replacing it, so a list handed in through
        /// SetData is cleared too.
        /// </summary>
        public void reset()
        {
            if (_SeriesData != null)
            {
                _SeriesData.Clear();
            }
        }

        /// <summary>
        /// Packs the three show flags into one case number: 0 for none, 1 to 3 for a single
        /// setpoint, 4 for setpoints 1 and 2, 5 for 1 and 3, 6 for 2 and 3, and 7 for all three,
        /// the only combination left for the else branch. Draw switches on this number.
        /// </summary>
        private int getSpIndicationNo(bool sp1, bool sp2, bool sp3)
        {
            int result;
            if (sp1 == false && sp2 == false && sp3 == false)
            {
                result = 0;
            }
            else if (sp1 == true && sp2 == false && sp3 == false)
            {
                result = 1;
            }
            else if (sp1 == false && sp2 == true && sp3 == false)
            {
                result = 2;
            }
            else if (sp1 == false && sp2 == false && sp3 == true)
            {
                result = 3;
            }
            else if (sp1 == true && sp2 == true && sp3 == false)
            {
                result = 4;
            }
            else if (sp1 == true && sp2 == false && sp3 == true)
            {

                result = 5;
            }
            else if (sp1 == false && sp2 == true && sp3 == true)
            {
                result = 6;
            }
            else
            {

                result = 7;
            }
            return result;
        }
        /// <summary>
        /// Builds the same outline as GetPathGeometry and fills one value band under the curve with
        /// it, like GetPathGeometry followed by DrawColor but without DrawColor's check that
        /// minValue is below maxValue.
        /// </summary>
        private void drawPathGeometry(int startCount, int endCount, double minValue, double maxValue, Color baseColor, int thinning)
        {
            PathGeometry mPathGeometry = new PathGeometry();

            //Path生成
            PathFigure mPathFigure = new PathFigure();

            //PolyLineSegmentオブジェクト生成
            PolyLineSegment myPolyLineSegment = new PolyLineSegment();
            //左下から
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition, mChartParam.ChartAreaTopPosition));
            //左端
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition, getPointY(_SeriesData[startCount].value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax)));

            //値ポイント
            for (int i = startCount + 1; i < endCount - 1; i++)
            {
                // Keeps readings by absolute index, in the same way as GetPathGeometry.
                if (i % thinning == 0)
                {
                    myPolyLineSegment.Points.Add(new Point(getPointX(_SeriesData[i].time), getPointY(_SeriesData[i].value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax)));
                }
            }
            // Drops to the bottom edge at the x of the reading before endCount, so the area right
            // of it counts as outside the curve.
            myPolyLineSegment.Points.Add(new Point(getPointX(_SeriesData[endCount - 1].time), mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize));

            //グラフ描画エリアそ四角形で囲む
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize, mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize));
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize, mChartParam.ChartAreaTopPosition));
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition, mChartParam.ChartAreaTopPosition));

            //PolyLineSegmentをPathFigureに追加
            mPathFigure.Segments.Add(myPolyLineSegment);

            //PathFigureをPathGeometryに追加
            mPathGeometry.Figures.Add(mPathFigure);

            RectangleGeometry mRectangleGeometry = new RectangleGeometry();
            // Band rectangle across the full plot width, from the y of maxValue down to the y of
            // minValue.
            mRectangleGeometry.Rect = new Rect(mChartParam.ChartAreaLeftPosition, getPointYtoValue(maxValue), mChartParam.ChartAreaWidthSize, getPointYtoValue(minValue) - getPointYtoValue(maxValue));
            Path mPath = new Path();
            // Exclude keeps the part of the rectangle outside the outline, which is the area under
            // the curve.
            mPath.Data = new CombinedGeometry(GeometryCombineMode.Exclude, mRectangleGeometry, mPathGeometry);
            mPath.Fill = new SolidColorBrush(baseColor);
            mPath.Opacity = 0.8;
            mCanvas.Children.Add(mPath);

        }
        /// <summary>
        /// Fills the area between the curve and the minValue level as a single polygon, with
        /// readings clamped to the minValue to maxValue band, instead of cutting the band with
        /// geometry exclusion.
        /// </summary>
        private void drawPolygon(int startCount, int endCount, double minValue, double maxValue, Color baseColor)
        {
            Polygon mPolygon = new Polygon();
            mPolygon.Stroke = new SolidColorBrush(baseColor);
            mPolygon.Fill = new SolidColorBrush(baseColor);
            mPolygon.Opacity = 0.6;
            PointCollection mPointCollection = new PointCollection();
            // Sized for the largest outline: the polygon needs endCount - startCount + 2 points
            // and endCount is at most Count - 1. Example: startCount 2, endCount 6 and Count 8
            // give an array of 8, of which 6 are filled.
            Point[] mPoint = new Point[_SeriesData.Count - startCount + 2];
            int count = 0;

            //左下
            mPoint[count] = new Point(mChartParam.ChartAreaLeftPosition, getPointYtoValue(minValue));
            count++;
            //左端
            mPoint[count] = new Point(mChartParam.ChartAreaLeftPosition, getPointY(_SeriesData[startCount].value, minValue, maxValue));
            //値ポイント
            for (int i = startCount + 1; i < endCount; i++)
            {
                // Each visible reading after the first gets its own vertex; there is no thinning
                // here.
                count++;
                mPoint[count] = new Point(getPointX(_SeriesData[i].time), getPointY(_SeriesData[i].value, minValue, maxValue));
            }
            //右下
            count++;
            // Closes straight below the last reading added, at the minValue level.
            mPoint[count] = new Point(getPointX(_SeriesData[endCount - 1].time), getPointYtoValue(minValue));

            // Copies only the count + 1 filled slots, so unfilled array entries never reach the
            // polygon.
            for (int i = 0; i < count + 1; i++)
            {
                mPointCollection.Add(mPoint[i]);
            }

            mPolygon.Points = mPointCollection;
            mCanvas.Children.Add(mPolygon);
        }

        /// <summary>
        /// Outlines the region above the curve inside the plot area: from the top-left corner down
        /// to the first reading, along the thinned readings, down to the bottom edge at the x of
        /// reading endCount - 1, then along the bottom and right edges and back along the top.
        /// DrawColor excludes this outline from a band rectangle, leaving the area under the curve.
        /// The first reading is pinned to the plot's left edge, not to its own time.
        /// </summary>
        public PathGeometry GetPathGeometry(int startCount, int endCount, int thinning)
        {
            PathGeometry mPathGeometry = new PathGeometry();

            //Path生成
            PathFigure mPathFigure = new PathFigure();

            //PolyLineSegmentオブジェクト生成
            PolyLineSegment myPolyLineSegment = new PolyLineSegment();
            //左下から
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition, mChartParam.ChartAreaTopPosition));
            //左端
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition, getPointY(_SeriesData[startCount].value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax)));

            //値ポイント
            for (int i = startCount + 1; i < endCount - 1; i++)
            {
                // Readings are kept when their absolute index is a multiple of thinning, not every
                // thinning-th after startCount. Example: startCount 4, endCount 14 and thinning 3
                // keep indices 6, 9 and 12, while index 13 is used only for the final drop. A
                // thinning of 1 keeps every reading in between.
                if (i % thinning == 0)
                {
                    myPolyLineSegment.Points.Add(new Point(getPointX(_SeriesData[i].time), getPointY(_SeriesData[i].value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax)));
                }
            }
            // The curve's last vertex is on the bottom edge, so the fill slopes from the last kept
            // reading down to the bottom at this x.
            myPolyLineSegment.Points.Add(new Point(getPointX(_SeriesData[endCount - 1].time), mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize));


            //グラフ描画エリアそ四角形で囲む
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize, mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize));
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize, mChartParam.ChartAreaTopPosition));
            myPolyLineSegment.Points.Add(new Point(mChartParam.ChartAreaLeftPosition, mChartParam.ChartAreaTopPosition));


            //PolyLineSegmentをPathFigureに追加
            mPathFigure.Segments.Add(myPolyLineSegment);

            //PathFigureをPathGeometryに追加
            mPathGeometry.Figures.Add(mPathFigure);

            return mPathGeometry;
        }
        /// <summary>
        /// Draws the visible readings as a stroked path whose vertices are averages of groups of
        /// thinning readings, so thinning smooths the line as well as reducing points. Example:
        /// startCount 0, endCount 10 and thinning 3 average readings 1 to 3, 4 to 6 and 7 to 9 into
        /// three vertices after the start point. The start point is pinned to the left edge at the
        /// first reading's value.
        /// </summary>
        public void DrawLine(int startCount, int endCount, int thinning, Color color)
        {
            //Path生成
            PathFigure mPathFigure = new PathFigure();
            mPathFigure.StartPoint = new Point(mChartParam.ChartAreaLeftPosition, getPointY(_SeriesData[startCount].value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax));

            //値ポイント
            for (int i = startCount + 1; i < endCount - 1; i += thinning)
            {
                // A group starting before endCount - 1 may run past endCount into readings beyond
                // the visible range; only the end of the list stops it.
                double sumPointX = 0;
                double sumPointY = 0;
                int num = 0;
                for (int j = i; j < i + thinning; j++)
                {
                    // Ends a group at the list end, so the last group can hold fewer than thinning
                    // readings; num is at least 1 because i itself is below the count.
                    if(_SeriesData.Count < j+1)
                    {
                        break;
                    }
                    sumPointX += getPointX(_SeriesData[j].time);
                    sumPointY += getPointY(_SeriesData[j].value, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax);
                    num++;
                }
                // x is averaged too, so the vertex sits at the group's mean time rather than at
                // any one reading. Example: times 10, 20, 30 average to the x of time 20.
                LineSegment myLineSegment = new LineSegment(new Point(sumPointX/num, sumPointY/num), true);
                mPathFigure.Segments.Add(myLineSegment);
            }
            PathGeometry mPathGeometry = new PathGeometry();
            mPathGeometry.Figures.Add(mPathFigure);

            Path mPath = new Path();

            mPath.Stroke = new SolidColorBrush(color);
            mPath.StrokeThickness = 2;
            mPath.Opacity = 0.8;
            mPath.Data = mPathGeometry;
            mCanvas.Children.Add(mPath);
        }

        /// <summary>
        /// Fills the part of the value band from minValue to maxValue that lies under the curve, by
        /// excluding the outline from GetPathGeometry from the band rectangle. Example: top 20,
        /// height 200, linear range 0 to 100 and band 60 to 100 give a rectangle at y 20 with
        /// height 80. An empty or inverted band draws nothing, and one outline can be reused for
        /// every band.
        /// </summary>
        public void DrawColor(PathGeometry mBaseGeometry, double minValue, double maxValue, Color baseColor)
        {
            if(minValue < maxValue)
            {
                RectangleGeometry mRectangleGeometry = new RectangleGeometry();
                mRectangleGeometry.Rect = new Rect(mChartParam.ChartAreaLeftPosition, getPointYtoValue(maxValue), mChartParam.ChartAreaWidthSize, getPointYtoValue(minValue) - getPointYtoValue(maxValue));
                Path mPath = new Path();
                mPath.Data = new CombinedGeometry(GeometryCombineMode.Exclude, mRectangleGeometry, mBaseGeometry);
                mPath.Fill = new SolidColorBrush(baseColor);
                mPath.Opacity = 0.8;
                mCanvas.Children.Add(mPath);

            }
        }

        /// <summary>
        /// Classifies an upper setpoint sp1 and a lower sp2 against the visible value range. The
        /// first matching test wins, so the order of the tests matters. Example: range 0 to 100,
        /// sp1 80 and sp2 30 give 0.
        /// </summary>
        private int GetSP2Case(double sp1, double sp2)
        {
            int result;
            if (mChartParam.VerticalShowRangeMin < sp2 && sp2 < sp1 && sp1 < mChartParam.VerticalShowRangeMax)
            {
                // Both setpoints strictly inside, with sp2 below sp1: three bands.
                result = 0;
            }
            else if (sp2 <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMin < sp1 && sp1 < mChartParam.VerticalShowRangeMax)
            {
                // sp1 inside and sp2 at or below the range bottom: two bands, the lower one above
                // sp2.
                result = 1;
            }
            else if (mChartParam.VerticalShowRangeMin < sp1 && sp1 < mChartParam.VerticalShowRangeMax && sp1 <= sp2)
            {
                // sp1 inside and sp2 at or above it, so sp2 adds no band.
                result = 2;
            }
            else if (mChartParam.VerticalShowRangeMin < sp2 && sp2 < mChartParam.VerticalShowRangeMax && mChartParam.VerticalShowRangeMax <= sp1)
            {
                // sp2 inside and sp1 at or above the range top: two bands split at sp2.
                result = 3;
            }
            else if (sp1 <= mChartParam.VerticalShowRangeMin)
            {
                // The whole range is at or above sp1.
                result = 4;
            }
            else if (sp2 <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMax <= sp1)
            {
                // The whole range lies between sp2 and sp1.
                result = 5;
            }
            else
            {
                // Anything else, including a range wholly below sp2, takes the series colour.
                result = 6;
            }
            return result;
        }
        /// <summary>
        /// Rendering entry point: finds the visible index span, then draws with the style from
        /// ChartParam. An empty or wholly out-of-range list gives -1 from the searches and draws
        /// nothing. Each call adds new shapes to the canvas.
        /// </summary>
        public void Draw(int thinning)
        {
            if (!isDataRemove)
            {
                int startCount = getStartNum(mChartParam.HorizontalShowRangeMin);
                int endCount = getEndNum(mChartParam.HorizontalShowRangeMax);
                if (startCount != -1 && endCount != -1)
                {
                    switch (mChartParam.SeriesDrawType)
                    {
                        case Series.DRAW_TYPE_LINE:
                            try
                            {
                                DrawLine(startCount, endCount, thinning, _Color);
                            }
                            catch (IndexOutOfRangeException)
                            {

                            }
                            break;

                        case Series.DRAW_TYPE_POLYGON:
                            // A list index out of range while building the outline or bands is
                            // caught below, and drawing stops silently for this call.
                            try
                            {
                                // One outline serves every band below; each DrawColor call cuts
                                // its own band from it.
                                PathGeometry mBaseGeometry = GetPathGeometry(startCount, endCount, thinning);
                                // Setpoint values all at -1 mean no setpoints, so the whole range
                                // is one band in the series colour whatever the show flags say.
                                if (mChartParam.Setpoint1Value == -1 && mChartParam.Setpoint2Value == -1 && mChartParam.Setpoint3Value == -1)
                                {
                                    DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                }
                                else
                                {
                                    // The show flags pick the case and the setpoint values decide
                                    // the split: bands above a setpoint take that setpoint's
                                    // colour, and the part below the lowest drawn setpoint takes
                                    // the series colour.
                                    int spIndication = getSpIndicationNo(mChartParam.IsSetpoint1Show, mChartParam.IsSetpoint2Show, mChartParam.IsSetpoint3Show);
                                    switch (spIndication)
                                    {
                                        //SP表示なし
                                        case 0:
                                            DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                            break;
                                        case 1:
                                            // Single setpoint: one at or above the range top
                                            // leaves everything in the series colour, one at or
                                            // below the bottom colours everything, and one inside
                                            // splits the range. Example: range 0 to 100 and
                                            // setpoint 70 fill 70 to 100 in the setpoint colour
                                            // and 0 to 70 in the series colour.
                                            if (mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value)
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin >= mChartParam.Setpoint1Value)
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                            }
                                            else
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, _Color);
                                            }
                                            break;
                                        case 2:
                                            // Same three-way split as the setpoint 1 case, for
                                            // setpoint 2.
                                            if (mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint2Value)
                                            {

                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin >= mChartParam.Setpoint2Value)
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                            }
                                            else
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, _Color);
                                            }
                                            break;

                                        case 3:
                                            // Same three-way split, for setpoint 3.
                                            if (mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint3Value)
                                            {

                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin >= mChartParam.Setpoint3Value)
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                            }
                                            else
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                            }
                                            break;

                                        case 4:
                                            {
                                                // Setpoint 1 is treated as the upper setpoint and
                                                // setpoint 2 as the lower. Example: range 0 to 100
                                                // with setpoints 80 and 30 give case 0 and bands 80
                                                // to 100, 30 to 80 and 0 to 30.
                                                int case2Type = GetSP2Case(mChartParam.Setpoint1Value, mChartParam.Setpoint2Value);
                                                switch (case2Type)
                                                {
                                                    case 0:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.Setpoint1Value, mChartParam.Setpoint2Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, _Color);
                                                        break;
                                                    case 1:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        // Setpoint 2 is at or below the range bottom, so
                                                        // everything under setpoint 1 is above setpoint 2
                                                        // and takes its colour.
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, mChartParam.Setpoint2Color);
                                                        break;
                                                    case 2:
                                                        // Setpoint 2 at or above setpoint 1 adds no band of
                                                        // its own.
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, _Color);
                                                        break;
                                                    case 3:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, _Color);
                                                        break;
                                                    case 4:
                                                        // The whole range is at or above setpoint 1.
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        break;
                                                    case 5:
                                                        // The whole range lies between the two setpoints.
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                        break;
                                                    default:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                                        break;
                                                }
                                            }
                                            break;
                                        case 5:
                                            {
                                                // Same mapping as the setpoint 1 and 2 pair, with
                                                // setpoint 3 as the lower setpoint.
                                                int case2Type = GetSP2Case(mChartParam.Setpoint1Value, mChartParam.Setpoint3Value);
                                                switch (case2Type)
                                                {
                                                    case 0:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.Setpoint1Value, mChartParam.Setpoint3Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                                        break;
                                                    case 1:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, mChartParam.Setpoint3Color);
                                                        break;
                                                    case 2:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, _Color);
                                                        break;
                                                    case 3:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                                        break;
                                                    case 4:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                        break;
                                                    case 5:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                                        break;
                                                    default:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                                        break;
                                                }
                                            }
                                            break;
                                        case 6:
                                            {
                                                // Same mapping with setpoint 2 as the upper and
                                                // setpoint 3 as the lower setpoint.
                                                int case2Type = GetSP2Case(mChartParam.Setpoint2Value, mChartParam.Setpoint3Value);
                                                switch (case2Type)
                                                {
                                                    case 0:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.Setpoint2Value, mChartParam.Setpoint3Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                                        break;
                                                    case 1:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, mChartParam.Setpoint3Color);
                                                        break;
                                                    case 2:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, _Color);
                                                        break;
                                                    case 3:
                                                        DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                                        break;
                                                    case 4:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                        break;
                                                    case 5:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                                        break;
                                                    default:
                                                        DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                                        break;
                                                }
                                            }
                                            break;
                                        case 7:
                                            // All three shown: the tests expect setpoint 1 highest
                                            // and setpoint 3 lowest, and the first true test picks
                                            // the bands. Here all three lie strictly inside the
                                            // range, giving four bands. Example: range 0 to 100
                                            // with setpoints 90, 60 and 30.
                                            if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint3Value && mChartParam.Setpoint3Value < mChartParam.Setpoint2Value && mChartParam.Setpoint2Value < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax)
                                            {
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.Setpoint1Value, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.Setpoint2Value, mChartParam.Setpoint3Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                            }
                                            else if (mChartParam.Setpoint3Value <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMin < mChartParam.Setpoint2Value && mChartParam.Setpoint2Value < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax)
                                            {
                                                // Setpoint 3 at or below the range bottom, so the
                                                // part under setpoint 2 takes setpoint 3's colour
                                                // instead of the series colour.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.Setpoint1Value, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, mChartParam.Setpoint3Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint2Value && mChartParam.Setpoint2Value < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax && mChartParam.Setpoint2Value <= mChartParam.Setpoint3Value)
                                            {
                                                // Setpoint 3 at or above setpoint 2 adds no band, so
                                                // only setpoints 1 and 2 split the range.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.Setpoint1Value, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, _Color);

                                            }
                                            else if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint3Value && mChartParam.Setpoint3Value < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax && mChartParam.Setpoint1Value <= mChartParam.Setpoint2Value)
                                            {
                                                // Setpoint 2 at or above setpoint 1 adds no band,
                                                // leaving setpoints 1 and 3.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.Setpoint1Value, mChartParam.Setpoint3Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);

                                            }
                                            else if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint3Value && mChartParam.Setpoint3Value < mChartParam.Setpoint2Value && mChartParam.Setpoint2Value < mChartParam.VerticalShowRangeMax && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value)
                                            {
                                                // Setpoint 1 at or above the range top, so the top
                                                // band takes setpoint 2's colour.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.Setpoint2Value, mChartParam.Setpoint3Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax && mChartParam.Setpoint1Value <= mChartParam.Setpoint2Value && mChartParam.Setpoint1Value <= mChartParam.Setpoint3Value)
                                            {

                                                // Only setpoint 1 splits the range because both
                                                // others are at or above it.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, _Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint2Value && mChartParam.Setpoint2Value < mChartParam.VerticalShowRangeMax && mChartParam.Setpoint2Value <= mChartParam.Setpoint3Value && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value)
                                            {

                                                // Setpoint 1 is above the range and setpoint 3 is at
                                                // or above setpoint 2, so only setpoint 2 splits it.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, _Color);
                                            }
                                            else if (mChartParam.VerticalShowRangeMin < mChartParam.Setpoint3Value && mChartParam.Setpoint3Value < mChartParam.VerticalShowRangeMax && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint2Value)
                                            {

                                                // Only setpoint 3 is inside; the other two are at or
                                                // above the range top.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint3Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint3Value, _Color);
                                            }
                                            else if (mChartParam.Setpoint2Value <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMin < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax)
                                            {
                                                // Setpoint 2 at or below the range bottom with
                                                // setpoint 1 inside: two bands, the lower in
                                                // setpoint 2's colour; this test does not look at
                                                // setpoint 3.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, mChartParam.Setpoint2Color);
                                            }
                                            else if (mChartParam.Setpoint3Value <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMin < mChartParam.Setpoint1Value && mChartParam.Setpoint1Value < mChartParam.VerticalShowRangeMax && mChartParam.Setpoint1Value <= mChartParam.Setpoint2Value)
                                            {
                                                // Setpoint 3 at or below the bottom and setpoint 2
                                                // at or above setpoint 1: two bands, the lower in
                                                // setpoint 3's colour.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint1Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint1Value, mChartParam.Setpoint3Color);

                                            }
                                            else if (mChartParam.Setpoint3Value <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMin < mChartParam.Setpoint2Value && mChartParam.Setpoint2Value < mChartParam.VerticalShowRangeMax && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value)
                                            {

                                                // Setpoint 1 above the range, setpoint 2 inside and
                                                // setpoint 3 at or below the bottom.
                                                DrawColor(mBaseGeometry, mChartParam.Setpoint2Value, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.Setpoint2Value, mChartParam.Setpoint3Color);

                                            }
                                            else if (mChartParam.Setpoint1Value <= mChartParam.VerticalShowRangeMin)
                                            {

                                                // The whole range is at or above setpoint 1.
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint1Color);
                                            }
                                            else if (mChartParam.Setpoint2Value <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value)
                                            {

                                                // The whole range lies between setpoints 2 and 1.
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint2Color);
                                            }
                                            else if (mChartParam.Setpoint3Value <= mChartParam.VerticalShowRangeMin && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint2Value && mChartParam.VerticalShowRangeMax <= mChartParam.Setpoint1Value)
                                            {

                                                // The whole range lies between setpoint 3 and the
                                                // two higher setpoints.
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, mChartParam.Setpoint3Color);
                                            }
                                            else
                                            {

                                                // No test matched, for example when the range lies
                                                // wholly below setpoint 3; the whole range takes the
                                                // series colour.
                                                DrawColor(mBaseGeometry, mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax, _Color);
                                            }
                                            break;

                                    }
                                }
                            }
                            catch (ArgumentOutOfRangeException)
                            {

                            }
                            break;

                    }
                }
            }
        }
    }
}
