/*
 * Holds the state of a connected vacuum gauge as a bindable model: pressure readout, status codes,
 * setpoints, connection and serial settings, chart ranges, log naming and four chart markers. Most
 * of this state is exposed as properties that raise PropertyChanged, so a WPF view can bind to it.
 * Static tables give per-model pressure ranges, units, log headers and series names. Static
 * helpers turn status codes from the gauge into display text, classify them as errors or as
 * results of a setting command, and decode a four-digit second error field. GetHexStatus and
 * SetStatus pack and unpack the filament and degas flags as hex. Clear returns the readout and
 * serial fields to their start values and refreshes every binding at once.
 */
using System;
using System.Linq;
using System.Windows.Media;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;
using System.Windows;

using System.Management;
using System.IO.Ports;
using System.Windows.Controls;

namespace RENBEVIO.Model
{
    /// <summary>
    /// Implements INotifyPropertyChanged through NotifyPropertyChanged. Every setter passes its own
    /// property name as a string, so renaming a property without changing that string stops its
    /// bindings from updating.
    /// </summary>
    class VacuumGauge : INotifyPropertyChanged
    {
        public static readonly int BAUD_RATE = 38400;
        /// <summary>
        /// Model name strings. getStateDetails tests its model argument with Contains for SW100
        /// rather than with equality, so a longer model string that includes SW100 also matches.
        /// </summary>
        public static class MODEL
        {
            public const string SWU = "SWU";
            public const string SH200 = "SH200";
            public const string ST200 = "ST200";
            public const string SW100 = "SW100";
        }
        /// <summary>
        /// Pressure limits per model: MAX and MIN bound the nominal range, while CHART_MAX and
        /// CHART_MIN bound the chart axis. CHART_MAX is 1000000 for all four models.
        /// </summary>
        public static class PRESSURE_RANGE_SWU
        {
            public const Double MAX = 100000;
            public const Double MIN = 0.01;
            public const Double CHART_MAX = 1000000; // 公称値以上の表示を可能とするため
            public const Double CHART_MIN = 0.01;
        }
        /// <summary>
        /// Differs from the SWU table only in its higher MAX of 120000.
        /// </summary>
        public static class PRESSURE_RANGE_SW100
        {
            public const Double MAX = 120000;
            public const Double MIN = 0.01;
            public const Double CHART_MAX = 1000000; // 公称値以上の表示を可能とするため
            public const Double CHART_MIN = 0.01;
        }

        /// <summary>
        /// The widest range of the four tables. The nominal MIN is 5e-8, and the chart floor of
        /// 1e-8 is five times lower, so readings below MIN can still be plotted.
        /// </summary>
        public static class PRESSURE_RANGE_SH200
        {
            public const Double MAX = 100000;
            public const Double MIN = 0.00000005;
            public const Double CHART_MAX = 1000000; // 公称値以上の表示を可能とするため
            public const Double CHART_MIN = 0.00000001;
        }
        /// <summary>
        /// Here CHART_MIN equals MIN at 1e-5, so the chart floor sits exactly at the nominal lower
        /// limit.
        /// </summary>
        public static class PRESSURE_RANGE_ST200
        {
            public const Double MAX = 100000;
            public const Double MIN = 0.00001;
            public const Double CHART_MAX = 1000000; // 公称値以上の表示を可能とするため
            public const Double CHART_MIN = 0.00001;
        }
        /// <summary>
        /// Unit labels; PressureUnit starts at Pa. micro holds only the prefix sign, not a unit on
        /// its own.
        /// </summary>
        public static class PRESSURE_UNIT
        {
            public const string Pa = "Pa";
            public const string Torr = "Torr";
            public const string mbar = "mbar";
            public const string micro = "μ";
        }


        public const double PRESSURE_ERROR = 1e-30;

        public const string PRESSURE_SERIES = "pressure_series"; // 圧力series名
        public const string TEMPERATURE_SERIES = "temperature_series"; // 温度series名

        public const string HORIZONTAL_ASIX_TITLE = "Time";
        public const string VERTICAL_ASIX_TITLE = "Pressure";
        public const string MAKER_PASSWORD = "0689";
        /// <summary>
        /// Two CSV header lines, each ending in a newline. The second adds three columns for
        /// filament number, filament on/off and degas on/off, the same three values that
        /// GetHexStatus packs into one hex status.
        /// </summary>
        public const string LOGFILE_HEADER = "DATE,TIME(hh:mm:ss),TIME(msec),ELAPSED TIME[msec],Pressure[Pa],STATUS\n";
        public const string LOGFILE_HEADER2 = "DATE,TIME(hh:mm:ss),TIME(msec),ELAPSED TIME[msec],Pressure[Pa],STATUS,FIL_NO,FIL_ONOFF,DEGAS_ONOFF\n";
        private const string LOGFILE_EXTENSION = ".csv";

        public const int SamplingCycle = 100;
        public int loggingInterval = 50;

        /// <summary>
        /// Filament and degas state. GetHexStatus reads these through IsEnableFIL, IsEnableDEGAS
        /// and FILNo, while SetStatus writes only the degas flag.
        /// </summary>
        private bool isEnableFil = false;
        private bool isEnableDegas = false;
        private int filNo = 1;


        /// <summary>
        /// Setpoint values and their display text. The display fields start as a placeholder
        /// pattern, but Clear sets them to empty strings rather than back to that pattern.
        /// </summary>
        private string mSetpoint1 = "";
        private string mSetpoint2 = "";
        private string mSetpoint3 = "";
        private string mShowSetpoint1 = "F.FFE+FF";
        private string mShowSetpoint2 = "F.FFE+FF";
        private string mShowSetpoint3 = "F.FFE+FF";


