/*
 * Tests VacuumGauge's static helpers that turn codes and replies into the status texts, error
 * flags and adjustment results used by the main window.
 */
using RENBEVIO.Model;
using Xunit;

namespace RENBEVIO.Tests
{
    /// <summary>
    /// The status texts that the main window shows.
    /// </summary>
    public class VacuumGaugeTests
    {
        [Fact]
        public void GetStateDetails_PicksTheTextByCodeModelDigitAndModelName()
        {
            // Model digit "1" gives SPU text and "2" gives SWU text, while "3" or an empty digit
            // gives the generic text.
            Assert.Equal("SPU filament short circuit error", VacuumGauge.getStateDetails("PS", "1", ""));
            Assert.Equal("SWU filament short circuit error", VacuumGauge.getStateDetails("PS", "2", ""));
            Assert.Equal("Filament short circuit error", VacuumGauge.getStateDetails("PS", "3", ""));
            Assert.Equal("Filament short circuit error", VacuumGauge.getStateDetails("PS", "", ""));

            // The name SW100 says OUTPUT where other names say MODE.
            Assert.Equal("CHANGE OUTPUT SUCCESS", VacuumGauge.getStateDetails("MS", "", "SW100"));
            Assert.Equal("CHANGE MODE SUCCESS", VacuumGauge.getStateDetails("MS", "", "SWU"));
            Assert.Equal("CHANGE OUTPUT FAILURE", VacuumGauge.getStateDetails("MF", "", "SW100"));
            Assert.Equal("CHANGE MODE FAILURE", VacuumGauge.getStateDetails("MF", "", "SWU"));

            // An unknown code gives an empty string.
            Assert.Equal("", VacuumGauge.getStateDetails("XX", "2", ""));
        }

        [Fact]
        public void IsError_HoldsForDeviceErrorsAndFailedResultsOnly()
        {
            // Failure codes count as errors, while success and connection states do not.
            Assert.True(VacuumGauge.IsError("PF"));
            Assert.True(VacuumGauge.IsError("ZF"));
            Assert.False(VacuumGauge.IsError("ZS"));
            Assert.False(VacuumGauge.IsError("CN"));
            Assert.False(VacuumGauge.IsError("NC"));
        }

        [Fact]
        public void GetPressureAdjustResult_ReadsTheAcknowledgement()
        {
            // 'o' after ":00" means success and 'n' means failure; a reply cut short before its
            // checksum also reads as failure.
            Assert.True(VacuumGauge.GetPressureAdjustResult(":00o6F"));
            Assert.False(VacuumGauge.GetPressureAdjustResult(":00n6E"));
            Assert.False(VacuumGauge.GetPressureAdjustResult(":00o"));
        }
    }
}
