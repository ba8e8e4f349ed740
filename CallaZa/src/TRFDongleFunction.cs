/*
 * Keeps an amplitude calibration table (calData) indexed by attenuation band and by position in a
 * frequency grid (calFreqRef); both are static fields shared by every method here. setCalFreqRef
 * must fill the grid before the table is loaded or read, because readToCalibrationData accepts
 * only lines whose field count matches the grid length, and getCalData searches the grid in order.
 * The private getCalData picks a row from the attenuation and interpolates linearly between grid
 * points. The public overload chooses which frequency to look up from the active sweep mode.
 * SetDefaultValue writes the startup settings into a TRFDongleInfo, derives its start, stop,
 * scan-point and demodulation values, and then runs filter and scope setup.
 */
using System;
using System.Numerics;
using System.Management;

namespace CallaZa
{
    public partial class TRFDongleFunction
    {
        /// <summary>
        /// Loads comma-separated calibration values so that line N of the file fills row N-1 of
        /// calData, with one column per calFreqRef entry, and returns whether the whole file was
        /// read.
        /// </summary>
        public static bool readToCalibrationData(string filePath)
        {
            // Any exception, such as a missing file, an unparsable number or more lines than
            // calData has rows, ends loading and returns false, and rows already parsed keep their
            // values; the file is closed either way.
            System.IO.StreamReader reader = null;
            try
            {
                int row = 0;
                reader = new System.IO.StreamReader(filePath);
                do
                {
                    string str = reader.ReadLine();
                    string[] strArr = str.Split(',');
                    // A line with a different field count is skipped, but row is still advanced
                    // below, so later lines keep their file position as their row index.
                    if (strArr.Length == calFreqRef.Length)
                    {
                        for (int i = 0; i < strArr.Length; i++)
                        {
                            calData[row, i] = System.Convert.ToDouble(strArr[i]);
                        }
                    }
                    row++;
                }
                while (!reader.EndOfStream);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return true;
        }

        /// <summary>
        /// Zeroes every cell of calData, for example before a new file is loaded or when no
        /// calibration should apply.
        /// </summary>
        public static void resetCalibrationData()
        {
            // GetUpperBound returns the last index of each dimension, so the loops cover the whole
            // table whatever its size.
            for (int i = 0; i <= calData.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= calData.GetUpperBound(1); j++)
                {
                    calData[i, j] = 0;
                }
            }
        }

        /// <summary>
        /// Fills calFreqRef with 78 ascending grid points, so the array needs at least that many
        /// entries.
        /// </summary>
        public static void setCalFreqRef()
        {
            int index = 0;
            // Steps 0, 5e9, up to 30e9, giving 7 entries, with the first one replaced by 1e9
            // instead of 0.
            for (ulong i = 0; i < 35000000000; i += 5000000000)
            {
                if (i == 0)
                    calFreqRef[index++] = 1000000000;
                else
                    calFreqRef[index++] = i;
            }
            // The grid is ascending only when lowlowbandThres lies between the 30e9 and 40e9
            // entries, and getCalData's search depends on that order.
            calFreqRef[index++] = lowlowbandThres;
            calFreqRef[index++] = 40000000000;
            // Adds 50e9, 75e9, up to and including 200e9, which is 7 entries.
            for (ulong i = 50000000000; i <= 200000000000; i += 25000000000)
            {
                calFreqRef[index++] = i;
            }
            // The loop adds before storing, so 200e9 is not written twice; it adds 300e9 up to
            // 6400e9, which is 62 entries.
            ulong freq = 200000000000;
            do
            {
                freq += 100000000000;
                calFreqRef[index++] = freq;
            } while (freq < 6400000000000);
        }

