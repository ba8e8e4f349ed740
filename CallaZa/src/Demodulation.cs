/*
 * Picks the capture clock for demodulating a signal of a given symbol rate.
 */
using System;

namespace CallaZa
{
    public static class Demodulation
    {
        // The scope's fixed 144 MHz clock, which it runs at with ClockDiv 4 (no decimation).
        private const double BaseClock = 144e6;

        /// <summary>
        /// Returns Clock (Hz), ClockDiv, CsiWidth, Symbol, Decrease and the capture's sample count.
        /// Decrease is the largest power of two up to 16 that keeps at least pf samples per symbol
        /// at DataRate; 16 keeps Clock at 9 MHz or more, above twice the 3 MHz demodulation
        /// filter. Symbol is the whole samples per symbol (0 with no DataRate). No line fixes the
        /// capture length: 1024 symbols, the point count the spectrum levels refer to, in the 8
        /// rows of the default CsiHeight give CsiWidth 128 × Symbol.
        /// </summary>
        public static Tuple<double, int, int, int, int, int> getDemodulationClock(double DataRate, int pf)
        {
            int Decrease = 1;
            while (Decrease < 16 && BaseClock / (Decrease * 2) >= DataRate * pf)
            {
                Decrease *= 2;
            }
            double Clock = BaseClock / Decrease;
            int Symbol = DataRate > 0 ? Convert.ToInt32(Math.Floor(Clock / DataRate)) : 0;
            return Tuple.Create(Clock, 4 * Decrease, 128 * Symbol, Symbol, Decrease, 1024 * Symbol);
        }
    }
}
