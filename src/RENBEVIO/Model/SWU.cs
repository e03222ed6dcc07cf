/*
 * Holds the live state of a vacuum gauge, derived from VacuumGauge, for display. Each public
 * property keeps a backing field and passes its own name to NotifyPropertyChanged when it is
 * written. setStatus turns raw status text into ON/OFF flags for filament, degas and three
 * setpoints, plus a filament number. getErrorDetails turns a two-letter error code into a message,
 * and the two pressureAdjust methods check one character of a received reply and open a
 * PopupController popup with the outcome. Constants set the chart range limits, series keys, axis
 * titles and a CSV log header, which go with the log path and file name properties.
 */
using System.ComponentModel;

namespace RENBEVIO.Model
{
    /// <summary>
    /// Abstract type with no members; SWU below derives from VacuumGauge, not from this type.
    /// </summary>
    abstract class Gauge
    {

    }

    class SWU : VacuumGauge
    {
        public const int BAUD_RATE = 38400;
        /// <summary>
        /// Public mutable field with no change notification, unlike the properties below.
        /// </summary>
        public int loggingInterval = 50;

        private double mCurrentPressure;
        private string mPressureValue = "F.FF";
        private string mPressureIndex = "+FF";
        private string mPressureUnit = "Pa";
		private double mSenserTmp;

        /// <summary>
        /// These public fields back the IsEnable and FILNum properties. Writing a field directly
        /// changes the value without the NotifyPropertyChanged call that the property setter makes.
        /// </summary>
        public string isEnableSetpoint1 = "OFF";
        public string isEnableSetpoint2 = "OFF";
        public string isEnableSetpoint3 = "OFF";
        public string isEnableFil = "OFF";
        public string isEnableDegas = "OFF";

        public string filNum = "1";

        /// <summary>
        /// Setters that compare before storing, like this one, notify only on a real change. For
        /// doubles the test is exact, so assigning 1.0 twice notifies once, while a NaN value would
        /// notify on every assignment because NaN never equals itself.
        /// </summary>
        public double CurrentPressure
        {
            get
            {
                return this.mCurrentPressure;
            }
            set
            {
                if (this.mCurrentPressure != value)
                {
                    this.mCurrentPressure = value;
                    this.NotifyPropertyChanged("CurrentPressure");
                }
            }
        }

        public string PressureValue
        {
            get
            {
                return this.mPressureValue;
            }
            set
            {
                if (this.mPressureValue != value)
                {
                    this.mPressureValue = value;
                    this.NotifyPropertyChanged("PressureValue");
                }
            }
        }

        public string PressureIndex
        {
            get
            {
                return this.mPressureIndex;
            }
            set
            {
                if (this.mPressureIndex != value)
                {
                    this.mPressureIndex = value;
                    this.NotifyPropertyChanged("PressureIndex");
                }
            }
        }

        public string PressureUnit
        {
            get
            {
                return this.mPressureUnit;
            }
            set
            {
                if (this.mPressureUnit != value)
                {
                    this.mPressureUnit = value;
                    this.NotifyPropertyChanged("PressureUnit");
                }
            }
        }

		public double SenserTmp
		{
			get
			{
				return this.mSenserTmp;
			}
			set
			{
				if (this.mSenserTmp != value)
				{
					this.mSenserTmp = value;
					this.NotifyPropertyChanged("SenserTmp");
				}
			}
		}

        private string mErrorData = "none";
        /// <summary>
        /// Unlike the pressure properties, this setter has no equality check, so assigning the same
        /// text again still sends a notification.
        /// </summary>
        public string ErrorDetails
        {
            get
            {
                return this.mErrorData;
            }
            set
            {
                this.mErrorData = value;
                this.NotifyPropertyChanged("ErrorDetails");
            }
        }

        /// <summary>
        /// The setpoint, filament, degas and filament-number setters also notify on every
        /// assignment. A full setStatus call writes all six of them, so it produces six
        /// notifications even when nothing changed.
        /// </summary>
        public string IsEnableSetPoint1
        {
            get
            {
				return this.isEnableSetpoint1;
            }
            set
            {
                this.isEnableSetpoint1 = value;
                this.NotifyPropertyChanged("IsEnableSetPoint1");
            }
        }

        public string IsEnableSetPoint2
        {
            get
            {
                return this.isEnableSetpoint2;
            }
            set
            {
                this.isEnableSetpoint2 = value;
                this.NotifyPropertyChanged("IsEnableSetPoint2");
            }
        }

        public string IsEnableSetPoint3
        {
            get
            {
                return this.isEnableSetpoint3;
            }
            set
            {
                this.isEnableSetpoint3 = value;
                this.NotifyPropertyChanged("IsEnableSetPoint3");
            }
        }

        public string IsEnableFIL
        {
            get
            {
                return this.isEnableFil;
            }
            set
            {
                this.isEnableFil = value;
                this.NotifyPropertyChanged("IsEnableFIL");
            }
        }

