/*
 * Provides a WPF line-chart control that owns one ChartParam holding all layout, range and style
 * settings and hands it to every drawing helper it creates. init builds the ChartParam and the
 * helpers and must run before the other members. After that, setters write into ChartParam, series
 * are added and fed by tag, and drawChart clears and redraws the whole chart-area canvas under a
 * lock. A second canvas holds only the mouse cursor and its text, so the cursor can be redrawn or
 * cleared without repainting the chart. Mouse moves and button presses on the chart canvas are
 * passed on through the two events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Input;


namespace Chart
{
    /// <summary>
    /// LineChart.xaml の相互作用ロジック
    /// </summary>
    public partial class LineChart : UserControl
    {
        /// <summary>
        /// 現在の座標位置をデリゲートにて返す
        /// 第２引数はマウスポインタがチャートエリア内に入っているか否か
        /// </summary>
        /// <param name="point"></param>
        public delegate void DelegateMouseMove(Point point , bool isEnter);
        public delegate void DelegateMouseDown(Point point);
        /// <summary>
        /// Raised from chartAreaCanvas_MouseMove only while MouseAssistFlag is true, with the point
        /// relative to chartAreaCanvas and the current inside/outside state of the chart area.
        /// </summary>
        public event DelegateMouseMove onMouseMoved;
        /// <summary>
        /// Raised on every mouse button press over chartAreaCanvas, whether or not MouseAssistFlag
        /// is set.
        /// </summary>
        public event DelegateMouseDown onMouseDown;

        /// <summary>
        /// The same instance is passed by reference to every helper and set as DataContext, so a
        /// setter here changes what each helper draws on its next call.
        /// </summary>
        private ChartParam mChartParam;
        /// <summary>
        /// Taken only by drawChart, which keeps its clear-and-redraw sequence in one piece; the
        /// setters change state without taking it.
        /// </summary>
        private object lockObj;
        private ChartArea chartArea;
        private ChartGrid verticalGrid;
        private ChartGrid horizontalGrid;
        private ChartAxis horizontalAxis;
        private ChartAxis verticalAxis;
        /// <summary>
        /// Looked up by TAG with FindIndex, so each tag-based method uses the first series with
        /// that tag; an unknown tag gives -1, and the list indexer then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private List<Series> mSeriesList;
        private MouseCursor mMouseCursor;
        private Setpoint mSetpoint;
        private SubText mSubText;
        /// <summary>
        /// Four separate marker buffers addressed as 1 to 4 by the marker methods; their switch
        /// statements ignore any other number.
        /// </summary>
        private Marker mMaker1;
        private Marker mMaker2;
        private Marker mMaker3;
        private Marker mMaker4;

        private int SeriesDataMaxSize = -1;
        private int SeriesDataRemoveSize = -1;

        public LineChart()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// チャートクラスの初期化処理
        /// </summary>
        public void init()
        {
            // Most members dereference these fields without a null check, so calling them before
            // init throws NullReferenceException; only SetVerticalShowRange returns early instead.
            mChartParam = new ChartParam();
            this.DataContext = mChartParam;
            lockObj = new object();
            
            // コントロールの背景色がnullの場合、マウスイベントが親に伝わらない為
            // 透過色を予め設定しておく
            chartAreaCanvas.Background = new SolidColorBrush(Colors.Transparent);
            
            // Chart elements go on chartAreaCanvas, which every drawChart empties; the cursor and
            // sub text go on chartAssistCanvas, which drawChart leaves alone.
            chartArea = new ChartArea(chartAreaCanvas, mChartParam);
            horizontalGrid = new ChartGrid(chartAreaCanvas, mChartParam, ChartGrid.HORIZONTAL);
            verticalGrid = new ChartGrid(chartAreaCanvas, mChartParam, ChartGrid.VERTICAL);
            horizontalAxis = new ChartAxis(chartAreaCanvas, mChartParam, ChartAxis.BOTTOM);
            verticalAxis = new ChartAxis(chartAreaCanvas, mChartParam, ChartAxis.LEFT);
            mSeriesList = new List<Series>();
            mSetpoint = new Setpoint(chartAreaCanvas, mChartParam);
            mMouseCursor = new MouseCursor(chartAssistCanvas, mChartParam);
            mSubText = new SubText(chartAssistCanvas, mChartParam);
            mMaker1 = new Marker(chartAreaCanvas, mChartParam);
            mMaker2 = new Marker(chartAreaCanvas, mChartParam);
            mMaker3 = new Marker(chartAreaCanvas, mChartParam);
            mMaker4 = new Marker(chartAreaCanvas, mChartParam);
        }

        /// <summary>
        /// 系列追加
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="color"></param>
        public void AddSeries(string tag, Color color)
        {
            // Duplicate tags are not rejected, but later lookups by that tag reach only the first
            // series added with it.
            Series series = new Series(chartAreaCanvas, mChartParam, tag, color);

            mSeriesList.Add(series);
        }

        /// <summary>
        /// チャートエリア設定
        /// </summary>
        public void ChartAreaAdjust()
        {
            // Only recomputes the layout from the canvas and draws nothing; drawChart performs the
            // same step itself before drawing.
            mChartParam.ChartAdjust(chartAreaCanvas);
            
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="startTime"></param>
        public void drawChart(double startTime, int thinning)
        {
            // Order matters here. The show range is set first and ChartAdjust recomputes the
            // layout from it; then the canvas is emptied and elements are re-added back to front,
            // because a Canvas paints children in insertion order when no ZIndex is set. The area
            // fill goes first, then grids, axes, setpoint lines, series, and finally the markers
            // on top. Example: startTime 120 with HorizontalShowRange 60 shows 120 to 180.
            lock (lockObj)
            {
                //開始位置と範囲設定
                mChartParam.HorizontalShowRangeMin = startTime;
                mChartParam.HorizontalShowRangeMax = startTime + mChartParam.HorizontalShowRange;
                mChartParam.ChartAdjust(chartAreaCanvas);
                chartAreaCanvas.Children.Clear();

                //チャートエリア
                chartArea.drawChartArea();
                
                //グリッド描画
                horizontalGrid.drawGrid();
                verticalGrid.drawGrid();

                //目盛り値等描画
                horizontalAxis.draw();
                verticalAxis.draw();

                //設定値描画
                mSetpoint.draw();

                //系列グラフ
                for (int seriesCount = 0; seriesCount < mSeriesList.Count; seriesCount++)
                {
                    // Series are drawn in the order they were added, so a later series covers an
                    // earlier one where their lines cross.
                    mSeriesList[seriesCount].drawSeries(thinning);
                }

                mMaker1.Draw();
                mMaker2.Draw();
                mMaker3.Draw();
                mMaker4.Draw();
            }
        }

        /// <summary>
        /// チャートエリアの幅取得
        /// </summary>
        /// <returns></returns>
        public double GetChartAreaWidthSize()
        {
            return mChartParam.ChartAreaWidthSize;
        }

        /// <summary>
        /// チャートエリアの高さ取得
        /// </summary>
        /// <returns></returns>
        public double GetChartAreaHeightSize()
        {
            return mChartParam.ChartAreaHeightSize;
        }

        /// <summary>
        /// 座標の文字情報サイズ取得
        /// </summary>
        /// <returns></returns>
        public int GetFontSize()
        {
            return mChartParam.FontSize;
        }

        /// <summary>
        /// チャートエリアの背景色を設定
        /// </summary>
        /// <param name="color"></param>
        public void SetChartAreaBackgroundColor(Color color)
        {
            mChartParam.BackGroundColor = color;
        }

        /// <summary>
        /// フォント色の設定
        /// </summary>
        /// <param name="color"></param>
        public void SetFontColor(Color color)
        {
            mChartParam.FontColor = color;
        }

        /// <summary>
        /// チャート枠線の色を設定
        /// </summary>
        /// <param name="color"></param>
        public void SetChartFrameColor(Color color)
        {
            mChartParam.FrameColor = color;
        }

        /// <summary>
        /// 目盛り線の色を設定
        /// </summary>
        /// <param name="color"></param>
        public void SetChartGridColor(Color color)
        {
            mChartParam.GridColor = color;
        }

        /// <summary>
        /// 設定値のライン色の設定
        /// </summary>
        /// <param name="no"></param>
        /// <param name="color"></param>
        public void SetSetpointColor(int no, Color color)
        {
            // Only 1 to 3 are handled; any other number is ignored without error.
            switch (no)
            {
                case 1:
                    mChartParam.Setpoint1Color = color;
                    break;
                case 2:
                    mChartParam.Setpoint2Color = color;
                    break;
                case 3:
                    mChartParam.Setpoint3Color = color;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 系列のグラフの色を設定
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="color"></param>
        public void SetSeriesColor(string tag, Color color)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            mSeriesList[index].Color = color;
        }

        /// <summary>
        /// 目盛り線の表示タイプ（0：実線、１：点線）
        /// </summary>
        /// <param name="type"></param>
        public void SetGridLineType(int type)
        {
            mChartParam.GridType = type;
        }

        /// <summary>
        /// 横軸の目盛り値を表示するかどうか（True：表示、False：非表示）
        /// </summary>
        /// <param name="isShow"></param>
        public void SetHorizontalValueTextShow(bool isShow)
        {
            mChartParam.HorizontalAxisTextShow = isShow;
        }

        /// <summary>
        /// 縦軸のタイトルを表示するかどうか（True：表示，False：非表示）
        /// </summary>
        /// <param name="isShow"></param>
        public void SetVerticalAxisTitleShow(bool isShow)
        {
            mChartParam.VerticalAxisTitleShow = isShow;
        }

        /// <summary>
        /// 縦軸のタイトルを設定
        /// </summary>
        /// <param name="title"></param>
        public void SetVerticalAxisTitle(string title)
        {
            mChartParam.VerticalAxisTitle = title;
        }

        /// <summary>
        /// 横軸の表示する時間の幅を設定（単位：秒）
        /// </summary>
        /// <param name="range"></param>
        public void SetHorizontalShowRange(double range)
        {
            // Takes effect at the next drawChart or dataReset, which both set the window end as
            // its start plus this width.
            mChartParam.HorizontalShowRange = range;
        }

        /// <summary>
        /// 横軸の表示する時間の幅を取得（単位：秒）
        /// </summary>
        public double GetHorizontalShowRange()
        {
            return mChartParam.HorizontalShowRange;
        }

        /// <summary>
        /// 縦軸の最大値，最小値をセット
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void SetVerticalRange(double min, double max)
        {
            mChartParam.VerticalRangeMax = max;
            mChartParam.VerticalRangeMin = min;
        }

        /// <summary>
        /// 縦軸の表示する最大値，最小値をセット
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        public void SetVerticalShowRange(double min, double max)
        {
            // The only setter that tolerates being called before init; it then does nothing.
            if (mChartParam == null)
            {
                return;
            }

            mChartParam.VerticalShowRangeMax = max;
            mChartParam.VerticalShowRangeMin = min;
            
            //対数の場合、スケール値再算出
            if (mChartParam.SeriesScaleType == Series.TYPE_LOG)
            {
                // On a log scale the number of divisions is derived from the new show range,
                // overwriting any value passed to SetVerticalScaleNum; on other scales that
                // earlier value is kept.
                mChartParam.VerticalAxisScaleNum = getLogScaleNum(mChartParam.VerticalShowRangeMin, mChartParam.VerticalShowRangeMax);

            }

        }

        public void SetLeftAxisScaleTextFormat(string text)
        {
            mChartParam.LeftAxisScaleTextFormat = text;

        }

        /// <summary>
        /// 縦軸の目盛り表示を設定（1メモリの数）
        /// </summary>
        /// <param name="num"></param>
        public void SetVerticalScaleNum(int num)
        {
            // Overwritten whenever SetVerticalShowRange runs while the scale type is log, so on a
            // log scale this must be called after that method for its value to hold.
            mChartParam.VerticalAxisScaleNum = num;
        }

        /// <summary>
        /// 縦軸の最大値を取得
        /// </summary>
        public double GetVerticalShowRangeMax()
        {
            return mChartParam.VerticalShowRangeMax;
        }

        /// <summary>
        /// 縦軸の最小値を取得
        /// </summary>
        public double GetVerticalShowRangeMin()
        {
            return mChartParam.VerticalShowRangeMin;
        }

        /// <summary>
        /// チャートエリアの左位置を取得
        /// </summary>
        public double GetChartAreaLeftPosition()
        {
            return mChartParam.ChartAreaLeftPosition;
        }

        /// <summary>
        /// チャートエリア右マージンを取得
        /// </summary>
        public double GetChartAreaRightMargin()
        {
            return mChartParam.ChartAreaRightMargin;
        }

        /// <summary>
        /// 横軸の範囲最大値取得
        /// </summary>
        /// <returns></returns>
        public double GetHorizontalShowRangeMax()
        {
            return mChartParam.HorizontalShowRangeMax;
        }

        /// <summary>
        /// 横軸の範囲最小値取得
        /// </summary>
        /// <returns></returns>
        public double GetHorizontalShowRangeMin()
        {
            return mChartParam.HorizontalShowRangeMin;
        }
        /// <summary>
        /// 横軸の最大値取得
        /// </summary>
        /// <returns></returns>
        public double GetHorizontalRangeMax()
        {
            return mChartParam.HorizontalRangeMax;
        }

        /// <summary>
        /// 横軸の最小値取得
        /// </summary>
        /// <returns></returns>
        public double GetHorizontalRangeMin()
        {
            return mChartParam.HorizontalRangeMin;
        }


        /// <summary>
        /// マウスのアシスト機能の有効無効設定
        /// </summary>
        /// <param name="flag"></param>
        public void SetMouseAssistFlag(bool flag)
        {
            mChartParam.MouseAssistFlag = flag;
        }

        /// <summary>
        /// 表示する設定ライン(Setpoint1～3)設定　
        /// True:表示する，False:表示しない
        /// </summary>
        /// <param name="sp1"></param>
        /// <param name="sp2"></param>
        /// <param name="sp3"></param>
        public void SetSetpointShowFlag(bool sp1, bool sp2, bool sp3)
        {
            mChartParam.IsSetpoint1Show = sp1;
            mChartParam.IsSetpoint2Show = sp2;
            mChartParam.IsSetpoint3Show = sp3;

        }

        /// <summary>
        /// 設定ライン1の値を設定する
        /// </summary>
        /// <param name="value"></param>
        public void SetSetpoint1Value(double value)
        {
            //スケールが対数かつ値が0の場合、対数化できないため1に変更
            if (mChartParam.SeriesScaleType == Series.TYPE_LOG && value == 0)
            {
                mChartParam.Setpoint1Value = 1;
            }
            else
            {
                mChartParam.Setpoint1Value = value;
            }

        }

        /// <summary>
        /// 設定ライン2の値を設定する
        /// </summary>
        /// <param name="value"></param>
        public void SetSetpoint2Value(double value)
        {
            //スケールが対数かつ値が0の場合、対数化できないため1に変更
            if (mChartParam.SeriesScaleType == Series.TYPE_LOG && value == 0)
            {
                mChartParam.Setpoint2Value = 1;
            }
            else
            {
                mChartParam.Setpoint2Value = value;
            }

        }

        /// <summary>
        /// 設定ライン3の値を設定する
        /// </summary>
        /// <param name="value"></param>
        public void SetSetpoint3Value(double value)
        {
            //スケールが対数かつ値が0の場合、対数化できないため1に変更
            if (mChartParam.SeriesScaleType == Series.TYPE_LOG && value == 0)
            {
                mChartParam.Setpoint3Value = 1;
            }
            else
            {
                mChartParam.Setpoint3Value = value;
            }

        }

        /// <summary>
        /// マウスカーソルの文字をグラフ上に表示する
        /// True:表示する，False：表示しない
        /// </summary>
        /// <param name="flag"></param>
        public void ShowSubText(bool flag)
        {
            mChartParam.IsSubTextShow = flag;
        }


        /// <summary>
        /// Unlike AllSeriesDataClear, this also moves the visible window back to 0 through
        /// HorizontalShowRange and zeroes the overall time range, so range tracking starts fresh on
        /// the next data; with HorizontalShowRange 60 the window becomes 0 to 60.
        /// </summary>
        public void dataReset()
        {
            //系列のデータを全て消去
            for (int seriesCount = 0; seriesCount < mSeriesList.Count; seriesCount++)
            {
                mSeriesList[seriesCount].reset();
            }
            mChartParam.HorizontalShowRangeMin = 0.0;
            mChartParam.HorizontalShowRangeMax = mChartParam.HorizontalShowRange;
            mChartParam.HorizontalRangeMin = 0;
            mChartParam.HorizontalRangeMax = 0;
        }

        /// <summary>
        /// 表示するデータを全て消去する
        /// </summary>
        public void AllSeriesDataClear()
        {
            //系列のデータを全て消去
            for (int seriesCount = 0; seriesCount < mSeriesList.Count; seriesCount++)
            {
                // The visible window and HorizontalRangeMin/Max keep their values here; only the
                // series data is reset.
                mSeriesList[seriesCount].reset();
            }
            
        }

        /// <summary>
        /// 系列データを新しく追加
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="seriesData"></param>
        public void AddSeriesData(string tag, SeriesData seriesData)
        {

            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            mSeriesList[index].AddData(seriesData);

            // The time range is refreshed after every add, set or remove, using only the series
            // just changed.
            UpdateChartRange(index);

        }
        
        /// <summary>
        /// 系列データを設定
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="seriesDataList"></param>
        public void SetSeriesData(string tag, List<SeriesData> seriesDataList)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            mSeriesList[index].SetData(seriesDataList);

            UpdateChartRange(index);
        }

        /// <summary>
        /// 指定した系列の指定番号のデータを削除する
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="no"></param>
        public void RemoveSeriesData(string tag, int no)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            mSeriesList[index].RemoveData(no);

            UpdateChartRange(index);
            
        }

        /// <summary>
        /// 画面上の座標から系列データを探し，入力されたときのデータ(X軸上で上部にあるデータ)を渡す
        /// </summary>
        /// <param name="mPoint"></param>
        /// <returns></returns>
        public double GetSeriesDataTime(string tag , Point mPoint)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            return mSeriesList[index].getSeriesTimeToXPos(mPoint);
        }

        /// <summary>
        ///　時間情報から系列データを取得する
        /// </summary>
        /// <param name="mTime"></param>
        /// <returns></returns>
        public SeriesData GetSeriesData(string tag ,double mTime ,double px)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            return mSeriesList[index].getSeriesDataToTime(mTime ,px);
        }

        /// <summary>
        /// 系列データを取り出す
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        public SeriesData GetSeriesData(string tag, int no)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);

            return mSeriesList[index].GetData(no);
        }

        /// <summary>
        /// 系列データ数を取得
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public int GetSeriesDataSize(String tag)
        {
            int index = mSeriesList.FindIndex((series) => series.TAG == tag);
            return mSeriesList[index].GetDataSize();
        }

        /// <summary>
        /// データ追加時に最大値最小値を更新する
        /// </summary>
        private void UpdateChartRange(int index)
        {

            //時間軸の最大値，最小値算出
            if (mChartParam.HorizontalRangeMin < mSeriesList[index].GetData(0).time)
            {
                mChartParam.HorizontalRangeMin = mSeriesList[index].GetData(0).time;
            }
            if (mChartParam.HorizontalRangeMax < mSeriesList[index].GetData(mSeriesList[index].GetDataSize() - 1).time)
            {
                mChartParam.HorizontalRangeMax = mSeriesList[index].GetData(mSeriesList[index].GetDataSize() - 1).time;
            }

        }

        /// <summary>
        /// Y軸のスケールタイプ変更（0：対数，1：リニア）
        /// </summary>
        public void SetSeriesScaleType(int type)
        {
            mChartParam.SeriesScaleType = type;
        }

        /// <summary>
        /// 系列のグラフの表示タイプを変更（0：プロット，1：ライン）
        /// </summary>
        public void SetSeriesDrawType(int type)
        {
            mChartParam.SeriesDrawType = type;
        }

        /// <summary>
        /// 対数の目盛り数を取得
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public int getLogScaleNum(double min , double max)
        {
            // A zero bound becomes 1, whose log10 is 0, so Math.Log10 is never given 0, for which
            // it returns negative infinity.
            if (max == 0)
            {
                max = 1;
            }
            if (min == 0)
            {
                min = 1;
            }

            //スケール可能な数（10の累乗単位）算出
            int scaleMax = (int)Math.Log10(max);

            int scaleMin = (int)Math.Log10(min);


            // Worked cases: min 1 and max 1000 give exponents 0 and 3, so the first branch returns
            // 3-0-1 = 2. Min 0.01 and max 100 give -2 and 2, so the second branch returns 2+2-1 =
            // 3. Min 0.001 and max 0.1 give -3 and -1, so the third branch returns -1+3-1 = 1.
            // When scaleMax is 0 or less and scaleMin is 0 or more, as with both bounds 1, the
            // last branch returns 2.
            if (scaleMax > 0 && scaleMin >= 0)
            {
                //スケールの数
                return scaleMax - scaleMin - 1;
            }
            else if (scaleMax > 0 && scaleMin < 0)
            {

                //スケールの数
                return scaleMax + Math.Abs(scaleMin) - 1;

            }
            else if (scaleMax <= 0 && scaleMin < 0)
            {
                //スケールの数
                return scaleMax - scaleMin - 1;
            }
            else
            {
                //2種類
                return 2;
            }
        }

        /// <summary>
        /// 系列データ間引き設定
        /// </summary>
        /// <param name="maxSize"></param>
        /// <param name="removeSize"></param>
        public void setSeriesDataThinning(int maxSize, int removeSize)
        {
            SeriesDataMaxSize = maxSize;
            SeriesDataRemoveSize = removeSize;
        }

        /// <summary>
        /// マーカを追加する
        /// </summary>
        /// <param name="mData"></param>
        public void AddMarker(SeriesData mData)
        {
            //手動入力は受け付けないので-1が来たら処理抜ける
            if (mData.pY == -1)
            {
                return;
            }

            // Every marker whose add flag is set receives the same data; after SetAddMarkerFlag at
            // most one of these flags is set.
            if (mChartParam.IsMarker1Add)
            {
                mMaker1.AddData(mData);
            }
            if (mChartParam.IsMarker2Add)
            {
                mMaker2.AddData(mData);
            }
            if (mChartParam.IsMarker3Add)
            {
                mMaker3.AddData(mData);
            }
            if (mChartParam.IsMarker4Add)
            {
                mMaker4.AddData(mData);
            }
        }

        /// <summary>
        /// マーカを追加する
        /// </summary>
        /// <param name="mData"></param>
        public void AddMarker(int no, SeriesData mData)
        {
            // Adds directly, whatever the IsMarkerNAdd flags say.
            switch (no)
            {
                case 1:
                    mMaker1.AddData(mData);
                    break;
                case 2:
                    mMaker2.AddData(mData);
                    break;
                case 3:
                    mMaker3.AddData(mData);
                    break;
                case 4:
                    mMaker4.AddData(mData);
                    break;
            }
        }

        /// <summary>
        /// マーカの表示設定
        /// </summary>
        /// <param name="maker1Show"></param>
        /// <param name="maker2Show"></param>
        /// <param name="maker3Show"></param>
        /// <param name="maker4Show"></param>
        public void SetShowMaker(Boolean maker1Show, Boolean maker2Show, Boolean maker3Show, Boolean maker4Show)
        {
            mMaker1.setShow(maker1Show);
            mMaker2.setShow(maker2Show);
            mMaker3.setShow(maker3Show);
            mMaker4.setShow(maker4Show);
        }

        /// <summary>
        /// マーカ追加フラグ設定
        /// </summary>
        /// <param name="no"></param>
        /// <param name="flag"></param>
        public void SetAddMarkerFlag(int no, bool flag)
        {
            // Arms the chosen marker and disarms the other three, so AddMarker(SeriesData) feeds
            // at most one marker; flag false leaves all four off, and a number outside 1 to 4
            // changes no flag.
            switch (no)
            {
                case 1:
                    mChartParam.IsMarker1Add = flag;
                    mChartParam.IsMarker2Add = false;
                    mChartParam.IsMarker3Add = false;
                    mChartParam.IsMarker4Add = false;
                    break;
                case 2:
                    mChartParam.IsMarker1Add = false;
                    mChartParam.IsMarker2Add = flag;
                    mChartParam.IsMarker3Add = false;
                    mChartParam.IsMarker4Add = false;
                    break;
                case 3:
                    mChartParam.IsMarker1Add = false;
                    mChartParam.IsMarker2Add = false;
                    mChartParam.IsMarker3Add = flag;
                    mChartParam.IsMarker4Add = false;
                    break;
                case 4:
                    mChartParam.IsMarker1Add = false;
                    mChartParam.IsMarker2Add = false;
                    mChartParam.IsMarker3Add = false;
                    mChartParam.IsMarker4Add = flag;
                    break;
            }
        }

        /// <summary>
        /// マーカを削除する
        /// </summary>
        /// <param name="no"></param>
        public void RemoveMarker(int no)
        {
            switch (no)
            {
                case 1:
                    // Removes the most recently added entry, found at index Count - 1.
                    mMaker1.RemoveData(mMaker1.getMarkerData().Count - 1);
                    break;
                case 2:
                    mMaker2.RemoveData(mMaker2.getMarkerData().Count - 1);
                    break;
                case 3:
                    mMaker3.RemoveData(mMaker3.getMarkerData().Count - 1);
                    break;
                case 4:
                    mMaker4.RemoveData(mMaker4.getMarkerData().Count - 1);
                    break;
            }

        }

        /// <summary>
        /// マーカバッファクリア
        /// </summary>
        public void ClearMarker()
        {
            // Empties all four buffers and also clears every add and remove flag, so no marker
            // mode stays armed after the clear.
            mMaker1.ClearData();
            mMaker2.ClearData();
            mMaker3.ClearData();
            mMaker4.ClearData();

            mChartParam.IsMarker1Add = false;
            mChartParam.IsMarker2Add = false;
            mChartParam.IsMarker3Add = false;
            mChartParam.IsMarker4Add = false;
            mChartParam.IsMarker1Remove = false;
            mChartParam.IsMarker2Remove = false;
            mChartParam.IsMarker3Remove = false;
            mChartParam.IsMarker4Remove = false;
        }

        /// <summary>
        /// マーカ削除フラグ設定
        /// </summary>
        /// <param name="no"></param>
        /// <param name="flag"></param>
        public void SetRemoveMarkerFlag(int no, bool flag)
        {
            // Applies the same one-at-a-time rule as SetAddMarkerFlag to the remove flags; the add
            // flags keep their values.
            switch (no)
            {
                case 1:
                    mChartParam.IsMarker1Remove = flag;
                    mChartParam.IsMarker2Remove = false;
                    mChartParam.IsMarker3Remove = false;
                    mChartParam.IsMarker4Remove = false;
                    break;
                case 2:
                    mChartParam.IsMarker1Remove = false;
                    mChartParam.IsMarker2Remove = flag;
                    mChartParam.IsMarker3Remove = false;
                    mChartParam.IsMarker4Remove = false;
                    break;
                case 3:
                    mChartParam.IsMarker1Remove = false;
                    mChartParam.IsMarker2Remove = false;
                    mChartParam.IsMarker3Remove = flag;
                    mChartParam.IsMarker4Remove = false;
                    break;
                case 4:
                    mChartParam.IsMarker1Remove = false;
                    mChartParam.IsMarker2Remove = false;
                    mChartParam.IsMarker3Remove = false;
                    mChartParam.IsMarker4Remove = flag;
                    break;
            }
        }

        /// <summary>
        /// マーカの色設定
        /// </summary>
        /// <param name="no"></param>
        /// <param name="color"></param>
        public void SetMarkerColor(int no , SolidColorBrush color)
        {
            switch (no)
            {
                case 1:
                    mMaker1.setColor(color);
                    break;
                case 2:
                    mMaker2.setColor(color);
                    break;
                case 3:
                    mMaker3.setColor(color);
                    break;
                case 4:
                    mMaker4.setColor(color);
                    break;
            }

        }

        /// <summary>
        /// マーカリストを取得する
        /// マーカが登録されていない場合はnullが返却される
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public List<SeriesData> GetMarkerList(int no)
        {
            // Stays null when no is outside 1 to 4; otherwise the method returns whatever
            // getMarkerData returns.
            List<SeriesData> mList = null;

            switch (no)
            {
                case 1:
                    mList = mMaker1.getMarkerData();
                    break;
                case 2:
                    mList = mMaker2.getMarkerData();
                    break;
                case 3:
                    mList = mMaker3.getMarkerData();
                    break;
                case 4:
                    mList = mMaker4.getMarkerData();
                    break;
                
            }

            return mList;
        }

        private void chartAreaCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The position is relative to chartAreaCanvas, the same space in which
            // ChartAreaLeftPosition and ChartAreaTopPosition place the area polygon.
            var mPoint = e.GetPosition(chartAreaCanvas);
            if (onMouseDown != null)
            {
                onMouseDown(mPoint);
            }
        }
        private void chartAreaCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            // With assistance off, enter state is not tracked and onMouseMoved is not raised.
            if (mChartParam.MouseAssistFlag == false)
            {
                return;
            }

            var mPoint = e.GetPosition(this.chartAreaCanvas);

            //マウスがエリア内にあるか判別
            if (mChartParam.IsMouseEnter)
            {
                if (mPoint.X < mChartParam.ChartAreaLeftPosition
                    || mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize <= mPoint.X
                    || mPoint.Y < mChartParam.ChartAreaTopPosition
                    || mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize <= mPoint.Y
                    )
                {
                    mChartParam.IsMouseEnter = false;
                }
            }
            else
            {
                if (mChartParam.ChartAreaLeftPosition <= mPoint.X && mPoint.X < mChartParam.ChartAreaLeftPosition + mChartParam.ChartAreaWidthSize
                    && mChartParam.ChartAreaTopPosition <= mPoint.Y && mPoint.Y < mChartParam.ChartAreaTopPosition + mChartParam.ChartAreaHeightSize)
                {
                    mChartParam.IsMouseEnter = true;
                }
            }

            if (onMouseMoved != null)
            {
                onMouseMoved(mPoint, mChartParam.IsMouseEnter);
            }

        }

        /// <summary>
        /// マウスカーソルの色設定
        /// </summary>
        /// <param name="color"></param>
        public void SetMouseCurosrColor(Color color)
        {
            mChartParam.MouseCursorColor = color;
        }

        /// <summary>
        /// マウスカーソルの描画
        /// </summary>
        /// <param name="sData"></param>
        public void drawMouseCursor(SeriesData sData)
        {
            // The cursor is placed at the data point's pX and pY, not at the mouse position, and
            // the assist canvas is emptied first so only one cursor and one text remain.
            mChartParam.MousePosition = new Point(sData.pX, sData.pY);
            chartAssistCanvas.Children.Clear();

            mMouseCursor.Draw(mChartParam.MousePosition);
            mSubText.drawText();
        }

        /// <summary>
        /// マウスカーソルを消去する
        /// </summary>
        public void MouseCursorClear()
        {
            // Empties only the assist canvas; the chart on chartAreaCanvas stays as drawn.
            chartAssistCanvas.Children.Clear();
        }

        /// <summary>
        /// マウスカーソルに表示する文字情報を設定する
        /// </summary>
        /// <param name="valueText"></param>
        public void SetSubText(String valueText)
        {
            // Only stores the text in ChartParam; nothing is redrawn here.
            mChartParam.SubText = valueText;
        }

    }
}
