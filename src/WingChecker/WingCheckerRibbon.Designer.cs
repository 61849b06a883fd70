using Microsoft.Office.Tools.Ribbon;

namespace WingChecker
{
    partial class WingCheckerRibbon
    {
        private System.ComponentModel.IContainer components = null;

        internal RibbonTab tab1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal RibbonGroup WingChecker;
        internal RibbonGroup checkerTools;
        internal RibbonGroup General;
        internal RibbonButton CreateCheckFileButton;
        internal RibbonButton EvaluationButton;
        internal RibbonButton TrimSettingsButton;
        internal RibbonButton SwitchViewButton;
        internal RibbonButton PrintButton;
        internal RibbonButton AboutButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(WingCheckerRibbon));
            this.tab1 = this.Factory.CreateRibbonTab();
            this.WingChecker = this.Factory.CreateRibbonGroup();
            this.CreateCheckFileButton = this.Factory.CreateRibbonButton();
            this.checkerTools = this.Factory.CreateRibbonGroup();
            this.EvaluationButton = this.Factory.CreateRibbonButton();
            this.TrimSettingsButton = this.Factory.CreateRibbonButton();
            this.General = this.Factory.CreateRibbonGroup();
            this.SwitchViewButton = this.Factory.CreateRibbonButton();
            this.PrintButton = this.Factory.CreateRibbonButton();
            this.AboutButton = this.Factory.CreateRibbonButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tab1.SuspendLayout();
            this.WingChecker.SuspendLayout();
            this.checkerTools.SuspendLayout();
            this.General.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.WingChecker);
            this.tab1.Groups.Add(this.checkerTools);
            this.tab1.Groups.Add(this.General);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // WingChecker
            // 
            this.WingChecker.Items.Add(this.CreateCheckFileButton);
            this.WingChecker.Label = "WingChecker";
            this.WingChecker.Name = "WingChecker";
            // 
            // CreateCheckFileButton
            // 
            this.CreateCheckFileButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.CreateCheckFileButton.Image = ((System.Drawing.Image)(resources.GetObject("CreateCheckFileButton.Image")));
            this.CreateCheckFileButton.Label = "Create workbook";
            this.CreateCheckFileButton.Name = "CreateCheckFileButton";
            this.CreateCheckFileButton.ShowImage = true;
            this.CreateCheckFileButton.Click += new RibbonControlEventHandler(this.CreateCheckFileButton_Click);
            // 
            // checkerTools
            // 
            this.checkerTools.Items.Add(this.EvaluationButton);
            this.checkerTools.Items.Add(this.TrimSettingsButton);
            this.checkerTools.Label = "Checker tools";
            this.checkerTools.Name = "checkerTools";
            // 
            // EvaluationButton
            // 
            this.EvaluationButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.EvaluationButton.Image = ((System.Drawing.Image)(resources.GetObject("EvaluationButton.Image")));
            this.EvaluationButton.Label = "Evaluate";
            this.EvaluationButton.Name = "EvaluationButton";
            this.EvaluationButton.ShowImage = true;
            this.EvaluationButton.Click += new RibbonControlEventHandler(this.EvaluationButton_Click);
            // 
            // TrimSettingsButton
            // 
            this.TrimSettingsButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.TrimSettingsButton.Image = ((System.Drawing.Image)(resources.GetObject("TrimSettingsButton.Image")));
            this.TrimSettingsButton.Label = "Trim settings";
            this.TrimSettingsButton.Name = "TrimSettingsButton";
            this.TrimSettingsButton.ShowImage = true;
            this.TrimSettingsButton.Click += new RibbonControlEventHandler(this.TrimSettingsButton_Click);
            // 
            // General
            // 
            this.General.Items.Add(this.SwitchViewButton);
            this.General.Items.Add(this.PrintButton);
            this.General.Items.Add(this.AboutButton);
            this.General.Label = "General";
            this.General.Name = "General";
            // 
            // SwitchViewButton
            // 
            this.SwitchViewButton.Label = "Switch view";
            this.SwitchViewButton.Name = "SwitchViewButton";
            this.SwitchViewButton.Click += new RibbonControlEventHandler(this.SwitchViewButton_Click);
            // 
            // PrintButton
            // 
            this.PrintButton.Label = "Print report";
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Click += new RibbonControlEventHandler(this.PrintButton_Click);
            // 
            // AboutButton
            // 
            this.AboutButton.Label = "About";
            this.AboutButton.Name = "AboutButton";
            this.AboutButton.Click += new RibbonControlEventHandler(this.AboutButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // WingCheckerRibbon
            // 
            this.Name = "WingCheckerRibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tab1);
            this.Load += new RibbonUIEventHandler(this.WingCheckerRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.WingChecker.ResumeLayout(false);
            this.WingChecker.PerformLayout();
            this.checkerTools.ResumeLayout(false);
            this.checkerTools.PerformLayout();
            this.General.ResumeLayout(false);
            this.General.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
