namespace ArmDll.UI
{
    partial class PopUpBrowserForm
    {
        private System.ComponentModel.IContainer components = null;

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
            this.wbPanel = new System.Windows.Forms.Panel();
            this.btWbClose = new System.Windows.Forms.Button();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.wbPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // wbPanel
            // 
            this.wbPanel.Controls.Add(this.btWbClose);
            this.wbPanel.Controls.Add(this.webBrowser1);
            this.wbPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbPanel.Location = new System.Drawing.Point(0, 0);
            this.wbPanel.Name = "wbPanel";
            this.wbPanel.Size = new System.Drawing.Size(900, 450);
            this.wbPanel.TabIndex = 1;
            // 
            // btWbClose
            // 
            this.btWbClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(227)))), ((int)(((byte)(227)))));
            this.btWbClose.FlatAppearance.BorderSize = 0;
            this.btWbClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btWbClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btWbClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btWbClose.Location = new System.Drawing.Point(844, 13);
            this.btWbClose.Margin = new System.Windows.Forms.Padding(4);
            this.btWbClose.Name = "btWbClose";
            this.btWbClose.Size = new System.Drawing.Size(52, 31);
            this.btWbClose.TabIndex = 29;
            this.btWbClose.Text = "Х";
            this.btWbClose.UseVisualStyleBackColor = false;
            this.btWbClose.Click += new System.EventHandler(this.btWbClose_Click);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(12, 51);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(876, 387);
            this.webBrowser1.TabIndex = 0;
            // 
            // PopUpBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 450);
            this.Controls.Add(this.wbPanel);
            this.Location = new System.Drawing.Point(150, 250);
            this.Name = "PopUpBrowserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PopUpBrowser";
            this.wbPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel wbPanel;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Button btWbClose;
    }
}
