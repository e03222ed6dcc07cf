/*
 * Runs the gauge's monitor window: connecting through a serial dialog starts a timer whose ticks
 * write either a queued adjustment command or a status poll. The port's thread hands each reply to
 * CommManager_onDataReceived, which matches it by the command that was sent. ReadStatus parses
 * status replies, appends a CSV line while logging, and passes display work to the UI thread,
 * where ShowStatus converts the pressure to the chosen unit and adds it to the chart in Pa. The
 * UI, timer and port threads all share mVacuumGauge (also the DataContext), mIsLogging and
 * mLogStartTime. mChartStartTime is the zero of the chart's time axis.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Timers;
using System.Windows;
using System.Windows.Media;
using Chart;
using RENBEVIO.Model;
using SerialSetting;

namespace RENBEVIO
{
    /// <summary>
    /// MainWindow: connects to the gauge, polls it and shows its replies on the monitor panel
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Parallel arrays: the combo index picks both the shown name and the interval in ms (index
        /// 2 shows "10 s" and selects 10000), so both must keep the same length and order.
        /// </summary>
        private static readonly string[] LOG_INTERVAL_NAMES = { "100 ms", "1 s", "10 s", "60 s" };
        private static readonly int[] LOG_INTERVALS = { 100, 1000, 10000, 60000 };
        /// <summary>
        /// CHART_RANGE_NAMES and CHART_RANGES are matched the same way by cmbChartRange's index, so
        /// both arrays need their 12 entries in the same order.
        /// </summary>
        private static readonly string[] CHART_RANGE_NAMES = { "1 min", "2 min", "3 min", "5 min", "10 min", "15 min", "30 min", "1 h", "2 h", "5 h", "10 h", "24 h" };
        private static readonly double[] CHART_RANGES = { ChartParam.MIN1, ChartParam.MIN2, ChartParam.MIN3, ChartParam.MIN5, ChartParam.MIN10, ChartParam.MIN15,
            ChartParam.MIN30, ChartParam.HOUR1, ChartParam.HOUR2, ChartParam.HOUR5, ChartParam.HOUR10, ChartParam.HOUR24 };

        /// <summary>
        /// Holds the state that the UI thread, the timer thread and the port's thread all read or
        /// set: connection flag, status text, pressure, unit, display range and log file.
        /// </summary>
        private VacuumGauge mVacuumGauge = new VacuumGauge();
        private CommManager mCommManager = new CommManager();
        private FileManager mFileManager = new FileManager();
        /// <summary>
        /// Ticks every SamplingCycle ms on a thread-pool thread, not the UI thread, and runs only
        /// between a successful connect and a disconnect or close.
        /// </summary>
        private System.Timers.Timer mTimer = new System.Timers.Timer(VacuumGauge.SamplingCycle);
        /// <summary>
        /// Filled on the UI thread, emptied on the timer's thread.
        /// </summary>
        private ConcurrentQueue<WriteCmdData> mWriteCmdQueue = new ConcurrentQueue<WriteCmdData>();
        /// <summary>
        /// Read on the port's thread in ReadStatus and on the UI thread in ShowStatus, and set by
        /// the log button.
        /// </summary>
        private bool mIsLogging = false;
        /// <summary>
        /// The zero for both the elapsed-ms column of the log and the record time shown on the
        /// panel.
        /// </summary>
        private DateTime mLogStartTime;
        /// <summary>
        /// The zero of the chart's time axis in ms, moved to now when the chart is cleared.
        /// </summary>
        private DateTime mChartStartTime;

        public MainWindow()
        {
            InitializeComponent();
            DataContext = mVacuumGauge;
            // Both handlers are hooked once for the window's lifetime, but replies arrive only
            // after the serial dialog opens the port.
            mTimer.Elapsed += Timer_Elapsed;
            mCommManager.onDataReceived += CommManager_onDataReceived;
        }

        /// <summary>
        /// Sets up the chart, then fills the panel's combo boxes, whose first selections reach the
        /// handlers below.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LineChart chart = monitorControl.pressureChart;
            chart.init();
            chart.SetVerticalAxisTitle(VacuumGauge.VERTICAL_ASIX_TITLE);
            chart.AddSeries(VacuumGauge.PRESSURE_SERIES, Colors.DodgerBlue);
            // The first visible range is the gauge's MIN..MAX, while CHART_MIN..CHART_MAX is the
            // outer limit that SetPChartRange checks against later.
            mVacuumGauge.PChartRangeMin = VacuumGauge.PRESSURE_RANGE_SWU.MIN;
            mVacuumGauge.PChartRangeMax = VacuumGauge.PRESSURE_RANGE_SWU.MAX;
            chart.SetVerticalRange(VacuumGauge.PRESSURE_RANGE_SWU.CHART_MIN, VacuumGauge.PRESSURE_RANGE_SWU.CHART_MAX);
            chart.SetVerticalShowRange(mVacuumGauge.PChartRangeMin, mVacuumGauge.PChartRangeMax);
            // Matches CHART_RANGES[0], which becomes the first selection of cmbChartRange below.
            chart.SetHorizontalShowRange(ChartParam.MIN1);
            mChartStartTime = DateTime.Now;

            // The items are the unit strings themselves: the change handler casts SelectedItem to
            // string, and ToPressureUnit compares against the same constants.
            monitorControl.cmbPressureUnit.Items.Add(VacuumGauge.PRESSURE_UNIT.Pa);
            monitorControl.cmbPressureUnit.Items.Add(VacuumGauge.PRESSURE_UNIT.Torr);
            monitorControl.cmbPressureUnit.Items.Add(VacuumGauge.PRESSURE_UNIT.mbar);
            monitorControl.cmbPressureUnit.SelectedIndex = 0;
            foreach (string name in LOG_INTERVAL_NAMES)
            {
                monitorControl.cmbLogInterval.Items.Add(name);
            }
            monitorControl.cmbLogInterval.SelectedIndex = 0;
            foreach (string name in CHART_RANGE_NAMES)
            {
                monitorControl.cmbChartRange.Items.Add(name);
            }
            monitorControl.cmbChartRange.SelectedIndex = 0;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Stopping the timer first ends the polling before the port closes.
            mTimer.Stop();
            mCommManager.Close();
        }

        private string GetStateDetails(string code)
        {
            // The same code can give different text for each connected model and model name, as
            // VacuumGaugeTests show for "PS" and "MS".
            return VacuumGauge.getStateDetails(code, mVacuumGauge.ConnectModel, mVacuumGauge.ModelName);
        }

        /// <summary>
        /// Opens the serial setting window while not connected, else disconnects.
        /// </summary>
        private void btConnect_Click(object sender, RoutedEventArgs e)
        {
            if (!mVacuumGauge.IsConnect)
            {
                SerialSettingWindow window = new SerialSettingWindow(mCommManager);
                window.Owner = this;
                // ShowDialog blocks until the dialog closes, and the connection is judged
                // afterwards. A cancelled or failed connect leaves the window disconnected with
                // the timer stopped.
                window.ShowDialog();
                if (mCommManager.isConnected())
                {
                    mVacuumGauge.IsConnect = true;
                    mVacuumGauge.ConnectBtStr = "DISCONNECT";
                    mVacuumGauge.Status = GetStateDetails("CN");
                    mTimer.Start();
                }
            }
            else
            {
                // The timer stops before the port closes, so no poll is written after the close.
                mTimer.Stop();
                mCommManager.Close();
                mVacuumGauge.IsConnect = false;
                mVacuumGauge.ConnectBtStr = "CONNECT";
                mVacuumGauge.Status = GetStateDetails("NC");
            }
        }

        /// <summary>
        /// Each tick sends the next queued command, or else the status poll.
        /// </summary>
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            WriteCmdData data;
            // A tick sends one command, so a queued adjustment takes the place of that tick's poll
            // and delays the next reading by one SamplingCycle.
            if (mWriteCmdQueue.TryDequeue(out data))
            {
                // The command id goes along with the frame so that the reply comes back with it as
                // sendCommand.
                mCommManager.Write(VGCmd.getCommand(data.CMD, data.VALUE), data.CMD);
            }
            else
            {
                mCommManager.Write(VGCmd.getCommand(VGCmd.CMD_READ_STATUS), VGCmd.CMD_READ_STATUS);
            }
            // Checked after every write. The GaugeLine tests show it turning true on the twelfth
            // write with no reply and clearing on a taken reply; ReadStatus replaces the "TO" text
            // once a status reply arrives.
            if (mCommManager.IsTimeout())
            {
                mVacuumGauge.Status = GetStateDetails("TO");
            }
        }

        /// <summary>
        /// Runs on the port's thread; returns true for a reply it takes.
        /// </summary>
        private bool CommManager_onDataReceived(CommData commData)
        {
            string data = commData.receiveData;
            switch (commData.sendCommand)
            {
                case VGCmd.CMD_READ_STATUS:
                    // ":00D", the pressure as m.mmE+xx, the status code and the checksum; the CR
                    // is already stripped.
                    if (data.Length != VGCmd.CMD_READ_STATUS_RLEN - 1)
                    {
                        return false;
                    }
                    // For ":00D1.23E+02NN36", Substring(4, 8) gives "1.23E+02" and Substring(12,
                    // 2) gives "NN".
                    ReadStatus(data.Substring(4, 8), data.Substring(12, 2));
                    return true;
                case VGCmd.CMD_ADJUST_ZERO_POINT:
                    // Adjustment replies are taken at any length, and each gives a success or
                    // failure code. As VacuumGaugeTests show, ":00o6F" counts as success, while
                    // ":00n6E" and a shortened ":00o" count as failure.
                    mVacuumGauge.Status = GetStateDetails(VacuumGauge.GetPressureAdjustResult(data) ? "ZS" : "ZF");
                    return true;
                case VGCmd.CMD_ADJUST_ATM_POINT:
                    mVacuumGauge.Status = GetStateDetails(VacuumGauge.GetPressureAdjustResult(data) ? "AS" : "AF");
                    return true;
                case VGCmd.CMD_ADJUST_CLEAR:
                    mVacuumGauge.Status = GetStateDetails(VacuumGauge.GetPressureAdjustResult(data) ? "RS" : "RF");
                    return true;
            }
            // Replies to any other command are not taken.
            return false;
        }

        private void ReadStatus(string pressure, string code)
        {
            bool isNumber = Utility.IsNumber(pressure);
            // Text that is not a number is stored and plotted as PRESSURE_ERROR, while its own
            // text is still shown. InvariantCulture makes "1.23E+02" parse as 123 whatever the
            // system's decimal sign is.
            double value = isNumber ? double.Parse(pressure, CultureInfo.InvariantCulture) : VacuumGauge.PRESSURE_ERROR;
            mVacuumGauge.CurrentPressure = value;
            mVacuumGauge.ErrorDetails = code;
            // Only the time-out text is replaced, so an adjustment result shown in the status
            // stays until something else sets it.
            if (mVacuumGauge.Status == GetStateDetails("TO"))
            {
                mVacuumGauge.Status = GetStateDetails("CN");
            }
            if (mIsLogging)
            {
                // The columns of LOGFILE_HEADER; the pressure stays in Pa.
                DateTime now = DateTime.Now;
                // For a reading of 123 Pa taken 1250 ms after logging started with code NN, the
                // line ends in ",1250,1.23E+02,NN".
                string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy/MM/dd},{0:HH:mm:ss},{0:fff},{1},{2:0.00E+00},{3}\n",
                    now, (long)(now - mLogStartTime).TotalMilliseconds, value, code);
                // As FileManagerTests show, a line that comes within the interval after the last
                // written line is dropped, so the log is thinned to loggingInterval.
                mFileManager.WriteInterval(mVacuumGauge.SaveLogFilePath, mVacuumGauge.LogFileName, line, mVacuumGauge.loggingInterval, VacuumGauge.SamplingCycle, true);
            }
            // Controls may only be changed on the UI thread. BeginInvoke queues the work without
            // waiting, so the port's thread goes on reading; a null pressure tells ShowStatus to
            // format the value itself.
            Dispatcher.BeginInvoke(new Action(() => ShowStatus(isNumber ? null : pressure, value, code)));
        }

        /// <summary>
        /// Shows the pressure in the chosen unit, or the gauge's own text where it was no number,
        /// with the code's error text, the logging time, and the new point on the chart in Pa.
        /// </summary>
        private void ShowStatus(string pressure, double value, string code)
        {
            // For example, 123 Pa in Torr is 0.9226, giving "9.23E-01". Then e is 4, the value
            // text is "9.23" and the exponent text is "-01".
            string text = pressure ?? ToPressureUnit(value).ToString("0.00E+00", CultureInfo.InvariantCulture);
            // Both texts end in E, a sign and two digits: "1.23E+02" shows as 1.23 x10 +02.
            int e = text.Length - 4;
            mVacuumGauge.PressureValue = text.Substring(0, e);
            mVacuumGauge.PressureIndex = text.Substring(e + 1);
            monitorControl.tbPressureValue.Text = mVacuumGauge.PressureValue;
            monitorControl.tbPressureValue2.Text = "x10";
            monitorControl.tbPressureIndex.Text = mVacuumGauge.PressureIndex;
            monitorControl.tbPressureUnit.Text = mVacuumGauge.PressureUnit;
            // The error text is shown only for codes that IsError accepts, and cleared otherwise.
            monitorControl.tbErrorDetail.Text = VacuumGauge.IsError(code) ? GetStateDetails(code) : "";
            if (mIsLogging)
            {
                mVacuumGauge.ElapsedTime = (DateTime.Now - mLogStartTime).ToString(@"mm\:ss\.fff");
                monitorControl.tbRecordTime.Text = mVacuumGauge.ElapsedTime;
            }
            // The x value is ms since mChartStartTime. The y value stays in Pa whatever unit is
            // shown.
            double time = GetChartTime();
            monitorControl.pressureChart.AddSeriesData(VacuumGauge.PRESSURE_SERIES, new SeriesData(time, value));
            DrawChart(time);
        }

        private double ToPressureUnit(double pa)
        {
            switch (mVacuumGauge.PressureUnit)
            {
                case VacuumGauge.PRESSURE_UNIT.Torr:
                    // 1 Torr is 133.322 Pa and 1 mbar is 100 Pa; Pa, or any other unit string,
                    // returns the value unchanged.
                    return pa / 133.322;
                case VacuumGauge.PRESSURE_UNIT.mbar:
                    return pa / 100;
            }
            return pa;
        }

        private double GetChartTime()
        {
            return (DateTime.Now - mChartStartTime).TotalMilliseconds;
        }

        /// <summary>
        /// Draws the span that ends at time (ms since the chart's start).
        /// </summary>
        private void DrawChart(double time)
        {
            LineChart chart = monitorControl.pressureChart;
            double span = chart.GetHorizontalShowRange();
            // Until a full span has passed, Math.Max keeps the window starting at the chart's
            // zero. The second argument is the span counted in one-minute ranges, truncated to an
            // int.
            chart.drawChart(Math.Max(0, time - span), (int)(span / ChartParam.MIN1));
        }

        private void QueueCommand(string cmd)
        {
            // Clicks made while disconnected are dropped, not kept for a later connection.
            if (mVacuumGauge.IsConnect)
            {
                mWriteCmdQueue.Enqueue(new WriteCmdData(cmd));
            }
        }

        private void monitorControl_BtZeroAdjustClick(object sender, RoutedEventArgs e)
        {
            QueueCommand(VGCmd.CMD_ADJUST_ZERO_POINT);
        }

        private void monitorControl_BtAtmAdjustClick(object sender, RoutedEventArgs e)
        {
            QueueCommand(VGCmd.CMD_ADJUST_ATM_POINT);
        }

        private void monitorControl_BtClearAdjustClick(object sender, RoutedEventArgs e)
        {
            QueueCommand(VGCmd.CMD_ADJUST_CLEAR);
        }

        private void monitorControl_CmbPressureUnitChanged(object sender, RoutedEventArgs e)
        {
            if (monitorControl.cmbPressureUnit.SelectedItem != null)
            {
                // The new unit shows from the next status reply on; the value already on screen is
                // not converted again.
                mVacuumGauge.PressureUnit = (string)monitorControl.cmbPressureUnit.SelectedItem;
            }
        }

        private void monitorControl_CmbLogIntervalChanged(object sender, RoutedEventArgs e)
        {
            if (monitorControl.cmbLogInterval.SelectedIndex >= 0)
            {
                // A change made during logging applies from the next WriteInterval call on.
                mVacuumGauge.loggingInterval = LOG_INTERVALS[monitorControl.cmbLogInterval.SelectedIndex];
            }
        }

        /// <summary>
        /// Starts logging to log/yyyyMMdd_HHmmss.csv beside the program, or stops it.
        /// </summary>
        private void monitorControl_BtLogIntervalClick(object sender, RoutedEventArgs e)
        {
            if (!mIsLogging)
            {
                mLogStartTime = DateTime.Now;
                mVacuumGauge.SaveLogFilePath = Path.Combine(AppContext.BaseDirectory, "log");
                // The file name and the elapsed column share the same start time.
                mVacuumGauge.LogFileName = mLogStartTime.ToString("yyyyMMdd_HHmmss");
                // The header is written with append false, before mIsLogging turns on, so the
                // port's thread cannot add lines ahead of it.
                mFileManager.Write(mVacuumGauge.SaveLogFilePath, mVacuumGauge.LogFileName, VacuumGauge.LOGFILE_HEADER, false);
                mIsLogging = true;
            }
            else
            {
                // Only the flag is cleared. Starting again makes a new file named after the new
                // start time.
                mIsLogging = false;
            }
        }

        private void monitorControl_CmbChartRangeChanged(object sender, RoutedEventArgs e)
        {
            if (monitorControl.cmbChartRange.SelectedIndex >= 0)
            {
                monitorControl.pressureChart.SetHorizontalShowRange(CHART_RANGES[monitorControl.cmbChartRange.SelectedIndex]);
                // Redraws at once instead of waiting for the next reply.
                DrawChart(GetChartTime());
            }
        }

        private static double GetDecade(double value)
        {
            // Rounds log10, so 1e-3 gives -3 and 5e-3 (log10 = -2.30) gives -2. The range values
            // are expected to be powers of ten.
            return Math.Round(Math.Log10(value));
        }

        /// <summary>
        /// Shows 10^minDecade to 10^maxDecade where that stays within the chart's range; else does
        /// nothing.
        /// </summary>
        private void SetPChartRange(double minDecade, double maxDecade)
        {
            // A range that goes past either limit is rejected whole rather than clipped, so a
            // button press at the edge does nothing.
            if (minDecade < GetDecade(VacuumGauge.PRESSURE_RANGE_SWU.CHART_MIN) || maxDecade > GetDecade(VacuumGauge.PRESSURE_RANGE_SWU.CHART_MAX))
            {
                return;
            }
            mVacuumGauge.PChartRangeMin = Math.Pow(10, minDecade);
            mVacuumGauge.PChartRangeMax = Math.Pow(10, maxDecade);
            monitorControl.pressureChart.SetVerticalShowRange(mVacuumGauge.PChartRangeMin, mVacuumGauge.PChartRangeMax);
            DrawChart(GetChartTime());
        }

        private void MovePChartRange(int minStep, int maxStep)
        {
            // For a range of 1e-2..1e3 (decades -2..3), moving (1, 1) asks for 1e-1..1e4.
            SetPChartRange(GetDecade(mVacuumGauge.PChartRangeMin) + minStep, GetDecade(mVacuumGauge.PChartRangeMax) + maxStep);
        }

        /// <summary>
        /// Up and Down shift both ends by one decade, while MaxUp and MinDown widen the range at a
        /// single end.
        /// </summary>
        private void monitorControl_BtPChartRangeUpClick(object sender, RoutedEventArgs e)
        {
            MovePChartRange(1, 1);
        }

        private void monitorControl_BtPChartRangeMaxUpClick(object sender, RoutedEventArgs e)
        {
            MovePChartRange(0, 1);
        }

        private void monitorControl_BtPChartRangeMinDownClick(object sender, RoutedEventArgs e)
        {
            MovePChartRange(-1, 0);
        }

        private void monitorControl_BtPChartRangeDownClick(object sender, RoutedEventArgs e)
        {
            MovePChartRange(-1, -1);
        }

        /// <summary>
        /// Keeps the number of decades shown and puts the decade of the current pressure in their
        /// middle, moved back inside the chart's range where it would reach past one end.
        /// </summary>
        private void monitorControl_BtChartRangeCenterClick(object sender, RoutedEventArgs e)
        {
            double decades = GetDecade(mVacuumGauge.PChartRangeMax) - GetDecade(mVacuumGauge.PChartRangeMin);
            // For 1e-2..1e3 (5 decades) and 123 Pa: floor(log10 123) = 2 and floor(4 / 2) = 2, so
            // min = 0, giving 1e0..1e5 with 123 in the middle decade.
            double min = Math.Floor(Math.Log10(mVacuumGauge.CurrentPressure)) - Math.Floor((decades - 1) / 2);
            // With a top decade of 4, that min of 0 would be pulled down to 4 - 5 = -1, giving
            // 1e-1..1e4.
            min = Math.Max(GetDecade(VacuumGauge.PRESSURE_RANGE_SWU.CHART_MIN), Math.Min(min, GetDecade(VacuumGauge.PRESSURE_RANGE_SWU.CHART_MAX) - decades));
            SetPChartRange(min, min + decades);
        }

        private void monitorControl_BtChartClearClick(object sender, RoutedEventArgs e)
        {
            monitorControl.pressureChart.dataReset();
            // The data and the time zero are reset together, so new points start again from 0 ms.
            mChartStartTime = DateTime.Now;
            DrawChart(0);
        }
    }
}
