/*
 * Holds one rigging line's record: name, expected and measured lengths, level, side, rib and
 * stabilo flag, deviation, optional trim setups before and after a check, main line id and
 * hierarchy.
 */
using WingChecker.sources.enums;
using WingChecker.sources.trimmer;
using System.Collections.Generic;

namespace WingChecker.sources.Line
{
    public class LineData
    {
        public string Name;
        public double ExpectedLength;
        public int SameLevelShift = 0;
        public int? RibId;
        public LineLevel LineLevel;
        public Side Side;
        public bool Stabilo;
        /// <summary>
        /// Null by default; ComputeOffset ignores lines whose MeasuredLength is still null.
        /// </summary>
        public double? MeasuredLength = null;
        public string MainTablePosition = null;
        public double LengthDeviation = 0;
        public TrimSetup TrimBeforeCheck = null;
        public TrimSetup TrimAfterCheck = null;
        public string MainLineId;
        public List<string> Hierarchy;
    }
}
