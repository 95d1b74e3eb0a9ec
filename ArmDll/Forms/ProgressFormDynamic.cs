/*
 * Borderless progress dialog with a bar, a message label and a cancel button. quitForm and
 * setProgressAndText are delegates that close the form or set the bar and text, so callers can
 * pass them to Control.Invoke. Cancel only sets abort, disables the button and changes the
 * message; any running work has to read abort itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ArmDll.Forms
{
    public class ProgressFormDynamic : Form
    {
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pBackground;
        private System.Windows.Forms.Label message;

        public MethodInvoker quitForm;
        public Action<int, string> setProgressAndText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pBackground = new System.Windows.Forms.Panel();
            this.message = new System.Windows.Forms.Label();
            this.pBackground.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.DimGray;
            this.progressBar1.Location = new System.Drawing.Point(11, 11);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(447, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Gainsboro;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = System.Drawing.Color.DimGray;
            this.btnCancel.Location = new System.Drawing.Point(351, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(107, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.button1_Click);
            // 
            // pBackground
            // 
            this.pBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.pBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBackground.Controls.Add(this.message);
            this.pBackground.Controls.Add(this.progressBar1);
            this.pBackground.Controls.Add(this.btnCancel);
            this.pBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBackground.ForeColor = System.Drawing.Color.DimGray;
            this.pBackground.Location = new System.Drawing.Point(0, 0);
            this.pBackground.Name = "pBackground";
            this.pBackground.Size = new System.Drawing.Size(471, 99);
            this.pBackground.TabIndex = 3;
            // 
            // message
            // 
            this.message.BackColor = System.Drawing.Color.WhiteSmoke;
            this.message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.message.Location = new System.Drawing.Point(11, 50);
            this.message.Name = "message";
            this.message.Size = new System.Drawing.Size(325, 35);
            this.message.TabIndex = 27;
            this.message.Text = "Пожалуйста ждите...";
            // 
            // ProgressFormDynamic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(471, 99);
            this.Controls.Add(this.pBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressFormDynamic";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProgressForm";
            this.pBackground.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set to true by the cancel button and never reset by the form.
        /// </summary>
        public bool abort = false;

        public ProgressFormDynamic()
        {
            InitializeComponent();

            quitForm = new MethodInvoker(closeDynForm);
            setProgressAndText = new Action<int, string>(setValues);
        }

        

        private void closeDynForm()
        {
            Close();
        }

        private void setValues(int progress, string text)
        {
            // The designer leaves the bar at its default range of 0 to 100. A value outside that
            // range makes Value throw ArgumentOutOfRangeException.
            progressBar1.Value = progress;
            message.Text = text;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            message.Text = "Выполняется отмена операции...";
            btnCancel.Enabled = false;
            abort = true;
        }
    }
}
