/*
 * Draws the interior grid lines of the plot area for one direction onto a WPF Canvas. It uses the
 * same interval formula as the ChartAxis tick marks, so the lines meet the ticks. HORIZONTAL draws
 * vertical lines at the horizontal axis's interior tick positions, and VERTICAL draws horizontal
 * lines at the vertical axis's, each spanning the whole plot and styled from ChartParam. drawGrid
 * only adds lines, and after SetGridShow(false) it adds none.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Chart {
    class ChartGrid {
        public const int HORIZONTAL = 0;
        public const int VERTICAL = 1;

        /// <summary>
        /// Compared against ChartParam.GridType, and only DASH changes the stroke.
        /// </summary>
        public const int SOLID = 0;
        public const int DASH = 1;

        public const int INNER = 0;
        public const int OUTER = 1;

        public const int LINEAR = 0;
        public const int LOG = 1;

        private double gridThickness = 0.5;
        /// <summary>
        /// Starts true in both the field initializer and the constructor, and only SetGridShow
        /// changes it.
        /// </summary>
        private bool isShow = true;

        private const int LABEL_TYPE_NUME = 0;
        private const int LABEL_TYPE_TIME = 1;

        private Canvas mCanvas;
        private ChartParam mChartParam;

        private int gridDir = HORIZONTAL;

        public ChartGrid(Canvas canvas,ChartParam param, int dir) {
            this.mCanvas = canvas;
            this.mChartParam = param;
            this.gridDir = dir;
            isShow = true;
        }

        public void SetGridShow(Boolean show) {
            isShow = show;
        }

        public void drawGrid() {
            if (isShow) {
                switch (gridDir) {
                    case HORIZONTAL:
                        for (int i = 1; i <= mChartParam.HorizontalAxisScaleNum; i++) {
                            Line tmp = new Line();
                            tmp.StrokeThickness = gridThickness;
                            tmp.Stroke = new SolidColorBrush(mChartParam.GridColor);
                            tmp.Opacity = 0.5;

                            double i_width = mChartParam.ChartAreaWidthSize / (mChartParam.HorizontalAxisScaleNum + 1);
                            tmp.X1 = mChartParam.ChartAreaLeftPosition + i_width * i;
                            tmp.X2 = mChartParam.ChartAreaLeftPosition + i_width * i;
                            tmp.Y1 = mChartParam.ChartAreaTopPosition;
                            tmp.Y2 = mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize;
                            // StrokeDashArray lengths are multiples of the stroke thickness, so
                            // with the 0.5 thickness this gives 5-pixel dashes and 2.5-pixel gaps.
                            if (mChartParam.GridType == DASH) {
                                DoubleCollection values = new DoubleCollection();
                                values.Add(10);
                                values.Add(5);
                                tmp.StrokeDashArray = values;
                            }
                            mCanvas.Children.Add(tmp);
                        }
                        break;

                    case VERTICAL:
                        // The same rule applies vertically: lines go at the N interior tick
                        // heights, measured down from the top edge.
                        for (int i = 1; i <= mChartParam.VerticalAxisScaleNum; i++) {
                            Line tmp = new Line();
                            tmp.StrokeThickness = gridThickness;
                            tmp.Stroke = new SolidColorBrush(mChartParam.GridColor);
                            tmp.Opacity = 0.5;
                            double i_h = mChartParam.ChartAreaHeightSize / (mChartParam.VerticalAxisScaleNum + 1);
                            tmp.X1 = mChartParam.ChartAreaLeftPosition;
                            tmp.X2 = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize;
                            tmp.Y1 = mChartParam.ChartAreaTopPosition + i_h * i;
                            tmp.Y2 = mChartParam.ChartAreaTopPosition + i_h * i;

                            if (mChartParam.GridType == DASH) {
                                DoubleCollection values = new DoubleCollection();
                                values.Add(10);
                                values.Add(5);
                                tmp.StrokeDashArray = values;
                            }
                            mCanvas.Children.Add(tmp);
                        }
                        break;
                }
            }
        }
    }
}
