using System.Windows.Forms;

namespace WingChecker.forms
{
    public partial class AboutBox : Form
    {
    }
}
