namespace WingChecker.sources.loaders
{
    /// <summary>
    /// Columns of the 'LineHierarchy' sheet.
    /// </summary>
    public static class InputColumns
    {
        public const int NameColumn = 1;
        public const int LengthColumn = 2;
        public const int RibColumn = 3;
    }
}
