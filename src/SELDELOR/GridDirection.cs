namespace SELDELOR
{
    // Clockwise from Left; Opposite adds 4 and TurnTo steps by +1 (clockwise) modulo 8.
    public enum GridDirection
    {
        None = -1,
        Left = 0,
        UpperLeft,
        Upper,
        UpperRight,
        Right,
        LowerRight,
        Lower,
        LowerLeft
    }
}
