/*
 * Pairs a command string with an optional value; the one-argument constructor leaves VALUE as an
 * empty string.
 */
namespace RENBEVIO.Model
{
    class WriteCmdData
    {
        public string CMD = "";
        public string VALUE = "";
        public WriteCmdData(string cmd)
        {
            this.CMD = cmd;
        }
        public WriteCmdData(string cmd, string value)
        {
            this.CMD = cmd;
            this.VALUE = value;
        }
    }
}