        private string modelName = "";
        private string firmVer = "";

        private bool isTesting = false;
        /// <summary>
        /// isConnect backs the bound IsConnect property. The separate public isConnected field
        /// further down raises no change event.
        /// </summary>
        private bool isConnect = false;

        private string mSendData = "";
        private string mReceiveData = "";

        /// <summary>
        /// Initial readout before any data arrives. Clear restores the pressure value, index and
        /// both error fields to these same values, but it leaves Status untouched.
        /// </summary>
        private string mStatus = "NOT CONNECTED";
        private string mPressureValue = "F.FF";
        private string mPressureIndex = "+FF";
        private string mPressureUnit = VacuumGauge.PRESSURE_UNIT.Pa;
        /// <summary>
        /// mErrorData starts as NN, which getStateDetails shows as NORMAL and IsError treats as no
        /// error. mErrorData2 starts as 0000, the only value IsError2 treats as no error.
        /// </summary>
        private string mErrorData = "NN";
        private string mErrorData2 = "0000";
        private double mSenserTmp = 0f;
        private string mReadPassword = "";
        private string mInputPassword = "";
        private bool mDsubOn = false;
        private string mConnectModel = "";
        private double mCurrentPressure = 0;
        private string mSaveLogFilePath;
        private string mLogFileName;
        private string mElapsedTime = "00:00.000";
        /// <summary>
        /// Both chart axis limits start at 0 until assigned; their setters raise the event only
        /// when the value differs.
        /// </summary>
        private double mPChartRangeMax;
        private double mPChartRangeMin;

        /// <summary>
        /// SH200 view switches: the control flag starts true and the marker and setting flags start
        /// false. Each setter notifies, so bound visibility follows the flag.
        /// </summary>
        private bool isSH200Control = true;
        private bool isSH200Marker = false;
        private bool isSH200Setting = false;

        /// <summary>
        /// Negative start values that Clear restores: -2 for ModeNo and SettingBaudRateNo, -1 for
        /// BaudRateNo, and an empty address.
        /// </summary>
        private int mModeNo = -2;
        private string mAddressNo = "";
        private int mSettingBaudRateNo = -2;
        private int mBaudRateNo = -1;


        /// <summary>
        /// State for four chart markers. Each marker has a name, brush, visibility, add flag,
        /// pressure text and time text, all held behind notifying properties.
        /// </summary>
        private string mMakerName1 = "Maker1";
        private string mMakerName2 = "Maker2";
        private string mMakerName3 = "Maker3";
        private string mMakerName4 = "Maker4";

        /// <summary>
        /// Each marker gets its own brush instance. The MarkerColor setters replace the brush
        /// object rather than changing the colour of the existing one.
        /// </summary>
        private SolidColorBrush mMakerColor1 = new SolidColorBrush(System.Windows.Media.Colors.PaleTurquoise);
        private SolidColorBrush mMakerColor2 = new SolidColorBrush(System.Windows.Media.Colors.Khaki);
        private SolidColorBrush mMakerColor3 = new SolidColorBrush(System.Windows.Media.Colors.LightGreen);
        private SolidColorBrush mMakerColor4 = new SolidColorBrush(System.Windows.Media.Colors.Plum);

        private bool mMarkerShow1 = true;
        private bool mMarkerShow2 = true;
        private bool mMarkerShow3 = true;
        private bool mMarkerShow4 = true;

        private bool mMarkerAddFlag1 = false;
        private bool mMarkerAddFlag2 = false;
        private bool mMarkerAddFlag3 = false;
        private bool mMarkerAddFlag4 = false;

        private string mMarkerPressure1 = "";
        private string mMarkerPressure2 = "";
        private string mMarkerPressure3 = "";
        private string mMarkerPressure4 = "";

        private string mMarkerTime1 = "";
        private string mMarkerTime2 = "";
        private string mMarkerTime3 = "";
        private string mMarkerTime4 = "";

        /// <summary>
        /// Marker comments and timestamps are public fields, not properties. They bypass
        /// NotifyPropertyChanged, so views bound to them do not refresh when they change.
        /// </summary>
        public string MarkerComment1 = "";
        public string MarkerComment2 = "";
        public string MarkerComment3 = "";
        public string MarkerComment4 = "";

        public DateTime MarkerDateTime1;
        public DateTime MarkerDateTime2;
        public DateTime MarkerDateTime3;
        public DateTime MarkerDateTime4;

        /// <summary>
        /// The font size fields are initialised from the constants declared just below. This works
        /// because constant values do not depend on declaration order.
        /// </summary>
        private int mFontSize1 = DefaultFontSize1;
        private int mFontSize2 = DefaultFontSize2;
        private int mFontSize3 = DefaultFontSize3;
        public const int DefaultFontSize1 = 12;
        public const int DefaultFontSize2 = 24;
        public const int DefaultFontSize3 = 36;

        public double DefaultMonitorWidthSize { get; set; } = 0f;
        public double DefaultMonitorHeightSize { get; set; } = 0f;
        public double DrawStartTime { get; set; } = 0f;


        private string _ShowModel = "";
        private string _ConnectBtStr = "CONNECT";
        private bool _IsNoCheckSum = false;
        /// <summary>
        /// ReadCheckSum is an auto-property without change notification and defaults to true. By
        /// contrast, IsCheckSum defaults to false and notifies.
        /// </summary>
        public bool ReadCheckSum { get; set; } = true;
        private bool _IsCheckSum = false;
        private string _ModoText = "MODE";

        /// <summary>
        /// Raised by NotifyPropertyChanged; it stays null until a binding or other code subscribes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _IsEnableMode = false;
        private bool _IsEnableAddress = false;

