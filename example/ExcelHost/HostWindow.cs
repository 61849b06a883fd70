// Example host's window: the add-in's ribbon tab (its groups and buttons), a name box and a formula bar as in
// Excel. Enter in the name box shows the cell's value; Enter in the formula bar writes it into the cell.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
    public class HostWindow : Form
    {
        private readonly Excel.Application _application;
        /// <summary>
        /// Maps each host button to the ribbon button it mirrors; RefreshButtons walks it to copy
        /// each ribbon button's Enabled state.
        /// </summary>
        private readonly Dictionary<Button, RibbonButton> _buttons = new Dictionary<Button, RibbonButton>();
        private readonly TextBox _nameBox = new TextBox { Width = 160 };
        private readonly TextBox _formulaBar = new TextBox { Dock = DockStyle.Fill };

        public HostWindow(Excel.Application application, RibbonBase ribbon, string path)
        {
            _application = application;
            Text = "ExcelHost - " + path;
            Width = 900;
            Height = 200;

            var ribbonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // The groups of all tabs are laid out in one row; in each group only RibbonButton
            // items get a host button, and any other item is skipped.
            foreach (var group in ribbon.Tabs.SelectMany(tab => tab.Groups))
            {
                var buttons = new FlowLayoutPanel { Top = 18, Left = 6, AutoSize = true, WrapContents = false };
                foreach (var ribbonButton in group.Items.OfType<RibbonButton>())
                {
                    var button = new Button { Text = ribbonButton.Label, AutoSize = true };
                    // ribbonButton is a new variable on each pass of the foreach, so each host
                    // button raises its own ribbon button.
                    button.Click += (sender, e) => ClickRibbonButton(ribbonButton);
                    _buttons[button] = ribbonButton;
                    buttons.Controls.Add(button);
                }
                var box = new GroupBox { Text = group.Label, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
                box.Controls.Add(buttons);
                ribbonPanel.Controls.Add(box);
            }

            // The first column is sized to the name box (width 160), and the formula bar takes all
            // the remaining width.
            var cellBar = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            cellBar.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            cellBar.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            cellBar.Controls.Add(_nameBox);
            cellBar.Controls.Add(_formulaBar);
            _nameBox.KeyDown += (sender, e) => OnEnter(e, ShowValue);
            _formulaBar.KeyDown += (sender, e) => OnEnter(e, WriteValue);

            // With two controls docked to the top, the one added last is docked first, so the
            // ribbon panel ends up above the cell bar.
            Controls.Add(cellBar);
            Controls.Add(ribbonPanel);
            // Runs before the window is shown, so buttons that the add-in disabled at startup
            // start disabled.
            RefreshButtons();
            // The workbook that is active when the window closes is saved to the path that was
            // shown in the title.
            FormClosed += (sender, e) => _application.ActiveWorkbook.SaveAs(path);
        }

        /// <summary>Raises the button's Click; as in Excel, an add-in's error does not end the host.</summary>
        private void ClickRibbonButton(RibbonButton ribbonButton)
        {
            try
            {
                // Runs the add-in's Click handlers; the whole exception is written to standard
                // error, and the window stays open.
                ribbonButton.PerformClick();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"'{ribbonButton.Label}' failed: {e}");
            }
            // Runs even after a failure, because a handler may change Enabled before it throws.
            RefreshButtons();
        }

        private void RefreshButtons()
        {
            foreach (var pair in _buttons)
            {
                pair.Key.Enabled = pair.Value.Enabled;
            }
        }

        private static void OnEnter(KeyEventArgs e, Action action)
        {
            // Other keys pass through to the text box unchanged.
            if (e.KeyCode != Keys.Enter)
            {
                return;
            }
            // Stops the Enter key from reaching the single-line text box, where it would beep.
            e.SuppressKeyPress = true;
            try
            {
                action();
            }
            catch (Exception exception)
            {
                // Only the message is written, for example that a sheet or cell name was not
                // found.
                Console.Error.WriteLine(exception.Message);
            }
        }

        /// <summary>The cell that the name box names: "Sheet!B5", or "B5" of the active sheet.</summary>
        private Excel.Range NamedCell()
        {
            var name = _nameBox.Text.Trim();
            // LastIndexOf splits at the last '!'. For "Evaluation!B5" the separator is 10, the
            // sheet is "Evaluation" and the cell is "B5". For "B5" it is -1, and Substring(0)
            // keeps the whole name.
            int separator = name.LastIndexOf('!');
            var workbook = _application.ActiveWorkbook;
            var sheet = separator < 0 ? workbook.ActiveSheet : workbook.Worksheets[name.Substring(0, separator)];
            return sheet.Range[name.Substring(separator + 1)];
        }

        private void ShowValue()
        {
            // Uses the invariant culture, so 1.5 shows as "1.5", the same form that WriteValue
            // parses. An empty cell shows as an empty string.
            _formulaBar.Text = Convert.ToString(NamedCell().Value, CultureInfo.InvariantCulture);
        }

        /// <summary>Writes the formula bar into the cell, a number as a number, as Excel does.</summary>
        private void WriteValue()
        {
            var text = _formulaBar.Text;
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces, but no thousands separators. So "1e3" is stored as 1000, while "1,5" and
            // "abc" stay text.
            NamedCell().Value = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                ? (object)number
                : text;
            // Reads the cell back, so the formula bar shows what was actually stored.
            ShowValue();
        }
    }
}
