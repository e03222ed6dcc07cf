/*
 * Draws the mouse cursor overlay at a canvas point supplied by the caller. It draws a full-height
 * vertical line at the point's X, dashed when Y is -1, or solid with a 6-pixel dot centred on the
 * point otherwise. Each call adds new shapes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Chart {
    class MouseCursor {
        private Canvas mCanvas;
        private ChartParam mChartParam;

        public MouseCursor(Canvas canvas,ChartParam param) {
            this.mCanvas = canvas;
            this.mChartParam = param;
        }

        public void Draw(Point mPoint) {
            // A Y of -1 means there is no data point, so only the dashed line is drawn.
            if (mPoint.Y == -1) {
                //縦
                Line mLineV = new Line();                
                mLineV.StrokeThickness = 1;
                mLineV.Stroke = new SolidColorBrush(mChartParam.MouseCursorColor);
                mLineV.X1 = mPoint.X;
                mLineV.X2 = mPoint.X;
                mLineV.Y1 = mChartParam.ChartAreaTopPosition;
                mLineV.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;

                DoubleCollection values = new DoubleCollection();
                // Dashes of 3 and gaps of 1.5 times the 1-pixel thickness, with rounded caps.
                values.Add(3);
                values.Add(1.5);
                mLineV.StrokeDashArray = values;                
                mLineV.StrokeDashCap = PenLineCap.Round;
                
                mCanvas.Children.Add(mLineV);
            } else {
                //縦線
                Line mLineV = new Line();
                mLineV.StrokeThickness = 1;
                mLineV.Stroke = new SolidColorBrush(mChartParam.MouseCursorColor);
                mLineV.X1 = mPoint.X;
                mLineV.X2 = mPoint.X;
                mLineV.Y1 = mChartParam.ChartAreaTopPosition;
                mLineV.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                mCanvas.Children.Add(mLineV);

                Ellipse mPointData = new Ellipse();
                mPointData.Fill = new SolidColorBrush(mChartParam.MouseCursorColor);
                mPointData.Width = 6;
                mPointData.Height = 6;
                // The 6×6 dot is offset by half its size through Margin, so its centre lands on
                // (X, Y).
                mPointData.Margin = new Thickness(mPoint.X - 3, mPoint.Y - 3, 0, 0);
                mCanvas.Children.Add(mPointData);
            }
        }
    }
}