        private bool _IsEnableSetBaudRate = false;
        private bool _IsEnableCheckSum = false;
        private bool _IsDigital = false;
        private bool _IsEnableAdjust = false;

        /// <summary>
        /// Visibility and editability are separate flags for each setpoint, so a setpoint can be
        /// shown while its input stays disabled.
        /// </summary>
        private bool _IsShowSP1 = false;
        private bool _IsEnableSP1 = false;
        private bool _IsShowSP2 = false;
        private bool _IsEnableSP2 = false;
        private bool _IsEnableSP3 = false;
        private bool _IsShowSP3 = false;

        private bool _IsEnableNewPassword = false;

        private bool _IsEnableLoadSetting = false;
        private bool _IsEnableSaveSetting = false;

        /// <summary>
        /// Which gauge family to connect to. These three flags are independent booleans, and none
        /// of their setters clears the other two.
        /// </summary>
        private bool _IsConnectSWU = false;
        private bool _IsConnectSPU = false;
        private bool _IsConnectSAU = false;

        private bool _IsChartWait = false;

        public bool isConnected = false;//通信再接続管理用

        //タイプ追加時はこの配列にタイプ名を追加してください
        private string[] vgModelList = { "SWU", "SPU" };

        /// <summary>
        /// The constructor does nothing; all state comes from the field initialisers.
        /// </summary>
        public VacuumGauge()
        {
        }

        /// <summary>
        /// Resets readout, setpoint and serial-setting state but leaves connection, status, model,
        /// marker, log, chart and font state alone. It raises PropertyChanged for ModeNo first,
        /// then once more for the whole object.
        /// </summary>
        public void Clear()
        {
            // These assignments write the backing fields directly; the change event for all
            // properties at the end refreshes bound views.
            mSetpoint1 = "";
            mSetpoint2 = "";
            mSetpoint3 = "";
            mShowSetpoint1 = "";
            mShowSetpoint2 = "";
            mShowSetpoint3 = "";
            mPressureValue = "F.FF";
            mPressureIndex = "+FF";
            mErrorData = "NN";
            mErrorData2 = "0000";
            mElapsedTime = "00:00.000";
            // ModeNo is the only value reset through its property.
            ModeNo = -2;
            mAddressNo = "";
            mSettingBaudRateNo = -2;
            mBaudRateNo = -1;
            // An empty property name tells WPF bindings that every property on the object may have
            // changed. One event therefore refreshes all the fields written directly above.
            NotifyPropertyChanged("");
    }


        /// <summary>
        /// Like most simple properties here, this setter raises PropertyChanged on every
        /// assignment, even when the new value equals the old one.
        /// </summary>
        public string ModelName
        {
            set { modelName = value; NotifyPropertyChanged("ModelName"); }
            get { return modelName; }
        }
        public string ShowModel
        {
            set { _ShowModel = value; NotifyPropertyChanged("ShowModel"); }
            get { return _ShowModel; }
        }

        public string FirmVer
        {
            set { firmVer = value; NotifyPropertyChanged("FirmVer"); }
            get { return firmVer; }
        }

        public string Status
        {
            set { mStatus = value; NotifyPropertyChanged("Status"); }
            get { return mStatus; }
        }

        public string ConnectBtStr
        {
            set { _ConnectBtStr = value; NotifyPropertyChanged("ConnectBtStr"); }
            get { return _ConnectBtStr; }
        }

        /// <summary>
        /// Uses exact double equality, so only a changed value raises PropertyChanged and repeated
        /// identical readings stay silent. NaN never equals itself, so assigning NaN raises the
        /// event every time.
        /// </summary>
        public double CurrentPressure
        {
            set
            {
                if (mCurrentPressure != value)
                {
                    mCurrentPressure = value; NotifyPropertyChanged("CurrentPressure");
                }
            }
            get { return mCurrentPressure; }
        }

        public bool IsTesting
        {
            set { isTesting = value; NotifyPropertyChanged("IsTesting"); }
            get { return isTesting; }
        }

        public bool IsConnect
        {
            set { isConnect = value; NotifyPropertyChanged("IsConnect"); }
            get { return isConnect; }
        }

        public int FontSize1
        {
            set { mFontSize1 = value; NotifyPropertyChanged("FontSize1"); }
            get { return mFontSize1; }
        }

        public int FontSize2
        {
            set { mFontSize2 = value; NotifyPropertyChanged("FontSize2"); }
            get { return mFontSize2; }
        }

        public int FontSize3
        {
            set { mFontSize3 = value; NotifyPropertyChanged("FontSize3"); }
            get { return mFontSize3; }
        }

        /// <summary>
        /// The displayed pressure is held as two strings, a value and an index. Both setters skip
        /// the event when the string is unchanged.
        /// </summary>
        public string PressureValue
        {
            set
            {
                if(mPressureValue != value)
                {
                    mPressureValue = value; NotifyPropertyChanged("PressureValue");
                }
            }
            get { return mPressureValue; }
        }

        public string PressureIndex
        {
            set
            {
                if(mPressureIndex != value)
                {
                    mPressureIndex = value; NotifyPropertyChanged("PressureIndex");
                }
            }
            get { return mPressureIndex; }
        }

        public string PressureUnit
        {
            set
            {
                if(mPressureUnit != value)
                {
                    mPressureUnit = value;
                    NotifyPropertyChanged("PressureUnit");
                }
            }
            get { return mPressureUnit; }
        }

        /// <summary>
        /// Follows the same changed-only rule as CurrentPressure.
        /// </summary>
        public double SenserTmp
        {
            set
            {
                if(mSenserTmp != value)
                {
                    mSenserTmp = value; NotifyPropertyChanged("SenserTmp");
                }

            }
            get { return mSenserTmp; }
        }

