/*
 * Marks an interval bound as excluded (Open) or included (Closed).
 */
namespace TP
{
    public enum IntervalType
    {
        Open,
        Closed
    }
}
