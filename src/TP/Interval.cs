/*
 * Shortcut factories for Interval<T> over double, decimal or int, with both ends closed unless
 * given otherwise.
 */
using System;

namespace TP
{
    public static class Interval
    {
        /// <summary>
        /// Overload resolution picks T from the arguments: Range(1, 5) uses the int overload, while
        /// Range(1, 2.5) uses double, because a double has no implicit conversion to decimal.
        /// </summary>
        public static Interval<double> Range(double lowerbound, double upperbound, IntervalType lowerboundIntervalType=IntervalType.Closed, IntervalType upperboundIntervalType=IntervalType.Closed)
        {
            return new Interval<double>(lowerbound, upperbound, lowerboundIntervalType, upperboundIntervalType);
        }

        public static Interval<decimal> Range(decimal lowerbound, decimal upperbound, IntervalType lowerboundIntervalType=IntervalType.Closed, IntervalType upperboundIntervalType=IntervalType.Closed)
        {
            return new Interval<decimal>(lowerbound, upperbound, lowerboundIntervalType, upperboundIntervalType);
        }

        public static Interval<int> Range(int lowerbound, int upperbound, IntervalType lowerboundIntervalType=IntervalType.Closed, IntervalType upperboundIntervalType=IntervalType.Closed)
        {
            return new Interval<int>(lowerbound, upperbound, lowerboundIntervalType, upperboundIntervalType);
        }
    }
}
