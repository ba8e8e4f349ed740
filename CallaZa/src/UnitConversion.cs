/*
 * Unit helpers for labels: the unit that puts a time in [1, 1000), and a value in that unit.
 */
using System;

namespace CustomizeButtons
{
    public class SecondFunctionButtonInfo
    {
        public enum Unit
        {
            Time
        }
    }
}

namespace Unit
{
    public static class UnitConversion
    {
        // Time units from the largest, with their size in seconds.
        private static readonly string[] TimeUnits = { "s", "ms", "us", "ns" };
        private static readonly double[] TimeSeconds = { 1, 1e-3, 1e-6, 1e-9 };

        /// <summary>
        /// The unit text that puts value seconds in [1, 1000); "s" above and "ns" below the range.
        /// </summary>
        public static string ReturnPerfertUnit(CustomizeButtons.SecondFunctionButtonInfo.Unit unit, double value)
        {
            int i = 0;
            while (i < TimeUnits.Length - 1 && value < TimeSeconds[i])
            {
                i++;
            }
            return TimeUnits[i];
        }

        /// <summary>
        /// The value of microseconds in the time unit named by unit.
        /// </summary>
        public static double ReturnValueWithUnit(double microseconds, string unit)
        {
            return microseconds * 1e-6 / TimeSeconds[Array.IndexOf(TimeUnits, unit)];
        }
    }
}
