/*
 * Draws one side of a chart's plot frame onto a WPF Canvas. It draws the edge line, the tick
 * marks, the tick labels and the axis title, and places them all from the plot rectangle, ranges
 * and styling held in the shared ChartParam. The side is fixed in the constructor, and draw() runs
 * drawAxis, drawScale, drawScaleText and drawTitle in that order, each only adding new shapes to
 * the canvas children. Labels and titles are produced only for the BOTTOM and LEFT sides, while
 * TOP and RIGHT get only the edge line and tick marks. A tick count N from ChartParam splits a
 * side into N+1 equal intervals, and the labels follow the same spacing as the ticks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Chart {
    class ChartAxis {
        /// <summary>
        /// Side selectors, passed to the constructor as pos and stored in axisPosition. Every draw
        /// method switches on them, and a value outside 0 to 3 matches no case, so only an
        /// unpositioned edge line is added.
        /// </summary>
        public const int TOP = 0;
        public const int BOTTOM = 1;
        public const int LEFT = 2;
        public const int RIGHT = 3;

        /// <summary>
        /// The canvas receives every shape this class creates. ChartParam is read anew on each
        /// draw, so changes made to it between calls take effect at the next draw().
        /// </summary>
        private Canvas mCanvas;
        private ChartParam mChartParam;

        //軸の表示位置
        private int axisPosition = BOTTOM;

        //軸の表示フラグ
        public bool showFlag = true;

        //軸の太さ
        public double axisThickness = 0.5;


        //目盛の長さ
        private int scaleLength = 5;

        //目盛の表示フラグ
        public bool scaleShowflag = true;

        //目盛の太さ
        public double scaleThickness = 0.5;

        //目盛りの表示位置
        public int scaleSide = INSIDE;
        /// <summary>
        /// Values for scaleSide, which defaults to INSIDE. OUTSIDE points tick marks away from the
        /// plot area and INSIDE points them into it, each by scaleLength, which is 5 pixels.
        /// </summary>
        public const int OUTSIDE = 0;
        public const int INSIDE = 1;

        public ChartAxis(Canvas canvas,ChartParam param,int pos) {
            this.mCanvas = canvas;
            this.mChartParam = param;
            this.axisPosition = pos;
        }


        //// Methods ///////////////////////////////////////////////////////////////////
        private void drawScale() {
            // Tick marks are drawn only when both showFlag and scaleShowflag are set. showFlag
            // gates nothing else here, so the edge line from drawAxis still appears when it is
            // false.
            if (showFlag && scaleShowflag) {
                switch (axisPosition) {
                    case TOP:
                        // The loop places N+1 ticks at i = 0..N, starting at the left edge, so the
                        // right edge at i = N+1 gets no tick here. Example: width 500 and N = 4
                        // give an interval of 100 and ticks at 0, 100, 200, 300 and 400 from the
                        // left edge.
                        for (int i = 0; i < mChartParam.HorizontalAxisScaleNum + 1; i++) {
                            Line tmp = new Line();
                            tmp.StrokeThickness = scaleThickness;
                            tmp.Stroke = new SolidColorBrush(mChartParam.FrameColor);

                            if (mChartParam.HorizontalAxisScaleNum != -1) {
                                double i_width = mChartParam.ChartAreaWidthSize / (mChartParam.HorizontalAxisScaleNum + 1);
                                tmp.X1 = mChartParam.ChartAreaLeftPosition + i_width * i;
                                tmp.X2 = mChartParam.ChartAreaLeftPosition + i_width * i;
                                // Canvas Y grows downward, so an outside tick on the top edge
                                // subtracts scaleLength and an inside one adds it.
                                if (scaleSide == OUTSIDE) {
                                    tmp.Y1 = mChartParam.ChartAreaTopPosition;
                                    tmp.Y2 = mChartParam.ChartAreaTopPosition - scaleLength;
                                } else {
                                    tmp.Y1 = mChartParam.ChartAreaTopPosition;
                                    tmp.Y2 = mChartParam.ChartAreaTopPosition + scaleLength;
                                }
                                mCanvas.Children.Add(tmp);
                            }
                        }
                        break;
                    case BOTTOM:
                        for (int i = 0; i < mChartParam.HorizontalAxisScaleNum + 1; i++) {
                            Line tmp = new Line();
                            tmp.StrokeThickness = scaleThickness;
                            tmp.Stroke = new SolidColorBrush(mChartParam.FrameColor);

                            if (mChartParam.HorizontalAxisScaleNum != -1) {
                                double i_width = mChartParam.ChartAreaWidthSize / (mChartParam.HorizontalAxisScaleNum + 1);
                                tmp.X1 = mChartParam.ChartAreaLeftPosition + i_width * i;
                                tmp.X2 = mChartParam.ChartAreaLeftPosition + i_width * i;
                                if (scaleSide == OUTSIDE) {
                                    // The bottom edge lies at top plus height. Here an outside
                                    // tick goes down by adding scaleLength, and an inside tick
                                    // goes up into the plot.
                                    tmp.Y1 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                                    tmp.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize + scaleLength;
                                } else {
                                    tmp.Y1 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                                    tmp.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize - scaleLength;
                                }
                                mCanvas.Children.Add(tmp);
                            }
                        }
                        break;

                    case LEFT:
                        // Vertical ticks run from the top edge downward at i = 0..N, and the
                        // bottom edge gets none here. Example: height 300 and N = 2 give ticks at
                        // 0, 100 and 200 below the top.
                        for (int i = 0; i < mChartParam.VerticalAxisScaleNum + 1; i++) {
                            Line tmp = new Line();
                            tmp.StrokeThickness = scaleThickness;
                            tmp.Stroke = new SolidColorBrush(mChartParam.FrameColor);

                            if (mChartParam.VerticalAxisScaleNum != -1) {
                                double i_height = mChartParam.ChartAreaHeightSize / (mChartParam.VerticalAxisScaleNum + 1);
                                if (scaleSide == OUTSIDE) {
                                    tmp.X1 = mChartParam.ChartAreaLeftPosition;
                                    tmp.X2 = mChartParam.ChartAreaLeftPosition - scaleLength;
                                } else {
                                    tmp.X1 = mChartParam.ChartAreaLeftPosition;
                                    tmp.X2 = mChartParam.ChartAreaLeftPosition + scaleLength;
                                }
                                tmp.Y1 = mChartParam.ChartAreaTopPosition + i_height * i;
                                tmp.Y2 = mChartParam.ChartAreaTopPosition + i_height * i;

                                mCanvas.Children.Add(tmp);
                            }
                        }
                        break;
                    case RIGHT:
                        for (int i = 0; i < mChartParam.VerticalAxisScaleNum + 1; i++) {
                            Line tmp = new Line();
                            tmp.StrokeThickness = scaleThickness;
                            tmp.Stroke = new SolidColorBrush(mChartParam.FrameColor);

                            if (mChartParam.VerticalAxisScaleNum != -1) {
                                double i_height = mChartParam.ChartAreaHeightSize / (mChartParam.VerticalAxisScaleNum + 1);
                                // The right edge is at left plus width, so outside ticks add
                                // scaleLength and inside ticks subtract it.
                                if (scaleSide == OUTSIDE) {
                                    tmp.X1 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                                    tmp.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize + scaleLength;
                                    tmp.Y1 = mChartParam.ChartAreaTopPosition + i_height * i;
                                    tmp.Y2 = mChartParam.ChartAreaTopPosition + i_height * i;
                                } else {
                                    tmp.X1 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                                    tmp.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize - scaleLength;
                                    tmp.Y1 = mChartParam.ChartAreaTopPosition + i_height * i;
                                    tmp.Y2 = mChartParam.ChartAreaTopPosition + i_height * i;
                                }
                                mCanvas.Children.Add(tmp);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Builds a single TextBlock and adds it only for BOTTOM with HorizontalAxisTitleShow, or
        /// for LEFT with VerticalAxisTitleShow. The RotateTransform is attached up front, so the
        /// LEFT case only has to set its angle.
        /// </summary>
        private void drawTitle() {
            TextBlock block = new TextBlock();
            block.Foreground = new SolidColorBrush(mChartParam.FontColor);
            RotateTransform rotate = new RotateTransform();
            block.RenderTransform = rotate;
            block.FontSize = mChartParam.FontSize;
            switch (axisPosition) {
                case TOP:
                    break;
                case BOTTOM:
                    if (mChartParam.HorizontalAxisTitleShow) {
                        block.Text = mChartParam.HorizontalAxisTitle;
                        // The label is centred on the middle of the plot: its left edge is half
                        // its own width left of the centre.
                        double left = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize / 2 - ChartUtil.MeasureTextWidth(block) / 2;
                        // The title sits two font sizes plus 10 pixels below the plot's bottom
                        // edge, which is under the tick labels that drawScaleText puts a quarter
                        // font size below that edge. Example: FontSize 12 puts the labels 3 pixels
                        // and the title 34 pixels below the edge.
                        Double top = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize + mChartParam.FontSize*2 + 10;
                        Canvas.SetLeft(block, left);
                        Canvas.SetTop(block, top);
                        mCanvas.Children.Add(block);
                    }                    
                    break;
                case LEFT:
                    if (mChartParam.VerticalAxisTitleShow) {
                        block.Text = mChartParam.VerticalAxisTitle;
                        // Rotated by -90 degrees about its top-left corner, the text runs upward
                        // from the anchor and its height extends to the right. A left of one text
                        // height therefore puts the title in the band one to two text heights from
                        // the canvas's left edge.
                        double left = ChartUtil.MeasureText(mChartParam.VerticalAxisTitle, mChartParam.FontSize).Height;
                        // Because the rotated text ends at the anchor, half its measured width is
                        // added so that its midpoint falls on (top + height - bottom margin) / 2 +
                        // top. Example: top 20, height 300, margin 40 and width 80 give a midpoint
                        // of 160 and an anchor of 200, so the title spans 120 to 200.
                        double top = ((mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize - mChartParam.ChartAreaBottomMargin) / 2) + mChartParam.ChartAreaTopPosition + ChartUtil.MeasureTextWidth(block) / 2;
                        Canvas.SetLeft(block, left);
                        Canvas.SetTop(block, top);
                        rotate.Angle = -90;
                        mCanvas.Children.Add(block);
                    }
                    break;
                case RIGHT:
                    break;
            }
        }

        /// <summary>
        /// Each label is a new TextBlock with its own RotateTransform at angle 0, so nothing is
        /// rotated here. Only BOTTOM and LEFT produce labels.
        /// </summary>
        private void drawScaleText() {
            double i_h;
            switch (axisPosition) {
                case TOP:
                    break;
                case BOTTOM:
                    if (mChartParam.HorizontalAxisTextShow) {
                        // N+2 labels at i = 0..N+1 cover each tick and the right edge. The value
                        // step is the shown range divided by N+1: with min 0, max 1000 and N = 4
                        // the labels read 0, 200, 400, 600, 800 and 1000, at the same X spacing as
                        // the ticks.
                        for (int i = 0; i < mChartParam.HorizontalAxisScaleNum + 2; i++) {
                            TextBlock block = new TextBlock();
                            block.Foreground = new SolidColorBrush(mChartParam.FontColor);
                            RotateTransform rotate = new RotateTransform();
                            block.RenderTransform = rotate;
                            block.FontSize = mChartParam.FontSize;

                            i_h = mChartParam.ChartAreaWidthSize / (mChartParam.HorizontalAxisScaleNum + 1);
                            double step = (mChartParam.HorizontalShowRangeMax - mChartParam.HorizontalShowRangeMin) /(mChartParam.HorizontalAxisScaleNum + 1);
                            double num = step * i + mChartParam.HorizontalShowRangeMin;
                            // With UseTimeScale the value is taken as milliseconds and shown
                            // through dateFormat. Otherwise num.ToString() formats it with the
                            // current culture.
                            if (mChartParam.UseTimeScale) {
                                block.Text = dateFormat(num);
                            } else {
                                block.Text = num.ToString();
                            }
                            double left, top;
                            // In a 64-bit process the label is centred on its tick. In a 32-bit
                            // process it is moved a further half font size to the left.
                            if (Environment.Is64BitProcess) {
                                left = mChartParam.ChartAreaLeftPosition + i_h * i - ChartUtil.MeasureTextWidth(block) / 2;
                            } else {
                                left = mChartParam.ChartAreaLeftPosition + i_h * i - (ChartUtil.MeasureTextWidth(block) + mChartParam.FontSize) / 2;
                            }
                            // The labels' top edge sits a quarter font size below the plot's
                            // bottom edge.
                            top = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize + mChartParam.FontSize /4;
                            Canvas.SetLeft(block, left);
                            Canvas.SetTop(block, top);
                            rotate.Angle = 0;
                            rotate.CenterX = 0;
                            rotate.CenterY = 0;
                            mCanvas.Children.Add(block);
                        }
                    }
                    break;
                case LEFT:
                    // TYPE_LINEAR gives scaled mantissa labels that share one exponent, and
                    // TYPE_LOG gives one label per decade. Any other scale type produces no left
                    // labels.
                    switch (mChartParam.SeriesScaleType) {
                        case Marker.TYPE_LINEAR:
                            // The maximum is formatted as d.dE+xx and split at 'E' to get the
                            // mantissa and the exponent. For example, 3.5E+03 gives mantissa 3.5
                            // and exponent 3, and the exponent is then reduced by one.
                            string[] parts = string.Format("{0:0.0E+00}", mChartParam.VerticalShowRangeMax).Split('E');
                            // A maximum whose formatted text has no 'E' produces no left labels at
                            // all.
                            if (parts.Length > 1) {
                                // Both the format above and this parse use the current culture, so
                                // the decimal separator matches.
                                double mantissa = double.Parse(parts[0]);
                                int exponent = int.Parse(parts[1]) - 1;
                                // With N=4 the step is 10/5 = 2, with N=2 it is 10/3. The label
                                // for row i is mantissa*step*(N+1-i), so the top row shows the
                                // maximum and the rows follow the ticks down to 0.
                                double scaleStep = 10d / (mChartParam.VerticalAxisScaleNum + 1);
                                // Rows use the tick spacing, and the N+2 rows at i = 0..N+1 reach
                                // down to the bottom edge, so the last row shows 0.
                                i_h = mChartParam.ChartAreaHeightSize / (mChartParam.VerticalAxisScaleNum + 1);
                                for (int i = 0; i < mChartParam.VerticalAxisScaleNum + 2; i++) {
                                    TextBlock block = new TextBlock();
                                    block.Foreground = new SolidColorBrush(mChartParam.FontColor);
                                    RotateTransform rotate = new RotateTransform();
                                    block.RenderTransform = rotate;
                                    block.FontSize = mChartParam.FontSize;

                                    // Example with max 3000 and N=4: mantissa 3, step 2, exponent
                                    // 2. The labels from top to bottom are 30.0, 24.0, 18.0, 12.0,
                                    // 6.0 and 0.0, each followed by "x10+2".
                                    double labelValue = mantissa * scaleStep * (mChartParam.VerticalAxisScaleNum + 2 - i - 1);
                                    // The '#' placeholder prints nothing for zero, so "+#" would
                                    // give "x10+" with no digit, and a zero exponent is therefore
                                    // written out as "+0". A negative exponent takes the second
                                    // format section and appears with a leading space, as in "
                                    // -2".
                                    if (exponent == 0) {
                                        block.Text = string.Format("{0:0.0}x10+0", labelValue);
                                    } else {
                                        block.Text = string.Format("{0:0.0}x10{1:0}", labelValue, exponent.ToString("+#; -#"));
                                    }
                                    double left, top;
                                    if (Environment.Is64BitProcess) {
                                        // The label's right end stops half a font size left of the
                                        // axis in a 64-bit process, and a full font size left of
                                        // it in a 32-bit one.
                                        left = mChartParam.ChartAreaLeftPosition - ChartUtil.MeasureTextWidth(block) - mChartParam.FontSize / 2;
                                    } else {
                                        left = mChartParam.ChartAreaLeftPosition - ChartUtil.MeasureTextWidth(block) - mChartParam.FontSize;
                                    }
                                    // Each label's top is raised one font size above its row's
                                    // tick line.
                                    top = mChartParam.ChartAreaTopPosition + i_h * i - mChartParam.FontSize;
                                    Canvas.SetLeft(block, left);
                                    Canvas.SetTop(block, top);
                                    rotate.Angle = 0;
                                    rotate.CenterX = 0;
                                    rotate.CenterY = 0;
                                    mCanvas.Children.Add(block);
                                }
                            }
                        break;

                        case Marker.TYPE_LOG:
                            // Row i shows 10 to the power log10(max) - i, which is one decade per
                            // row whatever N is. Example: max 1000 and N = 2 give four rows
                            // labelled 1.0x10+3, 1.0x10+2, 1.0x10+1 and 1.0x10+0 from the top
                            // down. A fractional exponent, as for max 500, is rounded to a whole
                            // number by the '#' format.
                            i_h = mChartParam.ChartAreaHeightSize / (mChartParam.VerticalAxisScaleNum + 1);
                            for (int i = 0; i < mChartParam.VerticalAxisScaleNum + 2; i++) {
                                TextBlock block = new TextBlock();
                                block.Foreground = new SolidColorBrush(mChartParam.FontColor);
                                RotateTransform rotate = new RotateTransform();
                                block.RenderTransform = rotate;
                                block.FontSize = mChartParam.FontSize;
                                // A zero minimum is replaced by 1 in the shared ChartParam itself.
                                // Later readers such as Marker then see 1, and their Log10 of the
                                // minimum stays finite instead of negative infinity.
                                if (mChartParam.VerticalShowRangeMin == 0) {
                                    mChartParam.VerticalShowRangeMin = 1;
                                }                                
                                double value = Math.Log10(mChartParam.VerticalShowRangeMax) - i;
                                if (value == 0) {
                                    block.Text = string.Format("1.0x10+0", 0); //常用対数なのでベースは常に10
                                } else {
                                    block.Text = string.Format("1.0x10{0}", value.ToString("+#; -#")); //常用対数なのでベースは常に10
                                }
                                double left, top;
                                left = mChartParam.ChartAreaLeftPosition - ChartUtil.MeasureTextWidth(block) - mChartParam.FontSize / 2;
                                // The label is raised four fifths of a font size above its row's
                                // tick line.
                                top = mChartParam.ChartAreaTopPosition + i_h * i - mChartParam.FontSize * 4 / 5;
                                Canvas.SetLeft(block, left);
                                Canvas.SetTop(block, top);
                                rotate.Angle = 0;
                                rotate.CenterX = 0;
                                rotate.CenterY = 0;
                                mCanvas.Children.Add(block);
                            }
                            break;
                    }
                    break;
                case RIGHT:
                    break;
            }
        }

        //時間表示フォーマット作成
        private String dateFormat(double time) {
            // The int cast applies to time before the division, so milliseconds are truncated to
            // whole seconds. Example: 83500 gives 83 seconds and "00:01:23", and because that is
            // under one hour the leading "00:" is removed to leave "01:23". From one hour on, the
            // "hh:mm:ss" form is kept.
            String text = new TimeSpan(0,0,(int)time/1000).ToString();
            if(time < 3600000){
                text = text.Remove(0,3);
            }
            return text;
        }

        /// <summary>
        /// Draws the edge line of the chosen side across the full plot width or height. It is not
        /// gated by showFlag.
        /// </summary>
        private void drawAxis() {
            Line axisLine = new Line();
            axisLine.StrokeThickness = axisThickness;
            axisLine.Stroke = new SolidColorBrush(mChartParam.FrameColor);

            switch (axisPosition) {
                case TOP:
                    axisLine.X1 = mChartParam.ChartAreaLeftPosition; ;
                    axisLine.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    axisLine.Y1 = mChartParam.ChartAreaTopPosition;
                    axisLine.Y2 = mChartParam.ChartAreaTopPosition;
                    break;
                case BOTTOM:
                    axisLine.X1 = mChartParam.ChartAreaLeftPosition; ;
                    axisLine.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    axisLine.Y1 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                    axisLine.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                    break;
                case LEFT:
                    axisLine.X1 = mChartParam.ChartAreaLeftPosition;
                    axisLine.X2 = mChartParam.ChartAreaLeftPosition;
                    axisLine.Y1 = mChartParam.ChartAreaTopPosition;
                    axisLine.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                    break;
                case RIGHT:
                    axisLine.X1 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    axisLine.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    axisLine.Y1 = mChartParam.ChartAreaTopPosition;
                    axisLine.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                    break;
            }
            mCanvas.Children.Add(axisLine);
        }

        /// <summary>
        /// The call order sets the stacking: among canvas children of equal z-index, later ones
        /// render above earlier ones, so tick marks, labels and title draw over the edge line. Each
        /// call only adds shapes, so a caller that redraws has to clear the earlier ones.
        /// </summary>
        public void draw() {
            drawAxis();
            drawScale();
            drawScaleText();
            drawTitle();
        }
    }
}
