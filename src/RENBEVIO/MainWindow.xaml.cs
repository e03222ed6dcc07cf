using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Globalization;
using System.Timers;
using System.Windows;
using RENBEVIO.Model;
using SerialSetting;

namespace RENBEVIO
{
    /// <summary>
    /// MainWindow: connects to the gauge, polls it and shows its replies on the monitor panel
    /// </summary>
    public partial class MainWindow : Window
    {
        private VacuumGauge mVacuumGauge = new VacuumGauge();
        private CommManager mCommManager = new CommManager();
        private FileManager mFileManager = new FileManager();
        private System.Timers.Timer mTimer = new System.Timers.Timer(VacuumGauge.SamplingCycle);
        /// <summary>
        /// Filled on the UI thread, emptied on the timer's thread.
        /// </summary>
        private ConcurrentQueue<WriteCmdData> mWriteCmdQueue = new ConcurrentQueue<WriteCmdData>();

        public MainWindow()
        {
            InitializeComponent();
            DataContext = mVacuumGauge;
            mTimer.Elapsed += Timer_Elapsed;
            mCommManager.onDataReceived += CommManager_onDataReceived;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            mTimer.Stop();
            mCommManager.Close();
        }

        private string GetStateDetails(string code)
        {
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
            if (mWriteCmdQueue.TryDequeue(out data))
            {
                mCommManager.Write(VGCmd.getCommand(data.CMD, data.VALUE), data.CMD);
            }
            else
            {
                mCommManager.Write(VGCmd.getCommand(VGCmd.CMD_READ_STATUS), VGCmd.CMD_READ_STATUS);
            }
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
                    ReadStatus(data.Substring(4, 8), data.Substring(12, 2));
                    return true;
                case VGCmd.CMD_ADJUST_ZERO_POINT:
                    mVacuumGauge.Status = GetStateDetails(VacuumGauge.GetPressureAdjustResult(data) ? "ZS" : "ZF");
                    return true;
                case VGCmd.CMD_ADJUST_ATM_POINT:
                    mVacuumGauge.Status = GetStateDetails(VacuumGauge.GetPressureAdjustResult(data) ? "AS" : "AF");
                    return true;
                case VGCmd.CMD_ADJUST_CLEAR:
                    mVacuumGauge.Status = GetStateDetails(VacuumGauge.GetPressureAdjustResult(data) ? "RS" : "RF");
                    return true;
            }
            return false;
        }

        private void ReadStatus(string pressure, string code)
        {
            bool isNumber = Utility.IsNumber(pressure);
            double value = isNumber ? double.Parse(pressure, CultureInfo.InvariantCulture) : VacuumGauge.PRESSURE_ERROR;
            mVacuumGauge.CurrentPressure = value;
            mVacuumGauge.ErrorDetails = code;
            if (mVacuumGauge.Status == GetStateDetails("TO"))
            {
                mVacuumGauge.Status = GetStateDetails("CN");
            }
            Dispatcher.BeginInvoke(new Action(() => ShowPressure(isNumber ? value.ToString("0.00E+00", CultureInfo.InvariantCulture) : pressure, code)));
        }

        /// <summary>
        /// Shows the pressure text and the code's error text. The formatted text and the gauge's own
        /// both end in E, a sign and two digits: "1.23E+02" shows as 1.23 x10 +02.
        /// </summary>
        private void ShowPressure(string text, string code)
        {
            int e = text.Length - 4;
            mVacuumGauge.PressureValue = text.Substring(0, e);
            mVacuumGauge.PressureIndex = text.Substring(e + 1);
            monitorControl.tbPressureValue.Text = mVacuumGauge.PressureValue;
            monitorControl.tbPressureValue2.Text = "x10";
            monitorControl.tbPressureIndex.Text = mVacuumGauge.PressureIndex;
            monitorControl.tbPressureUnit.Text = mVacuumGauge.PressureUnit;
            monitorControl.tbErrorDetail.Text = VacuumGauge.IsError(code) ? GetStateDetails(code) : "";
        }

        private void QueueCommand(string cmd)
        {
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
    }
}
