/*
 * Stores two bounds and, for each, whether it is open or closed. The constructor sets all four
 * once, as given, and the getter-only properties keep them fixed from then on.
 */
namespace TP
{
    // An interval between two bounds, each open or closed; Interval.Range makes them.
    public class Interval<T>
    {
        public Interval(T lowerbound, T upperbound, IntervalType lowerboundIntervalType, IntervalType upperboundIntervalType)
        {
            Lowerbound = lowerbound;
            Upperbound = upperbound;
            LowerboundIntervalType = lowerboundIntervalType;
            UpperboundIntervalType = upperboundIntervalType;
        }

        public T Lowerbound { get; }
        public T Upperbound { get; }
        public IntervalType LowerboundIntervalType { get; }
        public IntervalType UpperboundIntervalType { get; }
    }
}
