/*
 * Checks how scope-capture settings are turned into protocol and display parameters. Each case
 * builds default dongle state through the Scope helper, changes the time base and other fields,
 * calls one of the three scope calculations, then asserts on Protocol and SADongleParameter
 * fields. Several cases reuse one info object across calls. Those cases check that a second call
 * recomputes from the current settings and does not build on the previous result.
 */
using CallaZa;
using Xunit;

namespace Tests
{
    public class ScopeTests
    {
        /// <summary>
        /// Starts from the same defaults as the spectrum tests, so each case differs only in the
        /// time base and in whatever the caller sets before the calculation.
        /// </summary>
        private static TRFDongleInfo Scope(double timeBase)
        {
            TRFDongleInfo info = SpectrumTests.Defaults();
            info.SADongleParameter.Scope.TimeBase = timeBase;
            return info;
        }

        [Fact]
        public void ScopeCapture()
        {
            // The asserted numbers fit a sample count of 144e6 × 8e-6 × 10 = 11520. Divided by the
            // Scale of 16 it gives EndPosition 720, and divided by 4 it gives CsiWidth 2880.
            // SeriesArraySize is one more than EndPosition. With tempFlag unset, SweepTime is
            // copied from MainInterval.
            TRFDongleInfo info = Scope(8e-6);
            info.SADongleParameter.Scope.SGain = 3;
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.True(info.SADongleParameter.Scope.ScopeMode);
            Assert.Equal(3, info.Protocol.SGain);
            Assert.Equal(16, info.SADongleParameter.Scope.Scale);
            Assert.Equal(720, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(721, info.SADongleParameter.Figure.SeriesArraySize);
            Assert.Equal(2880, info.Protocol.CsiWidth);
            Assert.Equal(info.Protocol.MainInterval, info.SADongleParameter.SABaseParameter.SweepTime);

            // 144e6 × 10e-6 × 10 is 14400.000000000002 in doubles, which the ceiling makes 14401.
            info = Scope(10e-6);
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(901, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(3601, info.Protocol.CsiWidth);

            // The 0.1 s time base takes the long-pulse path: 500 groups, Scale 64, and SweepTime
            // ten times the time base. The mask tests only bit 20 of WorkingMode, so the other
            // mode bits can take any value.
            info = Scope(0.1);
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(1u << 20, info.Protocol.WorkingMode & (1u << 20));
            Assert.Equal(500, info.Protocol.Group);
            Assert.Equal(64, info.SADongleParameter.Scope.Scale);
            Assert.Equal(500, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(4e6, info.Protocol.ClockFreq);
            Assert.Equal(1, info.SADongleParameter.SABaseParameter.SweepTime, 12);

            // A short time base after the long-pulse capture is back to one group.
            info.SADongleParameter.Scope.TimeBase = 8e-6;
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(1, info.Protocol.Group);
            // The width is eight times the 2880 of a fresh 8 µs capture, so reusing the long-pulse
            // state gives the same result as starting fresh.
            Assert.Equal(2880 * 8, info.SADongleParameter.FFTCaculationPoints);

            // At 0.5 s the band switches to 2. The protocol sends one group while the scope itself
            // records 500. MainInterval and SweepTime differ here, unlike the 8 µs case where they
            // are equal.
            info = Scope(0.5);
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(2, info.SADongleParameter.Scope.ScopeBand);
            Assert.Equal(1, info.Protocol.Group);
            Assert.Equal(500, info.SADongleParameter.Scope.Group);
            Assert.Equal(501, info.SADongleParameter.Figure.SeriesArraySize);
            Assert.Equal(0.01, info.Protocol.MainInterval);
            Assert.Equal(0.1, info.SADongleParameter.SABaseParameter.SweepTime);
        }

        [Fact]
        public void ScopeBranchesFilterAndShortCaptures()
        {
            // At 1 ms the width reaches 32768 and Scale 256. The clock divides by 2 and by 1e-2,
            // which is ten times the time base, and is compared to six decimal places.
            TRFDongleInfo info = Scope(1e-3);
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(32768, info.Protocol.CsiWidth);
            Assert.Equal(256, info.SADongleParameter.Scope.Scale);
            Assert.Equal(32768 * 8 / 2 / 1e-2, info.Protocol.ClockFreq, 6);

            // At 5 ms Scale doubles to 512 and the clock formula drops the division by 2.
            info = Scope(5e-3);
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(512, info.SADongleParameter.Scope.Scale);
            Assert.Equal(32768 * 8 / 5e-2, info.Protocol.ClockFreq, 6);

            // Below 500 samples Scale is clamped to 1; the widened count 186 gives CsiWidth 24.
            info = Scope(20e-9);
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(1, info.SADongleParameter.Scope.Scale);
            Assert.Equal(24, info.Protocol.CsiWidth);
            // Short captures set bit 21, where the 0.1 s capture set bit 20.
            Assert.Equal(1u << 21, info.Protocol.WorkingMode & (1u << 21));

            // The filter marks the capture as filtered and pads the interval by 1.7 instead of 1.5.
            info = Scope(8e-6);
            info.SADongleParameter.Fir.FirEnable = true;
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.True(info.SADongleParameter.Scope.IsFir);
            // SyncInterval is read back from the same call, so only the 1.7 factor, the 0.002 term
            // and the doubling are pinned, to twelve places.
            Assert.Equal((info.Protocol.SyncInterval * 1.7 + 0.002) * 2, info.Protocol.MainInterval, 12);
            // Clearing the filter and recalculating on the same object resets IsFir, so the flag
            // is recomputed on every call.
            info.SADongleParameter.Fir.FirEnable = false;
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.False(info.SADongleParameter.Scope.IsFir);
        }

        [Fact]
        public void TempFlagKeepsTheCallersSweepTime()
        {
            // With tempFlag set, the caller's 0.25 s flows into MainInterval and is left in
            // SweepTime.
            TRFDongleInfo info = Scope(8e-6);
            info.SADongleParameter.tempFlag = true;
            info.SADongleParameter.SABaseParameter.SweepTime = 0.25;
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(0.25, info.Protocol.MainInterval);
            Assert.Equal(0.25, info.SADongleParameter.SABaseParameter.SweepTime);

            // The long-pulse branch writes SweepTime either way and keeps SyncInterval.
            info.SADongleParameter.Scope.TimeBase = 0.1;
            // SyncInterval is preset to an unusual value so the assertion below can detect an
            // overwrite.
            info.Protocol.SyncInterval = 0.125;
            TRFDongleFunction.CalculateScopeProtocolParam(info);
            Assert.Equal(0.125, info.Protocol.SyncInterval);
            // The caller's 0.25 from the first half is replaced by ten times the 0.1 s time base.
            Assert.Equal(1, info.SADongleParameter.SABaseParameter.SweepTime, 12);
        }

        [Fact]
        public void FmScopeCapture()
        {
            // A deviation of 100 kHz gives ClockFreq 6.4e6, which equals ClockDiv × Deviation (64
            // × 100000). CsiWidth is twice EndPosition. The time-base limits are compared to
            // fifteen places.
            TRFDongleInfo info = Scope(1e-3);
            info.SADongleParameter.Scope.Deviation = 100000;
            TRFDongleFunction.CalculateFMScopeProtocolParam(info);
            Assert.Equal(16, info.SADongleParameter.Scope.Sample);
            Assert.Equal(64, info.Protocol.ClockDiv);
            Assert.Equal(6.4e6, info.Protocol.ClockFreq);
            Assert.Equal(4000, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(8000, info.Protocol.CsiWidth);
            Assert.Equal(3e-5, info.SADongleParameter.Scope.TimeBaseMin, 15);
            Assert.Equal(0.004096, info.SADongleParameter.Scope.TimeBaseMax, 15);

            // Above 2^18 samples the capture takes 500 groups at the deviation's clock.
            info = Scope(0.1);
            info.SADongleParameter.Scope.Deviation = 100000;
            TRFDongleFunction.CalculateFMScopeProtocolParam(info);
            Assert.Equal(500, info.Protocol.Group);
            // The clock stays at the 1 ms value, so on this path only the group count changes with
            // the longer time base.
            Assert.Equal(6.4e6, info.Protocol.ClockFreq);
            Assert.Equal(1, info.SADongleParameter.SABaseParameter.SweepTime, 12);
        }

        [Fact]
        public void LowLowBandScopeCaptureAndRangeLabels()
        {
            // A 2 GHz centre with clock index 1 gives 1.6e6, which is 2e9 × 0.0008. Deviation is a
            // quarter of the clock, CsiWidth is half of EndPosition, and the range list holds a
            // single time-span label.
            TRFDongleInfo info = Scope(100e-6);
            info.SADongleParameter.SABaseParameter.CenterFreq = 2000000000;
            info.SADongleParameter.Scope.LowbandClockParaIndex = 1;
            TRFDongleFunction.CalculateLowLowBandScopeProtocolParam(info);
            Assert.Equal(1.6e6, info.Protocol.ClockFreq);
            Assert.Equal(400000, info.SADongleParameter.Scope.Deviation);
            Assert.Equal(800, info.SADongleParameter.Figure.EndPosition);
            Assert.Equal(400, info.Protocol.CsiWidth);
            Assert.Equal(new[] { "1.5us-1.64ms" }, info.SADongleParameter.Scope.LowbandDeviationRange);

            // Below 1 GHz the clock is derived from the centre on each call, not divided again.
            info = Scope(100e-6);
            info.SADongleParameter.SABaseParameter.CenterFreq = 500000000;
            info.SADongleParameter.Scope.LowbandClockParaIndex = 1;
            TRFDongleFunction.CalculateLowLowBandScopeProtocolParam(info);
            // The second call must still give 4e5, that is 5e8 × 0.0008, the same ratio as at 2
            // GHz. If the clock were divided on each call it would come out lower.
            TRFDongleFunction.CalculateLowLowBandScopeProtocolParam(info);
            Assert.Equal(4e5, info.Protocol.ClockFreq);

            // At 10 GHz with DemodMode 4 the labels become three frequency values, and the display
            // limits are symmetric about zero.
            info = Scope(100e-6);
            info.SADongleParameter.SABaseParameter.CenterFreq = 10000000000;
            info.SADongleParameter.Scope.DemodMode = 4;
            TRFDongleFunction.CalculateLowLowBandScopeProtocolParam(info);
            Assert.Equal(new[] { "5000kHz", "1000kHz", "555.56kHz" }, info.SADongleParameter.Scope.LowbandDeviationRange);
            Assert.Equal(-2500, info.SADongleParameter.Scope.MinDisplay);
            Assert.Equal(2500, info.SADongleParameter.Scope.MaxDisplay);
        }
    }
}