        /// <summary>
        /// ErrorDetails exposes mErrorData under a different name and notifies under that name.
        /// getStateDetails, IsError and IsSettingState interpret the codes it holds.
        /// </summary>
        public string ErrorDetails
        {
            set
            {
                mErrorData = value; NotifyPropertyChanged("ErrorDetails");
            }
            get { return mErrorData; }
        }

        /// <summary>
        /// A four-character field that GetErrorStatus2 decodes into text and IsError2 tests.
        /// </summary>
        public string ErrorData2
        {
            set
            {
                mErrorData2 = value; NotifyPropertyChanged("ErrorData2");
            }
            get { return mErrorData2; }
        }

        public string ReadPassword
        {
            set { mReadPassword = value; NotifyPropertyChanged("ReadPassword"); }
            get { return mReadPassword; }
        }

        public string InputPassword
        {
            set { mInputPassword = value; NotifyPropertyChanged("InputPassword"); }
            get { return mInputPassword; }
        }

        public bool DsubON
        {
            set { mDsubOn = value; NotifyPropertyChanged("DsubON"); }
            get { return mDsubOn; }
        }

        public string ConnectModel
        {
            set { mConnectModel = value; NotifyPropertyChanged("ConnectModel"); }
            get { return mConnectModel; }
        }

        // 経過時間
        public string ElapsedTime
        {
            get { return mElapsedTime; }
            set
            {
                if (mElapsedTime != value)
                {
                    mElapsedTime = value;
                    NotifyPropertyChanged("ElapsedTime");
                }
            }
        }

        /// <summary>
        /// SaveLogFilePath notifies on every assignment, while LogFileName notifies only when the
        /// name changes.
        /// </summary>
        public string SaveLogFilePath
        {
            get { return mSaveLogFilePath; }
            set
            {
                mSaveLogFilePath = value;
                NotifyPropertyChanged("SaveLogFilePath");
            }
        }

        public string LogFileName
        {
            get { return mLogFileName; }
            set
            {
                if (mLogFileName != value)
                {
                    mLogFileName = value;
                    NotifyPropertyChanged("LogFileName");
                }
            }
        }

        public double PChartRangeMax
        {
            get { return mPChartRangeMax; }
            set
            {
                if (mPChartRangeMax != value)
                {
                    mPChartRangeMax = value;
                    NotifyPropertyChanged("PChartRangeMax");
                }
            }
        }

        public double PChartRangeMin
        {
            get { return mPChartRangeMin; }
            set
            {
                if (mPChartRangeMin != value)
                {
                    mPChartRangeMin = value;
                    NotifyPropertyChanged("PChartRangeMin");
                }
            }
        }

        public string Setpoint1
        {
            set { mSetpoint1 = value; NotifyPropertyChanged("Setpoint1"); }
            get { return mSetpoint1; }
        }

        public string Setpoint2
        {
            set { mSetpoint2 = value; NotifyPropertyChanged("Setpoint2"); }
            get { return mSetpoint2; }
        }

        public string Setpoint3
        {
            set { mSetpoint3 = value; NotifyPropertyChanged("Setpoint3"); }
            get { return mSetpoint3; }
        }

        public string ShowSetpoint1
        {
            set { mShowSetpoint1 = value; NotifyPropertyChanged("ShowSetpoint1"); }
            get { return mShowSetpoint1; }
        }

        public string ShowSetpoint2
        {
            set { mShowSetpoint2 = value; NotifyPropertyChanged("ShowSetpoint2"); }
            get { return mShowSetpoint2; }
        }

        public string ShowSetpoint3
        {
            set { mShowSetpoint3 = value; NotifyPropertyChanged("ShowSetpoint3"); }
            get { return mShowSetpoint3; }
        }

        /// <summary>
        /// The filament flag supplies the second binary digit in GetHexStatus.
        /// </summary>
        public bool IsEnableFIL
        {
            set
            {
                isEnableFil = value;
                NotifyPropertyChanged("IsEnableFIL");
            }
            get
            {
                return isEnableFil;
            }
        }

        public bool IsEnableDEGAS
        {
            set
            {
                isEnableDegas = value;
                NotifyPropertyChanged("IsEnableDEGAS");
            }
            get
            {
                return isEnableDegas;
            }
        }

        /// <summary>
        /// FILNo supplies the first binary digit in GetHexStatus, so that method works only while
        /// FILNo is 0 or 1.
        /// </summary>
        public int FILNo
        {
            set
            {
                filNo = value;
                NotifyPropertyChanged("FILNo");
            }
            get
            {
                return filNo;
            }
        }

        /// <summary>
        /// Last sent and received text. Every assignment raises the event, so repeated identical
        /// frames still refresh the view.
        /// </summary>
        public string SendData
        {
            set { mSendData = value; NotifyPropertyChanged("SendData"); }
            get { return mSendData; }
        }

        public string ReceiveData
        {
            set { mReceiveData = value; NotifyPropertyChanged("ReceiveData"); }
            get { return mReceiveData; }
        }

        //SH200用のコントロール表示切り替え
        public bool IsSH200Control
        {
            set { isSH200Control = value; NotifyPropertyChanged("IsSH200Control"); }
            get { return isSH200Control; }
        }

        public bool IsSH200Marker
        {
            set { isSH200Marker = value; NotifyPropertyChanged("IsSH200Marker"); }
            get { return isSH200Marker; }
        }

        public bool IsSH200Setting
        {
            set { isSH200Setting = value; NotifyPropertyChanged("IsSH200Setting"); }
            get { return isSH200Setting; }
        }

