/*
 * Searches, and optionally rewrites, the files behind every open TcConfiguration window in the MDI
 * parent, using the find text as a regular expression. When the form is shown it opens a
 * SystemConsole, and both button handlers report there: one file path per matching line, then a
 * total. Find only reads the files. Replace writes each file to a copy, swaps the copy in and
 * refreshes that window. Closing the form disposes the consoles.
 */
using System;  
using System.Drawing;  
using System.IO;  
using System.Windows.Forms; 

namespace iManager
{
    public class FindReplace : Form
    { 
        private TextBox findBox;
        private TextBox replaceBox;
        private Label findLabel;
        private Label replaceLabel;
        private Button findButton;
        private Button replaceButton;
        /// <summary>
        /// Set only by findShows, so the button handlers rely on the Shown event having fired
        /// first.
        /// </summary>
        private SystemConsole syscon;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.findBox = new System.Windows.Forms.TextBox();
            this.replaceBox = new System.Windows.Forms.TextBox();
            this.findLabel = new System.Windows.Forms.Label();
            this.replaceLabel = new System.Windows.Forms.Label();
            this.findButton = new System.Windows.Forms.Button();
            this.replaceButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // findBox
            // 
            this.findBox.Location = new System.Drawing.Point(81, 27);
            this.findBox.Name = "findBox";
            this.findBox.Size = new System.Drawing.Size(212, 20);
            this.findBox.TabIndex = 0;
            this.findBox.TextChanged += new System.EventHandler(this.findTextChange);
            // 
            // replaceBox
            // 
            this.replaceBox.Location = new System.Drawing.Point(81, 60);
            this.replaceBox.Name = "replaceBox";
            this.replaceBox.Size = new System.Drawing.Size(212, 20);
            this.replaceBox.TabIndex = 1;
            this.replaceBox.TextChanged += new System.EventHandler(this.replaceTextChange);
            // 
            // findLabel
            // 
            this.findLabel.AutoSize = true;
            this.findLabel.ForeColor = System.Drawing.Color.Black;
            this.findLabel.Location = new System.Drawing.Point(3, 27);
            this.findLabel.Name = "findLabel";
            this.findLabel.Size = new System.Drawing.Size(56, 13);
            this.findLabel.TabIndex = 2;
            this.findLabel.Text = "Find what:";
            // 
            // replaceLabel
            // 
            this.replaceLabel.AutoSize = true;
            this.replaceLabel.ForeColor = System.Drawing.Color.Black;
            this.replaceLabel.Location = new System.Drawing.Point(3, 63);
            this.replaceLabel.Name = "replaceLabel";
            this.replaceLabel.Size = new System.Drawing.Size(72, 13);
            this.replaceLabel.TabIndex = 3;
            this.replaceLabel.Text = "Replace with:";
            // 
            // findButton
            // 
            this.findButton.Enabled = false;
            this.findButton.ForeColor = System.Drawing.Color.Black;
            this.findButton.Location = new System.Drawing.Point(81, 98);
            this.findButton.Name = "findButton";
            this.findButton.Size = new System.Drawing.Size(75, 23);
            this.findButton.TabIndex = 4;
            this.findButton.Text = "Find";
            this.findButton.UseVisualStyleBackColor = true;
            this.findButton.Click += new System.EventHandler(this.clickFind);
            // 
            // replaceButton
            // 
            this.replaceButton.Enabled = false;
            this.replaceButton.ForeColor = System.Drawing.Color.Black;
            this.replaceButton.Location = new System.Drawing.Point(218, 98);
            this.replaceButton.Name = "replaceButton";
            this.replaceButton.Size = new System.Drawing.Size(75, 23);
            this.replaceButton.TabIndex = 5;
            this.replaceButton.Text = "Replace";
            this.replaceButton.UseVisualStyleBackColor = true;
            this.replaceButton.Click += new System.EventHandler(this.clickReplace);
            // 
            // FindReplace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 133);
            this.Controls.Add(this.replaceButton);
            this.Controls.Add(this.findButton);
            this.Controls.Add(this.replaceLabel);
            this.Controls.Add(this.findLabel);
            this.Controls.Add(this.replaceBox);
            this.Controls.Add(this.findBox);
            this.Name = "FindReplace";
            this.Text = "Find&Replace";
            this.Shown += new System.EventHandler(this.findShows);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.closeFindReplace);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        public FindReplace()
        {
            InitializeComponent();            
        }
        
