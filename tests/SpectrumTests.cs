/*
 * Checks how the spectrum-analyser settings turn into protocol, figure and base-parameter values.
 * Defaults fills a new info through SetDefaultValue, and the scope tests reuse it too. Capture
 * overrides centre, span and sweep mode. Each case calls CalculateSAProtocolParam and asserts on
 * the fields it writes. Mode values 1 to 5 drive the two-to-one, log, hopping and frequency-time
 * paths checked below, and mode 0 covers the plain sweep and the band and RBW searches.
 */
using System;
using CallaZa;
using Xunit;

namespace Tests
{
    public class SpectrumTests
    {
        /// <summary>
        /// SetDefaultValue takes the object by ref, so the reference returned is whatever that call
        /// leaves in the variable.
        /// </summary>
        internal static TRFDongleInfo Defaults()
        {
            TRFDongleInfo info = new TRFDongleInfo();
            TRFDongleFunction.SetDefaultValue(ref info, "SN01", "COM3");
            return info;
        }

        /// <summary>
        /// Frequencies are in hertz as ulong. Mode defaults to 0, the plain sweep.
        /// </summary>
        private static TRFDongleInfo Capture(ulong centre, ulong span, int mode = 0)
        {
            TRFDongleInfo info = Defaults();
            info.SADongleParameter.SABaseParameter.CenterFreq = centre;
            info.SADongleParameter.SABaseParameter.SpanFreq = span;
            info.SADongleParameter.SABaseParameter.mode = mode;
            return info;
        }

        [Fact]
        public void StartupDefaults()
        {
            TRFDongleInfo info = Defaults();
            TSABaseParameter sa = info.SADongleParameter.SABaseParameter;
            Assert.Equal("SN01", info.SerialNumber);
            // The default window of 995 to 1005 GHz is a 1 THz centre with a 10 GHz span, and the
            // mode 3 case relies on it.
            Assert.Equal(995000000000UL, sa.StartFreq);
            Assert.Equal(1005000000000UL, sa.StopFreq);
            Assert.Equal(101u, info.SGDongleParameter.SGBaseParameter.FreqScanPoints);
            TSADemodulation demod = info.SADongleParameter.SADemodulation;
            // The demodulation settings are pinned by relations rather than by exact values: Clock
            // × Decrease is 144e6, ClockDiv is four times Decrease, and the filter cutoff is
            // normalised to the clock.
            Assert.True(demod.Clock > 6e6);
            Assert.Equal(144e6, demod.Clock * demod.Decrease);
            Assert.Equal(4 * demod.Decrease, demod.ClockDiv);
            Assert.Equal(3e6 / demod.Clock, demod.Fir.fc);
            Assert.Equal(600, info.Protocol.DacData);
            Assert.False(info.SADongleParameter.Scope.IsFir);
            Assert.False(info.SADongleParameter.Scope.ScopeMode);
            Assert.Equal(0.1, sa.SweepTime);
        }

