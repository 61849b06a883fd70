/*
 * Side of a line; the evaluation table mirrors Left and Right columns.
 */
namespace WingChecker.sources.enums
{
    public enum Side
    {
        Left,
        Right
    }
}