        /// <summary>
        /// Returns the correction for freq from the calData row chosen by ampl, interpolating
        /// between the two grid points that bracket freq.
        /// </summary>
        private static double getCalData(ulong freq, double ampl)
        {
            int row = 0;
            // Bands: 0 and above use row 0, [-10,0) row 1, [-20,-10) row 2, [-30,-20) row 3, and
            // anything lower row 4, so calData needs at least 5 rows.
            if (ampl >= 0)
                row = 0;
            else if (ampl >= -10)
                row = 1;
            else if (ampl >= -20)
                row = 2;
            else if (ampl >= -30)
                row = 3;
            else
                row = 4;
            int col = 0;
            // Finds the first grid point above freq; an exact match returns its stored value at
            // once without interpolation.
            for (int i = 0; i < calFreqRef.Length; i++)
            {
                if (freq < calFreqRef[i])
                {
                    col = i;
                    break;
                }
                else if (freq == calFreqRef[i])
                {
                    return (calData[row, i]);
                }
            }
            // col stays 0 both when freq is below the first grid point and when it is above every
            // grid point, because the loop then ends without a break; both cases return column 0.
            if (col == 0)
                return (calData[row, col]);
            else
            {
                // Linear interpolation, for example freq 7.5e9 with col 2 (10e9) and col-1 (5e9):
                // (c2 - c1) * 2.5e9 / 5e9 + c1 gives the midpoint. The unsigned subtractions stay
                // non-negative because freq exceeds calFreqRef[col-1] on an ascending grid.
                return (calData[row, col] - calData[row, col - 1]) * System.Convert.ToDouble(freq - calFreqRef[col - 1]) / System.Convert.ToDouble(calFreqRef[col] - calFreqRef[col - 1]) + calData[row, col - 1];
            }
        }

        /// <summary>
        /// Looks up the correction for the dongle's starting attenuation at the frequency of the
        /// current package.
        /// </summary>
        public static double getCalData(TRFDongleInfo _TRFDongle, ulong[] HoppingFreq, int packageIndex)
        {
            // In two-to-one or log sweep mode each package has its own hopping frequency, so that
            // frequency is looked up; otherwise the protocol start frequency is used.
            if (_TRFDongle.SADongleParameter.SweepTwoToOne.UseSweepTwoToOne || _TRFDongle.SADongleParameter.LogSweep.UseLogSweep)
            {
                return getCalData(HoppingFreq[packageIndex], _TRFDongle.Protocol.StartAttnValue);
            }
            else
                return getCalData(_TRFDongle.Protocol.StartFreq, _TRFDongle.Protocol.StartAttnValue);
        }

