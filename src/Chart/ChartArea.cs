/*
 * Draws the rectangular chart area as one WPF Polygon on the canvas given to the constructor. The
 * polygon is filled with the background color and outlined with the frame color from the shared
 * ChartParam. Position and size are read from that ChartParam at draw time, so its layout must be
 * current before drawChartArea is called. Each call adds a new polygon and removes none.
 */
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows;


namespace Chart
{
    public class ChartArea
    {
        private Canvas mCanvas;

        /// <summary>
        /// Public and read on every draw, so a change shows on the next drawChartArea call; false
        /// paints the outline transparent rather than leaving it off, and the fill is unaffected.
        /// </summary>
        public bool borderShowFlag = true;
        public double borderThickness = 1;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="chartParam"></param>
        public ChartArea(Canvas canvas , ChartParam chartParam)
        {
            mCanvas = canvas;
            mChartParam = chartParam;
        }

        private ChartParam mChartParam
        {
            get;
            set;
        }

        /// <summary>
        /// 枠線の描画
        /// </summary>
        private void drawBoder()
        {
            Polygon mPolygon = new Polygon();

            //背景色設定
            mPolygon.Fill = new SolidColorBrush(mChartParam.BackGroundColor);

            //枠線の色
            if (borderShowFlag == true)
            {
                mPolygon.Stroke = new SolidColorBrush(mChartParam.FrameColor);
            }
            else
            {
                mPolygon.Stroke =  new SolidColorBrush(Colors.Transparent);
            }
            mPolygon.StrokeThickness = borderThickness;

            //描画座標
            PointCollection mPointCollection = new PointCollection();
            // Corners run top-left, bottom-left, bottom-right, top-right, and Polygon closes the
            // shape itself; with left 50, top 10, width 400 and height 300 they are (50,10),
            // (50,310), (450,310), (450,10).
            Point[] mPolygonPoints = new Point[4];

            mPolygonPoints[0] = new Point(mChartParam.ChartAreaLeftPosition, mChartParam.ChartAreaTopPosition);
            mPolygonPoints[1] = new Point(mChartParam.ChartAreaLeftPosition, mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize);
            mPolygonPoints[2] = new Point(mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize, mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize);
            mPolygonPoints[3] = new Point(mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize, mChartParam.ChartAreaTopPosition);
            
            for (int i = 0; i < mPolygonPoints.Length; i++)
            {
                mPointCollection.Add(mPolygonPoints[i]);
            }
            mPolygon.Points = mPointCollection;
            mCanvas.Children.Add(mPolygon);
        }

        public void drawChartArea()
        {
            //枠線を描画
            drawBoder();
        }
    }
}
