/*
 * Builds the text frames sent to the gauge: a ":" header, a "00" prefix, the command code, an
 * optional value, a two-digit hex XOR checksum and a carriage return. String constants hold the
 * command codes, and each _RLEN constant sits beside the command it is named after. The integers 0
 * to 26 give each operation its own number. getCommand runs getCheckSum over the body only, while
 * getCommandNoCheckSum and getModeChangeCmd build frames without a checksum. getModeNo and
 * getModeChangeCmd share the same per-model tables, so each reverses the other's mapping between a
 * mode value and its list index.
 */
using System;
using System.Linq;
using System.Text;

namespace RENBEVIO.Model
{
    class VGCmd
    {

        /// <summary>
        /// Prepended by every frame builder below and left out of the checksum.
        /// </summary>
        private const string HEADER = ":";
        public const string CMD_READ_STATUS2 = "5DS0"; public const int CMD_READ_STATUS2_RLEN = 39;
        public const string CMD_READ_STATUS = "D"; public const int CMD_READ_STATUS_RLEN = 17;
        /// <summary>
        /// CMD_READ_VERSION is the only command here with two length constants.
        /// </summary>
        public const string CMD_READ_VERSION = "T"; public const int CMD_READ_VERSION_RLEN =13; public const int CMD_READ_VERSION_RLEN2 = 15;

        public const string CMD_WRITE_STATUS = "SW"; public const int CMD_WRITE_STATUS_RLEN = 7;
        public const string CMD_WRITE_SETPOINT1 = "1W";
        public const string CMD_WRITE_SETPOINT2 = "2W";
        public const string CMD_WRITE_SETPOINT3 = "3W";
        public const int CMD_WRITE_SETPOINT_RLEN = 7;

        public const string CMD_READ_SETPOINT1 = "1R";
        public const string CMD_READ_SETPOINT2 = "2R";
        public const string CMD_READ_SETPOINT3 = "3R";
        public const int CMD_READ_SETPOINT_RLEN = 15;

        public const string CMD_READ_FIL_VALUE = "FIL";
        public const int CMD_READ_FIL_VALUE_RLEN = 9;

        public const string CMD_READ_ERROR = "ERR"; public const int CMD_READ_ERROR_RLEN = 11;
        public const string CMD_READ_ERROR2 = "RER0"; public const int CMD_READ_ERROR2_RLEN = 14;

        public const string CMD_ADJUST_ZERO_POINT = "ZER"; public const int CMD_ADJUST_ZERO_POINT_RLEN = 7;
        public const string CMD_ADJUST_ATM_POINT = "ATM"; public const int CMD_ADJUST_ATM_POINT_RLEN = 7;
        public const string CMD_ADJUST_CLEAR = "CLR"; public const int CMD_ADJUST_CLEAR_RLEN = 7;

        public const string CMD_READ_TEMP = "RTE2";

        public const string CMD_READ_FIL_STATUS = "RFS0"; public const int CMD_READ_FIL_STATUS_RLEN = 14;

        public const string CMD_WRITE_MODE = "WYH0"; public const int CMD_WRITE_MODE_RLEN = 11;
        public const string CMD_READ_MODE = "RYH0"; public const int CMD_READ_MODE_RLEN = 16;

        public const string CMD_REBOOT = "ALJ0"; public const int CMD_REBOOT_RLEN = 11;

        public const string CMD_WRITE_ADDRESS = "4AW"; public const int CMD_WRITE_ADDRESS_RLEN = 7;
        public const string CMD_READ_ADDRESS = "4AR"; public const int CMD_READ_ADDRESS_RLEN = 11;

        public const string CMD_WRITE_BAUD_RATE = "4BW"; public const int CMD_WRITE_BAUD_RATE_RLEN = 7;
        public const string CMD_READ_BAUD_RATE = "4BR"; public const int CMD_READ_BAUD_RATE_RLEN = 10;

        public const string CMD_WRITE_PASSWORD = "WQJ0"; public const int CMD_WRITE_PASSWORD_RLEN = 11;
        public const string CMD_READ_PASSWORD = "RQJ0"; public const int CMD_READ_PASSWORD_RLEN = 15;

        public const string CMD_READ_CHECKSUM_STATUS = "CS";
        public const string CMD_ACTIVATE_CHECKSUM = "CSN";
        public const string CMD_INVALID_CHECKSUM = "CSF";

        /// <summary>
        /// Operation numbers: each value from 0 to 26 appears exactly once, so no two operations
        /// share a number.
        /// </summary>
        public const int READ_STATUS = 0;
        public const int READ_MODEL = 1;
        public const int READ_ERROR = 2;
        public const int READ_SETPOINT1 = 3;
        public const int READ_SETPOINT2 = 4;
        public const int READ_SETPOINT3 = 5;

        public const int WRITE_SETPOINT1 = 6;
        public const int WRITE_SETPOINT2 = 7;
        public const int WRITE_SETPOINT3 = 8;