        public string IsEnableDEGAS
        {
            get
            {
                return this.isEnableDegas;
            }
            set
            {
                this.isEnableDegas = value;
                this.NotifyPropertyChanged("IsEnableDEGAS");
            }
        }

        public string FILNum
        {
            get
            {
                return this.filNum;
            }
            set
            {
                this.filNum = value;
                this.NotifyPropertyChanged("FILNum");
            }
        }

		/// <summary>
		/// Unsigned, so it cannot hold a negative elapsed time; like the pressure values it
		/// notifies only when the number actually changes.
		/// </summary>
		private uint mElapsedTime;
        public uint ElapsedTime
        {
            get
            {
                return mElapsedTime;
            }
            set
            {
                if (this.mElapsedTime != value)
                {
                    this.mElapsedTime = value;
                    this.NotifyPropertyChanged("ElapsedTime");
                }
            }
        }

        /// <summary>
        /// Keys that name the pressure and temperature data series.
        /// </summary>
        public const string PRESSURE_SERIES = "pressure_series";
		public const string TEMPERATURE_SERIES = "temperature_series";
        /// <summary>
        /// The pressure axis limits span fourteen decades, from 1e-7 up to 1e7.
        /// </summary>
        public const double PRESSURE_CHART_MAX_RANGE = 10000000.0;
        public const double PRESSURE_CHART_MIN_RANGE = 0.0000001;
        public const string HORIZONTAL_ASIX_TITLE = "Time";
        public const string VERTICAL_ASIX_TITLE = "Pressure";
		/// <summary>
		/// Header of the CSV log: five comma-separated columns ending in a newline, so each row
		/// under it carries date, clock time, milliseconds, elapsed milliseconds and pressure in
		/// that order.
		/// </summary>
		public const string LOGFILE_HEADER = "DATE,TIME(hh:mm:ss),TIME(msec),ELAPSED TIME[msec],Pressure[Pa]\n";

		private string mSaveLogFilePath;
		/// <summary>
		/// This setter notifies even when the path is unchanged, whereas LogFileName below notifies
		/// only on a change.
		/// </summary>
		public string SaveLogFilePath
		{
			get
			{
				return this.mSaveLogFilePath;
			}
			set
			{
				this.mSaveLogFilePath = value;
				this.NotifyPropertyChanged("SaveLogFilePath");
			}
		}

        private string mLogFileName;
        private const string LOGFILE_EXTENSION = ".csv";

		public string LogFileName
		{
			get
			{
				return mLogFileName;
			}
			set
			{
				if (this.mLogFileName != value)
				{
					this.mLogFileName = value;
					this.NotifyPropertyChanged("LogFileName");
				}
			}
		}

        /// <summary>
        /// The chart range properties start at 0, not at the range constants above, until something
        /// assigns them.
        /// </summary>
        private double mPChartRangeMax;
        public double PChartRangeMax
        {
            get
            {
                return mPChartRangeMax;
            }
            set
            {
                if (this.mPChartRangeMax != value)
                {
                    this.mPChartRangeMax = value;
                    this.NotifyPropertyChanged("PChartRangeMax");
                }
            }
        }

        private double mPChartRangeMin;
        public double PChartRangeMin
        {
            get
            {
                return mPChartRangeMin;
            }
            set
            {
                if (this.mPChartRangeMin != value)
                {
                    this.mPChartRangeMin = value;
                    this.NotifyPropertyChanged("PChartRangeMin");
                }
            }
        }

        public SWU()
        {
        }

