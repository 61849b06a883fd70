namespace WingChecker.sources.constants
{
	/// <summary>
	/// Row 1 of the measuring file holds, left to right, the name and both length headers.
	/// </summary>
	public static class MeasuringHotFields
	{
		// Cellules sources dans le fichier de mesure:
		// Position du nom de la voile:
		public static readonly string wingNamePosition = "A1";
		// Position de l'entête mesure du ruban laser:
		public static readonly string laserLengthHeaderPosition = "B1";
		// Position de l'entête mesure théorique mesure théorique:
		public static readonly string expectedLengthHeaderPosition = "C1";
	}
}