        public const int WRITE_STATUS = 9;
        public const int READ_FIL_STATUS = 10;

        public const int REBOOT = 11;
        public const int READ_STATUS2 = 12;
        public const int WRITE_ZERO_ADJUST = 13;
        public const int WRITE_ATM_ADJUST = 14;
        public const int WRITE_ADJUST_CLEAR = 15;

        public const int WRITE_VG_MODE = 16;
        public const int WRITE_VG_ADDRESS = 17;
        public const int WRITE_VG_BAUDRATE = 18;

        public const int WRITE_PASSWORD = 19;
        public const int READ_PASSWORD = 20;

        public const int READ_MODE = 21;
        public const int READ_ADDRESS = 22;
        public const int READ_BAUD_RATE = 23;

        public const int READ_CHECKSUM_STATUS = 24;
        public const int WRITE_ACTIVATE_CHECKSUM = 25;
        public const int WRITE_INVALID_CHECKSUM = 26;


        public static string getCommand(string command, string value)
        {
            // The checksum covers "00", the command and the value, but not the header or the
            // trailing carriage return.
            string body = "00" + command + value;
            return HEADER + body + getCheckSum(body) + "\r";
        }
        /// <summary>
        /// Same frame without a value; for "D" the body is "00D", its checksum is "44", giving
        /// ":00D44\r".
        /// </summary>
        public static string getCommand(string command)
        {
            string body = "00" + command;
            return HEADER + body + getCheckSum(body) + "\r";
        }
        /// <summary>
        /// Skips the checksum entirely, giving ":" + "00" + command + "\r".
        /// </summary>
        public static string getCommandNoCheckSum(string command)
        {
            return HEADER + "00" + command + "\r";
        }

        /// <summary>
        /// XORs every ASCII byte of the string into one byte and formats it as two uppercase hex
        /// digits: '0' (0x30) XOR '0' (0x30) XOR 'D' (0x44) leaves 0x44, so the result is "44".
        /// </summary>
        public static string getCheckSum(string value)
        {
            string result = null;
            try {
                byte b = 0;
                // Encoding.ASCII replaces any non-ASCII character with '?', and that byte then
                // takes part in the XOR.
                byte[] bytes = Encoding.ASCII.GetBytes(value);
                for (var i = 0; i < bytes.Length; ++i)
                    b ^= bytes[i];

                // "X2" pads to two digits, so a result of 0x05 becomes "05" and the frame length
                // stays fixed.
                result = b.ToString("X2");
            } catch (System.Exception ex) {
                ex.ToString();
            }

          
            return result;
        }

        /// <summary>
        /// Maps a mode value read from the gauge to its index in the model's mode list, reversing
        /// getModeChangeCmd: for a model in the last branch with isDigital false, "0005" gives 2.
        /// Returns -1 when the model matches no branch or the value is not in that branch's table.
        /// </summary>
        public static int getModeNo(string model, bool isDigital, string value)
        {
            int no = -1;
            // Tested first, and isDigital plays no part in this branch.
            if (model.Contains("SH200") || model.Contains("ST200"))
            {
                switch (value)
                {
                    case "1100": no = 0; break;
                    case "1101": no = 1; break;
                    case "1110": no = 2; break;
                }
            }
            else if (model.Contains("SW100") & isDigital)
            {
                // The digital case knows only one mode, so any value other than "0001" stays at
                // -1.
                switch (value)
                {
                    case "0001": no = 0; break;

                }
            }
            else if (model.Contains("SW100") && !isDigital)
            {
                // Four values map to indices 0 to 3 in ascending order.
                switch (value)
                {
                    case "0000": no = 0; break;
                    case "0003": no = 1; break;
                    case "0005": no = 2; break;
                    case "0006": no = 3; break;

                }
            }

            return no;
        }

        /// <summary>
        /// Builds the write-mode frame for list index no: for a non-digital model in the last
        /// branch, no = 2 gives ":00WYH0,0005\r". Unlike getCommand, this frame puts a comma
        /// between the command and the value and carries no checksum. An index outside the model's
        /// table leaves mode empty, so the frame ends right after the comma.
        /// </summary>
        public static string getModeChangeCmd(string model, bool isDigital, int no)
        {
            string mode = "";
            if (model.Contains("SH200") || model.Contains("ST200"))
            {

                switch (no)
                {
                    case 0: mode = "1100"; break;
                    case 1: mode = "1101"; break;
                    case 2: mode = "1110"; break;
                }
            }
            else if (model.Contains("SW100") & isDigital)
            {

                switch (no)
                {
                    case 0: mode = "0001"; break;
                    
                }
            }
            else if (model.Contains("SW100") && !isDigital)
            {

                switch (no)
                {
                    case 0: mode = "0000"; break;
                    case 1: mode = "0003"; break;
                    case 2: mode = "0005"; break;
                    case 3: mode = "0006"; break;

                }
            }

            return VGCmd.HEADER + "00" + CMD_WRITE_MODE + "," +mode + "\r";
        }
    }
}
