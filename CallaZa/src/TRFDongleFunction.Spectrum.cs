/*
 * Fills in a TRFDongleInfo in place for one spectrum capture. A single static method reads the
 * requested centre, span, RBW, attenuation and mode, and writes sample width, clock, group count,
 * display window, RBW limits, timing and a level offset. Each call first resets the mode flags and
 * the working-mode word, derives an automatic RBW, then runs exactly one mode branch. Several
 * branches grow the FFT size in a loop until the RBW coefficient from getRbwCoff reaches 1. Timing
 * comes from these results or, when tempFlag is set, from the caller's SweepTime. Every path that
 * does not return early ends by building AmplOffset and copying auxiliary and clock indices from
 * the signal-generator section.
 */
using System;
using System.Linq;
using System.Management;
using System.Numerics;
using System.Windows;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO.Ports;

namespace CallaZa
{
    public partial class TRFDongleFunction 
    {
        /// <summary>
        /// Works only by side effect on the passed object and returns nothing. It reads CenterFreq,
        /// SpanFreq, mode, Attn, setRbw, RbwValue, FirIndex, tempFlag, CsiHeight and the
        /// signal-generator aux and clock indices. It overwrites Protocol fields (WorkingMode,
        /// ClockDiv, Group, CsiWidth, ClockFreq, StartFreq, the intervals, Aux, ClockIndex) as well
        /// as display positions, RBW limits and AmplOffset. CsiHeight is read in several formulas
        /// but never written here, so it must hold its final value before the call. Some inputs are
        /// rewritten as well: SpanFreq is clamped in two band paths, and RbwValue may be replaced.
        /// </summary>
        public static void CalculateSAProtocolParam(TRFDongleInfo _TRFDongleInfo)
        {
    
            // klbSA and klb are level corrections that are subtracted from AmplOffset at the end.
            // Both stay 0 unless the DC-mode and sub-8 MHz DC paths set them. cwPowerOffest is set
            // only by the span-table rows of the mode 0/6/7/8 branch, and it is added to the
            // offset.
            double klbSA = 0;
            double klb = 0;
            double cwPowerOffest = 0;

            // These defaults are set on every call before any branch runs, so a previous call's
            // FIR, divider or group choice never carries over. Branches below override ClockDiv
            // and Group where they need other values.
            _TRFDongleInfo.SADongleParameter.Scope.IsFir = false;
            _TRFDongleInfo.Protocol.WorkingMode = 0X08000009;
            _TRFDongleInfo.Protocol.ClockDiv = 4;
            _TRFDongleInfo.Protocol.Group = 1;
            _TRFDongleInfo.SADongleParameter.RawFir.FirEnable = false;
            // LowLowBand later decides, within modes 0, 6, 7 and 8, between the clock-ladder paths
            // and the span-table path. A centre exactly equal to the threshold still counts as
            // low-low.
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq <= _TRFDongleInfo.SADongleParameter.SABaseParameter.LowLowBandFreqThreshold)
            {
                _TRFDongleInfo.SADongleParameter.SABaseParameter.LowLowBand = true;
            }
            else
            {
                _TRFDongleInfo.SADongleParameter.SABaseParameter.LowLowBand = false;
            }

            // All four sweep-mode flags are cleared first, so that afterwards only the flag
            // belonging to the chosen mode is true. Modes 0, 6, 7 and 8 leave all four false.
            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.UseSweepTwoToOne = false;
            _TRFDongleInfo.SADongleParameter.LogSweep.UseLogSweep = false;
            _TRFDongleInfo.SADongleParameter.Hopping.UseHopping = false;
            _TRFDongleInfo.SADongleParameter.FreqTime.UseFreqTime = false;