        private void findTextChange(object sender, EventArgs e)
        {
            // Find is enabled only while the find box has text; both buttons start disabled.
            if (findBox.Text == "") findButton.Enabled = false; else findButton.Enabled = true;
        }
        private void replaceTextChange(object sender, EventArgs e)
        {
            // This follows only the replace box, so Replace can be enabled while the find box is
            // empty; clickReplace checks both boxes itself.
            if (replaceBox.Text == "") replaceButton.Enabled = false; else replaceButton.Enabled = true;
        }
        private void clickFind(object sender, EventArgs e)
        {
            string newLine = "\r\n", s;            
            System.Text.RegularExpressions.Match m;
            int count = 0;

            try
            {
                // Only windows whose exact type is TcConfiguration are searched, not subclasses,
                // in MdiChildren order.
                foreach (Form c in this.MdiParent.MdiChildren)
                    if (c.GetType() == typeof(TcConfiguration))
                    {
                        TcConfiguration tc = (TcConfiguration)c;
                        StreamReader re = new StreamReader(tc.tcPath);
                        try
                        {
                            while ((s = re.ReadLine()) != null)
                            {
                                // The find text is used as a regular expression, so an invalid
                                // pattern throws and lands in the catch below, after the reader
                                // is closed.
                                m = System.Text.RegularExpressions.Regex.Match(s, findBox.Text);
                                if (m.Success)
                                {
                                    // The path is written once per matching line, so a file with
                                    // three matching lines appears three times and adds 3 to the
                                    // total.
                                    syscon.sysBox.AppendText(tc.tcPath + newLine);
                                    count++;
                                }
                            }
                        }
                        finally { re.Close(); }
                    }

                syscon.sysBox.AppendText("Total: " + count.ToString() + newLine);
                syscon.sysBox.ScrollToCaret();
            }
            catch { MessageBox.Show("Exception: Restart Find&Replace"); }
        }
        private void clickReplace(object sender, EventArgs e)
        {
            string newLine = "\r\n"; string s = "";
            System.Text.RegularExpressions.Match m;
            int count = 0;
                       
            try
            {
                // With either box empty, the click does nothing and no total is printed.
                if (findBox.Text != "" && replaceBox.Text != "")
                { 
                    foreach (Form c in this.MdiParent.MdiChildren)
                        if (c.GetType() == typeof(TcConfiguration))
                        {
                            TcConfiguration tc = (TcConfiguration)c;
                            StreamReader re = new StreamReader(tc.tcPath);
                            // The copy's name is the case file's path plus "_", so "a.tc" is
                            // rewritten into "a.tc_".
                            StreamWriter wr = new StreamWriter(tc.tcPath + "_");
                            try
                            {
                                while ((s = re.ReadLine()) != null)
                                {
                                    m = System.Text.RegularExpressions.Regex.Match(s, findBox.Text);
                                    if (m.Success)
                                    {
                                        // Every match in the line is replaced, and the replacement
                                        // text follows Regex.Replace substitution rules, so "$1"
                                        // inserts the first captured group.
                                        s = System.Text.RegularExpressions.Regex.Replace(s, findBox.Text, replaceBox.Text);
                                        syscon.sysBox.AppendText(tc.tcPath + newLine);
                                        count++;
                                    }
                                    // Every line is copied, changed or not, so the copy holds the
                                    // whole file.
                                    wr.WriteLine(s);
                                }
                            }
                            catch
                            {
                                // A failed rewrite closes both files and drops the half-written
                                // copy; the case file stays as it was.
                                re.Close(); wr.Close(); File.Delete(tc.tcPath + "_");
                                // Rethrowing reaches the outer catch and stops the loop; files
                                // already swapped keep their changes, and no total is printed.
                                throw;
                            }
                            re.Close(); wr.Close();
                            // The original is deleted before the move because File.Move fails when
                            // the target exists.
                            File.Delete(tc.tcPath); File.Move(tc.tcPath + "_", tc.tcPath);
                            tc.refreshTC();
                        }
                    
                    syscon.sysBox.AppendText("Total: " + count.ToString() + newLine);
                    syscon.sysBox.ScrollToCaret();
                }
            }
            catch { MessageBox.Show("Exception: Restart Find&Replace"); }
        }

        private void closeFindReplace(object sender, FormClosingEventArgs e)
        {
            // Every SystemConsole among the parent's children is disposed, including any not
            // opened by this form.
            foreach (Form c in this.MdiParent.MdiChildren) 
                if (c.GetType() == typeof(SystemConsole)) c.Dispose();
        }
        private void findShows(object sender, EventArgs e)
        {
            // A new console is made each time the form is shown, and syscon is replaced.
            syscon = new SystemConsole();
            syscon.MdiParent = this.ParentForm;
            syscon.StartPosition = FormStartPosition.Manual;
            syscon.Location = new System.Drawing.Point(300, 200);
            syscon.Show();
        }
    }
}
