/*
 * A borderless 220 by 60 window, centred on screen and kept out of the taskbar. Its single label
 * fills it and centres its text, and the form does nothing beyond showing that label.
 */
using System;
using System.Windows.Forms;

namespace RalvaTra
{
    /// <summary>
    /// Shown while a request to the server runs. Callers may change lblLoadingText.
    /// </summary>
    public class FrmLoading : Form
    {
        private System.Windows.Forms.Label lblLoadingText;
        private System.ComponentModel.IContainer components = null;

        public FrmLoading()
        {
            InitializeComponent();
        }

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
            this.lblLoadingText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblLoadingText
            // 
            this.lblLoadingText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLoadingText.Name = "lblLoadingText";
            this.lblLoadingText.TabIndex = 0;
            this.lblLoadingText.Text = "Please wait...";
            this.lblLoadingText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmLoading
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(220, 60);
            this.Controls.Add(this.lblLoadingText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmLoading";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmLoading";
            this.ResumeLayout(false);
        }
    }
}
