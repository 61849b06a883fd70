using System;
using System.Reflection;
using System.Windows.Forms;

namespace WingChecker.forms
{
    /// <summary>
    /// Shows the product, its version and its maker.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            versionLabel.Text = $"Version {Assembly.GetExecutingAssembly().GetName().Version}";
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
