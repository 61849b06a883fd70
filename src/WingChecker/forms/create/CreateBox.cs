using System.Windows.Forms;

namespace WingChecker.forms.create
{
    public partial class CreateBox : Form
    {
    }
}