        /// <summary>
        /// Reads only the first two characters of status. With fewer than two, indexing
        /// statusArray[1] throws IndexOutOfRangeException after the first switch has already
        /// applied its values. A null status throws before anything changes.
        /// </summary>
        public void setStatus(string status)
        {
            char[] statusArray = status.ToCharArray();

            // The first character sets the filament state. '0', '8' and any unlisted character
            // give FIL OFF, DEGAS OFF and number 1; '4' and '6' give FIL ON only; '5' and '7' add
            // DEGAS ON. 'C', 'E', 'D' and 'F' repeat those patterns with filament number 2.
            // Matching is case-sensitive, so 'c' falls to the default.
            switch (statusArray[0])
            {
                case '0':
                    this.IsEnableFIL = "OFF";
                    this.IsEnableDEGAS = "OFF";
					this.FILNum = "1";
					break;
                case '4':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "OFF";
					this.FILNum = "1";
					break;
                case '6':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "OFF";
					this.FILNum = "1";
					break;
                case '5':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "ON";
					this.FILNum = "1";
					break;
                case '7':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "ON";
					this.FILNum = "1";
					break;
                case '8':
					this.IsEnableFIL = "OFF";
					this.IsEnableDEGAS = "OFF";
					this.FILNum = "1";
					break;
                case 'C':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "OFF";
					this.FILNum = "2";
					break;
                case 'E':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "OFF";
					this.FILNum = "2";
					break;
                case 'D':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "ON";
					this.FILNum = "2";
					break;
                case 'F':
					this.IsEnableFIL = "ON";
					this.IsEnableDEGAS = "ON";
					this.FILNum = "2";
					break;
                default:
					this.IsEnableFIL = "OFF";
					this.IsEnableDEGAS = "OFF";
					this.FILNum = "1";
					break;
            }

            // The second character sets the three setpoints, with paired characters mapping alike:
            // '0'/'8' all OFF, '4'/'C' only setpoint 3 ON, '6'/'E' setpoints 2 and 3 ON, '5'/'D'
            // setpoints 1 and 3 ON, '7'/'F' all ON. For example, "4D" gives FIL ON, DEGAS OFF,
            // number 1, and setpoints 1 and 3 ON.
            switch (statusArray[1])
            {
                case '0':
					this.IsEnableSetPoint1 = "OFF";
					this.IsEnableSetPoint2 = "OFF";
					this.IsEnableSetPoint3 = "OFF";
					break;
                case '4':
                    this.IsEnableSetPoint1 = "OFF";
                    this.IsEnableSetPoint2 = "OFF";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case '6':
                    this.IsEnableSetPoint1 = "OFF";
                    this.IsEnableSetPoint2 = "ON";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case '5':
                    this.IsEnableSetPoint1 = "ON";
                    this.IsEnableSetPoint2 = "OFF";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case '7':
                    this.IsEnableSetPoint1 = "ON";
                    this.IsEnableSetPoint2 = "ON";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case '8':
                    this.IsEnableSetPoint1 = "OFF";
                    this.IsEnableSetPoint2 = "OFF";
                    this.IsEnableSetPoint3 = "OFF";
                    break;
                case 'C':
                    this.IsEnableSetPoint1 = "OFF";
                    this.IsEnableSetPoint2 = "OFF";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case 'E':
                    this.IsEnableSetPoint1 = "OFF";
                    this.IsEnableSetPoint2 = "ON";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case 'D':
                    this.IsEnableSetPoint1 = "ON";
                    this.IsEnableSetPoint2 = "OFF";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                case 'F':
                    this.IsEnableSetPoint1 = "ON";
                    this.IsEnableSetPoint2 = "ON";
                    this.IsEnableSetPoint3 = "ON";
                    break;
                default:
					this.IsEnableSetPoint1 = "OFF";
					this.IsEnableSetPoint2 = "OFF";
					this.IsEnableSetPoint3 = "OFF";
					break;
            }
        }

        /// <summary>
        /// Maps an exact, case-sensitive two-letter code to text. Any other code, including null or
        /// lowercase, returns the empty string set first.
        /// </summary>
        public string getErrorDetails(string error)
        {
            string errorDetails = "";
            switch (error)
            {
                case "PS":
					errorDetails = "Filament short circuit error";
					break;
                case "PF":
					errorDetails = "Filament burn out error";
					break;
                case "PM":
					errorDetails = "Flash memory error";
					break;
                case "PR":
					errorDetails = "RTD error";
					break;
                case "PB":
					errorDetails = "Measurement pressure error";
					break;
                case "NN":
					errorDetails = "No error";
					break;
            }
            return errorDetails;

        }

        /// <summary>
        /// Acts only on replies longer than five characters; shorter ones, including empty, return
        /// without a popup. The fourth character (index 3) decides: lowercase 'o' opens Success,
        /// lowercase 'n' opens Failure, and anything else opens Error!, each with an empty message.
        /// A null receiveData throws at the Length check.
        /// </summary>
        public void pressureAdjustUser(string receiveData)
        {
            if (receiveData.Length > 5)
            {
                // A fresh controller is created for each qualifying reply and is held only in this
                // local.
                PopupController popupController = new PopupController();
                string dataAtRegister = receiveData.Substring(3, 1);
                if (dataAtRegister.Equals("o"))
                {
                    popupController.Open("Success", "", null);
                }
                else if (dataAtRegister.Equals("n"))
                {
                    popupController.Open("Failure", "", null);
                }
                else
                {
                    popupController.Open("Error!", "", null);
                }
            }
        }
        /// <summary>
        /// Same pattern as pressureAdjustUser, but it needs more than nine characters, checks the
        /// eighth character (index 7) against uppercase 'O' and 'N', uses titles ending in '!', and
        /// passes the whole reply as the popup's second argument. For a ten-character reply with
        /// 'N' at index 7, the Failure! popup receives all ten characters.
        /// </summary>
        public void pressureAdjust(string receiveData)
        {
            if (receiveData.Length > 9)
            {
                PopupController popupController = new PopupController();
                string dataAtRegister = receiveData.Substring(7, 1);
                if (dataAtRegister.Equals("O"))
                {
                    popupController.Open("Success!", receiveData, null);
                }
                else if (dataAtRegister.Equals("N"))
                {
                    popupController.Open("Failure!", receiveData, null);
                }
                else
                {
                    popupController.Open("Error!", receiveData, null);
                }
            }
        }
    }
}
