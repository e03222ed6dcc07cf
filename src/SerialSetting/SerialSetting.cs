/*
 * Sends text commands over a serial port, hands the replies to a subscriber, and writes log text
 * to files. CommManager opens the port, sends each command under a lock, and reads replies on the
 * port's event thread up to the chosen terminator. It passes each reply to onDataReceived. A reply
 * the subscriber accepts resets the timeout count, while unanswered writes and read timeouts raise
 * it until IsTimeout turns true. CommData carries one request and its reply between Write and the
 * callback. FileManager writes or appends text under a directory it creates on demand, optionally
 * no more than once per interval.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;


namespace SerialSetting
{
	/// <summary>
	/// The terminator that OnDataReceived reads up to. Write always sends a carriage return,
	/// whatever this is set to.
	/// </summary>
	public enum EndCode
	{
		CR,
		LF,
		CRLF
	}

	// for SerialCommunication
	public class CommData
	{
		/// <summary>
		/// One request and its reply: Write fills the send fields, and OnDataReceived fills
		/// receiveData before handing the object to the subscriber.
		/// </summary>
		public String receiveData = "";
		public String sendData = "";
		public String sendCommand = "";
		public String sendParam = "";
		public List<byte> readPackets = new List<byte>();
		
		public CommData() {}
		public CommData(String data, String command)
		{
			sendData = data;
			sendCommand = command;
		}

		public CommData(String data, String command, String param)
		{
			sendData = data;
			sendCommand = command;
			sendParam = param;
		}
	}


	// for ModbusProtocol
	public class RTUCommData
	{
		public byte[] sendData;
		public byte functionCode;
		public string option;
		public List<byte> receiveData = new List<byte>();

		public RTUCommData(byte[] Data, byte code, string op)
		{
			this.sendData = Data;
			this.functionCode = code;
			this.option = op;
		}
	}

	public class CommManager
	{
		public delegate Boolean DelegateReceive(CommData message);

		public event DelegateReceive onDataReceived;

		private SerialPort serialPort;
        private bool isRunning = false;
		private bool isTimeout = false;
		private object lockObj = new object();
		/// <summary>
		/// Request awaiting a reply. Every Write replaces it, and it is cleared once the subscriber
		/// accepts a reply.
		/// </summary>
		private CommData commData;

		public EndCode _EndCode = EndCode.CR;

		public const int MAX_BIT_SIZE = 40;

		/// <summary>
		/// Writes and read timeouts since the last accepted reply, compared against thresholds to
		/// set isTimeout.
		/// </summary>
		private int _TimeoutCount = 0;

		public CommManager() { }

		public Boolean IsTimeout() => isTimeout;

		public void Write(string value)
		{
			lock (lockObj)
			{
				if (isRunning && serialPort != null)
				{
					// Uses the text as both data and command, and drops any earlier request that
					// is still unanswered.
					commData = new CommData(value, value);
					try
					{
						// Compares the value from before this write. With ReadTimeout 1000 the
						// limit is 10, so the twelfth write in a row without an accepted reply
						// sets isTimeout.
						if (_TimeoutCount++ > serialPort.ReadTimeout / 100)
						{
							isTimeout = true;
						}
						// Clears stale bytes so that the next reply read belongs to this command.
						serialPort.DiscardInBuffer();
						serialPort.DiscardOutBuffer();
						serialPort.Write(commData.sendData + '\r');
					}
					catch (TimeoutException)
					{
						// A write timeout counts a second time, so one call can add two.
						if (_TimeoutCount++ > 3)
						{
							isTimeout = true;
						}
					}
					catch (Exception)
					{
						isTimeout = true;
					}
				}
			}
		}
		/// <summary>
		/// Same as Write(value), but keeps a separate command label in CommData for the subscriber.
		/// </summary>
		public void Write(string value,string cmd)
		{
			lock (lockObj)
			{
				if (isRunning && serialPort != null)
				{
					commData = new CommData(value, cmd);
					try
					{
						if (_TimeoutCount++ > serialPort.ReadTimeout / 100)
						{
							isTimeout = true;
						}
						serialPort.DiscardInBuffer();
						serialPort.DiscardOutBuffer();
						serialPort.Write(commData.sendData + '\r');
					}
					catch (TimeoutException)
					{
						if (_TimeoutCount++ > 3)
						{
							isTimeout = true;
						}
					}
					catch (Exception)
					{
						isTimeout = true;
					}
				}
			}
		}
		
		/// <summary>
		/// SerialPort raises this on a worker thread. ReadTo waits up to ReadTimeout for the
		/// terminator and throws TimeoutException if it does not come. The lock keeps Write from
		/// replacing commData while a reply is read and handed on.
		/// </summary>
		public void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
		{
			lock (lockObj)
			{
				SerialPort sp = (SerialPort)sender;

				// Data that arrives with no pending request still gets a holder, so the subscriber
				// sees it.
				if (commData == null)
				{
					commData = new CommData();
				}

				try
				{
					switch (_EndCode)
					{
						case EndCode.CR:
							commData.receiveData = sp.ReadTo("\r");
							break;
						case EndCode.LF:
							commData.receiveData = sp.ReadTo("\n");
							break;
						case EndCode.CRLF:
							commData.receiveData = sp.ReadTo("\r\n");
							break;
						default:
							// Reached only for values outside the three named end codes.
							commData.receiveData = sp.ReadExisting();
							break;
					}
					// fuctionPointer로 callback처리
					if (onDataReceived.Invoke(commData))
					{
						// A true return means the reply was consumed: the count and flag reset,
						// the buffers clear and the request is dropped. On false, commData stays
						// and the next event overwrites its receiveData.
						_TimeoutCount = 0;
						isTimeout = false;
						serialPort.DiscardInBuffer();
						serialPort.DiscardOutBuffer();
						commData = null;
					}

				}
				catch (TimeoutException)
				{
					if (_TimeoutCount++ > 3)
					{
						isTimeout = true;
					}
				}
				catch (Exception)
				{
				}
			}
		}
		
		public String[] getSerialPortNames()
		{
			return SerialPort.GetPortNames();
		}

		/// <summary>
		/// Configures 8 data bits, no parity, one stop bit, no handshake, and one timeout for both
		/// reads and writes. If the port is already running, it returns true without reopening. On
		/// failure it disposes the port and returns false.
		/// </summary>
		public Boolean Open(String portName, int baudRate, int timeout, EndCode endcode)
		{
			if (isRunning == false)
			{
				serialPort = new SerialPort();
				serialPort.PortName = portName;
				serialPort.BaudRate = baudRate;
				serialPort.Parity = Parity.None;
				serialPort.DataBits = 8;
				serialPort.StopBits = StopBits.One;
				serialPort.Handshake = Handshake.None;
				serialPort.ReadTimeout = timeout;
				serialPort.WriteTimeout = timeout;

				try
				{
					serialPort.Open();
					if (serialPort.IsOpen)
					{
						_TimeoutCount = 0;
						isTimeout = false;
						isRunning = true;
						serialPort.DataReceived += new SerialDataReceivedEventHandler(OnDataReceived);
					}
					else
					{
						return false;
					}
				}
				catch (Exception)
				{
					serialPort.Dispose();
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Clears isRunning first so Write stops sending. The finally block disposes the port even
		/// when discarding or closing throws, and in that case the method returns false.
		/// </summary>
		public Boolean Close()
		{
			if (isRunning == true && serialPort != null)
			{
				try
				{
					isRunning = false;
					serialPort.DiscardInBuffer();
					serialPort.DiscardOutBuffer();
					_TimeoutCount = 0;
					if (serialPort.IsOpen)
					{
						serialPort.Close();
					}
				}
				catch (Exception)
				{
					return false;
				}
				finally
				{
					serialPort.Dispose();
				}
			}
			return true;
		}

		public Boolean isConnected() =>isRunning;

		/// <summary>
		/// The port object stays after Close, so its name is still returned; the result is empty
		/// only before any Open.
		/// </summary>
		public String GetConnectPortName()
		{
			if(serialPort != null)
			{
				return serialPort.PortName;
			}
			else
			{
				return "";
			}
		}


	}


	class FileManager : System.ComponentModel.INotifyPropertyChanged
	{
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The target path is mDirectory + '/' + mFileName + mExt, which is './/logFile.csv' in
		/// UTF-8 by default.
		/// </summary>
		private string mDirectory;
		private string mFileName;
		private System.Text.Encoding mEncode;
		private string mExt;
		private System.DateTime prevWriteTime;
		
		public FileManager() // 생성자
		{
			mDirectory = "./";
			mFileName = "logFile";
			mEncode = System.Text.Encoding.UTF8;
			mExt = ".csv";
		}
		/// <summary>
		/// Only this property raises PropertyChanged; FileName and Ext do not.
		/// </summary>
		public string SaveDirectory
		{
			get { return mDirectory; }
			set
			{
				mDirectory = value;
				NotifyPropertyChanged("SaveDirectory");
			}
		}
		public string FileName
		{
			get { return mFileName; }
			set { mFileName = value; }
		}
		public string Ext
		{
			get { return mExt;}
			set { mExt = value; }
		}
		
		/// <summary>
		/// True appends and false overwrites. The directory is created if it is missing, and write
		/// errors are swallowed.
		/// </summary>
		public void Write(string value,bool appendFrag)
		{
			string file = mDirectory + "/" +mFileName + mExt;

			if (!Directory.Exists(mDirectory))
			{
				Directory.CreateDirectory(mDirectory);
			}

			try
            {
				using (StreamWriter writer = new StreamWriter(file, appendFrag,mEncode))
				{
					writer.Write(value);
				}
			}
			catch (Exception)
			{
			}
		}
		public void Write(string fileName,string value, bool appendFrag)
		{
			// Also changes the stored name, so later Write(value, ...) calls go to this file.
			mFileName = fileName;
			string file = mDirectory + "/" + mFileName + mExt;
			
			if (!Directory.Exists(mDirectory))
			{
				Directory.CreateDirectory(mDirectory);
			}

			try
            {
				using (StreamWriter writer = new StreamWriter(file, appendFrag,mEncode))
				{
					writer.Write(value);
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Uses fileName only for this call and leaves the stored name unchanged.
		/// </summary>
		public void WriteInterval(string fileName,string value,int interval, bool appendFlag)
        {
			string file = mDirectory + "/" + fileName + mExt;

			if (!Directory.Exists(mDirectory))
			{
				Directory.CreateDirectory(mDirectory);
			}
			try
			{
				bool TimeFlag = (prevWriteTime == null);
				if(TimeFlag)
				{
					using (System.IO.StreamWriter writer = new System.IO.StreamWriter(file, appendFlag, mEncode))
					{
						writer.Write(value);
						prevWriteTime = System.DateTime.Now;
					}
				}
				else
				{
					// prevWriteTime starts at DateTime's default, far in the past, so the first
					// call writes. Later calls write only after interval seconds, and all file
					// names share this one clock.
					if ((System.DateTime.Now - prevWriteTime).TotalSeconds >= interval)
					{
						using (System.IO.StreamWriter writer = new System.IO.StreamWriter(file, appendFlag, mEncode))
						{
							writer.Write(value);
							prevWriteTime = System.DateTime.Now;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		private void NotifyPropertyChanged(string info)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(info));
			}
		}

		
	}
	
}
