// Stand-in for Excel's Application, Workbooks, Workbook and Sheets (Microsoft.Office.Interop.Excel), not Excel
// itself: each workbook hands on to a ClosedXML workbook, which reads and writes real .xlsx files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }

        public Workbook ActiveWorkbook { get; internal set; }

        /// <summary>
        /// DisplayAlerts and PrintCommunication are only stored here, and no code in this stub
        /// reads them, whereas Excel uses DisplayAlerts to suppress its prompts and alerts.
        /// </summary>
        public bool DisplayAlerts { get; set; } = true;

        public bool PrintCommunication { get; set; } = true;

        /// <summary>Ends Excel: its workbooks close without saving.</summary>
        public void Quit()
        {
            while (ActiveWorkbook != null)
            {
                // Close ignores its SaveChanges argument in this stub, so Quit never saves or asks
                // about a changed workbook, where Excel, with DisplayAlerts on, would prompt to
                // save it.
                ActiveWorkbook.Close(false);
            }
        }

        /// <summary>The cells that both ranges hold, or null where they hold none.</summary>
        public Range Intersect(Range range1, Range range2)
        {
            int row = Math.Max(range1.Row, range2.Row), column = Math.Max(range1.Column, range2.Column);
            int lastRow = Math.Min(range1.LastRow, range2.LastRow), lastColumn = Math.Min(range1.LastColumn, range2.LastColumn);
            if (range1.Worksheet != range2.Worksheet || row > lastRow || column > lastColumn)
            {
                return null;
            }
            return new Range(range1.Worksheet, row, column, lastRow, lastColumn);
        }
    }

    public class Workbooks
    {
        private readonly Application _application;
        private readonly List<Workbook> _workbooks = new List<Workbook>();

        internal Workbooks(Application application)
        {
            _application = application;
        }

        /// <summary>A new workbook with one empty sheet, as Excel makes it.</summary>
        public Workbook Add()
        {
            var workbook = new XLWorkbook();
            workbook.AddWorksheet("Sheet1");
            return Open(workbook);
        }

        public Workbook Open(string filename)
        {
            return Open(new XLWorkbook(filename));
        }

        private Workbook Open(XLWorkbook xlWorkbook)
        {
            var workbook = new Workbook(_application, xlWorkbook);
            _workbooks.Add(workbook);
            _application.ActiveWorkbook = workbook;
            return workbook;
        }

        internal void Remove(Workbook workbook)
        {
            _workbooks.Remove(workbook);
            if (_application.ActiveWorkbook == workbook)
            {
                _application.ActiveWorkbook = _workbooks.LastOrDefault();
            }
        }
    }

    public class Workbook
    {
        private readonly Application _application;
        private readonly Dictionary<IXLWorksheet, Worksheet> _sheets = new Dictionary<IXLWorksheet, Worksheet>();

        internal Workbook(Application application, XLWorkbook xlWorkbook)
        {
            _application = application;
            XL = xlWorkbook;
            Worksheets = new Sheets(this);
            ActiveSheet = Worksheets.Cast<Worksheet>().FirstOrDefault();
        }

        internal XLWorkbook XL { get; }

        public Sheets Worksheets { get; }

        public Worksheet ActiveSheet { get; internal set; }

        public void Activate() => _application.ActiveWorkbook = this;

        /// <summary>Closes the workbook without saving it.</summary>
        public void Close(object SaveChanges = null) => _application.Workbooks.Remove(this);

        public void SaveAs(string filename) => XL.SaveAs(filename);

        /// <summary>The one stand-in worksheet of a ClosedXML sheet, so that its Change handlers are shared.</summary>
        internal Worksheet Wrap(IXLWorksheet xlWorksheet)
        {
            if (!_sheets.TryGetValue(xlWorksheet, out var worksheet))
            {
                worksheet = new Worksheet(this, xlWorksheet);
                _sheets[xlWorksheet] = worksheet;
            }
            return worksheet;
        }

        internal void Forget(Worksheet worksheet)
        {
            _sheets.Remove(worksheet.XL);
            if (ActiveSheet == worksheet)
            {
                ActiveSheet = Worksheets.Cast<Worksheet>().FirstOrDefault();
            }
        }
    }

    public class Sheets : IEnumerable
    {
        private readonly Workbook _workbook;

        internal Sheets(Workbook workbook)
        {
            _workbook = workbook;
        }

        public int Count => _workbook.XL.Worksheets.Count;

        /// <summary>A sheet by its name.</summary>
        public Worksheet this[string name]
        {
            get
            {
                var found = _workbook.XL.Worksheets.FirstOrDefault(ws => ws.Name == name);
                if (found == null)
                {
                    throw new COMException($"Invalid index: '{name}'.");
                }
                return _workbook.Wrap(found);
            }
        }

        /// <summary>Adds a new sheet before the active sheet and activates it, as Excel does.</summary>
        public object Add()
        {
            int number = Count + 1;
            while (_workbook.XL.Worksheets.Any(ws => ws.Name == "Sheet" + number))
            {
                number++;
            }
            int position = _workbook.ActiveSheet?.XL.Position ?? 1;
            var worksheet = _workbook.Wrap(_workbook.XL.Worksheets.Add("Sheet" + number, position));
            worksheet.Activate();
            return worksheet;
        }

        internal string UniqueName(string name)
        {
            string unique = name;
            for (int i = 2; _workbook.XL.Worksheets.Any(ws => ws.Name == unique); i++)
            {
                unique = $"{name} ({i})";
            }
            return unique;
        }

        public IEnumerator GetEnumerator() =>
            _workbook.XL.Worksheets.OrderBy(ws => ws.Position).Select(_workbook.Wrap).ToList().GetEnumerator();
    }
}
