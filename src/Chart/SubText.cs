/*
 * Draws the comma-separated SubText as a stack of lines in the top-right corner of the chart area,
 * in the frame color.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace Chart
{
    class SubText
    {
        private Canvas mCanvas;
        private ChartParam mChartParam;

        public SubText(Canvas canvas, ChartParam param)
        {
            mCanvas = canvas;
            mChartParam = param;
        }

        public void drawText()
        {
            TextBlock subText = new TextBlock();
            // Each comma-separated piece goes on its own line, with a newline after the last one
            // too; an empty SubText yields one empty piece and so a single newline.
            string[] textArray = mChartParam.SubText.Split(',');

            for (int i = 0; i < textArray.Length; i++)
            {
                subText.Text = subText.Text + textArray[i] + Environment.NewLine;
            }
            
            subText.Foreground = new SolidColorBrush(mChartParam.FrameColor);
            // A RotateTransform left at its default angle of 0 leaves the text unrotated.
            RotateTransform rotateTransform = new RotateTransform();
            subText.RenderTransform = rotateTransform;
            subText.FontSize = mChartParam.FontSize;

            // Font size is set before measuring because the measured width depends on it; the
            // text's right edge lands half a font size inside the area's right edge.
            double pointX = mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize - ChartUtil.MeasureTextWidth(subText) - mChartParam.FontSize / 2;
            double pointY = mChartParam.ChartAreaTopPosition + mChartParam.FontSize / 2;

            Canvas.SetLeft(subText, pointX);
            Canvas.SetTop(subText, pointY);
            mCanvas.Children.Add(subText);
        }
    }
}
