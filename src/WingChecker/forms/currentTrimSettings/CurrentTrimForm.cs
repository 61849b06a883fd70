using System.Windows.Forms;
using WingChecker.sources.constants;
using WingChecker.sources.loaders;

namespace WingChecker.forms.currentTrimSettings
{
    public partial class CurrentTrimForm : Form
    {
        public CurrentTrimForm(LineplanLoader lineplanLoader, EvaluationHotFields evaluationHotFields)
        {
        }
    }
}