            // Only the low byte of WorkingMode depends on the mode. The AND with 0xFFFFFF08 keeps
            // bit 3 and every bit above bit 7, and the OR then sets bit 0, plus bits 4 and 5 when
            // the value is 0x31. Starting from 0x08000009, this branch leaves 0x08000009, while
            // modes 1 to 4 give 0x08000039. A mode value outside 0 to 8 matches no branch, so it
            // keeps the initial word with all flags false.
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 0 || _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 7 ||
                _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 6 || _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 8)
            {
                _TRFDongleInfo.Protocol.WorkingMode &= 0xFFFFFF08;
                _TRFDongleInfo.Protocol.WorkingMode |= 0x00000001;
                _TRFDongleInfo.SADongleParameter.SweepTwoToOne.UseSweepTwoToOne = false;
                // SeriesAmount is 1 here and in modes 2, 3 and 4, and 2 only in the two-sweep mode
                // below.
                _TRFDongleInfo.SADongleParameter.Figure.SeriesAmount = 1;

            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 1)
            {
                // Same mask as above, with bits 0, 4 and 5 set. UseSweepTwoToOne together with two
                // display series marks the layout that the mode 1 block further down computes.
                _TRFDongleInfo.Protocol.WorkingMode &= 0xFFFFFF08;
                _TRFDongleInfo.Protocol.WorkingMode |= 0x00000031;
                _TRFDongleInfo.SADongleParameter.SweepTwoToOne.UseSweepTwoToOne = true;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesAmount = 2;
            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 2 || _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 3)
            {
                // Modes 2 and 3 share the log-sweep flag. The later mode branch tells them apart
                // by the mode value alone.
                _TRFDongleInfo.Protocol.WorkingMode &= 0xFFFFFF08;
                _TRFDongleInfo.Protocol.WorkingMode |= 0x00000031;
                _TRFDongleInfo.SADongleParameter.LogSweep.UseLogSweep = true;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesAmount = 1;
            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 4)
            {
                // Hopping gets the same working-mode bits as modes 1 to 3; only the flag it sets
                // differs.
                _TRFDongleInfo.Protocol.WorkingMode &= 0xFFFFFF08;
                _TRFDongleInfo.Protocol.WorkingMode |= 0x00000031;
                _TRFDongleInfo.SADongleParameter.Hopping.UseHopping = true;
                _TRFDongleInfo.SADongleParameter.Figure.SeriesAmount = 1;
            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 5)
            {
                // Mode 5 keeps only bit 0, like mode 0. It does not touch SeriesAmount, which
                // keeps whatever value it already had.
                _TRFDongleInfo.Protocol.WorkingMode &= 0xFFFFFF08;
                _TRFDongleInfo.Protocol.WorkingMode |= 0x00000001;
                _TRFDongleInfo.SADongleParameter.FreqTime.UseFreqTime = true;
            }
            // StartAttnValue takes the attenuation exactly as requested. The same Attn is
            // subtracted from AmplOffset near the end of the method.
            _TRFDongleInfo.Protocol.StartAttnValue = _TRFDongleInfo.SADongleParameter.SABaseParameter.Attn;
            // With automatic RBW (setRbw false), the RBW is span/1000 × 0.01, which equals
            // span/100000. A 10e6 span gives 100, and a 500e3 span gives 5, which the floor below
            // raises to 25. When setRbw is true, the caller's RbwValue is kept here, though some
            // band paths later reset it when they clamp the span.
            if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
            {
                _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = Convert.ToDouble( _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq) / 1000 * 0.01;
                // The cap of 1e6 applies to any span above 1e11.
                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue > 1e6)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = 1e6;
                }

                // The 25 floor is skipped for a centre below 8e6 in DC mode. This is the same
                // condition that selects the sub-8 MHz DC path further down, so that path keeps
                // the raw span-based RBW.
                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq < 8e6 && _TRFDongleInfo.SADongleParameter.SABaseParameter.DCMode)
                { }
                else
                {
                    if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue < 25)
                    {
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = 25;
                    }
                }
            }

          
            // Modes 0, 6, 7 and 8 share one computation. They differ only in the final AmplOffset
            // steps, where the getAmplFromSpanBand term and the RbwCoffDefault reference apply to
            // mode 0 alone.
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 0||_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 7 ||
                _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 6 || _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 8)
            {
                // FirIndex 1, 2 and 3 each load a fixed RbwP1k, coefficient limits and LevelGapB.
                // Any other index leaves these four fields at their previous values. RbwCoffMin is
                // 0.5 here for indices 1 and 3, while the other sweep modes use 1 for every index.
                if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 1)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.7e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 0.5;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.LevelGapB = 0;
                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 3)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 0.82e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 0.5;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.LevelGapB = 3.867922345;
                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 2)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.8e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.LevelGapB = 2.96125;
                }

                // In DC mode klb becomes −3. Because AmplOffset subtracts klb, this raises the
                // offset by 3 dB.
                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.DCMode)
                {
                    klb = -3;
                }
                // Inside the low-low band, a centre below 8e6 in DC mode takes the fixed 4e7 clock
                // path. Every other low-low centre uses one of the centre-frequency clock ladders
                // in the else branch.
                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.LowLowBand)
                {
                    if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq < 8e6 && _TRFDongleInfo.SADongleParameter.SABaseParameter.DCMode)
                    {
                        // This path ORs bit 20 into WorkingMode on top of the mode bits set
                        // earlier. ClockDiv stays at the 4 set at the start of the call, and
                        // lClockFreq below relies on that value.
                        _TRFDongleInfo.Protocol.WorkingMode |= 0x00100000;
                        // CombinePoint is 64, and the base Group of 512 is scaled by the span
                        // factor below. AttachmentPoints is 0, so the point sums further down
                        // equal FFTCaculationPoints alone.
                        _TRFDongleInfo.SADongleParameter.CombinePoint = 64;
                        _TRFDongleInfo.Protocol.ClockFreq = 4e7;
                        _TRFDongleInfo.Protocol.CsiWidth = 8;
                        _TRFDongleInfo.Protocol.Group = 512;
                        _TRFDongleInfo.SADongleParameter.AttachmentPoints = 0;
                       
                        // The usable span is 2 × centre × 68/72, computed in integer arithmetic.
                        // For a 5e6 centre that is 680,000,000/72 = 9,444,444. klbSA = −4 then
                        // adds 4 dB to AmplOffset for this path.
                        UInt64 TotalSpanFreq  = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq * 2 * 68 / 72;
                      
                        klbSA = -4;
                        // The chain picks the power-of-two factor f for which TotalSpanFreq/(2f) <
                        // span ≤ TotalSpanFreq/f, so narrower spans get larger factors. With
                        // TotalSpanFreq 9,444,444 and a 1e6 span, 1e6 is above 9,444,444/16 =
                        // 590,277 but not above /8, so the factor is 8. A span at or below
                        // TotalSpanFreq/512 matches no test and keeps the initial value of 1.
                        int lGroupGap = 1;
                        if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 2)
                        {
                            lGroupGap = 1;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 4)
                        {
                            lGroupGap = 2;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 8)
                        {
                            lGroupGap = 4;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 16)
                        {
                            lGroupGap = 8;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 32)
                        {
                            lGroupGap = 16;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 64)
                        {
                            lGroupGap = 32;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 128)
                        {
                            lGroupGap = 64;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 256)
                        {
                            lGroupGap = 128;
                        }
                        else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 512)
                        {
                            lGroupGap = 256;
                        }
                        // Group becomes 512 × factor, for example 4096 for a factor of 8. On this
                        // path Group also serves as the FFT point count.
                        _TRFDongleInfo.Protocol.Group = Convert.ToUInt16(_TRFDongleInfo.Protocol.Group * lGroupGap);
                        _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.Group;
                       
                        // useSinCos is set true just above, so the getCosSinFir call below always
                        // runs on this path.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.useSinCos = true;
                        // lClockFreq is ClockDiv × centre / 1000. ClockDiv is still 4 from the
                        // start of the call, so a 5e6 centre gives 20000. The span is also divided
                        // by 1000 in the next line, which keeps the span-to-clock ratio free of
                        // units.
                        double lClockFreq = Convert.ToDouble(_TRFDongleInfo.Protocol.ClockDiv * _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq / 1000);
                        // spanPointsGap narrows the middle half of the FFT (N/4 to 3N/4) so that
                        // the window is about N × span/clock points wide. With N = 4096, span 1e6
                        // and clock 20000: (2048 − 4096 × 0.05)/2 = 921.6, floored to 921. That
                        // gives start 1024 + 921 = 1945 and end 3072 − 921 = 2151, a width of 206
                        // points. A span wider than half the clock makes the gap negative, and the
                        // window then reaches past N/4.
                        int spanPointsGap = Convert.ToInt32(Math.Floor((_TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 2 - _TRFDongleInfo.SADongleParameter.FFTCaculationPoints * (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 / lClockFreq)) / 2));
                        _TRFDongleInfo.SADongleParameter.Figure.StartPosition = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 4 + spanPointsGap;
                        _TRFDongleInfo.SADongleParameter.Figure.EndPosition = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints * 3 / 4 - spanPointsGap;
                       

                        // StartFreq is set to the centre, not to a band edge. Every band path in
                        // this branch writes it the same way.
                        _TRFDongleInfo.Protocol.StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq;
                        // MaxRbw is 0.2 × span/1000. MinRbw comes from getRbwValue with RbwCoffMin
                        // and a fixed 128 as its third argument, whereas getRbwCoff on the next
                        // call receives N/1024.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.2;
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = getRbwValue(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, lClockFreq, 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin);

                        // RbwCoff is derived from the current RbwValue, the clock and N/1024 (4
                        // for N = 4096). It later feeds the AmplOffset RBW correction, which
                        // compares it against RbwCoffDefault.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, lClockFreq, Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / 1024, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);

                        if (_TRFDongleInfo.SADongleParameter.SABaseParameter.useSinCos)
                        {
                            // The length passed is the FFT points plus the attachment points. The
                            // last argument is 1 here and 0 in the ladder path; apart from the
                            // clock, that is the only difference between the two calls.
                            getCosSinFir(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints + _TRFDongleInfo.SADongleParameter.AttachmentPoints,
                                lClockFreq, Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) / 1000, 1);
                        }
                        // RbwCoffDefault is refreshed only under automatic RBW. After the user
                        // sets an RBW, the stored default still belongs to the last automatic RBW,
                        // and the mode 0 AmplOffset step measures the user's coefficient against
                        // it.
                        if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
                        {
                            _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault = _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff;
                        }

                        //address 0x3c2
                        if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                        {
                            // When tempFlag is false, the intervals are derived and SweepTime is
                            // written from them. When it is true, the caller's SweepTime is the
                            // input and MainInterval is derived from it instead. Here MainInterval
                            // is one clock period (1/lClockFreq), and SweepTime is that period
                            // times Group: a clock of 20000 with Group 4096 gives 0.2048.
                            _TRFDongleInfo.Protocol.SyncInterval = getVtime(0, lClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints + _TRFDongleInfo.SADongleParameter.AttachmentPoints);
                            _TRFDongleInfo.Protocol.MainInterval = 1 / lClockFreq;
                            _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval * _TRFDongleInfo.Protocol.Group;
                        }
                        else
                        {
                            // This is the inverse of the line above: the requested SweepTime is
                            // spread evenly over Group periods.
                            _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime / _TRFDongleInfo.Protocol.Group;
                        }
                    }
                    else
                    {
                        //clock
                        _TRFDongleInfo.SADongleParameter.CombinePoint = 1;
                        // Clock ladder for centres of 1e9 and above: ClockFreq = centre × k × 4 /
                        // 1000. Going down the bands, k doubles (1, 2, 4, 8, 16) and CsiWidth
                        // doubles with it (128 up to 2048). A 6e9 centre falls in the 4.5e9 band,
                        // which gives 6e9 × 16 / 1000 = 9.6e7 with CsiWidth 512. These thresholds
                        // use ≥, so a centre exactly on a boundary goes to the higher band.
                        if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq >= 1e9)
                        {
                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq >= 18e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 1 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 128;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq >= 9e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 2 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 256;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq >= 4.5e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 4 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 512;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq >= 2.25e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 8 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 1024;
                            }
                            else
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 16 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 2048;
                            }

                            // The span limit in this band is 2 × centre × 70/72. A wider span is
                            // cut to that limit, and RbwValue is then reset to the new span/100000
                            // whatever setRbw says. For a 2e9 centre the limit is 4e9 × 70/72 =
                            // 3,888,888,888.
                            UInt64 TotalSpanFreq  = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq * 2 * 70 / 72;

                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq)
                            {
                                _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq = TotalSpanFreq;
                                _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.01;
                            }

                            // This is the same factor selection as in the sub-8 MHz path, but here
                            // the factor multiplies CsiWidth instead of Group. With a 2e9 centre
                            // (CsiWidth 2048) and a 500e6 span: 500e6 is above 3,888,888,888/8 =
                            // 486,111,111 but not above /4, so the factor is 4 and CsiWidth
                            // becomes 8192.
                            int lGroupGap = 1;
                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 2)
                            {
                                lGroupGap = 1;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 4)
                            {
                                lGroupGap = 2;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 8)
                            {
                                lGroupGap = 4;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 16)
                            {
                                lGroupGap = 8;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 32)
                            {
                                lGroupGap = 16;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 64)
                            {
                                lGroupGap = 32;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 128)
                            {
                                lGroupGap = 64;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 256)
                            {
                                lGroupGap = 128;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 512)
                            {
                                lGroupGap = 256;
                            }
                            _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16(_TRFDongleInfo.Protocol.CsiWidth * lGroupGap);
                            _TRFDongleInfo.SADongleParameter.SABaseParameter.useSinCos = true;
                        }
                        else
                        {
                            // Ladder for centres below 1e9. The thresholds halve from 0.5e9 down
                            // to 0.0078125e9, while k doubles from 2 to 256 and CsiWidth from 128
                            // to 16384. Unlike the upper ladder these tests use strict >, so a
                            // centre exactly on a threshold goes to the lower band. A 0.3e9 centre
                            // gives 0.3e9 × 16 / 1000 = 4.8e6 with CsiWidth 256.
                            _TRFDongleInfo.Protocol.ClockDiv = 4;
                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.5e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 2 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 128;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.25e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 4 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 256;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.125e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 8 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 512;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.0625e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 16 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 1024;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.03125e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 32 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 2048;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.015625e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 64 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 4096;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq > 0.0078125e9)
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 128 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 8192;
                            }
                            else
                            {
                                _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) * 256 * 4 / 1000;
                                _TRFDongleInfo.Protocol.CsiWidth = 16384;
                            }

                            // Here the span limit is 2 × centre / 1.028806584, rounded to the
                            // nearest integer by Convert.ToUInt64. A 0.3e9 centre allows about
                            // 583.2e6.
                            UInt64 TotalSpanFreq = Convert.ToUInt64(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq * 2 / 1.028806584);

                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq)
                            {
                                _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq = TotalSpanFreq;
                                _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.01;
                            }

                            // Same factor chain as in the upper ladder. Because the clamp above
                            // keeps the span from exceeding TotalSpanFreq, the widest allowed span
                            // always gets factor 1.
                            int lGroupGap = 1;
                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 2)
                            {
                                lGroupGap = 1;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 4)
                            {
                                lGroupGap = 2;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 8)
                            {
                                lGroupGap = 4;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 16)
                            {
                                lGroupGap = 8;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 32)
                            {
                                lGroupGap = 16;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 64)
                            {
                                lGroupGap = 32;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 128)
                            {
                                lGroupGap = 64;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 256)
                            {
                                lGroupGap = 128;
                            }
                            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > TotalSpanFreq / 512)
                            {
                                lGroupGap = 256;
                            }
                            _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16(_TRFDongleInfo.Protocol.CsiWidth * lGroupGap);
                            // useSinCos is set true by both ladders, so the getCosSinFir call
                            // after them always runs.
                            _TRFDongleInfo.SADongleParameter.SABaseParameter.useSinCos = true;
                        }

                        // FFTCaculationPoints is taken from CsiWidth before the FIR branch below
                        // may add 8 to CsiWidth. The FIR extension is therefore not counted here;
                        // it is carried separately as AttachmentPoints.
                        _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight;
                        //计算坐标系的起点终点
                        int spanPointsGap = Convert.ToInt32(Math.Floor((_TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 2 - _TRFDongleInfo.SADongleParameter.FFTCaculationPoints * (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 / _TRFDongleInfo.Protocol.ClockFreq)) / 2));
                        // The window is placed exactly as in the sub-8 MHz path, but measured
                        // against Protocol.ClockFreq. Example with N = 4096, clock 9.6e7 and span
                        // 1e9: the ratio is 0.0104, the gap is floor((2048 − 42.7)/2) = 1002, and
                        // the window runs from 2026 to 2070.
                        _TRFDongleInfo.SADongleParameter.Figure.StartPosition = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 4 + spanPointsGap;
                        _TRFDongleInfo.SADongleParameter.Figure.EndPosition = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints * 3 / 4 - spanPointsGap;
                       
                        //RBW参数
                        _TRFDongleInfo.Protocol.StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq;
                        // MinRbw here is a fixed 0.5% of span/1000 rather than a getRbwValue
                        // result. RbwCoff uses CsiWidth/128 as its size argument, which is 64 for
                        // CsiWidth 8192.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.2;
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.005;
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.Protocol.CsiWidth / 128,
                                                                                     _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);

                        // Only in this ladder path can Fir.FirEnable add 64 attachment points and
                        // 8 columns to CsiWidth. Modes 1, 2/3 and 4 force Fir.FirEnable off.
                        if (_TRFDongleInfo.SADongleParameter.Fir.FirEnable)
                        {
                            _TRFDongleInfo.SADongleParameter.AttachmentPoints = 64;
                            _TRFDongleInfo.Protocol.CsiWidth += 8;
                        }
                        else
                        {
                            _TRFDongleInfo.SADongleParameter.AttachmentPoints = 0;  //其他频段 附加点数为 0
                        }

                        if (_TRFDongleInfo.SADongleParameter.SABaseParameter.useSinCos)
                        {
                            // This call includes the attachment points in its length and passes 0
                            // as its last argument.
                            getCosSinFir(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints + _TRFDongleInfo.SADongleParameter.AttachmentPoints,
                                        _TRFDongleInfo.Protocol.ClockFreq, Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq) / 1000, 0);
                        }

                        if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
                        {
                            _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault = _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff;
                        }

                        //地址0X7C3
                        if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                        {
                            // SyncInterval comes from getVtime over N plus the attachment points.
                            // MainInterval is 0.005 per 1024 points, so 8192 points give 0.04.
                            // SweepTime takes that same value; it is not multiplied by Group as in
                            // the sub-8 MHz path.
                            _TRFDongleInfo.Protocol.SyncInterval = getVtime(0, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints + _TRFDongleInfo.SADongleParameter.AttachmentPoints);
                            _TRFDongleInfo.Protocol.MainInterval = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints + _TRFDongleInfo.SADongleParameter.AttachmentPoints) / 1024 * 0.005;
                            _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;
                        }
                        else
                        {
                            _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                        }
                    }
                    // This call runs once the low-low path has set positions, clock and RBW
                    // limits.
                    getSpanRange(_TRFDongleInfo);
                }
                else//其余低频段
                {
                    // Span-table path for centres above the low-low threshold. result starts as
                    // spanParam[SpanParamIndex], and only the rows from 273.4375e6 up to 35e9 keep
                    // that value; the other rows overwrite it. Each row fixes TotalGroup = row top
                    // × result, a starting Group and ClockDiv, and the level correction
                    // cwPowerOffest.
                    UInt64 TotalGroup = 0x00;
                    double result = spanParam[_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanParamIndex];

                    // These are starting values that the search loop below may change: Group 1,
                    // CombinePoint 1, RawFir on and CsiWidth 256.
                    _TRFDongleInfo.Protocol.Group = 0x0001;
                    _TRFDongleInfo.SADongleParameter.CombinePoint = 1;
                    _TRFDongleInfo.SADongleParameter.RawFir.FirEnable = true;
                    _TRFDongleInfo.Protocol.CsiWidth = 256;
                    // Rows are tested in ascending order with ≤, so each span lands in the first
                    // row whose top it does not exceed. The fourth row tests 799999, so a span of
                    // exactly 800,000 falls into the 1600e3 row with result 8.8. For a 100e3 span:
                    // TotalGroup = 100e3 × 4.4 = 440,000, Group 32 and ClockDiv 256.
                    if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 100e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(100e3 * result);
                        _TRFDongleInfo.Protocol.Group = 32;
                        _TRFDongleInfo.Protocol.ClockDiv = 256;
                        cwPowerOffest = -5.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 200e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(200e3 * result);
                        _TRFDongleInfo.Protocol.Group = 16;
                        _TRFDongleInfo.Protocol.ClockDiv = 256;
                        cwPowerOffest = -5.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 400e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(400e3 * result);
                        _TRFDongleInfo.Protocol.Group = 8;
                        _TRFDongleInfo.Protocol.ClockDiv = 256;
                        cwPowerOffest = -5.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 799999)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(800e3 * result);
                        _TRFDongleInfo.Protocol.Group = 4;
                        _TRFDongleInfo.Protocol.ClockDiv = 256;
                        cwPowerOffest = -5.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 1600e3)
                    {
                        // This row alone uses 8.8 with ClockDiv 512, giving TotalGroup 1.6e6 × 8.8
                        // = 14,080,000.
                        result = 8.8;
                        TotalGroup = Convert.ToUInt64(1.6e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 512;
                        cwPowerOffest = -1.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 3200e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(3.2e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 512;
                        cwPowerOffest = -1.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 6400e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(6.4e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 256;
                        cwPowerOffest = -2.9;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 12800e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(12.8e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 128;
                        cwPowerOffest = -2.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 25600e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(25.6e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 64;
                        cwPowerOffest = -1.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 51200e3)
                    {
                        result = 4.4;
                        TotalGroup = Convert.ToUInt64(51.2e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -1.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 102400e3)
                    {
                        // From the 51.2e6 row up to the 204.8e6 row, result falls as the row top
                        // rises, so TotalGroup stays at 225,280,000: 51.2e6 × 4.4, 102.4e6 × 2.2
                        // and 204.8e6 × 1.1 all give that value.
                        result = 2.2;
                        TotalGroup = Convert.ToUInt64(102.4e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -7.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 204800e3)
                    {
                        result = 1.1;
                        TotalGroup = Convert.ToUInt64(204.8e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -13.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 273437.5e3)
                    {
                        // Rows from here up to 35e9 keep the table value of result, so their
                        // TotalGroup depends on SpanParamIndex.
                        TotalGroup = Convert.ToUInt64(273.4375e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -9.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 546875e3)
                    {
                        TotalGroup = Convert.ToUInt64(546.875e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -9.3;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 1093750e3)
                    {
                        TotalGroup = Convert.ToUInt64(1093.75e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -10.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 2187500e3)
                    {
                        TotalGroup = Convert.ToUInt64(2187.5e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -7.3;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 4375000e3)
                    {
                        TotalGroup = Convert.ToUInt64(4375e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 32;
                        cwPowerOffest = -8.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 8750000e3)
                    {
                        // ClockDiv halves row by row from here (16, 8, 4) as the row top doubles.
                        TotalGroup = Convert.ToUInt64(8750e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 16;
                        cwPowerOffest = -7.1;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 17500000e3)
                    {
                        TotalGroup = Convert.ToUInt64(17500e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 8;
                        cwPowerOffest = -6.7;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 35000000e3)
                    {
                        TotalGroup = Convert.ToUInt64(35000e6 * result);
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 4;
                        // The 35e9 and 70e9 rows turn RawFir off, so firLength later becomes 0 for
                        // them.
                        _TRFDongleInfo.SADongleParameter.RawFir.FirEnable = false;
                        cwPowerOffest = -5.5;

                    }
                    else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 70000000e3)
                    {
                        result = 1;
                        // TotalGroup is written directly as 70e9. A span above 70e9 matches no
                        // row, and the method then returns at once. That leaves AmplOffset, Aux,
                        // ClockIndex and the pulse-trigger bit as they were before the call, while
                        // the earlier resets and WorkingMode bits stay applied.
                        TotalGroup = 70000000000;
                        _TRFDongleInfo.Protocol.Group = 1;
                        _TRFDongleInfo.Protocol.ClockDiv = 4;
                        _TRFDongleInfo.SADongleParameter.RawFir.FirEnable = false;
                        cwPowerOffest = -5.9;

                    }
                    else
                    { return; }

                    // Loop state. Group and ClockDiv are local copies taken at the top of each
                    // pass, and the local ClockDiv is already divided by 4.
                    Int32 SpanPointsGap = 0;
                    Int32 spanStart = 0;
                    Int32 spanEnd = 0;
                    Int32 spanContext = 0;
                    double spanShare = 0;
                    int Group = 1;
                    int ClockDiv = 1;
                    // Each pass recomputes points, window, clock and RbwCoff from the current
                    // CsiWidth, ClockDiv and Group; if RbwCoff is still below 1, it enlarges the
                    // FFT for the next pass. Since every change is followed by a full recompute,
                    // the values left after the loop always match the final CsiWidth, ClockDiv and
                    // Group. The only other exit is the Group > 64 break, which leaves RbwCoff
                    // below 1.
                    do
                    {
                        Group = _TRFDongleInfo.Protocol.Group;
                        ClockDiv = _TRFDongleInfo.Protocol.ClockDiv / 4;
                        // Total points across all groups: CsiWidth × CsiHeight × Group.
                        _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight * _TRFDongleInfo.Protocol.Group;
                        //新算法得到限制参数
                        SpanPointsGap = Convert.ToInt32(Math.Floor(0.015 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / (Group * 2)));
                        // Each group's block of N/Group points is cut to its middle half, less a
                        // 1.5% margin on each side. If N/Group were 1024, the margin would be
                        // floor(0.015 × 1024 / 2) = 7, giving spanStart 263, spanEnd 761 and
                        // spanContext 498.
                        spanStart = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / Group / 4 + SpanPointsGap;
                        spanEnd = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / Group * 3 / 4 - SpanPointsGap;
                        spanContext = spanEnd - spanStart;
                        // spanShare is the span's share of the per-group capture width
                        // TotalGroup/Group, and the display window shrinks symmetrically to that
                        // share of spanContext. For the 1.6e6 row with a 1e6 span and Group 1,
                        // spanShare = 1e6/14,080,000 ≈ 0.071. Each side then moves in by
                        // 498 × 0.929 / 2 ≈ 231, giving positions 494 and 530 after Convert.ToInt32
                        // rounds to nearest.
                        spanShare = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq) / (Convert.ToDouble( TotalGroup) / Group);
                        _TRFDongleInfo.SADongleParameter.Figure.StartPosition = Convert.ToInt32(Convert.ToDouble(spanStart) + Convert.ToDouble(spanContext) * (1 - spanShare) / 2);
                        _TRFDongleInfo.SADongleParameter.Figure.EndPosition = Convert.ToInt32(Convert.ToDouble(spanEnd) - Convert.ToDouble(spanContext) * (1 - spanShare) / 2);
                        _TRFDongleInfo.Protocol.StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq;
                        // ClockFreq is chosen so that spanContext points cover TotalGroup:
                        // TotalGroup × (ClockDiv/4) × Group × N / spanContext / 1000. Continuing
                        // the example with ClockDiv 512 (local value 128): 14,080,000 × 128 × 1024
                        // / 498 / 1000 ≈ 3.71e6.
                        _TRFDongleInfo.Protocol.ClockFreq = Convert.ToDouble(TotalGroup) * ClockDiv * Group * Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / Convert.ToDouble(spanContext) / 1000;
                        // MaxRbw is 20% of span/1000, capped at 1e6. The MinRbw from getRbwValue
                        // is later replaced by 25 for spans up to 200e6.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = Math.Min(_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.2, 1e6);
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = getRbwValue(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, 
                                                                                            _TRFDongleInfo.Protocol.ClockFreq, 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin);
                        // The clock passed to getRbwCoff is ClockFreq divided by (ClockDiv/4) ×
                        // Group. The size argument is CsiWidth × Group / 128, which is 2 for
                        // CsiWidth 256 with Group 1.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, 
                                                                                                _TRFDongleInfo.Protocol.ClockFreq / (ClockDiv * Group), 
                                                                                                (_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.Group) / 128,
                                                                                                _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);

                        // Growth when RbwCoff < 1. Above a 204.8e6 span, CsiWidth doubles while
                        // CsiWidth × (ClockDiv/4) stays under 32768; after that, ClockDiv halves
                        // and CsiWidth doubles together, which keeps that product constant. For a
                        // 500e6 span (ClockDiv 32, so ClockDiv/4 = 8), CsiWidth can double from
                        // 256 to 4096 before 4096 × 8 reaches 32768.
                        if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1)
                        {
                            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq > 204800e3)
                            {
                                if (((_TRFDongleInfo.Protocol.CsiWidth) * (_TRFDongleInfo.Protocol.ClockDiv / 4)) < 32 * 1024)
                                {
                                    _TRFDongleInfo.Protocol.CsiWidth *= 2;
                                }
                                else
                                {
                                    _TRFDongleInfo.Protocol.ClockDiv /= 2;
                                    _TRFDongleInfo.Protocol.CsiWidth *= 2;
                                }
                            }
                            else if (_TRFDongleInfo.Protocol.Group == 1)
                            {
                                // With Group 1 the rule is the same. In the 1.6e6 row (ClockDiv/4
                                // = 128), however, 256 × 128 is already 32768, so the very first
                                // growth step goes to the else branch.
                                if (((_TRFDongleInfo.Protocol.CsiWidth) * (_TRFDongleInfo.Protocol.ClockDiv / 4)) < 32 * 1024)
                                {
                                    _TRFDongleInfo.Protocol.CsiWidth *= 2;
                                }
                                else
                                {
                                    // Once ClockDiv/4 has fallen to 1, or CsiWidth has reached
                                    // 32768, the search restarts from four groups with ClockDiv
                                    // 512 and CsiWidth 1024. From then on Group is not 1, so later
                                    // passes take the multi-group branch below.
                                    if ((_TRFDongleInfo.Protocol.ClockDiv / 4) == 1 || _TRFDongleInfo.Protocol.CsiWidth == 32 * 1024) //如果time_base 已经到达 1us 或者 fft points 已经到达32k后 只能改变group
                                    {
                                        _TRFDongleInfo.Protocol.Group = 4;
                                        _TRFDongleInfo.Protocol.ClockDiv = 512;
                                        _TRFDongleInfo.Protocol.CsiWidth = 1024;
                                    }
                                    else
                                    {
                                        _TRFDongleInfo.Protocol.ClockDiv /= 2;
                                        _TRFDongleInfo.Protocol.CsiWidth *= 2;
                                    }
                                }
                            }
                            else
                            {
                                // With several groups, Group doubles only when ClockDiv/4 is 1 or
                                // CsiWidth is 16384; otherwise ClockDiv halves and CsiWidth
                                // doubles. A Group above 64 (128, reached by doubling 64) ends the
                                // search with the values of that last pass and RbwCoff still below
                                // 1.
                                if (_TRFDongleInfo.Protocol.Group > 64)
                                {
                                    break;
                                }
                                if ((_TRFDongleInfo.Protocol.ClockDiv / 4) == 1 || _TRFDongleInfo.Protocol.CsiWidth == 16 * 1024)
                                {
                                    _TRFDongleInfo.Protocol.Group *= 2;
                                }
                                else
                                {
                                    _TRFDongleInfo.Protocol.ClockDiv /= 2;
                                    _TRFDongleInfo.Protocol.CsiWidth *= 2;
                                }
                            }
                        }
                    } while (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1);

                    // For spans up to 200e6, the loop's MinRbw is replaced by a fixed 25, the same
                    // floor applied to the automatic RBW at the start.
                    if(_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq <= 200e6)
                    {
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = 25;
                    }
                    
                    //防止用户修改group 进行判断
                    _TRFDongleInfo.SADongleParameter.CombinePoint = _TRFDongleInfo.Protocol.Group;
                    // CombinePoint has just been set to the final Group. firLength follows
                    // ClockDiv/4: below 32 it is 32, from 32 to 128 it is four times ClockDiv/4
                    // (ClockDiv 256 gives 64 and then 256), and above 128 it is twice ClockDiv/4.
                    // With RawFir off it is 0.
                    if (_TRFDongleInfo.SADongleParameter.RawFir.FirEnable)
                    {
                        if ((Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4) < 32)
                        {
                            _TRFDongleInfo.SADongleParameter.RawFir.firLength = 32;
                        }
                        else if ((Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4) > 128)
                        {
                            _TRFDongleInfo.SADongleParameter.RawFir.firLength = Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4 * 2;
                        }
                        else
                        {
                            _TRFDongleInfo.SADongleParameter.RawFir.firLength = Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4 * 4;
                        }
                    }
                    else
                    {
                        _TRFDongleInfo.SADongleParameter.RawFir.firLength = 0;
                    }
                    // CsiWidth is rescaled to CsiWidth × (ClockDiv/4) + firLength / CsiHeight.
                    // This happens after the loop, once FFTCaculationPoints is already fixed, so
                    // the point count keeps the width from before the rescaling. With CsiWidth 256
                    // and ClockDiv 256, the first term alone is 16384.
                    _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16(Convert.ToInt32(_TRFDongleInfo.Protocol.CsiWidth) * (Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4) + _TRFDongleInfo.SADongleParameter.RawFir.firLength / _TRFDongleInfo.Protocol.CsiHeight);

                    if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
                    {

                        // Same rule as in the other paths: the default coefficient follows the
                        // automatic RBW only.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault = _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff;
                    }

                    if (_TRFDongleInfo.Protocol.Group == 1)
                    {
                        _TRFDongleInfo.SADongleParameter.CombinePoint = 1;
                    }
                    else
                    {
                        // With several groups, FFTCaculationPoints is reduced to the per-group
                        // count, CsiWidth × CsiHeight from the final pass. That is the value used
                        // by the timing below and by AmplOffset.
                        _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints /_TRFDongleInfo.SADongleParameter.CombinePoint;

                    }

                    if (!_TRFDongleInfo.SADongleParameter.tempFlag)  //address 0x93E  time_base 最大运算次数 可变
                    {
                        // getVtime receives the per-group points × (ClockDiv/4) × CombinePoint.
                        // MainInterval is 0.005 per 1024 of those points and is halved when Group
                        // is above 1. For one group of 1024 points with ClockDiv 512: 1024 × 128 /
                        // 1024 × 0.005 = 0.64.
                        _TRFDongleInfo.Protocol.SyncInterval = getVtime(0, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints * (Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4 * _TRFDongleInfo.SADongleParameter.CombinePoint));
                        _TRFDongleInfo.Protocol.MainInterval = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints * (Convert.ToInt32(_TRFDongleInfo.Protocol.ClockDiv) / 4 * _TRFDongleInfo.SADongleParameter.CombinePoint) / 1024) * 0.005; //time base相当于SG的采样点个数
                        if (_TRFDongleInfo.Protocol.Group > 1)
                        {
                            _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.Protocol.MainInterval / 2;
                        }
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;

                    }
                    else
                    {
                        _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                    }
                }
                // Runs after whichever band path above has set the positions, clock and RBW
                // limits. The table path's early return for spans above 70e9 skips this call.
                getSpanRange(_TRFDongleInfo);
            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 1) //two sweep
            {
                // Two-sweep mode splits the span into FrameNumber equal steps and fits one FFT
                // window to each step. Attachment points and Fir are forced off, so the point
                // counts below are simply CsiWidth × CsiHeight.
                _TRFDongleInfo.SADongleParameter.AttachmentPoints = 0;
                _TRFDongleInfo.SADongleParameter.Fir.FirEnable = false;

                // The FirIndex presets match mode 0, but RbwCoffMin is 1 for every index and
                // LevelGapB is left unchanged.
                if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 1)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.7e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;

                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 3)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 0.82e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 2)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.8e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                }

                // spanGap removes 21 points from each side of the frame window, and divider sets
                // the window's half-width as N/divider. The ladder below always pairs CsiWidth and
                // divider so that CsiWidth/divider is 16, which makes the starting half-width 16 ×
                // CsiHeight points.
                Int32 spanGap = 21; //新增参数
                int divider = 8; //分母
                // FrameNumber = ceil(span / SpanThreshold), and LargeStep = span / FrameNumber.
                // With a threshold of 1e9, a 2.5e9 span gives 3 frames of about 833.3e6 each.
                _TRFDongleInfo.SADongleParameter.SweepTwoToOne.FrameNumber = Convert.ToUInt16(Math.Ceiling(Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq) / Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SweepTwoToOne.SpanThreshold)));
                _TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / _TRFDongleInfo.SADongleParameter.SweepTwoToOne.FrameNumber;

                // LargeStep selects CsiWidth and divider. Each halving of the step doubles both,
                // from 128/8 at 4e9 and above to 16384/1024 below 62.5e6. The 833.3e6 example
                // lands in the 500e6 band, with CsiWidth 1024 and divider 64.
                if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 4e9)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 128;
                    divider = 8;
                }
                else if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 2e9)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 256;
                    divider = 16;
                }
                else if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 1e9)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 512;
                    divider = 32;
                }
                else if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 500e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 1024;
                    divider = 64;
                }
                else if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 250e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 2048;
                    divider = 128;
                }
                else if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 125e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 4096;
                    divider = 256;
                }
                else if (_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep >= 62.5e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 8192;
                    divider = 512;
                }
                else
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 16384;
                    divider = 1024;
                }

                // Recompute the window and clock, then double CsiWidth while RbwCoff < 1, stopping
                // at 16384 even if RbwCoff is still below 1. divider is not updated, so doubling
                // CsiWidth doubles N and roughly doubles Points. The clock therefore stays near
                // LargeStep × divider / 2 / 1000, while the size argument CsiWidth/128 grows.
                do
                {
                    //重新计算相关参数 change
                    _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight;
                    // The window is centred at 3N/8 with half-width N/divider minus spanGap, so
                    // Points = 2N/divider − 42. If N were 4096 with divider 64, start would be
                    // 1536 − 64 + 21 = 1493, end 1579, and Points 86.
                    _TRFDongleInfo.SADongleParameter.SweepTwoToOne.StartPosition = 3 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 8 - _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / divider + spanGap;
                    int endPos = 3 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 8 + _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / divider - spanGap;
                    _TRFDongleInfo.SADongleParameter.SweepTwoToOne.Points = endPos - _TRFDongleInfo.SADongleParameter.SweepTwoToOne.StartPosition;
                    // tempRate makes Points cover exactly one LargeStep: LargeStep × N / Points.
                    // In the example, 833,333,333 × 4096 / 86 ≈ 3.97e10, which is stored divided
                    // by 1000 as ClockFreq ≈ 3.97e7.
                    double tempRate = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SweepTwoToOne.LargeStep) * Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SweepTwoToOne.Points);
                    _TRFDongleInfo.Protocol.ClockFreq = tempRate / 1000;
                    // MaxRbw is 20% of span/1000 for the whole span, not for one frame, capped at
                    // 1e6.
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = Math.Min(_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.2, 1e6);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = getRbwValue(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.Protocol.CsiWidth / 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);
                    if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1)
                    {
                        if (_TRFDongleInfo.Protocol.CsiWidth >= 16384)
                        {
                            break;
                        }
                        _TRFDongleInfo.Protocol.CsiWidth *= 2;
                    }

                } while (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1);

                if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault = _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff;
                }
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    // MainInterval is 0.02 per 1024 FFT points. getVtime receives 1 as its first
                    // argument here, where modes 0 and 5 pass 0.
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 1024 * 0.02;

                    //address 0x3D3 
                    _TRFDongleInfo.Protocol.SyncInterval = getVtime(1, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;

                }

                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                // The display joins FrameNumber frames of Points each, indexed from 0, so 3 frames
                // of 86 points end at index 257.
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = _TRFDongleInfo.SADongleParameter.SweepTwoToOne.FrameNumber * _TRFDongleInfo.SADongleParameter.SweepTwoToOne.Points - 1;
                // SmallStep is one eighth of the sample rate in span units (ClockFreq × 1000 / 8),
                // rounded by Convert.ToUInt64; the example gives about 4.96e9.
                _TRFDongleInfo.SADongleParameter.SweepTwoToOne.SmallStep = Convert.ToUInt64(_TRFDongleInfo.Protocol.ClockFreq * 1000 / 8);
                getSpanRange(_TRFDongleInfo);
            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 2 || _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 3)
            {
                // Modes 2 and 3 share the FIR presets below but then split. Mode 2 builds a
                // geometric step from the span, while mode 3 uses fixed values. Both leave the
                // Figure positions as they were.
                _TRFDongleInfo.SADongleParameter.AttachmentPoints = 0;
                _TRFDongleInfo.SADongleParameter.Fir.FirEnable = false;
                if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 1)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.7e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;

                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 3)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 0.82e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 2)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.8e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                }

                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 2)
                {
                    // The band edges are centre ± span/2 in unsigned arithmetic, so the span must
                    // not exceed twice the centre.
                    UInt64 StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq - _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 2;
                    UInt64 EndFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq + _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 2;
                    // R = 1 / (1 − 30/E), where E is EndFreq / 1000000000 in integer division, so
                    // the end frequency is first cut to a whole multiple of 1e9. For an end of
                    // 40.5e9, E is 40 and R = 1/(1 − 0.75) = 4. R is above 1 only when E exceeds
                    // 30.
                    _TRFDongleInfo.SADongleParameter.LogSweep.R = 1 / (1 - 30 / Convert.ToDouble(EndFreq / 1000000000));
                    // ratioSteps is log base R of EndFreq/StartFreq, and wholeSteps is its floor
                    // k. EndStep = StartFreq × (R^k − R^(k−1)). With start 20e9, end 40.5e9 and R = 4:
                    // log4(2.025) ≈ 0.51, so k = 0 and EndStep = 20e9 × (1 − 0.25) = 15e9.
                    double freqRatio = Convert.ToDouble(EndFreq) / Convert.ToDouble(StartFreq);
                    double ratioSteps = Math.Log10(freqRatio) / Math.Log10(_TRFDongleInfo.SADongleParameter.LogSweep.R);
                    double wholeSteps = Math.Floor(ratioSteps);
                    _TRFDongleInfo.SADongleParameter.LogSweep.EndStep = StartFreq * (Math.Pow(_TRFDongleInfo.SADongleParameter.LogSweep.R, wholeSteps) - Math.Pow(_TRFDongleInfo.SADongleParameter.LogSweep.R, wholeSteps - 1));


                    Int32 spanGap = 21; //新增参数
                    int divider = 8; //分母
                    // LargeStep divides EndStep into ceil(EndStep / SpanThreshold) equal parts and
                    // rounds to an integer, using the same SpanThreshold as mode 1. A 1e9
                    // threshold turns 15e9 into 15 parts of 1e9, which selects CsiWidth 512 and
                    // divider 32 below.
                    _TRFDongleInfo.SADongleParameter.LogSweep.LargeStep = Convert.ToUInt64(_TRFDongleInfo.SADongleParameter.LogSweep.EndStep / Convert.ToUInt16(Math.Ceiling(_TRFDongleInfo.SADongleParameter.LogSweep.EndStep / Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SweepTwoToOne.SpanThreshold))));
                    if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 4e9)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 128;
                        divider = 8;
                    }
                    else if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 2e9)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 256;
                        divider = 16;
                    }
                    else if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 1e9)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 512;
                        divider = 32;
                    }
                    else if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 500e6)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 1024;
                        divider = 64;
                    }
                    else if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 250e6)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 2048;
                        divider = 128;
                    }
                    else if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 125e6)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 4096;
                        divider = 256;
                    }
                    else if (_TRFDongleInfo.SADongleParameter.LogSweep.LargeStep >= 62.5e6)
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 8192;
                        divider = 512;
                    }
                    else
                    {
                        _TRFDongleInfo.Protocol.CsiWidth = 16384;
                        divider = 1024;
                    }

                    // Same doubling search as in mode 1, with the window written to the LogSweep
                    // fields instead.
                    do
                    {
                        //重新计算相关参数
                        _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight;
                        _TRFDongleInfo.SADongleParameter.LogSweep.StartPosition = 3 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 8 - _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / divider + spanGap;
                        int endPos = 3 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 8 + _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / divider - spanGap;
                        _TRFDongleInfo.SADongleParameter.LogSweep.Points = endPos - _TRFDongleInfo.SADongleParameter.LogSweep.StartPosition;
                        double tempRate = _TRFDongleInfo.SADongleParameter.LogSweep.LargeStep * Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / Convert.ToDouble(_TRFDongleInfo.SADongleParameter.LogSweep.Points);
                        _TRFDongleInfo.Protocol.ClockFreq = tempRate / 1000;
                        // MaxRbw is based on EndStep rather than the span: 15e9/1000 × 0.2 = 3e6,
                        // which the cap reduces to 1e6.
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = Math.Min(_TRFDongleInfo.SADongleParameter.LogSweep.EndStep / 1000 * 0.2, 1e6);
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = getRbwValue(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin);
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.Protocol.CsiWidth / 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);
                        if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1)
                        {
                            if (_TRFDongleInfo.Protocol.CsiWidth >= 16384)
                            {
                                break;
                            }
                            _TRFDongleInfo.Protocol.CsiWidth *= 2;
                        }

                    } while (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1);

                    if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
                    {
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault = _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff;
                    }
                    if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                    {


                        // MainInterval here is 0.1 per 1024 points, five times the mode 1 rate.
                        // The SmallStep below is one eighth of the sample rate, as in mode 1.
                        _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 1024 * 0.1;
                        _TRFDongleInfo.Protocol.SyncInterval = getVtime(1, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.SADongleParameter.FFTCaculationPoints);
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;
                    }
                    else
                    {
                        _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;

                    }
                    _TRFDongleInfo.SADongleParameter.LogSweep.SmallStep = Convert.ToUInt64(_TRFDongleInfo.Protocol.ClockFreq * 1000 / 8);
                }
                else
                {
                    // Mode 3 uses a fixed CsiWidth 8192 and RbwCoff 8. R is the hundredth root of
                    // StopFreq/StartFreq, i.e. 100 equal ratio steps; a ratio of 100 gives R =
                    // 10^0.02 ≈ 1.047. This path reads StartFreq and StopFreq instead of centre
                    // and span.
                    _TRFDongleInfo.Protocol.CsiWidth = 8192;
                    _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight;

                    _TRFDongleInfo.SADongleParameter.LogSweep.R = Math.Pow(10, Math.Log10(Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.StopFreq) / Convert.ToDouble(_TRFDongleInfo.SADongleParameter.SABaseParameter.StartFreq)) / 100);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = 8;

                    if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                    {
                        // Without tempFlag the timing is fixed: SyncInterval 0.001 and
                        // MainInterval 0.2.
                        _TRFDongleInfo.Protocol.SyncInterval = 0.001;
                        _TRFDongleInfo.Protocol.MainInterval = 0.2;
                        _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;
                    }
                    else
                    {
                        _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                    }
                }

            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 4)
            {
                // Hopping mode sizes one capture from the whole span and repeats it at each
                // frequency in Hopping.hopping.
                _TRFDongleInfo.SADongleParameter.AttachmentPoints = 0;
                _TRFDongleInfo.SADongleParameter.Fir.FirEnable = false;
                if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 1)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.7e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;

                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 3)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 0.82e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                }
                else if (_TRFDongleInfo.SADongleParameter.FftFir.FirIndex == 2)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k = 1.8e-3;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin = 1;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMax = 1000;
                }

                Int32 spanGap = 21; //新增参数
                int divider = 8; //分母
                // The span drives the same CsiWidth/divider ladder that LargeStep drives in modes
                // 1 and 2, so CsiWidth/divider is 16 here too.
                double span = _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq;
                if (span >= 4e9)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 128;
                    divider = 8;
                }
                else if (span >= 2e9)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 256;
                    divider = 16;
                }
                else if (span >= 1e9)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 512;
                    divider = 32;
                }
                else if (span >= 500e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 1024;
                    divider = 64;
                }
                else if (span >= 250e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 2048;
                    divider = 128;
                }
                else if (span >= 125e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 4096;
                    divider = 256;
                }
                else if (span >= 62.5e6)
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 8192;
                    divider = 512;
                }
                else
                {
                    _TRFDongleInfo.Protocol.CsiWidth = 16384;
                    divider = 1024;
                }

                do
                {
                    //重新计算相关参数
                    _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight;
                    _TRFDongleInfo.SADongleParameter.Hopping.StartPosition = 3 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 8 - _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / divider + spanGap;
                    int endPos = 3 * _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 8 + _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / divider - spanGap;
                    _TRFDongleInfo.SADongleParameter.Hopping.Points = endPos - _TRFDongleInfo.SADongleParameter.Hopping.StartPosition;
                    // Same doubling search as mode 1, but Points must cover the whole span:
                    // tempRate = span × N / Points.
                    double tempRate = span * Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / Convert.ToDouble(_TRFDongleInfo.SADongleParameter.Hopping.Points);
                    _TRFDongleInfo.Protocol.ClockFreq = tempRate / 1000;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = Math.Min(_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000 * 0.2, 1e6);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = getRbwValue(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffMin);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.Protocol.CsiWidth / 128, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);
                    if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1)
                    {
                        if (_TRFDongleInfo.Protocol.CsiWidth >= 16384)
                        {
                            break;
                        }
                        _TRFDongleInfo.Protocol.CsiWidth *= 2;
                    }

                } while (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff < 1);

                if (!_TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault = _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff;
                }
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {

                    // MainInterval is 0.02 per 1024 points, as in mode 1. SyncInterval is fixed at
                    // 0.001 instead of coming from getVtime.
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 1024 * 0.02;
                    _TRFDongleInfo.Protocol.SyncInterval = 0.001;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                }
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                // The display is Count blocks of Points each, zero-based; a Count of 0 gives −1.
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = _TRFDongleInfo.SADongleParameter.Hopping.hopping.Count * _TRFDongleInfo.SADongleParameter.Hopping.Points - 1;
                // tempShift is one eighth of the sample rate (ClockFreq × 1e3 / 8, rounded), and
                // Hopping.span is twice it. sweepHopping is rebuilt from empty with two entries
                // per hop in hop order: the hop minus the shift, then the hop plus the shift. A
                // ClockFreq of 4e5 gives a shift of 5e7, so a 2.4e9 hop yields 2.35e9 and 2.45e9.
                UInt64 tempShift = Convert.ToUInt64(_TRFDongleInfo.Protocol.ClockFreq * 1e3 / 8);
                _TRFDongleInfo.SADongleParameter.Hopping.span = tempShift * 2;
                _TRFDongleInfo.SADongleParameter.Hopping.sweepHopping.Clear();
                for (int i = 0; i < _TRFDongleInfo.SADongleParameter.Hopping.hopping.Count; ++i)
                {
                    _TRFDongleInfo.SADongleParameter.Hopping.sweepHopping.Add(_TRFDongleInfo.SADongleParameter.Hopping.hopping[i] - tempShift);
                    _TRFDongleInfo.SADongleParameter.Hopping.sweepHopping.Add(_TRFDongleInfo.SADongleParameter.Hopping.hopping[i] + tempShift);
                }



            }
            else if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 5) //frequency time mode 第五项
            {
                //读入的FFT从SPAN中取出来的INDEX
                double spanRatio = 1.0285714285714285; //1.8 / 1.75
                // Frequency-time mode. fftPointsIndex 0, 1 and 2 each choose a spanRatio and
                // rbwP1K pair; any other index keeps 1.0285714 and 0.01. Only 1/spanRatio of the
                // half-spectrum bins are displayed, and the shown span is the clock divided by 2 ×
                // spanRatio.
                double rbwP1K = 0.0100;
                if (_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex == 0)
                {
                    spanRatio = 0.5 * 2.6181818181818182;//1.3090909090909091 
                    rbwP1K = 0.0045;
                }
                else if (_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex == 1)
                {
                    spanRatio = 0.5 * 2.4;//1.2
                    rbwP1K = 0.0058;
                }
                else if (_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex == 2)
                {
                    spanRatio = 0.5 * 2.2153846153846155;//1.1076923076923078
                    rbwP1K = 0.0075;
                }

                // CsiWidth spreads FFTNumber[index] × divider points over CsiHeight rows, while
                // FFTCaculationPoints stays one FFT long. Here divider is the FreqTime field.
                _TRFDongleInfo.Protocol.CsiWidth = Convert.ToUInt16(Convert.ToInt32(FFTNumber[_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex]) * _TRFDongleInfo.SADongleParameter.FreqTime.divider / _TRFDongleInfo.Protocol.CsiHeight);
                _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = Convert.ToInt32(FFTNumber[_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex]);
                // displayPoints is half the FFT divided by spanRatio, rounded half up by the +0.5
                // and Floor. If the FFT were 4096 with index 1 (ratio 1.2), 2048/1.2 = 1706.7
                // would become 1707. startPos centres that run inside the FFT at (4096 − 1707)/2 =
                // 1194 in integer division, and endPos is 2901.
                _TRFDongleInfo.SADongleParameter.FreqTime.displayPoints = Convert.ToInt32(Math.Floor(Convert.ToDouble(Convert.ToInt32(FFTNumber[_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex]) / 2) / spanRatio + 0.5));
                //SPAN  
                _TRFDongleInfo.Protocol.ClockFreq = 2 * (_TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 1000) * 72 / 70;
                // ClockFreq, set just above, is 2 × span/1000 × 72/70. tempSpan = ClockFreq / (2 ×
                // spanRatio), which realSpan stores as an integer. A 10e6 span gives a clock of
                // about 20571, and with ratio 1.2 tempSpan is about 8571.
                double tempSpan = _TRFDongleInfo.Protocol.ClockFreq / (spanRatio * 2);
                _TRFDongleInfo.SADongleParameter.FreqTime.realSpan = Convert.ToInt32(tempSpan);
                // timeStep is the FFT length over the clock, halved. totalTime covers 2 × divider
                // − 2 such steps. With 4096 points and a clock of 20571, timeStep ≈ 0.0996, and a
                // divider of 4 gives 6 steps, about 0.597.
                _TRFDongleInfo.SADongleParameter.FreqTime.timeStep = Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / _TRFDongleInfo.Protocol.ClockFreq / 2;
                _TRFDongleInfo.SADongleParameter.FreqTime.totalTime = _TRFDongleInfo.SADongleParameter.FreqTime.timeStep * (2 * _TRFDongleInfo.SADongleParameter.FreqTime.divider - 1 - 1);
                //start and end index
                _TRFDongleInfo.SADongleParameter.FreqTime.startPos = (Convert.ToInt32(FFTNumber[_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex]) - _TRFDongleInfo.SADongleParameter.FreqTime.displayPoints) / 2;
                _TRFDongleInfo.SADongleParameter.FreqTime.endPos = _TRFDongleInfo.SADongleParameter.FreqTime.startPos + _TRFDongleInfo.SADongleParameter.FreqTime.displayPoints;
                _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
                _TRFDongleInfo.SADongleParameter.Figure.EndPosition = _TRFDongleInfo.SADongleParameter.FreqTime.displayPoints;
                //RBW
                _TRFDongleInfo.Protocol.StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq;
                // tempIndex is half the FFT over 1024 (2 for 4096 points). tempRbwMid is the shown
                // span times rbwP1K, and tempRbwLeftRight is the clock times RbwP1k over
                // tempIndex. tempCoff is the square of their ratio, so the limits reduce to MaxRbw
                // = √17 × tempRbwLeftRight ≈ 4.12 × it and MinRbw = √0.4 × tempRbwLeftRight ≈ 0.63
                // × it.
                double tempIndex = Convert.ToDouble(Convert.ToInt32(FFTNumber[_TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex]) / 2) / 1024;
                double tempRbwMid = tempSpan * rbwP1K;
                double tempRbwLeftRight = _TRFDongleInfo.Protocol.ClockFreq * _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k / tempIndex;
                double tempCoff = tempRbwMid / tempRbwLeftRight * (tempRbwMid / tempRbwLeftRight);
                // phasePoints = floor(displayPoints × rbwP1K / tempIndex). For example, 1707 ×
                // 0.0058 / 2 = 4.95 gives 4.
                _TRFDongleInfo.SADongleParameter.FreqTime.phasePoints = Convert.ToInt32(Math.Floor(_TRFDongleInfo.SADongleParameter.FreqTime.displayPoints * rbwP1K / tempIndex));
                _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw = tempRbwMid / Math.Sqrt(tempCoff / 17);
                _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw = tempRbwMid / Math.Sqrt(tempCoff / 0.4);
                //判断改变RBW
                if (_TRFDongleInfo.SADongleParameter.FreqTime.setFftNumber)
                {
                    // setFftNumber is a one-shot request. It is cleared here, and RbwValue becomes
                    // tempRbwMid rounded by Convert.ToInt32; the clamping below then applies to it
                    // like any other value.
                    _TRFDongleInfo.SADongleParameter.FreqTime.setFftNumber = false;
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = Convert.ToInt32(tempRbwMid);

                }
                // Clamping rounds inward, to floor(MaxRbw) from above and to ceil(MinRbw) from
                // below, so a clamped RbwValue is always a whole number.
                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue > _TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = Math.Floor(_TRFDongleInfo.SADongleParameter.SABaseParameter.MaxRbw);

                }
                if (_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue < _TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw)
                {
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue = Math.Ceiling(_TRFDongleInfo.SADongleParameter.SABaseParameter.MinRbw);
                }
                // RbwCoff is computed from the clamped RbwValue, with tempIndex as its size
                // argument. This mode never updates RbwCoffDefault, and the final AmplOffset step
                // compares RbwCoff against sweepRbwCoffDefault instead.
                _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff = getRbwCoff(_TRFDongleInfo.SADongleParameter.SABaseParameter.RbwP1k, _TRFDongleInfo.Protocol.ClockFreq, tempIndex, _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwValue);
                //ddc counter max
                //Time base相当于SG的采样点个数
                if (!_TRFDongleInfo.SADongleParameter.tempFlag)
                {
                    // SyncInterval comes from getVtime over CsiWidth × CsiHeight.
                    _TRFDongleInfo.Protocol.SyncInterval = getVtime(0, _TRFDongleInfo.Protocol.ClockFreq, _TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight);
                    // MainInterval is 0.015 per 1024 points of CsiWidth × CsiHeight, but never
                    // below 0.04.
                    _TRFDongleInfo.Protocol.MainInterval = Math.Max(Convert.ToDouble(_TRFDongleInfo.Protocol.CsiWidth * _TRFDongleInfo.Protocol.CsiHeight / 1024) * 0.015, 0.04);
                    _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = _TRFDongleInfo.Protocol.MainInterval;
                }
                else
                {
                    _TRFDongleInfo.Protocol.MainInterval = _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime;
                }
            }
            // The level base is 90 plus 20·log10 of the point count. In mode 5 the count is
            // referenced to 64 points and an extra 20·log10(1/16) ≈ −24.08 is added; the other
            // modes reference it to 1024 points. cwPowerOffest is added in both cases. For 4096
            // points outside mode 5, the base is 90 + 12.04 = 102.04 before the later terms.
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 5)
            {
                _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset = 90 + 20 * Math.Log(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints / 64, 10) + 20 * Math.Log(1.0 / 16, 10) + cwPowerOffest;

            }
            else
            {
                _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset = 90 + 20 * Math.Log(Convert.ToDouble(_TRFDongleInfo.SADongleParameter.FFTCaculationPoints) / 1024, 10) + cwPowerOffest;
            }
            // klbSA and klb are subtracted, so their negative values raise the offset: DC mode
            // adds 3 dB, and the sub-8 MHz DC path adds another 4 dB.
            _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset = _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset - klbSA - klb;
            //新老参数AmplOffset有关 bn510新增
            _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset += _TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 0 ? getAmplFromSpanBand(_TRFDongleInfo.SADongleParameter.SABaseParameter.LowLowBand, _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq, _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq) : 0;
            // The getAmplFromSpanBand term just above is added in mode 0 only, and the attenuation
            // is then subtracted dB for dB. Next, 10·log10(RbwCoff / reference) is subtracted,
            // where the reference is RbwCoffDefault in mode 0 and sweepRbwCoffDefault otherwise.
            // An automatic RBW in mode 0 makes that term 0, and a coefficient twice the reference
            // lowers the offset by 3.01 dB.
            _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset = _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset - _TRFDongleInfo.SADongleParameter.SABaseParameter.Attn;
            //与RBW有关
            _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset = _TRFDongleInfo.SADongleParameter.SABaseParameter.AmplOffset - 10 * Math.Log(
                _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoff / (_TRFDongleInfo.SADongleParameter.SABaseParameter.mode == 0 ? _TRFDongleInfo.SADongleParameter.SABaseParameter.RbwCoffDefault : sweepRbwCoffDefault)
            , 10);
            // Aux packs getAux1Value(Aux1Index) plus Aux2Index × 256 into 16 bits;
            // Convert.ToUInt16 throws OverflowException for a sum outside 0 to 65535. ClockIndex
            // is copied from the signal-generator section and must fit in a byte.
            _TRFDongleInfo.Protocol.Aux = Convert.ToUInt16(getAux1Value(_TRFDongleInfo.SGDongleParameter.SGBaseParameter.Aux1Index) + 256 * _TRFDongleInfo.SGDongleParameter.SGBaseParameter.Aux2Index);
            _TRFDongleInfo.Protocol.ClockIndex = Convert.ToByte(_TRFDongleInfo.SGDongleParameter.SGBaseParameter.clockIndex);
            // Pulse triggering ORs bit 25 into WorkingMode after all other changes, so the
            // low-byte masking done at the start of the call never clears it.
            if (_TRFDongleInfo.SADongleParameter.SABaseParameter.PulseTrigger)
            {
                _TRFDongleInfo.Protocol.WorkingMode |= 0X2000000;
            }
        }
    }
}