        /// <summary>
        /// ModeNo, SettingBaudRateNo and BaudRateNo are plain integers with negative start values
        /// and no range check in their setters.
        /// </summary>
        public int ModeNo
        {
            set { mModeNo = value; NotifyPropertyChanged("ModeNo"); }
            get { return mModeNo; }
        }

        /// <summary>
        /// Assignments longer than two characters are dropped silently with no event, so the old
        /// address stays. A null value throws, because Length is read first.
        /// </summary>
        public string AddressNo
        {
            set
            {
                if (value.Length <= 2)
                {
                    mAddressNo = value; NotifyPropertyChanged("AddressNo");
                }
            }
            get { return mAddressNo; }
        }

        public int SettingBaudRateNo
        {
            set { mSettingBaudRateNo = value; NotifyPropertyChanged("SettingBaudRateNo"); }
            get { return mSettingBaudRateNo; }
        }

        public int BaudRateNo
        {
            set { mBaudRateNo = value; NotifyPropertyChanged("BaudRateNo"); }
            get { return mBaudRateNo; }
        }

        public bool IsCheckSum
        {
            set { _IsCheckSum = value; NotifyPropertyChanged("IsCheckSum"); }
            get { return _IsCheckSum; }
        }

        public string ModeText
        {
            set { _ModoText = value; NotifyPropertyChanged("ModeText"); }
            get { return _ModoText; }
        }

        public bool IsEnableMode
        {
            set { _IsEnableMode = value; NotifyPropertyChanged("IsEnableMode"); }
            get { return _IsEnableMode; }
        }

        public bool IsEnableAddress
        {
            set { _IsEnableAddress = value; NotifyPropertyChanged("IsEnableAddress"); }
            get { return _IsEnableAddress; }
        }

        public bool IsEnableSetBaudRate
        {
            set { _IsEnableSetBaudRate = value; NotifyPropertyChanged("IsEnableSetBaudRate"); }
            get { return _IsEnableSetBaudRate; }
        }

        public bool IsEnableCheckSum
        {
            set { _IsEnableCheckSum = value; NotifyPropertyChanged("IsEnableCheckSum"); }
            get { return _IsEnableCheckSum; }
        }

        public bool IsDigital
        {
            set { _IsDigital = value; NotifyPropertyChanged("IsDigital"); }
            get { return _IsDigital; }
        }

        public bool IsEnableAdjust
        {
            set { _IsEnableAdjust = value; NotifyPropertyChanged("IsEnableAdjust"); }
            get { return _IsEnableAdjust; }
        }

        public bool IsShowSP1
        {
            set { _IsShowSP1 = value; NotifyPropertyChanged("IsShowSP1"); }
            get { return _IsShowSP1; }
        }

        public bool IsEnableSP1
        {
            set { _IsEnableSP1 = value; NotifyPropertyChanged("IsEnableSP1"); }
            get { return _IsEnableSP1; }
        }

        public bool IsShowSP2
        {
            set { _IsShowSP2 = value; NotifyPropertyChanged("IsShowSP2"); }
            get { return _IsShowSP2; }
        }

        public bool IsEnableSP2
        {
            set { _IsEnableSP2 = value; NotifyPropertyChanged("IsEnableSP2"); }
            get { return _IsEnableSP2; }
        }

        public bool IsEnableSP3
        {
            set { _IsEnableSP3 = value; NotifyPropertyChanged("IsEnableSP3"); }
            get { return _IsEnableSP3; }
        }

        public bool IsShowSP3
        {
            set { _IsShowSP3 = value; NotifyPropertyChanged("IsShowSP3"); }
            get { return _IsShowSP3; }
        }

        public bool IsEnableNewPassword
        {
            set { _IsEnableNewPassword = value; NotifyPropertyChanged("IsEnableNewPassword"); }
            get { return _IsEnableNewPassword; }
        }

        public bool IsEnableLoadSetting
        {
            set { _IsEnableLoadSetting = value; NotifyPropertyChanged("IsEnableLoadSetting"); }
            get { return _IsEnableLoadSetting; }
        }

        public bool IsEnableSaveSetting
        {
            set { _IsEnableSaveSetting = value; NotifyPropertyChanged("IsEnableSaveSetting"); }
            get { return _IsEnableSaveSetting; }
        }

        //True:SWUに対しコネクトする
        public bool IsConnectSWU
        {
            set { _IsConnectSWU = value; NotifyPropertyChanged("IsConnectSWU"); }
            get { return _IsConnectSWU; }
        }

        //True:SPUに対しコネクトする
        public bool IsConnectSPU
        {
            set { _IsConnectSPU = value; NotifyPropertyChanged("IsConnectSPU"); }
            get { return _IsConnectSPU; }
        }

        //True:SAUに対しコネクトする
        public bool IsConnectSAU
        {
            set { _IsConnectSAU = value; NotifyPropertyChanged("IsConnectSAU"); }
            get { return _IsConnectSAU; }
        }

        public string MarkerName1
        {
            set { mMakerName1 = value; NotifyPropertyChanged("MarkerName1"); }
            get { return mMakerName1; }
        }

        public SolidColorBrush MarkerColor1
        {
            set { mMakerColor1 = value; NotifyPropertyChanged("MarkerColor1"); }
            get { return mMakerColor1; }
        }

        public string MarkerName2
        {
            set { mMakerName2 = value; NotifyPropertyChanged("MarkerName2"); }
            get { return mMakerName2; }
        }

        public SolidColorBrush MarkerColor2
        {
            set { mMakerColor2 = value; NotifyPropertyChanged("MarkerColor2"); }
            get { return mMakerColor2; }
        }

