/*
 * Lets the user pick the current trim of each main line, stamps that choice on the lines and has a
 * Trimmer place the trimming options on the 'Evaluation' sheet. The constructor looks up the
 * 'Evaluation' and 'helper' sheets by name to build the Trimmer, so both sheets must exist before
 * the form is created. Each dropdown's choices and the final lookup come from the same
 * _trimmer._trimSetup list. The form writes into the LineplanLoader's line objects and into the
 * shared EvaluationHotFields, and nothing reaches the sheet until Generate is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using WingChecker.sources.constants;
using WingChecker.sources.helpers;
using WingChecker.sources.loaders;
using WingChecker.sources.trimmer;

namespace WingChecker.forms.currentTrimSettings
{
    /// <summary>
    /// Asks for the current trim of each main line and places the trimming options on the 'Evaluation' sheet.
    /// </summary>
    public partial class CurrentTrimForm : Form
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // The trim option chosen for a new wing.
        private const string DefaultTrim = "DL";

        /// <summary>
        /// Shared with the caller: GenerateButton_Click sets TrimBeforeCheck on the line objects
        /// this loader returns.
        /// </summary>
        private readonly LineplanLoader _lineplanLoader;
        private readonly EvaluationHotFields _evaluationHotFields;
        private readonly Trimmer _trimmer;
        /// <summary>
        /// Keyed by main line name, one dropdown per name from
        /// GetUniqueMainLineNamesIncludingStabilo; the dropdown's Name is that same key.
        /// </summary>
        private readonly Dictionary<string, ComboBox> _currentTrims = new Dictionary<string, ComboBox>();

        public CurrentTrimForm(LineplanLoader lineplanLoader, EvaluationHotFields evaluationHotFields)
        {
            InitializeComponent();
            _lineplanLoader = lineplanLoader;
            _evaluationHotFields = evaluationHotFields;
            _trimmer = new Trimmer(SheetHelper.GetWorksheetByName("Evaluation"), SheetHelper.GetWorksheetByName("helper"),
                lineplanLoader.GetLines(), evaluationHotFields);

            foreach (var mainLineId in lineplanLoader.GetUniqueMainLineNamesIncludingStabilo())
            {
                var currentTrim = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = mainLineId, Anchor = AnchorStyles.Left };
                // Offers only the short names of the setup entries whose LineName equals this main
                // line, so each line gets its own list of options.
                currentTrim.Items.AddRange(_trimmer._trimSetup.Where(t => t.LineName == mainLineId).Select(t => (object)t.TrimIdShortName).ToArray());
                // The dropdown starts on DefaultTrim when that short name is among the items added
                // above.
                currentTrim.SelectedItem = DefaultTrim;
                _currentTrims[mainLineId] = currentTrim;
                currentTrimsLayoutPanel.Controls.Add(new Label { Text = mainLineId, AutoSize = true, Anchor = AnchorStyles.Left });
                currentTrimsLayoutPanel.Controls.Add(currentTrim);
            }
        }

        private void GenerateButton_Click(object sender, EventArgs e)
        {
            _log.Info("Setting current trims and generating trimming options.");
            foreach (var currentTrim in _currentTrims)
            {
                // Finds the setup entry for this main line and the chosen short name. The choices
                // were taken from this same list, so a selected item finds its entry.
                var trimSetup = _trimmer._trimSetup.First(t => t.LineName == currentTrim.Key && t.TrimIdShortName == (string)currentTrim.Value.SelectedItem);
                // Every line whose MainLineId is this main line gets the same setup object as its
                // TrimBeforeCheck, and this happens before the options are generated.
                _lineplanLoader.GetLines().Where(ld => ld.MainLineId == currentTrim.Key).ToList().ForEach(ld => ld.TrimBeforeCheck = trimSetup);
            }

            // The options start in column A, one row below the last other-line data row; for
            // example, lastOtherLineDataRow 40 gives "A41".
            _trimmer.AddTrimmingOptionsForAllMainLines("A" + (_evaluationHotFields.lastOtherLineDataRow + 1));
            Close();
        }
    }
}
