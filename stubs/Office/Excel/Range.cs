// Stand-in for Excel's Range (Microsoft.Office.Interop.Excel): a block of cells of a stand-in worksheet,
// handed on to ClosedXML. Values read back as Excel gives them (numbers as double, empty cells as null,
// a formula's computed value); a text set beginning with "=" is entered as a formula.
using System;
using System.Globalization;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal const int MaxRow = 1048576;
        internal const int MaxColumn = 16384;

        internal Range(Worksheet worksheet, int row, int column, int lastRow, int lastColumn)
        {
            Worksheet = worksheet;
            Row = row;
            Column = column;
            LastRow = lastRow;
            LastColumn = lastColumn;
        }

        public Worksheet Worksheet { get; }

        public int Row { get; }

        public int Column { get; }

        internal int LastRow { get; }

        internal int LastColumn { get; }

        internal IXLRange XL => Worksheet.XL.Range(Row, Column, LastRow, LastColumn);

        private IXLCell First => Worksheet.XL.Cell(Row, Column);

        /// <summary>The style to write: entire columns and rows keep theirs as columns and rows, as in Excel.</summary>
        private IXLStyle Style =>
            Row == 1 && LastRow == MaxRow ? Worksheet.XL.Columns(Column, LastColumn).Style
            : Column == 1 && LastColumn == MaxColumn ? Worksheet.XL.Rows(Row, LastRow).Style
            : XL.Style;

        /// <summary>
        /// ["A1"], ["A1:B2"], ["A:A"]: an address; [cell1, cell2]: the block between two ranges;
        /// [row, column]: a cell counted from this range's top-left cell; [row]: a whole row of this range.
        /// </summary>
        public Range this[object cell1, object cell2 = null]
        {
            get
            {
                if (cell1 is string address)
                {
                    var block = Worksheet.XL.Range(address).RangeAddress;
                    return new Range(Worksheet, block.FirstAddress.RowNumber, block.FirstAddress.ColumnNumber,
                        block.LastAddress.RowNumber, block.LastAddress.ColumnNumber);
                }
                if (cell1 is Range first)
                {
                    var last = (Range)cell2;
                    return new Range(Worksheet, first.Row, first.Column, last.LastRow, last.LastColumn);
                }
                int row = Row + Convert.ToInt32(cell1) - 1;
                if (cell2 == null)
                {
                    // A single index gives a whole row of the range here, whereas Excel's Range[n]
                    // gives the nth cell, counted along each row and then down.
                    return new Range(Worksheet, row, Column, row, LastColumn);
                }
                int column = Column + Convert.ToInt32(cell2) - 1;
                return new Range(Worksheet, row, column, row, column);
            }
        }

        public Range Cells => this;

        /// <summary>
        /// Columns is the range itself here, so Columns[n] goes through the indexer above and gives
        /// a row, whereas in Excel it gives the nth column.
        /// </summary>
        public Range Columns => this;

        public Range EntireRow => new Range(Worksheet, Row, 1, LastRow, MaxColumn);

        public Range EntireColumn => new Range(Worksheet, 1, Column, MaxRow, LastColumn);

        public dynamic Value
        {
            get => Read();
            set => Write(value);
        }

        public dynamic Value2
        {
            // Value2 reads exactly as Value does in this stub, so a date cell gives a DateTime,
            // whereas Excel's Value2 gives dates as serial numbers.
            get => Read();
            set => Write(value);
        }

        public dynamic Formula
        {
            set => Write(value);
        }

        public Interior Interior => new Interior(Style, First.Style);

        public Font Font => new Font(Style, First.Style);

        public Borders Borders => new Borders(XL);

        public XlHAlign HorizontalAlignment
        {
            // Any value but xlHAlignRight is set as centred here, unlike Excel, which applies the
            // alignment given.
            set => Style.Alignment.Horizontal = value == XlHAlign.xlHAlignRight
                ? XLAlignmentHorizontalValues.Right
                : XLAlignmentHorizontalValues.Center;
        }

        public XlVAlign VerticalAlignment
        {
            // Every value is set as centred here, whatever is passed, unlike Excel.
            set => Style.Alignment.Vertical = XLAlignmentVerticalValues.Center;
        }

        public double ColumnWidth
        {
            set
            {
                for (int column = Column; column <= LastColumn; column++)
                {
                    Worksheet.XL.Column(column).Width = value;
                }
            }
        }

        public double RowHeight
        {
            set
            {
                for (int row = Row; row <= LastRow; row++)
                {
                    Worksheet.XL.Row(row).Height = value;
                }
            }
        }

        public string NumberFormat
        {
            set => Style.NumberFormat.Format = value;
        }

        public bool Locked
        {
            set => Style.Protection.Locked = value;
        }

        public Validation Validation => new Validation(XL);

        public FormatConditions FormatConditions => new FormatConditions(this);

        internal string Address => XL.RangeAddress.ToStringRelative();

        public void BorderAround2(object LineStyle, XlBorderWeight Weight)
        {
            // LineStyle is ignored here, whereas Excel draws the border in the style given.
            Style.Border.OutsideBorder = Borders.ToBorderStyle(Weight);
        }

        /// <summary>Merges the cells; as in Excel, only the top-left value stays.</summary>
        public void Merge()
        {
            if (Row == LastRow && Column == LastColumn)
            {
                return;
            }
            foreach (var cell in XL.Cells().Where(c => c.Address.RowNumber != Row || c.Address.ColumnNumber != Column))
            {
                cell.Value = Blank.Value;
            }
            XL.Merge();
        }

        public void AutoFit()
        {
            for (int column = Column; column <= LastColumn; column++)
            {
                Worksheet.XL.Column(column).AdjustToContents();
            }
        }

        public void Clear() => XL.Clear(XLClearOptions.All);

        /// <summary>xlCellTypeLastCell: the last used row and column of the sheet.</summary>
        public Range SpecialCells(XlCellType Type)
        {
            // Type is ignored, and only cell contents count in this stub, whereas Excel's last
            // cell also counts cells that only carry formatting.
            var options = XLCellsUsedOptions.AllContents;
            int row = Worksheet.XL.LastRowUsed(options)?.RowNumber() ?? 1;
            int column = Worksheet.XL.LastColumnUsed(options)?.ColumnNumber() ?? 1;
            return new Range(Worksheet, row, column, row, column);
        }

        /// <summary>A stand-in printer: writes the page setup and the range's values, row by row, to standard output.</summary>
        public void PrintOutEx()
        {
            var setup = Worksheet.PageSetup;
            Console.WriteLine($"Printing '{Worksheet.Name}'!{Address}: paper {setup.PaperSize}, {setup.Orientation}, " +
                              $"{setup.FitToPagesWide} page(s) wide, {setup.FitToPagesTall} page(s) tall (0: as needed)");
            Console.WriteLine($"Right footer: {setup.RightFooter}");
            for (int row = Row; row <= LastRow; row++)
            {
                var values = Enumerable.Range(Column, LastColumn - Column + 1)
                    .Select(column => Worksheet.XL.Cell(row, column).GetFormattedString(CultureInfo.InvariantCulture));
                Console.WriteLine($"{row}:\t" + string.Join("\t", values).TrimEnd('\t'));
            }
        }

        /// <summary>A cell's value; a block's values as an array of its rows and columns, as Excel gives them.</summary>
        private object Read()
        {
            if (Row == LastRow && Column == LastColumn)
            {
                return Read(First);
            }
            var values = new object[LastRow - Row + 1, LastColumn - Column + 1];
            for (int row = 0; row < values.GetLength(0); row++)
            {
                for (int column = 0; column < values.GetLength(1); column++)
                {
                    values[row, column] = Read(Worksheet.XL.Cell(Row + row, Column + column));
                }
            }
            return values;
        }

        private static object Read(IXLCell cell)
        {
            var value = cell.Value;
            switch (value.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return value.GetBoolean();
                case XLDataType.Number: return value.GetNumber();
                case XLDataType.DateTime: return value.GetDateTime();
                case XLDataType.Text: return value.GetText();
                // An error value reads as text here, whereas Excel gives error values as error
                // codes.
                default: return value.ToString();
            }
        }

        /// <summary>Sets every cell (in a merged block only its top-left one), then raises the sheet's Change.</summary>
        private void Write(object value)
        {
            foreach (var cell in XL.Cells())
            {
                if (cell.IsMerged() && cell.MergedRange().FirstCell().Address.ToString() != cell.Address.ToString())
                {
                    continue;
                }
                if (value is string text && text.StartsWith("="))
                {
                    cell.FormulaA1 = text.Substring(1);
                }
                else
                {
                    cell.Value = "".Equals(value) ? Blank.Value : XLCellValue.FromObject(value, CultureInfo.InvariantCulture);
                }
            }
            Worksheet.OnChange(this);
        }
    }
}
