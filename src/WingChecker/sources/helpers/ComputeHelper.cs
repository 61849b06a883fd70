/*
 * Computes a length offset as the mean measured minus mean expected length of measured,
 * non-stabilo B-level lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WingChecker.sources.Line;

namespace WingChecker.sources.helpers
{
    public static class ComputeHelper
    {

        public static double ComputeOffset(List<LineData> lines)
        {
            List<LineData> bLines = lines.Where(ld => ld.LineLevel.Equals(enums.LineLevel.B) && ld.Stabilo == false && ld.MeasuredLength != null).ToList();
            // With no matching lines the nullable average is null and the cast throws. Example:
            // measured 1002 and 1004 against expected 1000 and 1002 give 1003 minus 1001, an
            // offset of 2.
            double averageMeasured = (double)bLines.Select(ld => ld.MeasuredLength).Average();
            double averageExpected = bLines.Select(ld => ld.ExpectedLength).Average();
            return averageMeasured - averageExpected;
        }
    }
}