        [Fact]
        public void LowLowBandDcPathAndLadders()
        {
            // A 5 MHz centre in DC mode gives a figure window from 1945 to 2151 and StartFreq 4.5
            // MHz, which is the centre minus half the 1 MHz span.
            TRFDongleInfo info = Capture(5000000, 1000000);
            info.SADongleParameter.SABaseParameter.DCMode = true;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(0x08100009u, info.Protocol.WorkingMode);
            Assert.Equal(4096, info.Protocol.Group);
            Assert.Equal(1945, info.SADongleParameter.Figure.StartPosition);
            Assert.Equal(2151, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(0.2048, info.SADongleParameter.SABaseParameter.SweepTime, 12);
            Assert.Equal(4500000UL, info.SADongleParameter.SABaseParameter.StartFreq);

            info = Capture(2000000000, 500000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            // The clock equals 2e9 × 64 / 1000, 64 per mille of the centre.
            Assert.Equal(1.28e8, info.Protocol.ClockFreq);
            Assert.Equal(8192, info.Protocol.CsiWidth);
            Assert.Equal(0.32, info.Protocol.MainInterval, 12);

            // Here the span exceeds the centre, and the clock falls to 4.8e6, or 3e8 × 16 / 1000.
            info = Capture(300000000, 500000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(4.8e6, info.Protocol.ClockFreq);
            Assert.Equal(256, info.Protocol.CsiWidth);

            // With the filter on, the 5 GHz span is cut to 3888888888. The start then becomes
            // 2000000000 − 3888888888 / 2 = 55555556, as asserted.
            info = Capture(2000000000, 5000000000);
            info.SADongleParameter.Fir.FirEnable = true;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(3888888888UL, info.SADongleParameter.SABaseParameter.SpanFreq);
            Assert.Equal(38888.88, info.SADongleParameter.SABaseParameter.RbwValue, 6);
            Assert.Equal(64, info.SADongleParameter.AttachmentPoints);
            Assert.Equal(2048 + 8, info.Protocol.CsiWidth);
            Assert.Equal(55555556UL, info.SADongleParameter.SABaseParameter.StartFreq);
        }

        [Fact]
        public void SpanTableAndItsSearch()
        {
            // A 1 THz centre with a 1 MHz span leaves the low-low band. The figure window covers
            // 71 positions (989 to 1059). The width is 256 × 128 + 512 / 8 = 32832, and the level
            // offset is pinned to nine places.
            TRFDongleInfo info = Capture(1000000000000, 1000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.False(info.SADongleParameter.SABaseParameter.LowLowBand);
            Assert.Equal(1, info.Protocol.Group);
            Assert.Equal(512, info.Protocol.ClockDiv);
            Assert.Equal(989, info.SADongleParameter.Figure.StartPosition);
            Assert.Equal(1059, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(256 * 128 + 512 / 8, info.Protocol.CsiWidth);
            Assert.Equal(1.28, info.Protocol.MainInterval, 12);
            Assert.Equal(90 + 20 * Math.Log10(2) - 1.1, info.SADongleParameter.SABaseParameter.AmplOffset, 9);

            // A user RBW below the first pass's natural one makes the loop grow the FFT.
            info = Capture(1000000000000, 50000000);
            info.SADongleParameter.SABaseParameter.setRbw = true;
            info.SADongleParameter.SABaseParameter.RbwValue = 100;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(8192, info.SADongleParameter.FFTCaculationPoints);
            // The search stops once the coefficient lies between 1 and 1.1.
            Assert.InRange(info.SADongleParameter.SABaseParameter.RbwCoff, 1, 1.1);
        }

        [Fact]
        public void TwoSweepMode()
        {
            // A 2.5 GHz span over the 1 GHz threshold splits into three frames of 833333333 Hz,
            // which is 2.5e9 / 3 with the fraction dropped. The clock is that step × 8192 / 214
            // points / 1000, and the figure ends at 3 × 214 − 1.
            TRFDongleInfo info = Capture(1000000000000, 2500000000, 1);
            info.SADongleParameter.SweepTwoToOne.SpanThreshold = 1000000000;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            TSweepTwoToOne sweep = info.SADongleParameter.SweepTwoToOne;
            Assert.Equal(0x08000039u, info.Protocol.WorkingMode);
            Assert.True(sweep.UseSweepTwoToOne);
            Assert.Equal(2, info.SADongleParameter.Figure.SeriesAmount);
            Assert.Equal(3, sweep.FrameNumber);
            Assert.Equal(833333333UL, sweep.LargeStep);
            Assert.Equal(1024, info.Protocol.CsiWidth);
            Assert.Equal(214, sweep.Points);
            Assert.Equal(3 * 214 - 1, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(833333333.0 * 8192 / 214 / 1000, info.Protocol.ClockFreq, 6);
        }

        [Fact]
        public void LogSweepModes()
        {
            // Centre 30.25 GHz with span 20.5 GHz covers 20 to 40.5 GHz in log mode. The
            // assertions pin the ratio 4, the 15 GHz end step, the 1 GHz large step and an RBW
            // ceiling of 1 MHz.
            TRFDongleInfo info = Capture(30250000000, 20500000000, 2);
            info.SADongleParameter.SweepTwoToOne.SpanThreshold = 1000000000;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            TLogSweep log = info.SADongleParameter.LogSweep;
            Assert.True(log.UseLogSweep);
            Assert.Equal(4, log.R);
            Assert.Equal(15e9, log.EndStep);
            Assert.Equal(1000000000UL, log.LargeStep);
            Assert.Equal(512, info.Protocol.CsiWidth);
            Assert.Equal(1e6, info.SADongleParameter.SABaseParameter.MaxRbw);

            // Mode 3 on the default window makes R the hundredth root of 1005 / 995, with RbwCoff
            // 8 and CsiWidth 8192.
            info = Defaults();
            info.SADongleParameter.SABaseParameter.mode = 3;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(8192, info.Protocol.CsiWidth);
            Assert.Equal(8, info.SADongleParameter.SABaseParameter.RbwCoff);
            Assert.Equal(Math.Pow(1005.0 / 995, 0.01), info.SADongleParameter.LogSweep.R, 12);
            Assert.Equal(0.2, info.Protocol.MainInterval);
        }

        [Fact]
        public void HoppingMode()
        {
            // Two hop centres are added to the list the calculation reads.
            TRFDongleInfo info = Capture(1000000000000, 1000000, 4);
            info.SADongleParameter.Hopping.hopping.Add(2400000000);
            info.SADongleParameter.Hopping.hopping.Add(5000000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            THopping hopping = info.SADongleParameter.Hopping;
            ulong shift = hopping.span / 2;
            // Half the hop span equals ClockFreq × 1000 / 8. Each centre contributes its start and
            // stop in list order, and the figure holds one block of Points per hop.
            Assert.Equal(Convert.ToUInt64(info.Protocol.ClockFreq * 1e3 / 8), shift);
            Assert.Equal(new[] { 2400000000 - shift, 2400000000 + shift, 5000000000 - shift, 5000000000 + shift }, hopping.sweepHopping);
            Assert.Equal(2 * hopping.Points - 1, info.SADongleParameter.Figure.EndPosition);
        }

        [Fact]
        public void FrequencyTimeMode()
        {
            // A mode 0 call first fills the state, and mode 5 then runs on that same object with
            // FFT index 1.
            TRFDongleInfo info = Capture(1000000000000, 10000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            info.SADongleParameter.SABaseParameter.mode = 5;
            info.SADongleParameter.FreqTime.fftPointsIndex = 1;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            TFreqTime freqTime = info.SADongleParameter.FreqTime;
            Assert.True(freqTime.UseFreqTime);
            Assert.Equal(20571, info.Protocol.ClockFreq);
            Assert.Equal(8571, freqTime.realSpan);
            Assert.Equal(1024 * 50 / 8, info.Protocol.CsiWidth);
            // displayPoints equals endPos − startPos, 725 − 298.
            Assert.Equal(427, freqTime.displayPoints);
            Assert.Equal(new[] { 298, 725 }, new[] { freqTime.startPos, freqTime.endPos });
            Assert.Equal(100, info.SADongleParameter.SABaseParameter.RbwValue);
            Assert.False(double.IsNaN(info.SADongleParameter.SABaseParameter.AmplOffset));
        }

        [Fact]
        public void BandEdges()
        {
            // The threshold is inclusive: a centre equal to it is low-low band and one hertz above
            // is not.
            TRFDongleInfo info = Capture(TRFDongleFunction.lowlowbandThres, 1000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.True(info.SADongleParameter.SABaseParameter.LowLowBand);
            info = Capture(TRFDongleFunction.lowlowbandThres + 1, 1000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.False(info.SADongleParameter.SABaseParameter.LowLowBand);

            // The upper ladder puts a centre on an edge in the higher band, the lower one in the
            // lower band.
            ulong[] centres = { 18000000000, 17999999999, 500000000, 500000001 };
            // Per-mille clock factors for each centre at a 100 GHz span. The clock is centre ×
            // factor / 1000, so each pair shows which side of 18 GHz and 500 MHz an edge value
            // lands on.
            double[] perMille = { 4, 8, 16, 8 };
            for (int i = 0; i < centres.Length; i++)
            {
                info = Capture(centres[i], 100000000000);
                TRFDongleFunction.CalculateSAProtocolParam(info);
                Assert.Equal(centres[i] * perMille[i] / 1000, info.Protocol.ClockFreq);
            }

            // A span of exactly 800,000 falls in the 1.6e6 row, one below it in the 800e3 row.
            info = Capture(1000000000000, 800000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(1, info.Protocol.Group);
            info = Capture(1000000000000, 799999);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            // 799999 Hz falls in the next row down, which sends four groups instead of one.
            Assert.Equal(4, info.Protocol.Group);

            // Above 70e9 no row matches and the call returns before the level offset.
            info = Capture(1000000000000, 70000000001);
            // A preset value of 7 makes it visible whether the level offset is written.
            info.SADongleParameter.SABaseParameter.AmplOffset = 7;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(7, info.SADongleParameter.SABaseParameter.AmplOffset);
        }

        [Fact]
        public void RbwSearchEndsAfterSixtyFourGroups()
        {
            // A 0.01 Hz RBW cannot be reached. The search stops at 128 groups with CombinePoint
            // matching, and the coefficient stays under 1.
            TRFDongleInfo info = Capture(1000000000000, 100000);
            info.SADongleParameter.SABaseParameter.setRbw = true;
            info.SADongleParameter.SABaseParameter.RbwValue = 0.01;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(128, info.Protocol.Group);
            Assert.Equal(128, info.SADongleParameter.CombinePoint);
            Assert.True(info.SADongleParameter.SABaseParameter.RbwCoff < 1);
        }

        [Fact]
        public void TempFlagSetsTheTimingDirection()
        {
            TRFDongleInfo info = Capture(2000000000, 500000000);
            TRFDongleFunction.CalculateSAProtocolParam(info);
            // With tempFlag unset, SweepTime follows the computed MainInterval. With it set, the
            // caller's 0.5 s drives MainInterval instead.
            Assert.Equal(info.Protocol.MainInterval, info.SADongleParameter.SABaseParameter.SweepTime);

            info = Capture(2000000000, 500000000);
            info.SADongleParameter.tempFlag = true;
            info.SADongleParameter.SABaseParameter.SweepTime = 0.5;
            TRFDongleFunction.CalculateSAProtocolParam(info);
            Assert.Equal(0.5, info.SADongleParameter.SABaseParameter.SweepTime);
            Assert.Equal(0.5, info.Protocol.MainInterval);
        }
    }
}
