namespace WingChecker.sources.constants
{
	// Classe contenant les références des colonnes et lignes
	// contenant les informations nécessaires au contrôle d'une voile.
	// La classe contient aussi les plages de données à enregistrer
	// et leurs correspondances dans la base de donnée.
	public class EvaluationHotFields
	{
		// Plage de l'entête du document.
		public static readonly string firstHeaderPosition = "A1";
		public static readonly string lastHeaderPosition = "AV8";
		/// <summary>
		/// Gives "A1:AV8"; the main table starts at A9, the row just below this header.
		/// </summary>
		public static readonly string headerRange = firstHeaderPosition + ":" + lastHeaderPosition;

		// Plage d'information de la voile:
		public static readonly string firstWingInfoPosition = "B2";
		/// <summary>
		/// Holds the image (rows 2-3) above the saved fields (rows 4-7).
		/// </summary>
		public static readonly string lastWingInfoPosition = "G7";

		// Plage d'information pour l'image:
		public static readonly string firstInfoImagePosition = "B2";
		public static readonly string lastInfoImagePosition = "G3";
		/// <summary>
		/// Gives "B2:G3", the top two rows of the wing information block.
		/// </summary>
		public static readonly string wingInfoImagePosition = firstInfoImagePosition + ":" + lastInfoImagePosition;

		// Informations à enregistrer:
		public static readonly string wingNamePosition = "B4:G4";
		public static readonly string serialNumberPosition = "B5:G5";
		public static readonly string monthPosition = "B6:D6";
		/// <summary>
		/// Month and year share row 6, split between columns D and E.
		/// </summary>
		public static readonly string yearPosition = "E6:G6";
		public static readonly string fullCheckStatusPosition = "B7:G7";

		// Plage du tableau de données de tolérance du fabricant:
		public static readonly string firstTolerancePosition = "I2";
		public static readonly string lastTolerancePosition = "R7";
		/// <summary>
		/// Gives "I2:R7"; each tolerance entry cell below sits in column P of one of its rows.
		/// </summary>
		public static readonly string toleranceRange = firstTolerancePosition + ":" + lastTolerancePosition;

		// Plages des cellules de tolérance:
		public static readonly string mainLineToleranceEntryPosition = "P2";
		/// <summary>
		/// Rows 2 to 7 follow the same order as the status cells in column AA.
		/// </summary>
		public static readonly string totalLengthToleranceEntryPosition = "P3";
		public static readonly string brakeLineToleranceEntryPosition = "P4";
		public static readonly string symmetryToleranceEntryPosition = "P5";
		public static readonly string pitchMainLineToleranceEntryPosition = "P6";
		public static readonly string pitchCanopyToleranceEntryPosition = "P7";

		// Plage du tableau de données du status du contrôle de la voile.
		public static readonly string firstStatusPosition = "T2";
		public static readonly string lastStatusPosition = "AE7";
		/// <summary>
		/// Gives "T2:AE7", which contains the status cells AA2 to AA7.
		/// </summary>
		public static readonly string statusRange = firstStatusPosition + ":" + lastStatusPosition;

		// Positions des cellules de status:
		public static readonly string mainLineStatusEntryPosition = "AA2";
		public static readonly string totalLengthStatusEntryPosition = "AA3";
		public static readonly string brakeLineStatusEntryPosition = "AA4";
		public static readonly string symmetryStatusEntryPosition = "AA5";
		public static readonly string pitchMainLineStatusEntryPosition = "AA6";
		public static readonly string pitchCanopyStatusEntryPosition = "AA7";

		// Plage du tableau des différences entre le contrôle de la voile et les tolérances du fabricant.
		public static readonly string firstDifferenceMainLinePosition = "AG2";
		public static readonly string lastDifferenceMainLinePosition = "AM5";
		/// <summary>
		/// Gives "AG2:AM5"; row 6 of the same columns holds the brake line asymmetry.
		/// </summary>
		public static readonly string differenceMainLineRange = firstDifferenceMainLinePosition + ":" + lastDifferenceMainLinePosition;

		// Plage des données de la ligne d'assymétrie des freins:
		public static readonly string firstBrakeLineAssymetryPosition = "AG6";
		public static readonly string lastBrakeLineAssymetryPosition = "AI6";
		/// <summary>
		/// Gives "AG6:AI6", followed on the same row by the entry (AJ:AK) and unit (AL:AM) ranges.
		/// </summary>
		public static readonly string brakeLineAssymetryRange = firstBrakeLineAssymetryPosition + ":" + lastBrakeLineAssymetryPosition;
		public static readonly string brakeLineAssymetryEntryRange = "AJ6:AK6";
		public static readonly string brakeLineAssymetryUnitRange = "AL6:AM6";

		// Plages des données de contrôle:
		public static readonly string checkDateRange = "AO4:AT4";
		/// <summary>
		/// Both control ranges lie inside headerRange, which ends at column AV, row 8.
		/// </summary>
		public static readonly string checkerNameRange = "AO6:AT6";

		// Plage de la première cellule du tableau de données de contrôle:
		public static readonly string firstMainTableCell = "A9";

		// Colonne médiane des cellules du tableau de données de contrôle:
		public static int mainTableMiddleColumn = 23;

		// Ligne d'identification des nervures:
		public static int ribIdRow = 12;

		//Colonne pour positionner les légendes de positionnement de couleurs
		public static readonly string formattingLegendColumn = "B";

		// Position des boutons d'impression:
		public static readonly string printButtonRange = "AS2:AU2";

		/// <summary>
		/// Unlike the static positions, these are set per instance; all start null except
		/// lastMainTableCellPosition, which starts empty.
		/// </summary>
		public string firstEntryPosition;                   // Position de la première case d'entrée des données du contrôle de la voile.
		public string lastMainTableCellPosition = string.Empty; // Position de la dernière cellule du tableau de données du contrôle de la voile.
		public string maxDifferenceEntryPosition;           // Position de la case affichant l'écart maximum.
		public string minDifferenceEntryPosition;           // Position de la case affichant l'écart minimum.
		public string totalDifferenceEntryPosition;         // Position de la case affichant l'écart total.

		// Numéro des lignes d'indentification des types de cellules du fichier d'évaluation de voile:
		public int firstOtherLineDataRow;                   // Ligne contenant la première case du fichier d'évaluation.
		public int lastOtherLineDataRow;                    // Ligne contenant la dernière case du fichier d'évaluation.
	}
}