        public string MarkerName3
        {
            set { mMakerName3 = value; NotifyPropertyChanged("MarkerName3"); }
            get { return mMakerName3; }
        }

        public SolidColorBrush MarkerColor3
        {
            set { mMakerColor3 = value; NotifyPropertyChanged("MarkerColor3"); }
            get { return mMakerColor3; }
        }

        public string MarkerName4
        {
            set { mMakerName4 = value; NotifyPropertyChanged("MarkerName4"); }
            get { return mMakerName4; }
        }

        public SolidColorBrush MarkerColor4
        {
            set { mMakerColor4 = value; NotifyPropertyChanged("MarkerColor4"); }
            get { return mMakerColor4; }
        }

        public bool MarkerShow1
        {
            set { mMarkerShow1 = value; NotifyPropertyChanged("MarkerShow1"); }
            get { return mMarkerShow1; }
        }

        public bool MarkerShow2
        {
            set { mMarkerShow2 = value; NotifyPropertyChanged("MarkerShow2"); }
            get { return mMarkerShow2; }
        }

        public bool MarkerShow3
        {
            set { mMarkerShow3 = value; NotifyPropertyChanged("MarkerShow3"); }
            get { return mMarkerShow3; }
        }

        public bool MarkerShow4
        {
            set { mMarkerShow4 = value; NotifyPropertyChanged("MarkerShow4"); }
            get { return mMarkerShow4; }
        }

        public bool MarkerAddFlag1
        {
            set { mMarkerAddFlag1 = value; NotifyPropertyChanged("MarkerAddFlag1"); }
            get { return mMarkerAddFlag1; }
        }

        public bool MarkerAddFlag2
        {
            set { mMarkerAddFlag2 = value; NotifyPropertyChanged("MarkerAddFlag2"); }
            get { return mMarkerAddFlag2; }
        }

        public bool MarkerAddFlag3
        {
            set { mMarkerAddFlag3 = value; NotifyPropertyChanged("MarkerAddFlag3"); }
            get { return mMarkerAddFlag3; }
        }

        public bool MarkerAddFlag4
        {
            set { mMarkerAddFlag4 = value; NotifyPropertyChanged("MarkerAddFlag4"); }
            get { return mMarkerAddFlag4; }
        }

        /// <summary>
        /// Marker pressure and time are stored as text, so any number or time formatting must
        /// happen before assignment.
        /// </summary>
        public string MarkerPressure1
        {
            set { mMarkerPressure1 = value; NotifyPropertyChanged("MarkerPressure1"); }
            get { return mMarkerPressure1; }
        }

        public string MarkerPressure2
        {
            set { mMarkerPressure2 = value; NotifyPropertyChanged("MarkerPressure2"); }
            get { return mMarkerPressure2; }
        }

        public string MarkerPressure3
        {
            set { mMarkerPressure3 = value; NotifyPropertyChanged("MarkerPressure3"); }
            get { return mMarkerPressure3; }
        }

        public string MarkerPressure4
        {
            set { mMarkerPressure4 = value; NotifyPropertyChanged("MarkerPressure4"); }
            get { return mMarkerPressure4; }
        }

        public string MarkerTime1
        {
            set { mMarkerTime1 = value; NotifyPropertyChanged("MarkerTime1"); }
            get { return mMarkerTime1; }
        }

        public string MarkerTime2
        {
            set { mMarkerTime2 = value; NotifyPropertyChanged("MarkerTime2"); }
            get { return mMarkerTime2; }
        }

        public string MarkerTime3
        {
            set { mMarkerTime3 = value; NotifyPropertyChanged("MarkerTime3"); }
            get { return mMarkerTime3; }
        }

        public string MarkerTime4
        {
            set { mMarkerTime4 = value; NotifyPropertyChanged("MarkerTime4"); }
            get { return mMarkerTime4; }
        }

        public bool IsChartWait
        {
            set { _IsChartWait = value; NotifyPropertyChanged("IsChartWait"); }
            get { return _IsChartWait; }
        }

        /// <summary>
        /// Builds an 8-digit binary string (FILNo, filament on, a reserved 0, degas on, then four
        /// error bits) and converts it to upper-case hex without padding. Example: FILNo 1,
        /// filament on, degas off gives 11000000, which is 192, returned as C0. FILNo 0 with both
        /// flags off gives 0, a single digit. Any FILNo other than 0 or 1 produces a non-binary
        /// string, and Convert.ToInt32 throws FormatException.
        /// </summary>
        public string GetHexStatus()
        {
            string onOffStatus = FILNo.ToString() + (IsEnableFIL ? "1" : "0") + "0" + (IsEnableDEGAS ? "1" : "0"); //予約bitのために"0"挿入
            // The four error bits are always zero here, so a two-digit result always ends in 0.
            string errStatus = "0000"; 
            int intStatus = Convert.ToInt32((onOffStatus + errStatus), 2);   //2進数を10進数に変換
            string stringStatus = Convert.ToString(intStatus, 16).ToUpper(); //10進数を16進数に変換
            return stringStatus;
        }

        /// <summary>
        /// Reads only the first hex digit of status and copies its lowest bit to IsEnableDEGAS, the
        /// same position that GetHexStatus gives the degas flag. Example: C0 gives 12, binary 1100,
        /// so degas turns off; 10 gives 1, so degas turns on. The filament number and filament flag
        /// in that digit are not applied. A string of one character or less is ignored, and a
        /// non-hex first character throws FormatException.
        /// </summary>
        public void SetStatus(string status)
        {
            if (status.Length > 1)
            {
                int intStatus = Convert.ToInt32(status.Substring(0, 1), 16); //16進数を10進数に変換

                if ((intStatus & 0b0001) == 0b0001) { IsEnableDEGAS = true; }
                else { IsEnableDEGAS = false; }
            }
        }

