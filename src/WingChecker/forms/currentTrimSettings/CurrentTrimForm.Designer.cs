namespace WingChecker.forms.currentTrimSettings
{
    partial class CurrentTrimForm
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
            this.currentTrimsLabel = new System.Windows.Forms.Label();
            this.currentTrimsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.generateButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // currentTrimsLabel
            // 
            this.currentTrimsLabel.AutoSize = true;
            this.currentTrimsLabel.Location = new System.Drawing.Point(12, 12);
            this.currentTrimsLabel.Name = "currentTrimsLabel";
            this.currentTrimsLabel.Size = new System.Drawing.Size(170, 13);
            this.currentTrimsLabel.TabIndex = 0;
            this.currentTrimsLabel.Text = "Current trim of each main line:";
            // 
            // currentTrimsLayoutPanel
            // 
            this.currentTrimsLayoutPanel.AutoScroll = true;
            this.currentTrimsLayoutPanel.ColumnCount = 2;
            this.currentTrimsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.currentTrimsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.currentTrimsLayoutPanel.Location = new System.Drawing.Point(12, 32);
            this.currentTrimsLayoutPanel.Name = "currentTrimsLayoutPanel";
            this.currentTrimsLayoutPanel.Size = new System.Drawing.Size(260, 260);
            this.currentTrimsLayoutPanel.TabIndex = 1;
            // 
            // generateButton
            // 
            this.generateButton.Location = new System.Drawing.Point(92, 302);
            this.generateButton.Name = "generateButton";
            this.generateButton.Size = new System.Drawing.Size(180, 23);
            this.generateButton.TabIndex = 2;
            this.generateButton.Text = "Generate trimming options";
            this.generateButton.UseVisualStyleBackColor = true;
            this.generateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // CurrentTrimForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 337);
            this.Controls.Add(this.currentTrimsLabel);
            this.Controls.Add(this.currentTrimsLayoutPanel);
            this.Controls.Add(this.generateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurrentTrimForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Trim settings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label currentTrimsLabel;
        private System.Windows.Forms.TableLayoutPanel currentTrimsLayoutPanel;
        private System.Windows.Forms.Button generateButton;
    }
}
