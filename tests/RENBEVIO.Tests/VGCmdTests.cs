using RENBEVIO.Model;
using Xunit;

namespace RENBEVIO.Tests
{
    public class VGCmdTests
    {
        [Fact]
        public void GetCommand_FramesTheCommandAndValueWithTheirXorChecksum()
        {
            // 0x30 ^ 0x30 ^ 0x54 = 0x54
            Assert.Equal(":00T54\r", VGCmd.getCommand(VGCmd.CMD_READ_VERSION));
            // The XOR of "004AW08" is 0x2A: the digits are upper-case hex.
            Assert.Equal(":004AW082A\r", VGCmd.getCommand(VGCmd.CMD_WRITE_ADDRESS, "08"));
        }
    }
}
