namespace WingChecker.forms.create
{
    partial class CreateBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.filePathLabel = new System.Windows.Forms.Label();
            this.filePathTextBox = new System.Windows.Forms.TextBox();
            this.selectFileButton = new System.Windows.Forms.Button();
            this.loadDataButton = new System.Windows.Forms.Button();
            this.wingNameLabel = new System.Windows.Forms.Label();
            this.wingNameTextBox = new System.Windows.Forms.TextBox();
            this.trimSetupLabel = new System.Windows.Forms.Label();
            this.trimSetupGridView = new System.Windows.Forms.DataGridView();
            this.asPlusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.asColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dlColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.slColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.createButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trimSetupGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // filePathLabel
            // 
            this.filePathLabel.AutoSize = true;
            this.filePathLabel.Location = new System.Drawing.Point(12, 15);
            this.filePathLabel.Name = "filePathLabel";
            this.filePathLabel.Size = new System.Drawing.Size(56, 13);
            this.filePathLabel.TabIndex = 0;
            this.filePathLabel.Text = "Line plan:";
            // 
            // filePathTextBox
            // 
            this.filePathTextBox.Location = new System.Drawing.Point(100, 12);
            this.filePathTextBox.Name = "filePathTextBox";
            this.filePathTextBox.ReadOnly = true;
            this.filePathTextBox.Size = new System.Drawing.Size(340, 20);
            this.filePathTextBox.TabIndex = 1;
            // 
            // selectFileButton
            // 
            this.selectFileButton.Location = new System.Drawing.Point(450, 10);
            this.selectFileButton.Name = "selectFileButton";
            this.selectFileButton.Size = new System.Drawing.Size(90, 23);
            this.selectFileButton.TabIndex = 2;
            this.selectFileButton.Text = "Select file";
            this.selectFileButton.UseVisualStyleBackColor = true;
            this.selectFileButton.Click += new System.EventHandler(this.SelectFileButton_Click);
            // 
            // loadDataButton
            // 
            this.loadDataButton.Location = new System.Drawing.Point(546, 10);
            this.loadDataButton.Name = "loadDataButton";
            this.loadDataButton.Size = new System.Drawing.Size(90, 23);
            this.loadDataButton.TabIndex = 3;
            this.loadDataButton.Text = "Load data";
            this.loadDataButton.UseVisualStyleBackColor = true;
            this.loadDataButton.Click += new System.EventHandler(this.LoadDataButton_Click);
            // 
            // wingNameLabel
            // 
            this.wingNameLabel.AutoSize = true;
            this.wingNameLabel.Location = new System.Drawing.Point(12, 48);
            this.wingNameLabel.Name = "wingNameLabel";
            this.wingNameLabel.Size = new System.Drawing.Size(63, 13);
            this.wingNameLabel.TabIndex = 4;
            this.wingNameLabel.Text = "Wing name:";
            // 
            // wingNameTextBox
            // 
            this.wingNameTextBox.Location = new System.Drawing.Point(100, 45);
            this.wingNameTextBox.Name = "wingNameTextBox";
            this.wingNameTextBox.Size = new System.Drawing.Size(340, 20);
            this.wingNameTextBox.TabIndex = 5;
            // 
            // trimSetupLabel
            // 
            this.trimSetupLabel.AutoSize = true;
            this.trimSetupLabel.Location = new System.Drawing.Point(12, 80);
            this.trimSetupLabel.Name = "trimSetupLabel";
            this.trimSetupLabel.Size = new System.Drawing.Size(180, 13);
            this.trimSetupLabel.TabIndex = 6;
            this.trimSetupLabel.Text = "Trim setup (length change in mm):";
            // 
            // trimSetupGridView
            // 
            this.trimSetupGridView.AllowUserToAddRows = false;
            this.trimSetupGridView.AllowUserToDeleteRows = false;
            this.trimSetupGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.trimSetupGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.asPlusColumn,
            this.asColumn,
            this.dlColumn,
            this.slColumn});
            this.trimSetupGridView.Location = new System.Drawing.Point(12, 100);
            this.trimSetupGridView.Name = "trimSetupGridView";
            this.trimSetupGridView.RowHeadersWidth = 80;
            this.trimSetupGridView.Size = new System.Drawing.Size(624, 220);
            this.trimSetupGridView.TabIndex = 7;
            // 
            // asPlusColumn
            // 
            this.asPlusColumn.HeaderText = "AS+";
            this.asPlusColumn.Name = "asPlusColumn";
            this.asPlusColumn.ValueType = typeof(double);
            // 
            // asColumn
            // 
            this.asColumn.HeaderText = "AS";
            this.asColumn.Name = "asColumn";
            this.asColumn.ValueType = typeof(double);
            // 
            // dlColumn
            // 
            this.dlColumn.HeaderText = "DL";
            this.dlColumn.Name = "dlColumn";
            this.dlColumn.ValueType = typeof(double);
            // 
            // slColumn
            // 
            this.slColumn.HeaderText = "SL";
            this.slColumn.Name = "slColumn";
            this.slColumn.ValueType = typeof(double);
            // 
            // createButton
            // 
            this.createButton.Enabled = false;
            this.createButton.Location = new System.Drawing.Point(546, 330);
            this.createButton.Name = "createButton";
            this.createButton.Size = new System.Drawing.Size(90, 23);
            this.createButton.TabIndex = 8;
            this.createButton.Text = "Create";
            this.createButton.UseVisualStyleBackColor = true;
            this.createButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // CreateBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 365);
            this.Controls.Add(this.filePathLabel);
            this.Controls.Add(this.filePathTextBox);
            this.Controls.Add(this.selectFileButton);
            this.Controls.Add(this.loadDataButton);
            this.Controls.Add(this.wingNameLabel);
            this.Controls.Add(this.wingNameTextBox);
            this.Controls.Add(this.trimSetupLabel);
            this.Controls.Add(this.trimSetupGridView);
            this.Controls.Add(this.createButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create workbook";
            ((System.ComponentModel.ISupportInitialize)(this.trimSetupGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label filePathLabel;
        private System.Windows.Forms.TextBox filePathTextBox;
        private System.Windows.Forms.Button selectFileButton;
        private System.Windows.Forms.Button loadDataButton;
        private System.Windows.Forms.Label wingNameLabel;
        private System.Windows.Forms.TextBox wingNameTextBox;
        private System.Windows.Forms.Label trimSetupLabel;
        private System.Windows.Forms.DataGridView trimSetupGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn asPlusColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn asColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dlColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn slColumn;
        private System.Windows.Forms.Button createButton;
    }
}