        /// <summary>
        /// Checks for subscribers before raising the event; with none attached the call does
        /// nothing.
        /// </summary>
        protected void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        } 

        /// <summary>
        /// Returns true for codes that report the outcome of a setting or adjust command, whether
        /// success or failure, and also for TO, CN and RPI. Any other code returns false, including
        /// NN and the sensor codes.
        /// </summary>
        public static bool IsSettingState(string error)
        {
            bool ret = false;

            switch (error)
            {
                case "ZS": ret = true; break;
                case "ZF": ret = true; break;
                case "AS": ret = true; break;
                case "AF": ret = true; break;
                case "RS": ret = true; break;
                case "RF": ret = true; break;
                case "SET1S": ret = true; break;
                case "SET1F": ret = true; break;
                case "SET2S": ret = true; break;
                case "SET2F": ret = true; break;
                case "SET3S": ret = true; break;
                case "SET3F": ret = true; break;
                case "MS": ret = true; break;
                case "MF": ret = true; break;
                case "ADS": ret = true; break;
                case "ADF": ret = true; break;
                case "BS": ret = true; break;
                case "BF": ret = true; break;
                case "WPS": ret = true; break;
                case "WPF": ret = true; break;

                case "TO": ret = true; break;
                case "CN": ret = true; break;

                case "RPI": ret = true; break;
            }
            return ret;
        }

        /// <summary>
        /// Maps a status code to display text. For PS, PF and P0, the first character of
        /// connectModel selects the text: 1 gives the SPU text, 2 the SWU text, and anything else
        /// the generic text. PM, PR and PB have only an SWU variant. model is checked only for MS
        /// and MF. An unlisted code returns an empty string.
        /// </summary>
        public static string getStateDetails(string error, string connectModel, string model)
        {
            string translatedError = "";

            // An empty connectModel becomes 0, so the Substring calls below cannot fail and the
            // generic message is chosen.
            if(connectModel.Length < 1)
            {
                connectModel = "0";
            }

            switch (error)
            {
                case "NN": translatedError = "NORMAL"; break;

                case "PS":
                    if (connectModel.Substring(0,1).Equals("1")) { translatedError = VGString.ERROR_PS_SPU; }
                    else if (connectModel.Substring(0, 1).Equals("2")) { translatedError = VGString.ERROR_PS_SWU; }
                    else { translatedError = VGString.ERROR_PS; }
                    break;

                case "PF":
                    if (connectModel.Substring(0, 1).Equals("1")) { translatedError = VGString.ERROR_PF_SPU; }
                    else if (connectModel.Substring(0, 1).Equals("2")) { translatedError = VGString.ERROR_PF_SWU; }
                    else { translatedError = VGString.ERROR_PF; }
                    break;

                case "PM":
                    if (connectModel.Substring(0, 1).Equals("2")) { translatedError = VGString.ERROR_PM_SWU; }
                    else { translatedError = VGString.ERROR_PM; }
                    break;

                case "PR":
                    if (connectModel.Substring(0, 1).Equals("2")) { translatedError = VGString.ERROR_PR_SWU; }
                    else { translatedError = VGString.ERROR_PR; }
                    break;

                case "PB":
                    if (connectModel.Substring(0, 1).Equals("2")) { translatedError = VGString.ERROR_PB_SWU; }
                    else { translatedError = VGString.ERROR_PB; }
                    break;

                case "S0": translatedError = VGString.ERROR_S0; break;
                case "SG": translatedError = VGString.ERROR_SG; break;
                case "SF": translatedError = VGString.ERROR_SF; break;
                case "SP": translatedError = VGString.ERROR_SP; break;
                case "SB": translatedError = VGString.ERROR_SB; break;
                case "AO": translatedError = VGString.ERROR_AO; break;
                case "I2": translatedError = VGString.ERROR_I2; break;
                case "CI": translatedError = VGString.ERROR_CI; break;

                case "P0":
                    if (connectModel.Substring(0, 1).Equals("1")) { translatedError = VGString.ERROR_P0_SPU; }
                    else if (connectModel.Substring(0, 1).Equals("2")) { translatedError = VGString.ERROR_P0_SWU; }
                    else { translatedError = VGString.ERROR_P0; }
                    break;

                // Connection codes and setting-result codes get fixed English text here rather
                // than entries from VGString.
                case "CN": translatedError = "NOW CONNECTING"; break;
                case "NC": translatedError = "NOT CONNECTED"; break;
                case "TO": translatedError = "TIME OUT"; break;
                case "ZS": translatedError = "ZERO ADJUST SUCCESS"; break;
                case "ZF": translatedError = "ZERO ADJUST FAILURE"; break;
                case "AS": translatedError = "ATM. ADJUST SUCCESS"; break;
                case "AF": translatedError = "ATM. ADJUST FAILURE"; break;
                case "RS": translatedError = "RESET SETTING SUCCESS"; break;
                case "RF": translatedError = "RESET SETTING FAILURE"; break;
                case "SET1S": translatedError = "WRITE SETPOINT1 SUCCESS"; break;
                case "SET1F": translatedError = "WRITE SETPOINT1 FAILURE"; break;
                case "SET2S": translatedError = "WRITE SETPOINT2 SUCCESS"; break;
                case "SET2F": translatedError = "WRITE SETPOINT2 FAILURE"; break;
                case "SET3S": translatedError = "WRITE SETPOINT3 SUCCESS"; break;
                case "SET3F": translatedError = "WRITE SETPOINT3 FAILURE"; break;

                case "MS":
                    // Contains, not Equals, so any model string that includes SW100 gets the
                    // OUTPUT wording.
                    if (model.Contains("SW100"))
                    {
                        translatedError = "CHANGE OUTPUT SUCCESS";
                    }
                    else
                    {
                        translatedError = "CHANGE MODE SUCCESS";
                    }
                    break;

                case "MF":
                    if (model.Contains("SW100"))
                    {
                        translatedError = "CHANGE OUTPUT FAILURE";
                    }
                    else
                    {
                        translatedError = "CHANGE MODE FAILURE";
                    }
                    break;
                case "ADS": translatedError = "CHANGE ADDRESS SUCCESS"; break;
                case "ADF": translatedError = "CHANGE ADDRESS FAILURE"; break;
                case "BS": translatedError = "CHANGE BAUDRATE SUCCESS"; break;
                case "BF": translatedError = "CHANGE BAUDRATE FAILURE"; break;
                case "WPS": translatedError = "WRITE PASSWORD SUCCESS"; break;
                case "WPF": translatedError = "WRITE PASSWORD FAILURE"; break;

                case "RPI": translatedError = "INCORRECT PASSWORD"; break;

                case "RM": translatedError = "READ ONLY MODE"; break;
            }
            return translatedError;
        }

