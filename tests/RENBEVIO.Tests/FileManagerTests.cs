/*
 * Tests FileManager against real files in a fresh temporary folder, which is deleted afterwards. A
 * name such as "log" is read back as log.csv, and the tests cover interval thinning, line
 * insertion and row counting.
 */
using System.IO;
using RENBEVIO.Model;
using Xunit;

namespace RENBEVIO.Tests
{
    public class FileManagerTests
    {
        [Fact]
        public void WriteInterval_DropsALineWithinTheIntervalUntilAPlainWrite()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                FileManager manager = new FileManager();
                manager.Write(folder, "log", VacuumGauge.LOGFILE_HEADER, false);
                manager.WriteInterval(folder, "log", "first\n", 60000, VacuumGauge.SamplingCycle, true);
                // Written within 60 s of "first", so it is dropped.
                manager.WriteInterval(folder, "log", "dropped\n", 60000, VacuumGauge.SamplingCycle, true);
                // A plain Write with no folder or name goes to the file last used, and the test
                // shows that it lets the next interval line through.
                manager.Write("plain\n", true);
                manager.WriteInterval(folder, "log", "after\n", 60000, VacuumGauge.SamplingCycle, true);

                Assert.Equal(
                    new[] { VacuumGauge.LOGFILE_HEADER.TrimEnd('\n'), "first", "plain", "after" },
                    File.ReadAllLines(Path.Combine(folder, "log.csv")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InsertFileText_PutsTheTextAtTheLineAndKeepsTheOthers()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                FileManager manager = new FileManager();
                manager.Write(folder, "log", "first\nthird\n", false);
                // Given only a name, it uses the folder of the earlier Write; index 1 is the
                // second line, with lines counted from 0.
                manager.InsertFileText("log", 1, "second");

                Assert.Equal(new[] { "first", "second", "third" }, File.ReadAllLines(Path.Combine(folder, "log.csv")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void GetFleRows_OfAMissingFile_IsMinusOne()
        {
            FileManager manager = new FileManager(Path.GetTempPath(), "log", System.Text.Encoding.ASCII, ".csv");
            // A file that does not exist gives -1 rather than 0.
            Assert.Equal(-1, manager.GetFleRows(Path.GetRandomFileName()));
        }
    }
}
