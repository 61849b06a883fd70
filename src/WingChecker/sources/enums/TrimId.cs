/*
 * Trim option ids, matching the AS+, AS, DL and SL trim setup columns.
 */
namespace WingChecker.sources.enums
{
    public enum TrimId
    {
        ASPlus,
        AS,
        DL,
        SL
    }
}