        /// <summary>
        /// Writes the startup settings into the dongle record; ref makes the assignments reach the
        /// caller's variable even if TRFDongleInfo is a value type.
        /// </summary>
        public static void SetDefaultValue(ref TRFDongleInfo _TRFDongleInfo, string SerialNumberAck, string ComPort)
        {
            _TRFDongleInfo.SerialNumber = SerialNumberAck;
            _TRFDongleInfo.ComPort = ComPort;
            _TRFDongleInfo.SADongleParameter.CicDelayCount = 8;
            _TRFDongleInfo.SADongleParameter.CicLoopCount = 0;
            _TRFDongleInfo.SADongleParameter.DualChannel = false;
            _TRFDongleInfo.SADongleParameter.FFTCaculationPoints = 1024;
            _TRFDongleInfo.SADongleParameter.CombinePoint = 1;
            _TRFDongleInfo.SADongleParameter.DC = 2057;
            _TRFDongleInfo.SADongleParameter.densityCoff = 5;
            _TRFDongleInfo.SADongleParameter.Figure.Amplitude = 0;
            _TRFDongleInfo.SADongleParameter.Figure.StartPosition = 0;
            _TRFDongleInfo.SADongleParameter.Figure.EndPosition = 1024;
            _TRFDongleInfo.SADongleParameter.Figure.SeriesAmount = 1;
            _TRFDongleInfo.SADongleParameter.FftFir.FirIndex = 1;
            _TRFDongleInfo.SADongleParameter.Fir.FirEnable = false;
            _TRFDongleInfo.SADongleParameter.Fir.mode = 0;
            _TRFDongleInfo.SADongleParameter.Fir.fc = 0.1;
            _TRFDongleInfo.SADongleParameter.IqMix.IsMix = false;

            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.UseSweepTwoToOne = false;
            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.StartPosition = 284;
            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.Points = 200;
            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.CompareValue = 20;
            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.FrameNumber = 1;
            _TRFDongleInfo.SADongleParameter.SweepTwoToOne.SpanThreshold = 30000000000UL;//30GHz

            _TRFDongleInfo.SADongleParameter.Hopping.CompareValue = 20;

            _TRFDongleInfo.SADongleParameter.FreqTime.fftPointsIndex = 4;
            _TRFDongleInfo.SADongleParameter.FreqTime.divider = 50;
            _TRFDongleInfo.SADongleParameter.FreqTime.phaseCoff = 0.01;
            _TRFDongleInfo.SADongleParameter.FreqTime.showI = true;
            _TRFDongleInfo.SADongleParameter.FreqTime.showQ = true;
            _TRFDongleInfo.SADongleParameter.FreqTime.showIQ = true;
            _TRFDongleInfo.SADongleParameter.FreqTime.showRaw = true;
            _TRFDongleInfo.SADongleParameter.FreqTime.IQThreshold1 = 20;
            _TRFDongleInfo.SADongleParameter.FreqTime.IQThreshold2 = 6;

            _TRFDongleInfo.SADongleParameter.LogSweep.UseLogSweep = false;
            _TRFDongleInfo.SADongleParameter.LogSweep.StartPosition = 284;
            _TRFDongleInfo.SADongleParameter.LogSweep.Points = 200;
            _TRFDongleInfo.SADongleParameter.LogSweep.FrameNumber = 1;
            _TRFDongleInfo.SADongleParameter.LogSweep.PointsOfEveryFrame = 100;
            _TRFDongleInfo.SADongleParameter.LogSweep.CompareValue = 20;
            _TRFDongleInfo.SADongleParameter.LogSweep.IntervalPoints = 2;
            _TRFDongleInfo.SADongleParameter.LogSweep.CombinPoints = 1;

            _TRFDongleInfo.SADongleParameter.ZeroSpan.IsZeroSpan = false;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.ZeroSpanMode = 0;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.IsTrigger = false;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.TriggerMode = 0;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.TriggerFront = 100;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.TriggerLength = 500;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.TriggerThreshold = 0;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.TriggerTwoIndex = 0;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.UseDenoise = false;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.DelayOfDenoise = 6;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.FreqAmp = 1;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.PhaseA = 0;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.PhaseGroup = 1;
            _TRFDongleInfo.SADongleParameter.ZeroSpan.ShowQ = false;

            _TRFDongleInfo.Protocol.CsiHeight = 8;
            _TRFDongleInfo.Protocol.Group = 1;

            _TRFDongleInfo.SADongleParameter.Scope.ScopeMode = false;
            _TRFDongleInfo.SADongleParameter.Scope.ScopeBand = 0;
            _TRFDongleInfo.SADongleParameter.Scope.TimeBase = 0.0001;
            _TRFDongleInfo.SADongleParameter.Scope.Deviation = 10000000;
            _TRFDongleInfo.SADongleParameter.Scope.DacData = 600;
            _TRFDongleInfo.SADongleParameter.Scope.SGain = 0;
            _TRFDongleInfo.SADongleParameter.Scope.Scale = 1;
            _TRFDongleInfo.SADongleParameter.Scope.Sample = 1;
            _TRFDongleInfo.SADongleParameter.Scope.MaxDisplay = 4000;
            _TRFDongleInfo.SADongleParameter.Scope.MinDisplay = 0;
            _TRFDongleInfo.SADongleParameter.Scope.Group = 1;
            _TRFDongleInfo.SADongleParameter.Scope.GroupIndex = 0;
            _TRFDongleInfo.SADongleParameter.Scope.MovingAvg = true;
            _TRFDongleInfo.SADongleParameter.Scope.MovingAvgCount = 8;
            _TRFDongleInfo.SADongleParameter.Scope.MovingAvgIndex = 1;
            // The double casts avoid integer division, which would turn 199/1000 into 0; the
            // limits become 0.199 and 33e-9.
            _TRFDongleInfo.SADongleParameter.Scope.TimeBaseMax = 199 / (double)1000;
            _TRFDongleInfo.SADongleParameter.Scope.TimeBaseMin = (double)33 / 1000000000;
            _TRFDongleInfo.SADongleParameter.Scope.LowbandClockParaIndex = 0;
            _TRFDongleInfo.SADongleParameter.Scope.IsTrigger = true;
            _TRFDongleInfo.SADongleParameter.Scope.TriggerMode = 0;
            _TRFDongleInfo.SADongleParameter.Scope.TriggerStartPosition = 1;
            _TRFDongleInfo.SADongleParameter.Scope.TriggerThreshold = 2048;
            _TRFDongleInfo.SADongleParameter.Scope.UseDenoise = false;
            _TRFDongleInfo.SADongleParameter.Scope.DelayOfDenoise = 6;

            _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq = 1000000000000UL;
            _TRFDongleInfo.SADongleParameter.SABaseParameter.LowLowBandFreqThreshold = lowlowbandThres;
            _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq = 10000000000UL;
            // Must follow the CenterFreq and SpanFreq assignments: 1e12 minus 1e10/2 gives 995e9,
            // and the next line gives 1005e9.
            _TRFDongleInfo.SADongleParameter.SABaseParameter.StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq - _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 2;
            _TRFDongleInfo.SADongleParameter.SABaseParameter.StopFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq + _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 2;
            _TRFDongleInfo.SADongleParameter.SABaseParameter.SweepTime = 0.001 * 100;//0.1sec
            _TRFDongleInfo.SADongleParameter.SABaseParameter.setRbw = false;
            //Initialize SG dongle
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.PowerOn = false;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.SingleFreq = true;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StartFreq = 1000000000000UL;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StopFreq = 1100000000000UL;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StepFreq = 1000000000UL;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.SetFreqStep = true;
            // Uses integer division, so a span that is not a whole number of steps is rounded
            // down: (1100e9 - 1000e9) / 1e9 = 100, plus 1 end point gives 101.
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.FreqScanPoints = System.Convert.ToUInt32((_TRFDongleInfo.SGDongleParameter.SGBaseParameter.StopFreq - _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StartFreq) / _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StepFreq) + 1;

            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StartLevel = 0;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.StepLevel = 0.25;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.AmplScanPoints = 1;

            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.PulseNumber = 1;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.PulsePeriod = 0.1;//ms
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.PulseWidth = 0.01;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.PulseDelay = 0.01;

            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.FreqMax = 6200000000000;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.FreqMin = 800000000000;

            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.Aux1Index = 0;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.Aux2Index = 0;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.AutoLoad = true;
            _TRFDongleInfo.SGDongleParameter.SGBaseParameter.LoadCalFile = false;

            _TRFDongleInfo.Protocol.DacData2 = 0x200;

            _TRFDongleInfo.Protocol.TriggerMothed = 3;

            // DataRate and pf are not set in this method, so the clock values come from whatever
            // the record already holds; the sixth tuple item is unused.
            Tuple<double, int, int, int, int, int> demodClock = Demodulation.getDemodulationClock(_TRFDongleInfo.SADongleParameter.SADemodulation.DataRate, _TRFDongleInfo.SADongleParameter.SADemodulation.pf);
            _TRFDongleInfo.SADongleParameter.SADemodulation.Clock = demodClock.Item1;
            _TRFDongleInfo.SADongleParameter.SADemodulation.ClockDiv = demodClock.Item2;
            _TRFDongleInfo.SADongleParameter.SADemodulation.CsiWidth = demodClock.Item3;
            _TRFDongleInfo.SADongleParameter.SADemodulation.Symbol = demodClock.Item4;
            _TRFDongleInfo.SADongleParameter.SADemodulation.Decrease = demodClock.Item5;
            _TRFDongleInfo.SADongleParameter.SADemodulation.CalSpan = 992;
            _TRFDongleInfo.SADongleParameter.SADemodulation.Fir.FirEnable = true;
            _TRFDongleInfo.SADongleParameter.SADemodulation.Fir.mode = 0;
            _TRFDongleInfo.SADongleParameter.SADemodulation.FirFreq = 3000000.0;
            // Must follow the Clock assignment above; the cutoff is FirFreq as a fraction of
            // Clock, and a zero Clock would make it infinite because this is floating-point
            // division.
            _TRFDongleInfo.SADongleParameter.SADemodulation.Fir.fc = _TRFDongleInfo.SADongleParameter.SADemodulation.FirFreq / _TRFDongleInfo.SADongleParameter.SADemodulation.Clock;
            _TRFDongleInfo.SADongleParameter.SADemodulation.freqConstant = 14.157667952224548;

            // Both calls come after every assignment, so any of these settings they read already
            // hold the defaults.
            make_bw_filter(_TRFDongleInfo, 0);
            getScopeParam(_TRFDongleInfo);
        }
    }
}
