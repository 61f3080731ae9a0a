/*
 * A console form holding one read-only RichTextBox docked to fill it, light green Courier New text
 * on black; the constructor builds it, and the public sysBox holds the message text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace iManager
{
    /// <summary>
    /// MDI child that shows the results of Validate, CloseValid, SaveAll, Find&amp;Replace and
    /// plugin conversion, one line per message.
    /// </summary>
    public class SystemConsole : Form
    {
        public RichTextBox sysBox;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.sysBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // sysBox
            // 
            this.sysBox.BackColor = System.Drawing.Color.Black;
            this.sysBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sysBox.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sysBox.ForeColor = System.Drawing.Color.LightGreen;
            this.sysBox.Name = "sysBox";
            this.sysBox.ReadOnly = true;
            this.sysBox.TabIndex = 0;
            this.sysBox.Text = "";
            // 
            // SystemConsole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.sysBox);
            this.Name = "SystemConsole";
            this.Text = "System Console";
            this.ResumeLayout(false);
        }

        public SystemConsole()
        {
            InitializeComponent();
        }
    }
}
