/*
 * The static tables and helpers that the other parts of TRFDongleFunction use: the calibration
 * grid and table, the band threshold, the span and FFT tables, the RBW coefficient pair, the sync
 * time, the span range, the mixing tables, the bandwidth filter, the scope setup, the level
 * correction and the aux byte. Where no line or comment fixes a constant, one comment line says
 * what fixed the one chosen.
 */
using System;

namespace CallaZa
{
    public partial class TRFDongleFunction
    {
        /// <summary>
        /// The 78 frequency points of the calibration grid that setCalFreqRef fills.
        /// </summary>
        public static UInt64[] calFreqRef = new UInt64[78];

        /// <summary>
        /// The calibration table: one row per attenuation band of getCalData, one column per grid
        /// point.
        /// </summary>
        public static double[,] calData = new double[5, 78];

        // The ladder's band edges double (2.25e9, 4.5e9, 9e9, 18e9); the next one, 36e9, lies
        // between the 30e9 and 40e9 grid points as setCalFreqRef requires.
        public static UInt64 lowlowbandThres = 36000000000;

        // The span-table factor for SpanParamIndex: the neighbouring rows use 1.1 below and 1
        // above, and a factor below 1 would let the display window exceed the capture.
        public static double[] spanParam = { 1.1, 1 };

        // Ascending FFT sizes; 8192 at the default index 4 is the largest power of two for which
        // 8192 × 50 / 8 still fits the UInt16 CsiWidth.
        public static int[] FFTNumber = { 512, 1024, 2048, 4096, 8192 };

        // Every RBW search ends once the coefficient reaches 1, so 1 is the sweep modes' reference.
        public static double sweepRbwCoffDefault = 1;

        /// <summary>
        /// The cosine and sine mixing tables that getCosSinFir last made.
        /// </summary>
        public static double[] cosFir = new double[0];
        public static double[] sinFir = new double[0];

        /// <summary>
        /// The taps of the bandwidth filter that make_bw_filter last made; 65 taps use the 64
        /// attachment points that the ladder path adds for the filter.
        /// </summary>
        public static double[] bwFilter = new double[65];

        /// <summary>
        /// The RBW coefficient: the square of rbw over the capture's natural RBW, clock × RbwP1k /
        /// size.
        /// </summary>
        private static double getRbwCoff(double RbwP1k, double clock, double size, double rbw)
        {
            return Math.Pow(rbw / (clock * RbwP1k / size), 2);
        }

        /// <summary>
        /// The inverse of getRbwCoff: the RBW at coefficient coff.
        /// </summary>
        private static double getRbwValue(double RbwP1k, double clock, double size, double coff)
        {
            return clock * RbwP1k / size * Math.Sqrt(coff);
        }

        /// <summary>
        /// The time in seconds that points samples take at clock Hz. No line says what kind
        /// changes, so the time rests on the clock and the points alone.
        /// </summary>
        private static double getVtime(int kind, double clock, int points)
        {
            return points / clock;
        }

        /// <summary>
        /// Refreshes StartFreq and StopFreq to CenterFreq ∓ SpanFreq / 2, as SetDefaultValue
        /// computes them, after a capture may have cut SpanFreq.
        /// </summary>
        private static void getSpanRange(TRFDongleInfo _TRFDongleInfo)
        {
            _TRFDongleInfo.SADongleParameter.SABaseParameter.StartFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq - _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 2;
            _TRFDongleInfo.SADongleParameter.SABaseParameter.StopFreq = _TRFDongleInfo.SADongleParameter.SABaseParameter.CenterFreq + _TRFDongleInfo.SADongleParameter.SABaseParameter.SpanFreq / 2;
        }

        /// <summary>
        /// Makes the cosine and sine tables of length points that mix centre Hz down at clock Hz.
        /// No line says what flag changes, so the tables rest on the other three alone.
        /// </summary>
        private static void getCosSinFir(int length, double clock, double centre, int flag)
        {
            cosFir = new double[length];
            sinFir = new double[length];
            for (int i = 0; i < length; i++)
            {
                double phase = 2 * Math.PI * centre * i / clock;
                cosFir[i] = Math.Cos(phase);
                sinFir[i] = Math.Sin(phase);
            }
        }

        /// <summary>
        /// Makes the low-pass filter that Fir asks for, a Hamming-windowed sinc with cutoff fc of
        /// the clock and unity gain at DC (mode 0, the only mode any line sets), and marks the
        /// scope capture as filtered. No line says what kind changes, so the filter rests on Fir
        /// alone.
        /// </summary>
        private static void make_bw_filter(TRFDongleInfo _TRFDongleInfo, int kind)
        {
            if (!_TRFDongleInfo.SADongleParameter.Fir.FirEnable)
            {
                return;
            }
            double fc = _TRFDongleInfo.SADongleParameter.Fir.fc;
            double sum = 0;
            int middle = bwFilter.Length / 2;
            for (int i = 0; i < bwFilter.Length; i++)
            {
                int n = i - middle;
                double sinc = n == 0 ? 2 * fc : Math.Sin(2 * Math.PI * fc * n) / (Math.PI * n);
                bwFilter[i] = sinc * (0.54 - 0.46 * Math.Cos(Math.PI * i / middle));
                sum += bwFilter[i];
            }
            for (int i = 0; i < bwFilter.Length; i++)
            {
                bwFilter[i] /= sum;
            }
            _TRFDongleInfo.SADongleParameter.Scope.IsFir = true;
        }

        /// <summary>
        /// The scope setup: hands the scope's gain and DAC value to the Protocol, as each scope
        /// calculation does first, and leaves every other value as it is.
        /// </summary>
        private static void getScopeParam(TRFDongleInfo _TRFDongleInfo)
        {
            _TRFDongleInfo.Protocol.SGain = _TRFDongleInfo.SADongleParameter.Scope.SGain;
            _TRFDongleInfo.Protocol.DacData = _TRFDongleInfo.SADongleParameter.Scope.DacData;
        }

        /// <summary>
        /// The level correction in dB that mode 0 adds by band and span. No line or comment gives
        /// a value for any band or span, so it is 0 dB throughout.
        /// </summary>
        private static double getAmplFromSpanBand(bool lowLowBand, UInt64 centerFreq, UInt64 spanFreq)
        {
            return 0;
        }

        /// <summary>
        /// The low byte of Protocol.Aux for Aux1Index; no table maps the index, so index i is
        /// byte i.
        /// </summary>
        private static int getAux1Value(int index)
        {
            return index;
        }
    }
}
