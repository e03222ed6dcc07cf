/*
 * Lets the user pick a serial port and a baud rate, then opens or closes a link through the
 * CommManager the caller passes in. Window_Loaded refills both lists on each load. The connect
 * handler turns the chosen texts into arguments for Open. The disconnect handler calls Close, and
 * each handler swaps the button pair only when the manager reports success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using SerialSetting;

namespace SerialSetting
{
    public class CommMode
    {
        public const int TYPE_ASCII = 0;
        public const int TYPE_RTU = 1;
    }

    /// <summary>
    /// SerialSettingWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SerialSettingWindow : Window
    {
        private CommManager commManager { get; set; }

        public SerialSettingWindow(CommManager commManager)
        {
            InitializeComponent();
            this.commManager = commManager;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The buttons follow the manager's link state each time the window loads.
            btDisConnect.IsEnabled = commManager.isConnected();
            btConnect.IsEnabled = !commManager.isConnected();

            this.cmbPortName.Items.Clear();

            foreach (string com in SerialPort.GetPortNames())
                this.cmbPortName.Items.Add(com);

            if (this.cmbPortName.Items.Count > 0)
                this.cmbPortName.SelectedIndex = 0;

            this.cmbBaudRate.Items.Clear();
            this.cmbBaudRate.Items.Add("4800bps");
            this.cmbBaudRate.Items.Add("9600bps");
            this.cmbBaudRate.Items.Add("19200bps");
            this.cmbBaudRate.Items.Add("38400bps");
            this.cmbBaudRate.Items.Add("115200bps");
            // Index 3 makes "38400bps" the default choice.
            this.cmbBaudRate.SelectedIndex = 3;
        }

        private void ConnectButton_Click(object sender, RoutedEventArgs e)
        {
            // When no serial port exists the port list has no selection, so the click does
            // nothing.
            if (this.cmbPortName.SelectedItem == null || this.cmbBaudRate.SelectedItem == null)
                return;

            String portName = this.cmbPortName.SelectedItem.ToString();
            String baudRateText = this.cmbBaudRate.SelectedItem.ToString();
            // Drops the last three characters, the "bps" suffix. For example, "38400bps" (length
            // 8) becomes "38400". Any new baud entry must keep that suffix, or int.Parse fails.
            int baudRate = int.Parse(baudRateText.Substring(0, baudRateText.Length - 3));

            if (commManager.Open(portName, baudRate, 1000, EndCode.CR))
            {
                btConnect.IsEnabled = false;
                btDisConnect.IsEnabled = true;

                textBox.AppendText("Success to connecting!!\n");

                this.Close();
            }
        }

        private void DisconnectButton_Click(object sender, RoutedEventArgs e)
        {
            // If Close reports failure, the buttons stay as they were and nothing is written to
            // the text box.
            if (commManager.Close())
            {
                btConnect.IsEnabled = true;
                btDisConnect.IsEnabled = false;

                this.textBox.AppendText("Success to disconnect!!\n");
            }
        }
    }
}
