/*
 * Draws up to three setpoint markers onto a chart canvas from ChartParam settings. draw first adds
 * a dashed horizontal line across the full width of the chart area for each visible setpoint. It
 * then adds a SETn label at the same height, so the labels come after all the lines and render
 * over them. A setpoint is drawn only when it is shown, is not -1, and lies within the vertical
 * show range. getPointY turns its value into a canvas Y using the series' linear or log scale.
 * Nothing is removed from the canvas, so each call adds new elements.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Chart
{
    class Setpoint
    {
        private Canvas mCanvas;
        private ChartParam mChartParam;

        public Setpoint(Canvas canvas, ChartParam param)
        {
            mCanvas = canvas;
            mChartParam = param;
        }

        /// <summary>
        /// Each setpoint block repeats the same steps with its own show flag, value and color, so a
        /// change to the line style has to be made in all three.
        /// </summary>
        private void drawSetpointLine()
        {
            // Setpoint #1
            if (mChartParam.IsSetpoint1Show == true && mChartParam.Setpoint1Value != -1)
            {
                // Values outside the vertical show range would map above or below the chart area,
                // so they are skipped; both bounds are inclusive.
                if (mChartParam.VerticalShowRangeMin <= mChartParam.Setpoint1Value && mChartParam.Setpoint1Value <= mChartParam.VerticalShowRangeMax)
                {
                    Line line = new Line();
                    line.StrokeThickness = 2;
                    // A new brush is built from the color on each draw, so a color change in
                    // ChartParam shows on the next draw.
                    line.Stroke = new SolidColorBrush(mChartParam.Setpoint1Color);
                    // At opacity 0.8 the line is partly transparent, so anything already drawn
                    // beneath it stays faintly visible.
                    line.Opacity = 0.8;
                    DoubleCollection lineStyle = new DoubleCollection();
                    lineStyle.Add(2);
                    lineStyle.Add(2);
                    // WPF dash lengths are multiples of StrokeThickness, so 2, 2 at thickness 2
                    // gives 4-unit dashes and 4-unit gaps.
                    line.StrokeDashArray = lineStyle;
                    line.X1 = mChartParam.ChartAreaLeftPosition;
                    // Y1 and Y2 are equal, so the line is horizontal; getPointY truncates to an
                    // int, which snaps the line to whole units.
                    line.Y1 = getPointY(mChartParam.Setpoint1Value);
                    line.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    line.Y2 = getPointY(mChartParam.Setpoint1Value);
                    mCanvas.Children.Add(line);
                }
            }

            // Setpoint #2
            if (mChartParam.IsSetpoint2Show == true && mChartParam.Setpoint2Value != -1)
            {
                if (mChartParam.VerticalShowRangeMin <= mChartParam.Setpoint2Value && mChartParam.Setpoint2Value <= mChartParam.VerticalShowRangeMax)
                {
                    Line line = new Line();
                    line.StrokeThickness = 2;
                    line.Stroke = new SolidColorBrush(mChartParam.Setpoint2Color);
                    line.Opacity = 0.8;
                    DoubleCollection lineStyle = new DoubleCollection();
                    lineStyle.Add(2);
                    lineStyle.Add(2);
                    line.StrokeDashArray = lineStyle;
                    line.X1 = mChartParam.ChartAreaLeftPosition;
                    line.Y1 = getPointY(mChartParam.Setpoint2Value);
                    line.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    line.Y2 = getPointY(mChartParam.Setpoint2Value);
                    mCanvas.Children.Add(line);
                }
            }

            // Setpoint #3
            if (mChartParam.IsSetpoint3Show == true && mChartParam.Setpoint3Value != -1)
            {
                if (mChartParam.VerticalShowRangeMin <= mChartParam.Setpoint3Value && mChartParam.Setpoint3Value <= mChartParam.VerticalShowRangeMax)
                {
                    Line line = new Line();
                    line.StrokeThickness = 2;
                    line.Stroke = new SolidColorBrush(mChartParam.Setpoint3Color);
                    line.Opacity = 0.8;
                    DoubleCollection lineStyle = new DoubleCollection();
                    lineStyle.Add(2);
                    lineStyle.Add(2);
                    line.StrokeDashArray = lineStyle;
                    line.X1 = mChartParam.ChartAreaLeftPosition;
                    line.Y1 = getPointY(mChartParam.Setpoint3Value);
                    line.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                    line.Y2 = getPointY(mChartParam.Setpoint3Value);
                    mCanvas.Children.Add(line);
                }
            }
        }

        /// <summary>
        /// Uses the same three conditions as drawSetpointLine, so each label appears exactly when
        /// its line does.
        /// </summary>
        private void drawText()
        {
            // Setpoint #1
            if (mChartParam.IsSetpoint1Show == true && mChartParam.Setpoint1Value != -1)
            {
                if (mChartParam.VerticalShowRangeMin <= mChartParam.Setpoint1Value && mChartParam.Setpoint1Value <= mChartParam.VerticalShowRangeMax)
                {
                    TextBlock text = new TextBlock();
                    text.Foreground = new SolidColorBrush(mChartParam.Setpoint1Color);
                    text.FontSize = mChartParam.FontSize;
                    text.Text = "SET1";
                    // Example: a left position of 50 and a font size of 12 put the label at X 56,
                    // half a font size inside the area.
                    double positionX = mChartParam.ChartAreaLeftPosition + mChartParam.FontSize / 2;
                    double positionY = getPointY(mChartParam.Setpoint1Value);
                    Canvas.SetLeft(text, positionX);
                    // The label's top edge sits on the line's Y, so the text appears just below
                    // its line.
                    Canvas.SetTop(text, positionY);
                    mCanvas.Children.Add(text);
                }
            }

            // Setpoint #2
            if (mChartParam.IsSetpoint2Show == true && mChartParam.Setpoint2Value != -1)
            {
                if (mChartParam.VerticalShowRangeMin <= mChartParam.Setpoint2Value && mChartParam.Setpoint2Value <= mChartParam.VerticalShowRangeMax)
                {
                    TextBlock text = new TextBlock();
                    text.Foreground = new SolidColorBrush(mChartParam.Setpoint2Color);
                    text.FontSize = mChartParam.FontSize;
                    text.Text = "SET2";
                    double positionX = mChartParam.ChartAreaLeftPosition + mChartParam.FontSize / 2;
                    double positionY = getPointY(mChartParam.Setpoint2Value);
                    Canvas.SetLeft(text, positionX);
                    Canvas.SetTop(text, positionY);
                    mCanvas.Children.Add(text);
                }
            }

            // Setpoint #3
            if (mChartParam.IsSetpoint3Show == true && mChartParam.Setpoint3Value != -1)
            {
                if (mChartParam.VerticalShowRangeMin <= mChartParam.Setpoint3Value && mChartParam.Setpoint3Value <= mChartParam.VerticalShowRangeMax)
                {
                    TextBlock text = new TextBlock();
                    text.Foreground = new SolidColorBrush(mChartParam.Setpoint3Color);
                    text.FontSize = mChartParam.FontSize;
                    text.Text = "SET3";
                    double positionX = mChartParam.ChartAreaLeftPosition + mChartParam.FontSize / 2;
                    double positionY = getPointY(mChartParam.Setpoint3Value);
                    Canvas.SetLeft(text, positionX);
                    Canvas.SetTop(text, positionY);
                    mCanvas.Children.Add(text);
                }
            }
        }

        public void draw()
        {
            drawSetpointLine();
            drawText();
        }

        /// <summary>
        /// Maps a value to a canvas Y where the range max is at the top and the range min is at the
        /// bottom. Series.TYPE_LINEAR is linear and any other value is log10. Linear example: min 0, max
        /// 100, top 10, height 200, value 25 gives 10 + 200 × 0.75 = 160. Log example: min 1, max
        /// 1000, value 10 is one third of the way up. The log branch needs min and value above
        /// zero, and max must differ from min.
        /// </summary>
        private int getPointY(double value)
        {
            double positionY;

            if(mChartParam.SeriesScaleType == Series.TYPE_LINEAR)
            {
                // Example: a value at the range min lands the full height below the top, on the
                // bottom edge, and a value at the max lands on the top edge.
                positionY = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize * (1 - ((value - mChartParam.VerticalShowRangeMin) / (mChartParam.VerticalShowRangeMax - mChartParam.VerticalShowRangeMin)));
            }
            else
            {
                positionY = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize * (1 - ((Math.Log10(value) - Math.Log10(mChartParam.VerticalShowRangeMin)) / (Math.Log10(mChartParam.VerticalShowRangeMax) - Math.Log10(mChartParam.VerticalShowRangeMin))));
            }

            // Truncating to an int drops the fraction, so 160.9 becomes 160.
            return (int)positionY;
        }
    }
}
