namespace WingChecker.sources.enums
{
    /// <summary>
    /// Level of a line. A to F come first and in this order: their numbers are used as row offsets.
    /// </summary>
    public enum LineLevel
    {
        A,
        B,
        C,
        D,
        E,
        F,
        S,
        Undefined,
        Rib,
        TB,
        TE,
        TE_Wire
    }
}