        /// <summary>
        /// Sensor and pressure codes, TO, RPI and every F-suffixed setting result count as errors.
        /// NN, CN, NC, RM and the S-suffixed successes do not. Unlisted codes also return false, so
        /// an unknown code counts as no error.
        /// </summary>
        public static bool IsError(string error)
        {
            bool ret = false;

            switch (error)
            {
                case "NN": ret = false; break;

                case "PS": ret = true; break;
                case "PF": ret = true; break;
                case "PM": ret = true; break;
                case "PR": ret = true; break;
                case "PB": ret = true; break;
                case "S0": ret = true; break;
                case "SG": ret = true; break;
                case "SF": ret = true; break;
                case "SP": ret = true; break;
                case "SB": ret = true; break;
                case "AO": ret = true; break;
                case "I2": ret = true; break;
                case "CI": ret = true; break;

                case "CN": ret = false; break;
                case "NC": ret = false; break;
                case "TO": ret = true; break;

                case "ZS": ret = false; break;
                case "ZF": ret = true; break;

                case "AS": ret = false; break;
                case "AF": ret = true; break;

                case "RS": ret = false; break;
                case "RF": ret = true; break;

                case "SET1S": ret = false; break;
                case "SET1F": ret = true; break;

                case "SET2S": ret = false; break;
                case "SET2F": ret = true; break;

                case "SET3S": ret = false; break;
                case "SET3F": ret = true; break;

                case "MS": ret = false; break;
                case "MF": ret = true; break;

                case "ADS": ret = false; break;
                case "ADF": ret = true; break;

                case "BS": ret = false; break;
                case "BF": ret = true; break;

                case "WPS": ret = false; break;
                case "WPF": ret = true; break;

                case "RPI": ret = true; break;

                // RM counts as no error here, although getStateDetails still gives it its own
                // text.
                case "RM": ret = false; break;
            }
            return ret;
        }

        /// <summary>
        /// Splits a four-character field in two: the first two characters select from the upper
        /// table and the last two from the lower, and the texts are joined with no separator.
        /// Example: 0408 gives Filament burn out error followed directly by SPU/SWU disconnection,
        /// and 0000 gives an empty string. Only listed single-bit patterns match, so 03 or 0C give
        /// Unknown. Input shorter than four characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string GetErrorStatus2(string error)
        {
            string SecondDigit = error.Substring(0, 2);
            string FirstDigit = error.Substring(2, 2);
            string ret, ret2;

            switch (SecondDigit)
            {
                case "04": ret = "Filament burn out error"; break;
                case "02": ret = "Flash memory error"; break;
                case "01": ret = "Filament life caution"; break;
                case "00": ret = ""; break;
                default: ret = "Unknown"; break;
            }

            switch (FirstDigit)
            {
                case "80": ret2 = "SAU SPU/SWU power system error"; break;
                case "40": ret2 = "Reference voltage error"; break;
                case "20": ret2 = "Grid voltage error"; break;
                case "10": ret2 = "Emission current error"; break;
                case "08": ret2 = "SPU/SWU disconnection"; break;
                case "04": ret2 = "SPU/SWU communication error"; break;
                case "02": ret2 = "SAU error"; break;
                case "01": ret2 = "Pressure protection"; break;
                case "00": ret2 = ""; break;
                default: ret2 = "Unknown"; break;
            }

            return ret + ret2;
        }

        /// <summary>
        /// Any value other than exactly 0000 counts as an error, including an empty string.
        /// </summary>
        public static bool IsError2(string error)
        {
            if (error.Equals("0000"))
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Needs at least six characters, and returns true only when the fourth character (index 3)
        /// is a lower-case o. A reply of five characters or fewer returns false without being
        /// inspected.
        /// </summary>
        public static bool GetPressureAdjustResult(string receiveData)
        {
            if(receiveData.Length > 5)
            {
                string result = receiveData.Substring(3, 1);
                if (result.Equals("o"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// ModelList内に 引数に指定されたモデル名の型があるかチェックする
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public bool checkModel(string modelName)
        {
            // Exact, case-sensitive comparison against vgModelList, which holds only SWU and SPU,
            // so SH200, ST200 and SW100 from MODEL return false. A null modelName throws when
            // Equals is called on it.
            foreach(string v in vgModelList)
            {
                if (modelName.Equals(v)) {
                    return true;
                }
            }
            return false;
        }

    }
}
