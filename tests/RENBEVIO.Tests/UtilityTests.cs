/*
 * Checks that Utility.RoundDown cuts 0.26 to 0.2 instead of rounding it up to 0.3.
 */
using Xunit;

namespace RENBEVIO.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void RoundDown_OfAFraction_NeverExceedsIt()
        {
            Assert.Equal(0.2, Utility.RoundDown(0.26));
        }
    }
}
