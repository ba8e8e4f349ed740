/*
 * Checks the static calibration table of TRFDongleFunction through its public members: a file is
 * read into calData, or single cells are set by hand, and getCalData is then asked for the
 * correction at a start frequency and attenuation. The tests that look up values first call
 * setCalFreqRef to build the frequency grid, and all four tests share the one static table.
 */
using System.IO;
using System.Linq;
using CallaZa;
using Xunit;

namespace Tests
{
    // The only tests that touch the static calibration table, so they run one at a time.
    public class CalibrationTests
    {
        /// <summary>
        /// Builds an info with only start frequency and attenuation set, and looks it up with no
        /// frequency list and index 0.
        /// </summary>
        private static double Lookup(ulong freq, double attn)
        {
            TRFDongleInfo info = new TRFDongleInfo();
            info.Protocol.StartFreq = freq;
            info.Protocol.StartAttnValue = attn;
            return TRFDongleFunction.getCalData(info, null, 0);
        }

        /// <summary>
        /// Joins count consecutive integers from offset, so Line(3, 100) gives "100,101,102".
        /// </summary>
        private static string Line(int count, int offset)
        {
            return string.Join(",", Enumerable.Range(offset, count));
        }

        [Fact]
        public void LoadsACalibrationFileRowByRow()
        {
            TRFDongleFunction.setCalFreqRef();
            TRFDongleFunction.resetCalibrationData();
            string path = Path.GetTempFileName();
            // The middle line holds one value too few, and the lookup at -5 expects its row to
            // stay zero while the 78-value lines fill their rows.
            File.WriteAllLines(path, new[] { Line(78, 0), Line(77, 100), Line(78, 200) });
            TRFDongleFunction.readToCalibrationData(path);
            File.Delete(path);

            Assert.Equal(2, Lookup(10000000000, 0));
            Assert.Equal(0, Lookup(10000000000, -5));
            Assert.Equal(202, Lookup(10000000000, -15));

            // The file is already deleted here, and the table is expected to keep the values it
            // had.
            TRFDongleFunction.readToCalibrationData(path);
            Assert.Equal(2, Lookup(10000000000, 0));
        }

        [Fact]
        public void LooksUpTheCorrectionForTheCurrentPackage()
        {
            TRFDongleFunction.setCalFreqRef();
            TRFDongleFunction.calData[3, 1] = 4;
            TRFDongleFunction.calData[3, 2] = 6;
            TRFDongleFunction.calData[3, 3] = 10;
            // The expected 5 is the mean of columns 1 and 2; the log-sweep lookup at index 1
            // expects 8, the mean of columns 2 and 3.
            Assert.Equal(5, Lookup(7500000000, -25));

            TRFDongleInfo info = new TRFDongleInfo();
            info.Protocol.StartFreq = 7500000000;
            info.Protocol.StartAttnValue = -25;
            info.SADongleParameter.LogSweep.UseLogSweep = true;
            Assert.Equal(8, TRFDongleFunction.getCalData(info, new ulong[] { 5000000000, 12500000000 }, 1));
            info.SADongleParameter.LogSweep.UseLogSweep = false;
            info.SADongleParameter.SweepTwoToOne.UseSweepTwoToOne = true;
            Assert.Equal(4, TRFDongleFunction.getCalData(info, new ulong[] { 5000000000, 12500000000 }, 0));
        }

        [Fact]
        public void ResetZeroesTheTable()
        {
            TRFDongleFunction.calData[4, 77] = 3;
            TRFDongleFunction.resetCalibrationData();
            Assert.All(TRFDongleFunction.calData.Cast<double>(), v => Assert.Equal(0, v));
        }

        [Fact]
        public void AttenuationBandsAndGridEdges()
        {
            TRFDongleFunction.setCalFreqRef();
            Assert.Equal(TRFDongleFunction.calFreqRef.OrderBy(f => f), TRFDongleFunction.calFreqRef);
            Assert.Equal(6400000000000UL, TRFDongleFunction.calFreqRef[77]);
            for (int row = 0; row < 5; row++)
            {
                TRFDongleFunction.calData[row, 0] = row;
                TRFDongleFunction.calData[row, 77] = 50 + row;
            }
            // Column 0 holds the row number, so each result names the row chosen for that
            // attenuation.
            Assert.Equal(new double[] { 0, 1, 1, 2, 3, 3, 4 }, new[] { 0, -0.5, -10, -10.5, -30, -20.5, -30.5 }.Select(a => Lookup(1000000000, a)));
            // At -15 dB row 2 is used: 6.4 THz gives column 77's 52, while 100 Hz and 7 THz both
            // give column 0's 2.
            Assert.Equal(52, Lookup(6400000000000, -15));
            Assert.Equal(2, Lookup(100, -15));
            Assert.Equal(2, Lookup(7000000000000, -15));
        }
    }
}
