/*
 * Tests CommManager on a real serial line. GaugeLine opens a pseudo-terminal through libc, the
 * manager opens its slave path as the port, and the test reads and writes the master end as the
 * gauge would. Replies reach onDataReceived on the port's thread, so each test waits on an event,
 * a spin or a join, each limited to 5 s. The tests check the frame that is sent, that a reply is
 * paired with the command before it even when another write comes while it is arriving, reopening,
 * a failed open, and the time-out count.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32.SafeHandles;
using RENBEVIO.Model;
using SerialSetting;
using Xunit;

namespace RENBEVIO.Tests
{
    /// <summary>
    /// Plays the gauge's side of the serial line on the master end of a pseudo-terminal; the
    /// program opens the slave end as its port.
    /// </summary>
    sealed class GaugeLine : IDisposable
    {
        /// <summary>
        /// The usual pseudo-terminal sequence: each of the first three returns -1 on failure, and
        /// ptsname's string is copied at once with PtrToStringAnsi.
        /// </summary>
        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc")] private static extern IntPtr ptsname(int fd);

        private const int O_RDWR = 0x2;
        /// <summary>
        /// O_NOCTTY keeps the terminal from becoming the test process's controlling terminal.
        /// </summary>
        private const int O_NOCTTY = 0x100;

        private readonly FileStream mMaster;

        public string SlavePath { get; }

        public GaugeLine()
        {
            int fd = posix_openpt(O_RDWR | O_NOCTTY);
            Assert.True(fd >= 0 && grantpt(fd) == 0 && unlockpt(fd) == 0, "no pseudo-terminal");
            SlavePath = Marshal.PtrToStringAnsi(ptsname(fd));
            // The stream owns the descriptor, so Dispose closes the master. A buffer size of 1
            // sends each write and read straight to the descriptor.
            mMaster = new FileStream(new SafeFileHandle((IntPtr)fd, true), FileAccess.ReadWrite, 1);
        }

        public void Send(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            mMaster.Write(bytes, 0, bytes.Length);
            mMaster.Flush();
        }

        /// <summary>
        /// Reads what the program sent, up to and including the first CR.
        /// </summary>
        public string ReadFrame()
        {
            // ReadByte blocks until the program writes, so the read runs on a task that the test
            // waits on for a limited time.
            Task<string> read = Task.Run(() =>
            {
                StringBuilder frame = new StringBuilder();
                int c;
                // A result of -1 means end of stream, which also ends the frame.
                while ((c = mMaster.ReadByte()) >= 0)
                {
                    frame.Append((char)c);
                    if (c == '\r') break;
                }
                return frame.ToString();
            });
            Assert.True(read.Wait(5000), "nothing sent on the line");
            return read.Result;
        }

        public void Dispose()
        {
            mMaster.Dispose();
        }
    }

    public class GaugeLineTests
    {
        // Pressure 1.23E+02 Pa, status NN, then the checksum of "00D1.23E+02NN".
        private const string STATUS_REPLY = ":00D1.23E+02NN36";

        [Fact]
        public void StatusPoll_SendsTheFrameAndHandsTheReplyOnWithItsCommand()
        {
            using GaugeLine line = new GaugeLine();
            CommManager manager = new CommManager();
            CommData received = null;
            ManualResetEventSlim replied = new ManualResetEventSlim();
            // Runs on the port's thread. Returning true takes the reply, and the event lets the
            // test thread wait for it.
            manager.onDataReceived += data => { received = data; replied.Set(); return true; };

            Assert.True(manager.Open(line.SlavePath, 38400, 1000, EndCode.CR));
            manager.Write(VGCmd.getCommand(VGCmd.CMD_READ_STATUS), VGCmd.CMD_READ_STATUS);
            // The CR-terminated status poll, exactly as getCommand builds it.
            Assert.Equal(":00D44\r", line.ReadFrame());

            line.Send(STATUS_REPLY + "\r");
            Assert.True(replied.Wait(5000), "no reply reached onDataReceived");
            Assert.Equal("D", received.sendCommand);
            // The reply is handed on without its CR.
            Assert.Equal(STATUS_REPLY, received.receiveData);
            Assert.True(manager.Close());
        }

        [Fact]
        public void Write_WhileAReplyIsBeingRead_LeavesTheReplyWithItsCommand()
        {
            using GaugeLine line = new GaugeLine();
            CommManager manager = new CommManager();
            CommData received = null;
            ManualResetEventSlim replied = new ManualResetEventSlim();
            // ??= keeps only the first reply that comes in.
            manager.onDataReceived += data => { received ??= data; replied.Set(); return true; };
            Assert.True(manager.Open(line.SlavePath, 38400, 1000, EndCode.CR));
            manager.Write(VGCmd.getCommand(VGCmd.CMD_READ_STATUS), VGCmd.CMD_READ_STATUS);
            line.ReadFrame();

            // The reply comes in two pieces, and the next command is written between them.
            line.Send(STATUS_REPLY.Substring(0, 14));
            Thread.Sleep(200);
            // The write runs on its own thread, so the test can send the rest of the reply even if
            // Write waits.
            Thread next = new Thread(() => manager.Write(VGCmd.getCommand(VGCmd.CMD_ADJUST_ZERO_POINT), VGCmd.CMD_ADJUST_ZERO_POINT));
            next.Start();
            Thread.Sleep(100);
            line.Send(STATUS_REPLY.Substring(14) + "\r");

            Assert.True(replied.Wait(5000), "no reply reached onDataReceived");
            // The reply stays with the status poll, not with the zero adjustment written while it
            // was arriving.
            Assert.Equal("D", received.sendCommand);
            Assert.Equal(STATUS_REPLY, received.receiveData);
            Assert.True(next.Join(5000));
            manager.Close();
        }

        [Fact]
        public void Open_WhileConnected_KeepsTheOpenPortForClose()
        {
            using GaugeLine line = new GaugeLine();
            CommManager manager = new CommManager();
            Assert.True(manager.Open(line.SlavePath, 38400, 1000, EndCode.CR));
            // A second Open on an open port reports success, and one Close still closes it.
            Assert.True(manager.Open(line.SlavePath, 38400, 1000, EndCode.CR));
            Assert.True(manager.Close());
        }

        [Fact]
        public void Open_OnAPortThatDoesNotExist_ReturnsFalse()
        {
            // A path that does not exist gives false rather than an exception.
            Assert.False(new CommManager().Open("/dev/no-such-port", 38400, 1000, EndCode.CR));
        }

        [Fact]
        public void IsTimeout_SetOnTheTwelfthUnansweredWrite_ClearedByATakenReply()
        {
            using GaugeLine line = new GaugeLine();
            CommManager manager = new CommManager();
            manager.onDataReceived += data => true;
            Assert.True(manager.Open(line.SlavePath, 38400, 1000, EndCode.CR));
            string frame = VGCmd.getCommand(VGCmd.CMD_READ_STATUS);

            // Eleven unanswered writes leave the time-out unset.
            for (int i = 0; i < 11; i++)
            {
                manager.Write(frame, VGCmd.CMD_READ_STATUS);
            }
            Assert.False(manager.IsTimeout());
            manager.Write(frame, VGCmd.CMD_READ_STATUS);
            Assert.True(manager.IsTimeout());

            line.Send(STATUS_REPLY + "\r");
            // The reply is handled on the port's thread, so the test polls until the flag clears.
            Assert.True(SpinWait.SpinUntil(() => !manager.IsTimeout(), 5000), "the taken reply left the time-out set");
            manager.Close();
        }
    }
}
