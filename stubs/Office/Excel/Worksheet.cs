// Stand-in for Excel's Worksheet and PageSetup (Microsoft.Office.Interop.Excel), handed on to a ClosedXML sheet.
using System;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void DocEvents_ChangeEventHandler(Range Target);

    public class Worksheet
    {
        // What Protect's flags after the password allow, in Excel's order from AllowFormattingCells on.
        private static readonly XLSheetProtectionElements[] _allowedByFlag =
        {
            XLSheetProtectionElements.FormatCells, XLSheetProtectionElements.FormatColumns,
            XLSheetProtectionElements.FormatRows, XLSheetProtectionElements.InsertColumns,
            XLSheetProtectionElements.InsertRows, XLSheetProtectionElements.InsertHyperlinks,
            XLSheetProtectionElements.DeleteColumns, XLSheetProtectionElements.DeleteRows,
            XLSheetProtectionElements.Sort, XLSheetProtectionElements.AutoFilter,
            XLSheetProtectionElements.PivotTables
        };

        internal Worksheet(Workbook parent, IXLWorksheet xlWorksheet)
        {
            Parent = parent;
            XL = xlWorksheet;
            PageSetup = new PageSetup(xlWorksheet.PageSetup);
        }

        internal IXLWorksheet XL { get; }

        public Workbook Parent { get; }

        /// <summary>Raised after a value or a formula of the sheet's cells was set.</summary>
        public event DocEvents_ChangeEventHandler Change;

        public string Name
        {
            get => XL.Name;
            set => XL.Name = value;
        }

        /// <summary>All cells of the sheet: Range["A1"], Cells[row, column] and Rows[row] start from here.</summary>
        public Range Cells => new Range(this, 1, 1, Range.MaxRow, Range.MaxColumn);

        public Range Range => Cells;

        public Range Rows => Cells;

        public Range Columns => Cells;

        public PageSetup PageSetup { get; }

        public XlSheetVisibility Visible
        {
            get => XL.Visibility == XLWorksheetVisibility.Visible ? XlSheetVisibility.xlSheetVisible : XlSheetVisibility.xlSheetHidden;
            // xlSheetVeryHidden becomes plain hidden here and reads back as xlSheetHidden, unlike
            // Excel, which keeps a sheet very hidden.
            set => XL.Visibility = value == XlSheetVisibility.xlSheetVisible ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden;
        }

        /// <summary>Protects the sheet; the flags follow the password in Excel's order (DrawingObjects first).</summary>
        public void Protect(object Password = null, params bool[] flags)
        {
            var allowed = XLSheetProtectionElements.SelectEverything;
            // In Excel, flags 0 to 3 are DrawingObjects, Contents, Scenarios and
            // UserInterfaceOnly, but this stub skips them; for example, flags[4] true allows
            // formatting cells. Selecting cells is always allowed here.
            for (int i = 4; i < flags.Length && i - 4 < _allowedByFlag.Length; i++)
            {
                if (flags[i])
                {
                    allowed |= _allowedByFlag[i - 4];
                }
            }
            if (XL.Protection.IsProtected)
            {
                XL.Unprotect(Password as string);
            }
            XL.Protect(Password as string, XLProtectionAlgorithm.DefaultProtectionAlgorithm, allowed);
        }

        public void Unprotect(object Password = null)
        {
            if (XL.Protection.IsProtected)
            {
                XL.Unprotect(Password as string);
            }
        }

        public void Activate()
        {
            Parent.ActiveSheet = this;
            XL.SetTabActive();
        }

        public void Delete()
        {
            XL.Delete();
            Parent.Forget(this);
        }

        /// <summary>Copies the sheet into the workbook of the sheet given, before it, and activates the copy.</summary>
        public void Copy(object Before)
        {
            var before = (Worksheet)Before;
            var copy = XL.CopyTo(before.Parent.XL, before.Parent.Worksheets.UniqueName(Name), before.XL.Position);
            before.Parent.Wrap(copy).Activate();
        }

        internal void OnChange(Range target) => Change?.Invoke(target);
    }

    public class PageSetup
    {
        private readonly IXLPageSetup _pageSetup;

        internal PageSetup(IXLPageSetup pageSetup)
        {
            _pageSetup = pageSetup;
        }

        public XlPaperSize PaperSize
        {
            get => (XlPaperSize)(int)_pageSetup.PaperSize;
            set => _pageSetup.PaperSize = (XLPaperSize)(int)value;
        }

        public XlPageOrientation Orientation
        {
            get => _pageSetup.PageOrientation == XLPageOrientation.Landscape ? XlPageOrientation.xlLandscape : XlPageOrientation.xlPortrait;
            set => _pageSetup.PageOrientation = value == XlPageOrientation.xlLandscape ? XLPageOrientation.Landscape : XLPageOrientation.Portrait;
        }

        /// <summary>Pages across; false (or 0) leaves it to the other direction, as in Excel.</summary>
        public object FitToPagesWide
        {
            get => _pageSetup.PagesWide;
            set => _pageSetup.FitToPages(Pages(value), _pageSetup.PagesTall);
        }

        public object FitToPagesTall
        {
            get => _pageSetup.PagesTall;
            set => _pageSetup.FitToPages(_pageSetup.PagesWide, Pages(value));
        }

        public string RightFooter
        {
            get => _pageSetup.Footer.Right.GetText(XLHFOccurrence.OddPages);
            set
            {
                _pageSetup.Footer.Right.Clear(XLHFOccurrence.AllPages);
                _pageSetup.Footer.Right.AddText(value, XLHFOccurrence.AllPages);
            }
        }

        private static int Pages(object value) => value is bool fit ? (fit ? 1 : 0) : Convert.ToInt32(value);
    }
}
