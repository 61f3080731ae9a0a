using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;

namespace iManager
{
    public partial class TcConfiguration : Form
    {
        private int subRow = 0,subCol=0;
        private int X=0,Y=0;

        private string tputDirection = "";
        private string tputProtocol = "";
        private string numberOfUes = "";
        private string fadingProfile = "";
        private string referenceType = "";

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private TabControl tcSetup;
        private TabPage rfChannel;
        private TextBox stepTb;
        private TextBox maxTb;
        private ComboBox scenTb;
        private Label maxLabel;
        private TextBox stopTb;
        private ComboBox hostTb;
        private Label scenLabel;
        private TextBox startTb;
        private Label label2;
        private Label hostLabel;
        private Label label1;
        private Label stepLabel;
        private Label startLabel;
        private Label stopLabel;
        private TabPage hInfo;
        private TabPage tputSetup;
        private ColumnHeader Col1;
        private ColumnHeader Col2;
        private ColumnHeader Col3;
        private ColumnHeader Col4;
        private ColumnHeader Col6;
        private TabPage logSetup;

        private Color commonForeColor = Color.Black;
        private Color logListEvenColor = Color.Gainsboro;
        private Label tcName;
        private Label tcLabel;
        private MenuStrip menuStrip1;

        #endregion Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.sessionList = new System.Windows.Forms.ListView();
            this.Col1 = new System.Windows.Forms.ColumnHeader();
            this.Col2 = new System.Windows.Forms.ColumnHeader();
            this.Col3 = new System.Windows.Forms.ColumnHeader();
            this.Col4 = new System.Windows.Forms.ColumnHeader();
            this.Col5 = new System.Windows.Forms.ColumnHeader();
            this.Col6 = new System.Windows.Forms.ColumnHeader();
            this.tcSetup = new System.Windows.Forms.TabControl();
            this.rfChannel = new System.Windows.Forms.TabPage();
            this.tcLabel = new System.Windows.Forms.Label();
            this.adapNBox = new System.Windows.Forms.NumericUpDown();
            this.adapLabel = new System.Windows.Forms.Label();
            this.cBox4 = new System.Windows.Forms.ComboBox();
            this.cBox3 = new System.Windows.Forms.ComboBox();
            this.cBox2 = new System.Windows.Forms.ComboBox();
            this.cBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tcName = new System.Windows.Forms.Label();
            this.stepTb = new System.Windows.Forms.TextBox();
            this.maxTb = new System.Windows.Forms.TextBox();
            this.scenTb = new System.Windows.Forms.ComboBox();
            this.maxLabel = new System.Windows.Forms.Label();
            this.stopTb = new System.Windows.Forms.TextBox();
            this.hostTb = new System.Windows.Forms.ComboBox();
            this.scenLabel = new System.Windows.Forms.Label();
            this.startTb = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.hostLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.stepLabel = new System.Windows.Forms.Label();
            this.startLabel = new System.Windows.Forms.Label();
            this.stopLabel = new System.Windows.Forms.Label();
            this.tputSetup = new System.Windows.Forms.TabPage();
            this.nBox = new System.Windows.Forms.NumericUpDown();
            this.tBox = new System.Windows.Forms.TextBox();
            this.cBox = new System.Windows.Forms.ComboBox();
            this.logSetup = new System.Windows.Forms.TabPage();
            this.logListTextBox = new System.Windows.Forms.TextBox();
            this.logListComboBox = new System.Windows.Forms.ComboBox();
            this.logList = new System.Windows.Forms.ListView();
            this.lg1 = new System.Windows.Forms.ColumnHeader();
            this.lg2 = new System.Windows.Forms.ColumnHeader();
            this.lg3 = new System.Windows.Forms.ColumnHeader();
            this.hInfo = new System.Windows.Forms.TabPage();
            this.tagTBox = new System.Windows.Forms.TextBox();
            this.ctagBox = new System.Windows.Forms.ComboBox();
            this.tagsList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.saveToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.groupTool = new System.Windows.Forms.ToolStripMenuItem();
            this.addItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFile = new System.Windows.Forms.SaveFileDialog();
            this.tcSetup.SuspendLayout();
            this.rfChannel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adapNBox)).BeginInit();
            this.tputSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBox)).BeginInit();
            this.logSetup.SuspendLayout();
            this.hInfo.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sessionList
            // 
            this.sessionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sessionList.BackColor = System.Drawing.Color.LightGray;
            this.sessionList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Col1,
            this.Col2,
            this.Col3,
            this.Col4,
            this.Col5,
            this.Col6});
            this.sessionList.Cursor = System.Windows.Forms.Cursors.Default;
            this.sessionList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sessionList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.sessionList.HideSelection = false;
            this.sessionList.Location = new System.Drawing.Point(0, 0);
            this.sessionList.MultiSelect = false;
            this.sessionList.Name = "sessionList";
            this.sessionList.Size = new System.Drawing.Size(593, 459);
            this.sessionList.TabIndex = 13;
            this.sessionList.TileSize = new System.Drawing.Size(10, 10);
            this.sessionList.UseCompatibleStateImageBehavior = false;
            this.sessionList.View = System.Windows.Forms.View.Details;
            this.sessionList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tputMMove);
            // 
            // Col1
            // 
            this.Col1.Text = "";
            this.Col1.Width = 7;
            // 
            // Col2
            // 
            this.Col2.Text = "";
            this.Col2.Width = 100;
            // 
            // Col3
            // 
            this.Col3.Text = "";
            this.Col3.Width = 100;
            // 
            // Col4
            // 
            this.Col4.Text = "";
            this.Col4.Width = 100;
            // 
            // Col5
            // 
            this.Col5.Text = "";
            this.Col5.Width = 100;
            // 
            // Col6
            // 
            this.Col6.Text = "";
            this.Col6.Width = 140;
            // 
            // tcSetup
            // 
            this.tcSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcSetup.Controls.Add(this.rfChannel);
            this.tcSetup.Controls.Add(this.tputSetup);
            this.tcSetup.Controls.Add(this.logSetup);
            this.tcSetup.Controls.Add(this.hInfo);
            this.tcSetup.Location = new System.Drawing.Point(-1, 27);
            this.tcSetup.Name = "tcSetup";
            this.tcSetup.SelectedIndex = 0;
            this.tcSetup.Size = new System.Drawing.Size(597, 485);
            this.tcSetup.TabIndex = 1;
            this.tcSetup.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcSetup_Selecting);
            // 
            // rfChannel
            // 
            this.rfChannel.BackColor = System.Drawing.Color.Transparent;
            this.rfChannel.Controls.Add(this.tcLabel);
            this.rfChannel.Controls.Add(this.adapNBox);
            this.rfChannel.Controls.Add(this.adapLabel);
            this.rfChannel.Controls.Add(this.cBox4);
            this.rfChannel.Controls.Add(this.cBox3);
            this.rfChannel.Controls.Add(this.cBox2);
            this.rfChannel.Controls.Add(this.cBox1);
            this.rfChannel.Controls.Add(this.label4);
            this.rfChannel.Controls.Add(this.label3);
            this.rfChannel.Controls.Add(this.tcName);
            this.rfChannel.Controls.Add(this.stepTb);
            this.rfChannel.Controls.Add(this.maxTb);
            this.rfChannel.Controls.Add(this.scenTb);
            this.rfChannel.Controls.Add(this.maxLabel);
            this.rfChannel.Controls.Add(this.stopTb);
            this.rfChannel.Controls.Add(this.hostTb);
            this.rfChannel.Controls.Add(this.scenLabel);
            this.rfChannel.Controls.Add(this.startTb);
            this.rfChannel.Controls.Add(this.label2);
            this.rfChannel.Controls.Add(this.hostLabel);
            this.rfChannel.Controls.Add(this.label1);
            this.rfChannel.Controls.Add(this.stepLabel);
            this.rfChannel.Controls.Add(this.startLabel);
            this.rfChannel.Controls.Add(this.stopLabel);
            this.rfChannel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rfChannel.Location = new System.Drawing.Point(4, 22);
            this.rfChannel.Name = "rfChannel";
            this.rfChannel.Padding = new System.Windows.Forms.Padding(3);
            this.rfChannel.Size = new System.Drawing.Size(589, 459);
            this.rfChannel.TabIndex = 0;
            this.rfChannel.Text = "RF Channel";
            this.rfChannel.ToolTipText = "RF Channel setup ";
            this.rfChannel.Enter += new System.EventHandler(this.enterRFChannelSetup);
            // 
            // tcLabel
            // 
            this.tcLabel.AutoSize = true;
            this.tcLabel.Location = new System.Drawing.Point(109, 25);
            this.tcLabel.Name = "tcLabel";
            this.tcLabel.Size = new System.Drawing.Size(0, 13);
            this.tcLabel.TabIndex = 41;
            // 
            // adapNBox
            // 
            this.adapNBox.BackColor = System.Drawing.Color.Gainsboro;
            this.adapNBox.Location = new System.Drawing.Point(441, 59);
            this.adapNBox.Name = "adapNBox";
            this.adapNBox.Size = new System.Drawing.Size(61, 20);
            this.adapNBox.TabIndex = 40;
            // 
            // adapLabel
            // 
            this.adapLabel.AutoSize = true;
            this.adapLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.adapLabel.Location = new System.Drawing.Point(308, 59);
            this.adapLabel.Name = "adapLabel";
            this.adapLabel.Size = new System.Drawing.Size(127, 15);
            this.adapLabel.TabIndex = 39;
            this.adapLabel.Text = "TPUT Adaptation Coef";
            this.adapLabel.Visible = false;
            // 
            // cBox4
            // 
            this.cBox4.BackColor = System.Drawing.Color.Gainsboro;
            this.cBox4.FormattingEnabled = true;
            this.cBox4.Location = new System.Drawing.Point(112, 282);
            this.cBox4.Name = "cBox4";
            this.cBox4.Size = new System.Drawing.Size(260, 21);
            this.cBox4.TabIndex = 38;
            this.cBox4.Visible = false;
            this.cBox4.SelectedIndexChanged += new System.EventHandler(this.calCB_SelectedIndexChanged);
            // 
            // cBox3
            // 
            this.cBox3.BackColor = System.Drawing.Color.Gainsboro;
            this.cBox3.FormattingEnabled = true;
            this.cBox3.Location = new System.Drawing.Point(112, 244);
            this.cBox3.Name = "cBox3";
            this.cBox3.Size = new System.Drawing.Size(260, 21);
            this.cBox3.TabIndex = 37;
            this.cBox3.Visible = false;
            this.cBox3.TextChanged += new System.EventHandler(this.cBox3TextChange);
            // 
            // cBox2
            // 
            this.cBox2.BackColor = System.Drawing.Color.Gainsboro;
            this.cBox2.FormattingEnabled = true;
            this.cBox2.Location = new System.Drawing.Point(112, 209);
            this.cBox2.Name = "cBox2";
            this.cBox2.Size = new System.Drawing.Size(260, 21);
            this.cBox2.TabIndex = 36;
            this.cBox2.Visible = false;
            this.cBox2.TextChanged += new System.EventHandler(this.cBox2TextChange);
            // 
            // cBox1
            // 
            this.cBox1.BackColor = System.Drawing.Color.Gainsboro;
            this.cBox1.FormattingEnabled = true;
            this.cBox1.Location = new System.Drawing.Point(112, 172);
            this.cBox1.Name = "cBox1";
            this.cBox1.Size = new System.Drawing.Size(260, 21);
            this.cBox1.TabIndex = 35;
            this.cBox1.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(4, 282);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(94, 15);
            this.label4.TabIndex = 32;
            this.label4.Text = "AZM Calibration";
            this.label4.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(28, 245);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 15);
            this.label3.TabIndex = 31;
            this.label3.Text = "AZM Profile";
            this.label3.Visible = false;
            this.label3.Click += new System.EventHandler(this.profileLabel_Click);
            // 
            // tcName
            // 
            this.tcName.AutoSize = true;
            this.tcName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tcName.Location = new System.Drawing.Point(36, 23);
            this.tcName.Name = "tcName";
            this.tcName.Size = new System.Drawing.Size(59, 15);
            this.tcName.TabIndex = 29;
            this.tcName.Text = "TC Name";
            // 
            // stepTb
            // 
            this.stepTb.BackColor = System.Drawing.Color.Gainsboro;
            this.stepTb.Location = new System.Drawing.Point(317, 131);
            this.stepTb.Name = "stepTb";
            this.stepTb.Size = new System.Drawing.Size(55, 20);
            this.stepTb.TabIndex = 22;
            // 
            // maxTb
            // 
            this.maxTb.BackColor = System.Drawing.Color.Gainsboro;
            this.maxTb.Location = new System.Drawing.Point(424, 131);
            this.maxTb.Name = "maxTb";
            this.maxTb.Size = new System.Drawing.Size(55, 20);
            this.maxTb.TabIndex = 28;
            // 
            // scenTb
            // 
            this.scenTb.BackColor = System.Drawing.Color.Gainsboro;
            this.scenTb.FormattingEnabled = true;
            this.scenTb.Location = new System.Drawing.Point(112, 58);
            this.scenTb.Name = "scenTb";
            this.scenTb.Size = new System.Drawing.Size(190, 21);
            this.scenTb.TabIndex = 28;
            this.scenTb.TextChanged += new System.EventHandler(this.scenChangeCommit);
            // 
            // maxLabel
            // 
            this.maxLabel.AutoSize = true;
            this.maxLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.maxLabel.Location = new System.Drawing.Point(387, 132);
            this.maxLabel.Name = "maxLabel";
            this.maxLabel.Size = new System.Drawing.Size(31, 15);
            this.maxLabel.TabIndex = 27;
            this.maxLabel.Text = "Max";
            // 
            // stopTb
            // 
            this.stopTb.BackColor = System.Drawing.Color.Gainsboro;
            this.stopTb.Location = new System.Drawing.Point(209, 132);
            this.stopTb.Name = "stopTb";
            this.stopTb.Size = new System.Drawing.Size(54, 20);
            this.stopTb.TabIndex = 19;
            // 
            // hostTb
            // 
            this.hostTb.BackColor = System.Drawing.Color.Gainsboro;
            this.hostTb.FormattingEnabled = true;
            this.hostTb.Location = new System.Drawing.Point(112, 95);
            this.hostTb.Name = "hostTb";
            this.hostTb.Size = new System.Drawing.Size(190, 21);
            this.hostTb.TabIndex = 27;
            this.hostTb.TextChanged += new System.EventHandler(this.tunerChange);
            // 
            // scenLabel
            // 
            this.scenLabel.AutoSize = true;
            this.scenLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scenLabel.Location = new System.Drawing.Point(38, 59);
            this.scenLabel.Name = "scenLabel";
            this.scenLabel.Size = new System.Drawing.Size(56, 15);
            this.scenLabel.TabIndex = 7;
            this.scenLabel.Text = "Scenario";
            // 
            // startTb
            // 
            this.startTb.BackColor = System.Drawing.Color.Gainsboro;
            this.startTb.Location = new System.Drawing.Point(112, 131);
            this.startTb.Name = "startTb";
            this.startTb.Size = new System.Drawing.Size(53, 20);
            this.startTb.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(31, 210);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 15;
            this.label2.Text = "AZM Script";
            this.label2.Visible = false;
            // 
            // hostLabel
            // 
            this.hostLabel.AutoSize = true;
            this.hostLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hostLabel.Location = new System.Drawing.Point(36, 95);
            this.hostLabel.Name = "hostLabel";
            this.hostLabel.Size = new System.Drawing.Size(58, 15);
            this.hostLabel.TabIndex = 1;
            this.hostLabel.Text = "RF Tuner";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(15, 172);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 15);
            this.label1.TabIndex = 14;
            this.label1.Text = "AZM Directory";
            this.label1.Visible = false;
            // 
            // stepLabel
            // 
            this.stepLabel.AutoSize = true;
            this.stepLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepLabel.Location = new System.Drawing.Point(279, 132);
            this.stepLabel.Name = "stepLabel";
            this.stepLabel.Size = new System.Drawing.Size(32, 15);
            this.stepLabel.TabIndex = 12;
            this.stepLabel.Text = "Step";
            // 
            // startLabel
            // 
            this.startLabel.AutoSize = true;
            this.startLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.startLabel.Location = new System.Drawing.Point(62, 132);
            this.startLabel.Name = "startLabel";
            this.startLabel.Size = new System.Drawing.Size(32, 15);
            this.startLabel.TabIndex = 0;
            this.startLabel.Text = "Start";
            // 
            // stopLabel
            // 
            this.stopLabel.AutoSize = true;
            this.stopLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stopLabel.Location = new System.Drawing.Point(171, 132);
            this.stopLabel.Name = "stopLabel";
            this.stopLabel.Size = new System.Drawing.Size(32, 15);
            this.stopLabel.TabIndex = 13;
            this.stopLabel.Text = "Stop";
            // tputSetup
            // 
            this.tputSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tputSetup.Controls.Add(this.nBox);
            this.tputSetup.Controls.Add(this.tBox);
            this.tputSetup.Controls.Add(this.cBox);
            this.tputSetup.Controls.Add(this.sessionList);
            this.tputSetup.Location = new System.Drawing.Point(4, 22);
            this.tputSetup.Name = "tputSetup";
            this.tputSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tputSetup.Size = new System.Drawing.Size(589, 459);
            this.tputSetup.TabIndex = 1;
            this.tputSetup.Text = "TPUT Setup";
            this.tputSetup.ToolTipText = "Data TPUT sessions setup ";
            this.tputSetup.UseVisualStyleBackColor = true;
            // 
            // nBox
            // 
            this.nBox.BackColor = System.Drawing.Color.LightGray;
            this.nBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nBox.Location = new System.Drawing.Point(360, 428);
            this.nBox.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nBox.Name = "nBox";
            this.nBox.Size = new System.Drawing.Size(19, 22);
            this.nBox.TabIndex = 46;
            this.nBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nBox.Visible = false;
            this.nBox.Leave += new System.EventHandler(this.leaveSessionListNumberBox);
            this.nBox.Enter += new System.EventHandler(this.enterSessionListNumberBox);
            // 
            // tBox
            // 
            this.tBox.BackColor = System.Drawing.Color.LightGray;
            this.tBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tBox.Location = new System.Drawing.Point(220, 428);
            this.tBox.Name = "tBox";
            this.tBox.Size = new System.Drawing.Size(10, 22);
            this.tBox.TabIndex = 45;
            this.tBox.Visible = false;
            this.tBox.MouseLeave += new System.EventHandler(this.leaveSessionListTextBox);
            this.tBox.Leave += new System.EventHandler(this.leaveSessionListTextBox);
            this.tBox.Enter += new System.EventHandler(this.enterSessionListTextBox);
            // 
            // cBox
            // 
            this.cBox.BackColor = System.Drawing.Color.LightGray;
            this.cBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cBox.FormattingEnabled = true;
            this.cBox.Location = new System.Drawing.Point(54, 428);
            this.cBox.Name = "cBox";
            this.cBox.Size = new System.Drawing.Size(10, 24);
            this.cBox.TabIndex = 44;
            this.cBox.Visible = false;
            this.cBox.SelectionChangeCommitted += new System.EventHandler(this.sessionListComboBoxSelectionChange);
            this.cBox.Leave += new System.EventHandler(this.leaveSessionListComboBox);
            this.cBox.Enter += new System.EventHandler(this.enterSessionListComboBox);
            this.cBox.MouseLeave += new System.EventHandler(this.leaveSessionListComboBox);
            // 
            // logSetup
            // 
            this.logSetup.BackColor = System.Drawing.SystemColors.ControlText;
            this.logSetup.Controls.Add(this.logListTextBox);
            this.logSetup.Controls.Add(this.logListComboBox);
            this.logSetup.Controls.Add(this.logList);
            this.logSetup.Location = new System.Drawing.Point(4, 22);
            this.logSetup.Name = "logSetup";
            this.logSetup.Size = new System.Drawing.Size(589, 459);
            this.logSetup.TabIndex = 2;
            this.logSetup.Text = "LOG Setup";
            this.logSetup.ToolTipText = "Logging Setup";
            this.logSetup.UseVisualStyleBackColor = true;
            // 
            // logListTextBox
            // 
            this.logListTextBox.BackColor = this.logListEvenColor;
            this.logListTextBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logListTextBox.Location = new System.Drawing.Point(226, 429);
            this.logListTextBox.Name = "logListTextBox";
            this.logListTextBox.Size = new System.Drawing.Size(17, 22);
            this.logListTextBox.TabIndex = 16;
            this.logListTextBox.Visible = false;
            this.logListTextBox.Leave += new System.EventHandler(this.leaveLogListTextBox);
            this.logListTextBox.Enter += new System.EventHandler(this.enterLogListTextBox);
            // 
            // logListComboBox
            // 
            this.logListComboBox.BackColor = this.logListEvenColor;
            this.logListComboBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logListComboBox.FormattingEnabled = true;
            this.logListComboBox.Location = new System.Drawing.Point(66, 428);
            this.logListComboBox.Name = "logListComboBox";
            this.logListComboBox.Size = new System.Drawing.Size(19, 24);
            this.logListComboBox.TabIndex = 15;
            this.logListComboBox.Visible = false;
            this.logListComboBox.SelectionChangeCommitted += new System.EventHandler(this.logListComboBoxSelectionChange);
            this.logListComboBox.Leave += new System.EventHandler(this.leaveLogListComboBox);
            this.logListComboBox.Enter += new System.EventHandler(this.enterLogListComboBox);
            this.logListComboBox.MouseLeave += new System.EventHandler(this.leaveLogListComboBox);
            // 
            // logList
            // 
            this.logList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.logList.BackColor = System.Drawing.Color.Silver;
            this.logList.CheckBoxes = true;
            this.logList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lg1,
            this.lg2,
            this.lg3});
            this.logList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.logList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.logList.Location = new System.Drawing.Point(-4, 0);
            this.logList.Name = "logList";
            this.logList.Size = new System.Drawing.Size(597, 459);
            this.logList.TabIndex = 14;
            this.logList.UseCompatibleStateImageBehavior = false;
            this.logList.View = System.Windows.Forms.View.Details;
            this.logList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.logMouseMove);
            // 
            // lg1
            // 
            this.lg1.Width = 5;
            // 
            // lg2
            // 
            this.lg2.Width = 150;
            // 
            // lg3
            // 
            this.lg3.Width = 350;
            // 
            // hInfo
            // 
            this.hInfo.BackColor = System.Drawing.SystemColors.Control;
            this.hInfo.Controls.Add(this.tagTBox);
            this.hInfo.Controls.Add(this.ctagBox);
            this.hInfo.Controls.Add(this.tagsList);
            this.hInfo.Location = new System.Drawing.Point(4, 22);
            this.hInfo.Name = "hInfo";
            this.hInfo.Size = new System.Drawing.Size(589, 459);
            this.hInfo.TabIndex = 3;
            this.hInfo.Text = "TC Info";
            // 
            // tagTBox
            // 
            this.tagTBox.BackColor = System.Drawing.Color.Gainsboro;
            this.tagTBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tagTBox.Location = new System.Drawing.Point(96, 425);
            this.tagTBox.Name = "tagTBox";
            this.tagTBox.Size = new System.Drawing.Size(17, 22);
            this.tagTBox.TabIndex = 17;
            this.tagTBox.Visible = false;
            this.tagTBox.Leave += new System.EventHandler(this.leaveTagListTextBox);
            this.tagTBox.Enter += new System.EventHandler(this.enterTagListTextBox);
            // 
            // ctagBox
            // 
            this.ctagBox.BackColor = System.Drawing.Color.Gainsboro;
            this.ctagBox.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctagBox.FormattingEnabled = true;
            this.ctagBox.Location = new System.Drawing.Point(53, 425);
            this.ctagBox.Name = "ctagBox";
            this.ctagBox.Size = new System.Drawing.Size(19, 24);
            this.ctagBox.TabIndex = 16;
            this.ctagBox.Visible = false;
            this.ctagBox.SelectionChangeCommitted += new System.EventHandler(this.selectionChangeTagListComboBox);
            this.ctagBox.Leave += new System.EventHandler(this.leaveTagListComboBox);
            this.ctagBox.Enter += new System.EventHandler(this.enterTagListComboBox);
            // 
            // tagsList
            // 
            this.tagsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tagsList.BackColor = System.Drawing.Color.Gray;
            this.tagsList.CheckBoxes = true;
            this.tagsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.tagsList.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tagsList.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tagsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.tagsList.Location = new System.Drawing.Point(-4, 0);
            this.tagsList.Name = "tagsList";
            this.tagsList.Size = new System.Drawing.Size(597, 459);
            this.tagsList.TabIndex = 15;
            this.tagsList.UseCompatibleStateImageBehavior = false;
            this.tagsList.View = System.Windows.Forms.View.Details;
            this.tagsList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tagMouseMove);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 5;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 250;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem1,
            this.saveAsToolStripMenuItem1,
            this.refreshToolStripMenuItem1,
            this.groupTool,
            this.addItem,
            this.removeItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(596, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // saveToolStripMenuItem1
            // 
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Size = new System.Drawing.Size(43, 20);
            this.saveToolStripMenuItem1.Text = "Save";
            this.saveToolStripMenuItem1.Click += new System.EventHandler(this.saveFileClick);
            // 
            // saveAsToolStripMenuItem1
            // 
            this.saveAsToolStripMenuItem1.Name = "saveAsToolStripMenuItem1";
            this.saveAsToolStripMenuItem1.Size = new System.Drawing.Size(66, 20);
            this.saveAsToolStripMenuItem1.Text = "Save As..";
            this.saveAsToolStripMenuItem1.Click += new System.EventHandler(this.saveAsFileSave);
            // 
            // refreshToolStripMenuItem1
            // 
            this.refreshToolStripMenuItem1.Name = "refreshToolStripMenuItem1";
            this.refreshToolStripMenuItem1.Size = new System.Drawing.Size(55, 20);
            this.refreshToolStripMenuItem1.Text = "ReLoad";
            this.refreshToolStripMenuItem1.Click += new System.EventHandler(this.refreshTC);
            // 
            // groupTool
            // 
            this.groupTool.Name = "groupTool";
            this.groupTool.Size = new System.Drawing.Size(53, 20);
            this.groupTool.Text = "Groups";
            this.groupTool.Visible = false;
            this.groupTool.Click += new System.EventHandler(this.TogglegroupView);
            // 
            // addItem
            // 
            this.addItem.Name = "addItem";
            this.addItem.Size = new System.Drawing.Size(38, 20);
            this.addItem.Text = "Add";
            this.addItem.Visible = false;
            this.addItem.Click += new System.EventHandler(this.addDataSession);
            // 
            // removeItem
            // 
            this.removeItem.Enabled = false;
            this.removeItem.Name = "removeItem";
            this.removeItem.Size = new System.Drawing.Size(58, 20);
            this.removeItem.Text = "Remove";
            this.removeItem.Visible = false;
            this.removeItem.Click += new System.EventHandler(this.removeDataSession);
            // 
            // saveFile
            // 
            this.saveFile.Filter = "Text|*.txt";
            this.saveFile.InitialDirectory = @"C:\";
            this.saveFile.OverwritePrompt = false;
            this.saveFile.RestoreDirectory = true;
            this.saveFile.Title = "Save Test Case file";
            this.saveFile.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileOk);
            // 
            // TcConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(596, 510);
            this.Controls.Add(this.tcSetup);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "TcConfiguration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Test Case";
            this.tcSetup.ResumeLayout(false);
            this.rfChannel.ResumeLayout(false);
            this.rfChannel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.adapNBox)).EndInit();
            this.tputSetup.ResumeLayout(false);
            this.tputSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBox)).EndInit();
            this.logSetup.ResumeLayout(false);
            this.logSetup.PerformLayout();
            this.hInfo.ResumeLayout(false);
            this.hInfo.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing){
            if (disposing && (components != null)){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ========================================================

        private string rf_mode = "";
        private string[] rf_host = new string[5];
        private string[] rf_curve = new string[4];
        private string rf_ports = "";

        private String[] first_row = new String[5];
        private String[] second_row = new String[5];

        private void init_first_row(int index) {
            first_row[0] = "";
            switch (ds_direction[index]) {
                case "dl":
                    first_row[0] = "DL";
                    break;
                case "ul":
                    first_row[0] = "UL";
                    break;
            }

            first_row[1] = "";
            switch (ds_protocol[index]) {
                case "udp":
                    first_row[1] = "UDP";
                    break;
                case "tcp":
                    first_row[1] = "TCP";
                    break;
            }

            first_row[2] = "Mismatch";
            switch (first_row[0]) {
                case "DL":
                    foreach (Hashtable host in mainGui.h_linNode)
                        if (host["IP:"].ToString() == ds_client_host[index]&&
                            host["Login:"].ToString()==ds_client_host_login[index]&&
                            host["Passw:"].ToString()==ds_client_host_password[index]&&
                            host["System:"].ToString()==ds_client_host_type[index]&&
                            host["Target:"].ToString()==ds_epc_endpoint_ip[index] ||
                            host["Name:"].ToString() == ds_client_host_name[index]) {
                            first_row[2] = host["Name:"].ToString();
                            break;
                        }
                    break;
                case "UL":
                    foreach (Hashtable host in mainGui.h_linNode)
                        if (host["IP:"].ToString() == ds_server_host[index] &&
                            host["Login:"].ToString() == ds_server_host_login[index] &&
                            host["Passw:"].ToString() == ds_server_host_password[index] &&
                            host["System:"].ToString() == ds_server_host_type[index] &&
                            host["Target:"].ToString() == ds_epc_endpoint_ip[index] ||
                            host["Name:"].ToString() == ds_server_host_name[index]) {
                            first_row[2] = host["Name:"].ToString();
                            break;
                        }
                    break;
            }
            first_row[3] = "Mismatch";
            switch (first_row[0]) {
                case "DL":
                    foreach (Hashtable host in mainGui.h_ueNode)
                        if (host["IP:"].ToString() == ds_server_host[index] &&
                            host["Login:"].ToString() == ds_server_host_login[index] &&
                            host["Passw:"].ToString() == ds_server_host_password[index] &&
                            host["System:"].ToString() == ds_server_host_type[index] &&
                            host["Mask:"].ToString() == ds_ue_endpoint_ip_regexp[index] ||
                            host["Name:"].ToString() == ds_server_host_name[index]) {
                            first_row[3] = host["Name:"].ToString();
                            break;
                        }
                    break;
                case "UL":
                    foreach (Hashtable host in mainGui.h_ueNode)
                        if (host["IP:"].ToString() == ds_client_host[index] &&
                            host["Login:"].ToString() == ds_client_host_login[index] &&
                            host["Passw:"].ToString() == ds_client_host_password[index] &&
                            host["System:"].ToString() == ds_client_host_type[index] &&
                            host["Mask:"].ToString() == ds_ue_endpoint_ip_regexp[index] ||
                           host["Name:"].ToString() == ds_client_host_name[index]) {
                            first_row[3] = host["Name:"].ToString();
                            break;
                        }
                    break;
            }
            if (ds_log[index] == "yes") first_row[4] = "Enabled";
            else first_row[4] = "Disabled";
        }

        private void init_second_row(int index) {
            // A line missing from the file leaves its value null, which reads as empty here.
            second_row[0] = "";
            Match m = Regex.Match(ds_server_string[index] ?? "", @"(\S+)\s+");
            if (m.Success) {
                switch (m.Groups[1].Value) {
                    case "iperf":
                        m = Regex.Match(ds_client_string[index] ?? "", @"(\S+)\s+");
                        if (m.Success && m.Groups[1].Value == "iperf")
                            second_row[0] = "IPERF";
                        if (m.Success && m.Groups[1].Value == "adb")
                            second_row[0] = "IPERF_NEXUS";
                        break;
                    case "adb":
                        second_row[0] = "IPERF_NEXUS";
                        break;
                    case "ftp":
                        second_row[0] = "FTP";
                        break;
                    default:
                        second_row[0] = "IPERF"; // some default value
                        break;
                }
            }
            second_row[1] = "";
            m = Regex.Match(ds_rate[index] ?? "", @"(\d+)");
            if (m.Success) second_row[1] = m.Groups[1].Value;

            second_row[2] = "";
            m = Regex.Match(ds_packet_length[index] ?? "", @"(\d+)");
            if (m.Success) second_row[2] = m.Groups[1].Value;

            second_row[3] = "";
            m = Regex.Match(ds_duration[index] ?? "", @"(\d+)");
            if (m.Success) second_row[3] = m.Groups[1].Value;
            if (ds_client_string_append[index] == null) second_row[4] = "NA";
            else second_row[4] = ds_client_string_append[index];
        }

        /*------------------------------------------------------------------------------------*/

        private String[] ds_log;
        private string ds_tput_adjustment = "";
        private string[] tc_name = null;
        private string[] ds_client_host = null;
        private string[] ds_client_host_name = null;
        private string[] ds_client_host_login = null;
        private string[] ds_client_host_password = null;
        private string[] ds_client_host_type = null;
        private string[] ds_client_timeout = null;
        private string[] ds_server_host = null;
        private string[] ds_server_host_name = null;
        private string[] ds_server_host_login = null;
        private string[] ds_server_host_password = null;
        private string[] ds_server_host_type = null;
        private string[] ds_server_timeout = null;
        private string[] ds_epc_endpoint_ip = null;
        private string[] ds_ue_endpoint_ip = null;
        private string[] ds_ue_endpoint_ip_regexp = null;
        private string[] ds_direction = null;
        private string[] ds_rate = null;
        private string[] ds_packet_length = null;
        private string[] ds_protocol = null;
        private string[] ds_duration = null;
        private string[] ds_server_string = null;
        private string[] ds_client_string = null;
        private string[] ds_server_string_append = null;
        private string[] ds_client_string_append = null;
        private string[] ds_multistream = null;
        private string[] term_client_timeout = null;
        private string[] term_server_timeout = null;

		#region WindowsForms

        private ComboBox[] directionCb;
        private ComboBox[] protocolCb;
        private ComboBox[] serverCb;
        private ComboBox[] deviceCb;
        private ComboBox[] multistreamCb;
        private ComboBox[] applicationCb;
        private TextBox[] tputTb;
        private TextBox[] packetsizeTb;
        private TextBox[] durationTb;
        private TextBox[] appendstringTb;

        private Point lastPoint;

        void tputMMove(object sender, MouseEventArgs e) {
            // Showing an editor under a still pointer raises another MouseMove at the same place.
            if (Control.MousePosition == lastPoint) return;
            tBox.Hide();
            cBox.Hide();
            cBox.Items.Clear();
            nBox.Hide();
            Point mo = sessionList.PointToClient(Control.MousePosition);
            lastPoint = Control.MousePosition;
            ListViewHitTestInfo testInfo = sessionList.HitTest(mo);
            try {
                subRow = testInfo.Item.Index;
                subCol = testInfo.Item.SubItems.IndexOf(testInfo.SubItem);
                Color cellcolor;
                Rectangle r = new Rectangle(sessionList.Items[subRow].SubItems[subCol].Bounds.X-5,
                        sessionList.Items[subRow].SubItems[subCol].Bounds.Y,
                        sessionList.Items[subRow].SubItems[subCol].Bounds.Width+5,
                        sessionList.Items[subRow].SubItems[subCol].Bounds.Height);
                if (subRow > 1) {
                    if (subRow % 2 == 0) {
                        cellcolor = Color.LightGray;
                        switch (subCol) {
                            case 1:
                                cBox.Items.Add("DL");
                                cBox.Items.Add("UL");

                                cBox.Size = new Size(r.Width, r.Height); 
                                cBox.Location = new Point(r.X, r.Y );
                                cBox.BackColor = cellcolor;
                                cBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                cBox.Show();
                                break;
                            case 2:
                                cBox.Items.Add("UDP");
                                cBox.Items.Add("TCP");
                               
                                cBox.Size = new Size(r.Width, r.Height); 
                                cBox.Location = new Point(r.X, r.Y );
                                cBox.BackColor = cellcolor;
                                cBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                cBox.Show();
                                break;
                            case 3:
                                foreach (Hashtable Host in mainGui.h_linNode)
                                    cBox.Items.Add(Host["Name:"].ToString());
     
                                cBox.Size = new Size(r.Width, r.Height); 
                                cBox.Location = new Point(r.X, r.Y );
                                cBox.BackColor = cellcolor;
                                cBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                cBox.Show();

                                break;
                            case 4:
                                foreach (Hashtable Host in mainGui.h_ueNode)
                                    cBox.Items.Add(Host["Name:"].ToString());
                              
                                cBox.Size = new Size(r.Width, r.Height); 
                                cBox.Location = new Point(r.X, r.Y );
                                cBox.BackColor = cellcolor;
                                cBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                cBox.Show();

                                break;
                            case 5:
                                cBox.Items.Add("Enabled");
                                cBox.Items.Add("Disabled");
    
                                cBox.Size = new Size(r.Width, r.Height); 
                                cBox.Location = new Point(r.X, r.Y );
                                cBox.BackColor = cellcolor;
                                cBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                cBox.Show();
                                break;
                        }
                    } else {
                        cellcolor = Color.Silver;
                        switch (subCol) {
                            case 1:
                                cBox.Items.Add("IPERF");
                                cBox.Items.Add("IPERF_NEXUS");
                                cBox.Size = new Size(r.Width, r.Height); 
                                cBox.Location = new Point(r.X, r.Y);
                                cBox.BackColor = cellcolor;
                                cBox.Show();
                                cBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                break;
                            case 2:
                                nBox.Size = new Size(r.Width, r.Height); 
                                nBox.Location = new Point(r.X, r.Y);
                                nBox.BackColor = cellcolor;
                                nBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                nBox.Show();
                                break;
                            case 3:
                                nBox.Size = new Size(r.Width, r.Height); 
                                nBox.Location = new Point(r.X, r.Y );
                                nBox.BackColor = cellcolor;
                                nBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                nBox.Show();
                                break;
                            case 4:
                                nBox.Size = new Size(r.Width, r.Height); 
                                nBox.Location = new Point(r.X, r.Y );
                                nBox.BackColor = cellcolor;
                                nBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                nBox.Show();
                                break;
                            case 5:
                                tBox.Size = new Size(r.Width-5, r.Height); 
                                tBox.Location = new Point(r.X+5, r.Y );
                                tBox.BackColor = cellcolor;
                                tBox.Text = sessionList.Items[subRow].SubItems[subCol].Text;
                                tBox.Show();
                                break;
                        }
                    }
                   
                }
            } catch {
                tBox.Hide();
                cBox.Hide();
                nBox.Hide();
            }
        }

        private ListView logList;

        void logMouseMove(object sender, MouseEventArgs e) {
            // Showing an editor under a still pointer raises another MouseMove at the same place.
            if (Control.MousePosition == lastPoint) return;
            logListTextBox.Hide();
            logListComboBox.Hide();
            logListComboBox.Items.Clear();
            Point mo = logList.PointToClient(Control.MousePosition);
            lastPoint = Control.MousePosition;
            ListViewHitTestInfo testInfo = logList.HitTest(mo);
            try {
                subRow = testInfo.Item.Index;
                subCol = testInfo.Item.SubItems.IndexOf(testInfo.SubItem);
                Color cellcolor;
                Rectangle r = new Rectangle(logList.Items[subRow].SubItems[subCol].Bounds.X-2,
                        logList.Items[subRow].SubItems[subCol].Bounds.Y-2,
                        logList.Items[subRow].SubItems[subCol].Bounds.Width+2,
                        logList.Items[subRow].SubItems[subCol].Bounds.Height+2);
                if (subCol > 1) {
                    cellcolor = Color.Gainsboro;
                    switch (subRow % 4) {
                        case 0:
                            foreach (Hashtable Host in mainGui.h_logNode)
                                logListComboBox.Items.Add(Host["Name:"].ToString());

                            logListComboBox.Size = new Size(r.Width, r.Height); 
                            logListComboBox.Location = new Point(r.X, r.Y );
                            logListComboBox.BackColor = cellcolor;
                            logListComboBox.Text = logList.Items[subRow].SubItems[subCol].Text;
                            logListComboBox.Show();

                            break;
                        case 1:
                            logListTextBox.Size = new Size(r.Width, r.Height); 
                            logListTextBox.Location = new Point(r.X, r.Y );
                            logListTextBox.BackColor = cellcolor;
                            logListTextBox.Text = logList.Items[subRow].SubItems[subCol].Text;
                            logListTextBox.Show();
                            break;
                        case 2:
                            logListTextBox.Size = new Size(r.Width, r.Height); 
                            logListTextBox.Location = new Point(r.X, r.Y );
                            logListTextBox.BackColor = cellcolor;
                            logListTextBox.Text = logList.Items[subRow].SubItems[subCol].Text;
                            logListTextBox.Show();
                            break;
                        case 3:
                            logListTextBox.Size = new Size(r.Width, r.Height); 
                            logListTextBox.Location = new Point(r.X, r.Y );
                            logListTextBox.BackColor = cellcolor;
                            logListTextBox.Text = logList.Items[subRow].SubItems[subCol].Text;
                            logListTextBox.Show();
                            break;
                    }
                    }
            } catch {
                logListTextBox.Hide();
                logListComboBox.Hide();
            }
        }
        #endregion

        String[] log_service_host = null;
        String[] log_service_host_name = null;
        String[] log_service_host_login = null;
        String[] log_service_host_password = null;
        String[] log_service_type = null;
        String[] log_service_dir = null;
        String[] log_service_script = null;
        String[] log_service_arguments = null;


        private Label label4;
        private Label label3;
        private ComboBox cBox4;
        private ComboBox cBox3;
        private ComboBox cBox2;
        private ComboBox cBox1;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem saveAsToolStripMenuItem1;
        private ToolStripMenuItem refreshToolStripMenuItem1;
        private ListView sessionList;
        private ToolStripMenuItem groupTool;
        private ColumnHeader Col5;
        private Label adapLabel;
        private ColumnHeader lg1;
        private ColumnHeader lg2;
        private ColumnHeader lg3;
        private NumericUpDown nBox;
        private TextBox tBox;
        private ComboBox cBox;
        private TextBox logListTextBox;
        private ComboBox logListComboBox;
        private NumericUpDown adapNBox;
         SaveFileDialog saveFile;
         ToolStripMenuItem addItem;
         ToolStripMenuItem removeItem;
         ListView tagsList;
         ColumnHeader columnHeader1;
         ColumnHeader columnHeader2;
         ColumnHeader columnHeader3;
         String[] tag_names = null;
         String[] tag_values = null;
         public string tcPath = "";
         ComboBox ctagBox;
         TextBox tagTBox;

        public void refreshTC() {
            refreshToolStripMenuItem1.Text = "$$$$$$";
            this.Update();

            rf_mode = "";
            rf_host = new string[5];
            rf_curve = new string[4];
            rf_ports = "";

            first_row = new string[5];
            second_row = new string[5];
            scenTb.Items.Clear();
            hostTb.Items.Clear();
            cBox.Items.Clear();
            cBox1.Items.Clear();
            cBox2.Items.Clear();
            cBox3.Items.Clear();
            cBox4.Items.Clear();

            cBox1.Text = "";
            cBox2.Text = "";
            cBox3.Text = "";
            cBox4.Text = "";

            hostTb.TextChanged -= tunerChange;

            read_tcRF(tcPath);

            hostTb.TextChanged += tunerChange;

            sessionList.Items.Clear();
            sessionList.Groups.Clear();
            read_tcDataSession(tcPath);
            logList.Items.Clear();
            logList.Groups.Clear();
            read_tcLogging(tcPath);

            tagsList.Items.Clear();
            tagsList.Groups.Clear();
            read_tcTags(tcPath);

            switch (tcSetup.SelectedIndex) {
                case 0:
                    addItem.Visible = false;
                    removeItem.Visible = false;
                    groupTool.Visible = false;
                    break;
                case 1:
                    addItem.Visible = true;
                    removeItem.Visible = true;
                    groupTool.Visible = true;
                    if (sessionList.Groups.Count > 2)
                        removeItem.Enabled = true;
                    else removeItem.Enabled = false;
                    break;
                case 2:
                    addItem.Visible = true;
                    removeItem.Visible = true;
                    groupTool.Visible = true;
                    if (logList.Groups.Count > 0)
                        removeItem.Enabled = true;
                    else removeItem.Enabled = false;
                    break;
                case 3:
                    groupTool.Visible = false;
                    if (tagsList.Groups.Count > 0) {
                        addItem.Enabled = false;
                        removeItem.Enabled = true;
                    } else {
                        addItem.Enabled = true;
                        removeItem.Enabled = false;
                    }
                    break;
            }

            refreshToolStripMenuItem1.Text = "ReLoad";
            this.Update();
        }

        void read_tcRF(string cfile) {
            string scenario = "off";
            StreamReader tcfile = null;
            try {
                String line;
                tcfile = new StreamReader(cfile);
                while ((line = tcfile.ReadLine()) != null) {
                    Match match = Regex.Match(line, @"atten_jfw=(\S+)");
                    if (match.Success && match.Groups[1].Value == "yes") { scenario = "jfw"; break; }
                    match = Regex.Match(line, @"fader_azm=(\S+)");
                    if (match.Success && match.Groups[1].Value == "yes") { scenario = "azm"; maxLabel.Visible = false; maxTb.Visible = false; break; }
                    match = Regex.Match(line, @"atten_arf=(\S+)");
                    if (match.Success && match.Groups[1].Value == "yes") { scenario = "arf"; break; }
                }
                tcfile.Close();
                rf_mode = scenario;
                foreach (String models in mainGui.rfModels) {
                    scenTb.Items.Add(models);
                }

                foreach (Hashtable host in mainGui.h_jfwNode) {
                    hostTb.Items.Add(host["Name:"].ToString());
                }
                foreach (Hashtable host in mainGui.h_azmNode) {
                    hostTb.Items.Add(host["Name:"].ToString());
                }
                hostTb.Items.Add("OFF");
                switch (scenario) {
                    case "jfw":
                        foreach (String files in mainGui.jfw_ports) {
                            cBox1.Items.Add(files);
                        }
                        label1.Visible = true;
                        cBox1.Visible = true;
                        break;
                    case "azm":
                        foreach (String files in mainGui.azmPaths)
                            cBox1.Items.Add(files);
                        foreach (String files in mainGui.azmScripts)
                            cBox2.Items.Add(files);
                        foreach (String files in mainGui.azmProfiles)
                            cBox3.Items.Add(files);
                        foreach (String files in mainGui.azmCalScripts)
                            cBox4.Items.Add(files);
                        label1.Visible = true;
                        cBox1.Visible = true;
                        label2.Visible = true;
                        cBox2.Visible = true;
                        label3.Visible = true;
                        cBox3.Visible = true;
                        label4.Visible = true;
                        cBox4.Visible = true;
                        break;
                    default:
                        break;
                }

                scenTb.Text = mainGui.rfModels[0];

                tcfile = new StreamReader(cfile);
                while ((line = tcfile.ReadLine()) != null) {
                    Match nameMatch = Regex.Match(line, @"script_name=(\S+)");
                    if (nameMatch.Success)
                        tcLabel.Text = nameMatch.Groups[1].Value;
                    Match adjustmentMatch = Regex.Match(line, @"data_tput_adjustment=(\d+)");
                    if (adjustmentMatch.Success&&Convert.ToInt16(adjustmentMatch.Groups[1].Value)>0) {
                        adapLabel.Visible = true;
                        adapNBox.Text = adjustmentMatch.Groups[1].Value;
                        adapNBox.Visible = true;
                        scenTb.Text = mainGui.rfModels[1];
                    }
                    switch (scenario) {
                        case "jfw":
                            Match m = Regex.Match(line, @"atten_telnet_host=(\S+)");
                            if (m.Success) rf_host[0] = m.Groups[1].Value;

                            m = Regex.Match(line, @"atten_telnet_host_name=(\S+)");
                            if (m.Success) rf_host[4] = m.Groups[1].Value;

                            m = Regex.Match(line, @"atten_telnet_port=(\S+)");
                            if (m.Success) rf_host[3] = m.Groups[1].Value;

                            m = Regex.Match(line, @"atten_start=(\S+)");
                            if (m.Success) startTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"atten_stop=(\S+)");
                            if (m.Success) stopTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"atten_step=(\S+)");
                            if (m.Success) stepTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"atten_max=(\S+)");
                            if (m.Success) maxTb.Text = m.Groups[1].Value;

                            m = Regex.Match(line, @"atten_ports_list=(.*)$");
                            if (m.Success) {
                                label1.Text = "      JFW Ports";
                                cBox1.Items.Add(m.Groups[1].Value);
                                cBox1.Text = m.Groups[1].Value;
                                label1.Visible = true;
                                cBox1.Visible = true;
                            }


                            break;
                        case "azm":
                            m = Regex.Match(line, @"fader_win_host=(\S+)");
                            if (m.Success) rf_host[0] = m.Groups[1].Value;

                            m = Regex.Match(line, @"fader_win_host_name=(\S+)");
                            if (m.Success) rf_host[4] = m.Groups[1].Value;

                            m = Regex.Match(line, @"fader_win_host_login=(\S+)");
                            if (m.Success) rf_host[1] = m.Groups[1].Value;

                            m = Regex.Match(line, @"fader_win_host_password=(\S+)");
                            if (m.Success) rf_host[2] = m.Groups[1].Value;

                            m = Regex.Match(line, @"fader_start=(\S+)");
                            if (m.Success) startTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"fader_stop=(\S+)");
                            if (m.Success) stopTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"fader_step=(\S+)");
                            if (m.Success) stepTb.Text = m.Groups[1].Value;

                            m = Regex.Match(line, @"fader_root_dir=(.*)$");
                            if (m.Success) {
                                cBox1.Items.Add(m.Groups[1].Value);
                                cBox1.Text = m.Groups[1].Value;
                            }

                            m = Regex.Match(line, @"fader_profile=(.*)$");
                            if (m.Success) {
                                cBox3.Text = m.Groups[1].Value;
                                cBox3.Items.Add(m.Groups[1].Value);
                            }

                            m = Regex.Match(line, @"fader_calibration_script=(.*)$");
                            if (m.Success) {
                                cBox4.Text = m.Groups[1].Value;
                                cBox4.Items.Add(m.Groups[1].Value);
                            }

                            m = Regex.Match(line, @"fader_script=(.*)$");
                            if (m.Success) {
                                cBox2.Text = m.Groups[1].Value;
                                cBox2.Items.Add(m.Groups[1].Value);
                            }

                            break;
                        case "off":
                            m = Regex.Match(line, @"atten_start=(\S+)");
                            if (m.Success) startTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"atten_stop=(\S+)");
                            if (m.Success) stopTb.Text = m.Groups[1].Value;
                            m = Regex.Match(line, @"atten_step=(\S+)");
                            if (m.Success) stepTb.Text = m.Groups[1].Value;
                            break;
                        default:
                            break;
                    }
                }
                tcfile.Close();
            } catch (Exception myerr) {
                if (tcfile != null) tcfile.Close();
                MessageBox.Show("Config File Read Error: read_tcRF()" + myerr.Message);
            }
            //*** find Name: string in all nodes.
            string name = "Mismatch";
            switch (scenario) {
                case "jfw":
                    foreach (Hashtable node in mainGui.h_jfwNode)
                        if ((node["IP:"].ToString() == rf_host[0] && node["Port:"].ToString() == rf_host[3])
                            || node["Name:"].ToString() == rf_host[4]) {
                            name = node["Name:"].ToString();
                            break;
                        }
                    break;
                case "azm":
                    foreach (Hashtable node in mainGui.h_azmNode)
                        if ((node["IP:"].ToString() == rf_host[0] &&
                                node["Login:"].ToString() == rf_host[1] &&
                                node["Passw:"].ToString() == rf_host[2])
                            || node["Name:"].ToString() == rf_host[4]) {
                            name = node["Name:"].ToString();
                            break;
                        }
                    break;
                case "arf":
                    break;
                case "off":
                    name = "OFF";
                    break;
                default:
                    break;
            }
            hostTb.Text = name; 
        }

        void addTagsList() {
            tagsList.Groups.Add("tcPar", "TC Parameters");
            ListViewItem[] items = new ListViewItem[mainGui.h_tcTags.Count];
            int lastTag = 0;
            foreach (Object o in mainGui.h_tcTags.Keys) {
                String allowedValues = (String)mainGui.h_tcTags[o];
                string[] values = allowedValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                tagsList.Items.Add(lastTag.ToString());
                Match m = Regex.Match((String)o, @"&(\S+)");
                if (m.Success) tagsList.Items[lastTag].SubItems.Add(m.Groups[1].Value);
                tagsList.Items[lastTag].SubItems.Add(values[0]);
                tagsList.Items[lastTag].UseItemStyleForSubItems = false;
                tagsList.Items[lastTag].SubItems[2].BackColor = Color.LightGray;
                items[lastTag] = tagsList.Items[lastTag];
                lastTag++;
            }
            tagsList.Groups[0].Items.AddRange(items);
        }

        void addDataSession(object sender, EventArgs e) {
            switch (tcSetup.SelectedIndex) {
                case 0:
                    break;
                case 1:
                    sessionList.Groups.Add("", "PLUGIN" + (sessionList.Groups.Count - 1));
                    // Under Mono a Clone's cells stay owned by the MAIN rows and are drawn over
                    // them, so the PLUGIN rows are built from the MAIN rows' texts.
                    for (int Row = 2; Row < 4; Row++) {
                        ListViewItem plugRow = new ListViewItem(sessionList.Items[Row].Text);
                        for (int Col = 1; Col < sessionList.Items[Row].SubItems.Count; Col++)
                            plugRow.SubItems.Add(sessionList.Items[Row].SubItems[Col].Text);
                        plugRow.BackColor = sessionList.Items[Row].BackColor;
                        sessionList.Items.Add(plugRow);
                    }
                    ListViewItem[] nItems = { sessionList.Items[(sessionList.Groups.Count - 1) * 2], sessionList.Items[(sessionList.Groups.Count - 1) * 2 + 1] };
                    sessionList.Groups[sessionList.Groups.Count - 1].Items.AddRange(nItems);
                    sessionList.Update();
                    removeItem.Enabled = true;
                    break;
                case 2:
                    addLogNode();
                    removeItem.Enabled = true;
                    break;
                case 3:
                    addTagsList();
                    removeItem.Enabled = true;
                    addItem.Enabled = false;
                    break;
            }
        }

        void addLogNode() {
            logList.Groups.Add("", "LOG" + (logList.Groups.Count + 1));
            ListViewItem[] newListItems = { new ListViewItem(""), new ListViewItem(""), new ListViewItem(""), new ListViewItem("") };
            logList.Items.AddRange(newListItems);

            string[] logServer ={ "LOG SERVER", "" }, logDir ={ "LOG DIRECTORY", "" }, 
                        logScr ={ "LOG SCRIPT", "" }, logArg ={ "LOG ARGUMENTS", "" };
            foreach (Hashtable Host in mainGui.h_logNode) {
                if (Host["Type:"].ToString() == "Win_TSHARK") {
                    logServer[1] = Host["Name:"].ToString();
                    break;
                }
            }
            foreach (Hashtable Host in mainGui.h_logPaths) {
                if (Host["Type:"].ToString() == "Win_TSHARK") {
                    logDir[1] = Host["Value:"].ToString();
                    break;
                }
            }
            foreach (Hashtable Host in mainGui.h_logScripts) {
                if (Host["Type:"].ToString() == "Win_TSHARK") {
                    logScr[1] = Host["Value:"].ToString();
                    break;
                }
            }
            foreach (Hashtable Host in mainGui.h_logArgs) {
                if (Host["Type:"].ToString() == "Win_TSHARK") {
                    logArg[1] = Host["Value:"].ToString();
                    break;
                }
            }

            int logOffset = (logList.Groups.Count - 1) * 4;
            logList.Items[logOffset].SubItems.AddRange(logServer);
            logList.Items[logOffset + 1].SubItems.AddRange(logDir);
            logList.Items[logOffset + 2].SubItems.AddRange(logScr);
            logList.Items[logOffset + 3].SubItems.AddRange(logArg);

            logList.Items[logOffset].UseItemStyleForSubItems = false;
            logList.Items[logOffset].SubItems[2].BackColor=logListEvenColor;
            logList.Items[logOffset + 1].UseItemStyleForSubItems = false;
            logList.Items[logOffset + 1].SubItems[2].BackColor = logListEvenColor;
            logList.Items[logOffset + 2].UseItemStyleForSubItems = false;
            logList.Items[logOffset + 2].SubItems[2].BackColor = logListEvenColor;
            logList.Items[logOffset + 3].UseItemStyleForSubItems = false;
            logList.Items[logOffset + 3].SubItems[2].BackColor = logListEvenColor;

            ListViewItem[] nlogItems ={ logList.Items[logOffset], logList.Items[logOffset + 1], logList.Items[logOffset + 2], logList.Items[logOffset + 3] };
            logList.Groups[logList.Groups.Count - 1].Items.AddRange(nlogItems);
        }

        void read_tcTags(string cfile) {
            String line;
            int maxTags = 0;
            Match m;
            StreamReader config;
            try { // Open the text file using a stream reader.
                config = new StreamReader(cfile);
                while ((line = config.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"&(\S+)=")).Success) maxTags++;
                }
                config.Close();
            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcTags()" + myerr.Message + " Step-0");
            }
            try {
                int lastTag = 0;
                tag_names = new string[maxTags];
                tag_values = new string[maxTags];
                config = new StreamReader(cfile);
                while ((line = config.ReadLine()) != null && lastTag < maxTags) {
                    if ((m = Regex.Match(line, @"&(\S+?)=(.+)$")).Success) {
                        tag_names[lastTag] = m.Groups[1].Value;
                        tag_values[lastTag] = m.Groups[2].Value;
                        lastTag++;
                    }
                }
                config.Close();
            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcTags()" + myerr.Message + " Step-1");
            }
            if (maxTags > 0) {
                tagsList.Groups.Add("tcPar", "TC Parameters");
                ListViewItem[] items = new ListViewItem[maxTags];
                int lastTag = 0;
                foreach (String OneTag in tag_names) {
                    tagsList.Items.Add(lastTag.ToString());
                    tagsList.Items[lastTag].SubItems.Add(tag_names[lastTag]);
                    tagsList.Items[lastTag].SubItems.Add(tag_values[lastTag]);
                    tagsList.Items[lastTag].UseItemStyleForSubItems = false;
                    tagsList.Items[lastTag].SubItems[2].BackColor = Color.LightGray;
                    items[lastTag] = tagsList.Items[lastTag];
                    lastTag++;
                }

                tagsList.Groups[0].Items.AddRange(items);
            }
        }

        void read_tcLogging(string cfile) {
            String line;
            int maxlogs = 0; Match m;
            StreamReader config = null;
            try { // Open the text file using a stream reader.
                config = new StreamReader(cfile);
                while ((line = config.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"log_service_enable=(\S+)")).Success && m.Groups[1].Value == "yes") maxlogs++;
                }
                config.Close();
            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcLogging()" + myerr.Message + " Step-0");
            }
            try {
                log_service_host = new string[maxlogs];
                log_service_host_name = new string[maxlogs];
                log_service_host_login = new string[maxlogs];
                log_service_host_password = new string[maxlogs];
                log_service_type = new string[maxlogs];
                log_service_dir = new string[maxlogs];
                log_service_script = new string[maxlogs];
                log_service_arguments = new string[maxlogs];
                int lastLog = 0;
                config = new StreamReader(cfile);
                while ((line = config.ReadLine()) != null && lastLog < maxlogs) {
                    if ((m = Regex.Match(line, @"log_service_enable=(\S+)")).Success && m.Groups[1].Value == "yes") {
                        line = config.ReadLine();
                        if ((m = Regex.Match(line, @"log_service_host_name=(\S+)")).Success) {
                            log_service_host_name[lastLog] = m.Groups[1].Value;
                            log_service_host[lastLog] = "";
                            log_service_host_login[lastLog] = "";
                            log_service_host_password[lastLog] = "";
                            log_service_type[lastLog] = "";
                        } else {
                            log_service_host_name[lastLog] = "";
                            if ((m = Regex.Match(line, @"log_service_host=(\S+)")).Success) {
                                log_service_host[lastLog] = m.Groups[1].Value;
                            } else log_service_host[lastLog] = "";
                            line = config.ReadLine();
                            if ((m = Regex.Match(line, @"log_service_host_login=(\S+)")).Success) {
                                log_service_host_login[lastLog] = m.Groups[1].Value;
                            } else log_service_host_login[lastLog] = "";
                            line = config.ReadLine();
                            if ((m = Regex.Match(line, @"log_service_host_password=(\S+)")).Success) {
                                log_service_host_password[lastLog] = m.Groups[1].Value;
                            } else log_service_host_password[lastLog] = "";
                            line = config.ReadLine();
                            if ((m = Regex.Match(line, @"log_service_type=(\S+)")).Success) {
                                log_service_type[lastLog] = m.Groups[1].Value;
                            } else log_service_type[lastLog] = "";
                        }
                        line = config.ReadLine();
                        if ((m = Regex.Match(line, @"log_service_dir=(\S+)")).Success) {
                            log_service_dir[lastLog] = m.Groups[1].Value;
                        } else log_service_dir[lastLog] = "";
                        line = config.ReadLine();
                        if ((m = Regex.Match(line, @"log_service_script=(.+)$")).Success) {
                            log_service_script[lastLog] = m.Groups[1].Value;
                        } else log_service_script[lastLog] = "";
                        line = config.ReadLine();
                        if ((m = Regex.Match(line, @"log_service_arguments=(.+)$")).Success) {
                            log_service_arguments[lastLog] = m.Groups[1].Value;
                        } else log_service_arguments[lastLog] = "";
                        lastLog++;
                    }
                }

                config.Close();
            } catch (Exception myerr) {
                if (config != null) config.Close();
                MessageBox.Show("Config File Read Error: read_tcLogging()" + myerr.Message + " Step-1");
            }
            if (maxlogs > 0) {
                ListViewGroup[] logGroup = new ListViewGroup[maxlogs];
                int lastLog = 0;
                while (lastLog < maxlogs) {
                    logGroup[lastLog] = new ListViewGroup("LOG" + (lastLog + 1) + " " + log_service_type[lastLog]);
                    lastLog++;
                }
                logList.Groups.AddRange(logGroup);

                ListViewItem[] logItems = new ListViewItem[maxlogs * 4];

                lastLog = 0;
                int logItemOffset = 0;
                while (lastLog < maxlogs) {
                    logItems[logItemOffset] = new ListViewItem("");
                    logItems[logItemOffset + 1] = new ListViewItem("");
                    logItems[logItemOffset + 2] = new ListViewItem("");
                    logItems[logItemOffset + 3] = new ListViewItem("");

                    lastLog++;
                    logItemOffset += 4;
                }

                logList.Items.AddRange(logItems);

                string[] logServer ={ "LOG SERVER", "" }, logDir ={ "LOG DIRECTORY", "" }, 
                    logScr ={ "LOG SCRIPT", "" }, logArg ={ "LOG ARGUMENTS", "" };
                lastLog = 0;
                logItemOffset = 0;
                while (lastLog < maxlogs) {
                    logServer[1] = "Mismatch";
                    foreach (Hashtable Host in mainGui.h_logNode)
                        if ((Host["IP:"].ToString() == log_service_host[lastLog] &&
                        Host["Login:"].ToString() == log_service_host_login[lastLog] &&
                        Host["Passw:"].ToString() == log_service_host_password[lastLog] &&
                        Host["Type:"].ToString() == log_service_type[lastLog])
                        || Host["Name:"].ToString() == log_service_host_name[lastLog]) {
                            logServer[1] = Host["Name:"].ToString();
                            break;
                        }

                    logDir[1] = log_service_dir[lastLog];
                    logScr[1] = log_service_script[lastLog];
                    logArg[1] = log_service_arguments[lastLog];
                    logList.Items[logItemOffset].SubItems.AddRange(logServer);
                    logList.Items[logItemOffset + 1].SubItems.AddRange(logDir);
                    logList.Items[logItemOffset + 2].SubItems.AddRange(logScr);
                    logList.Items[logItemOffset + 3].SubItems.AddRange(logArg);
                    logList.Items[logItemOffset].UseItemStyleForSubItems = false;
                    logList.Items[logItemOffset].SubItems[2].BackColor = logListEvenColor;
                    logList.Items[logItemOffset + 1].UseItemStyleForSubItems = false;
                    logList.Items[logItemOffset + 1].SubItems[2].BackColor = logListEvenColor;
                    logList.Items[logItemOffset + 2].UseItemStyleForSubItems = false;
                    logList.Items[logItemOffset + 2].SubItems[2].BackColor = logListEvenColor;
                    logList.Items[logItemOffset + 3].UseItemStyleForSubItems = false;
                    logList.Items[logItemOffset + 3].SubItems[2].BackColor = logListEvenColor;


                    ListViewItem[] logGroupItems ={ logList.Items[logItemOffset], logList.Items[logItemOffset + 1], logList.Items[logItemOffset + 2], logList.Items[logItemOffset + 3] };
                    logList.Groups[lastLog].Items.AddRange(logGroupItems);
                    lastLog++;
                    logItemOffset += 4;
                }


            }
        }

        bool read_tcPlugin_Session(StreamReader myconfig, int index) {
            try {
                string line;
                Match m;

                int count = 1;
                while ((line = myconfig.ReadLine()) != null) {
                    if (line.Trim().Length > 0 && line.Trim().Substring(0, 1) != @"#"
                        && (m = Regex.Match(line, @"plug_data_session=(\S+)")).Success) {
                        if (count == index) {
                            tc_name[index] = m.Groups[1].Value;
                            break;
                        } else count++;
                    }
                }

                while ((line = myconfig.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"plug_data_session=(\S+)")).Success) break;
                    if ((m = Regex.Match(line, @"plug_data_server_host_name=(\S+)")).Success)
                        ds_server_host_name[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_client_host_name=(\S+)")).Success)
                        ds_client_host_name[index] = m.Groups[1].Value;


                    if ((m = Regex.Match(line, @"plug_data_direction=(\S+)")).Success)
                        ds_direction[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_rate=(\S+)")).Success)
                        ds_rate[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_multistream=(\S+)")).Success)
                        ds_multistream[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_packet_length=(\S+)")).Success)
                        ds_packet_length[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_protocol=(\S+)")).Success)
                        ds_protocol[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_duration=(\S+)")).Success)
                        ds_duration[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_server_string=(.+)$")).Success)
                        ds_server_string[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_client_string=(.+)$")).Success)
                        ds_client_string[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_server_string_append=(.+)$")).Success)
                        ds_server_string_append[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_client_string_append=(.+)$")).Success)
                        ds_client_string_append[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"plug_data_iperf_log=(\S+)")).Success)
                        ds_log[index] = m.Groups[1].Value;
                }
                return true;
            } catch (Exception myerr) {
                MessageBox.Show("Plugin File Read Error: read_tcPlugin_Session()" + myerr.Message);
                return false;
            }
        }

        bool read_tcPlugin_SessionOld(string cfile, int index) {
            try {
                string line;
                Match m;
                StreamReader myconfig = new StreamReader(mainGui.comaplugin_dir + cfile);
                while ((line = myconfig.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"script_name=(\S+)")).Success)
                        tc_name[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"term_client_timeout=(\S+)")).Success)
                        term_client_timeout[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"term_server_timeout=(\S+)")).Success)
                        term_server_timeout[index] = m.Groups[1].Value;

                    if ((m = Regex.Match(line, @"data_server_host=(\S+)")).Success)
                        ds_server_host[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_server_host_name=(\S+)")).Success)
                        ds_server_host_name[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_server_host_login=(\S+)")).Success)
                        ds_server_host_login[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_server_host_password=(\S+)")).Success)
                        ds_server_host_password[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_server_host_type=(\S+)")).Success)
                        ds_server_host_type[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_host=(\S+)")).Success)
                        ds_client_host[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_host_name=(\S+)")).Success)
                        ds_client_host_name[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_host_login=(\S+)")).Success)
                        ds_client_host_login[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_host_password=(\S+)")).Success)
                        ds_client_host_password[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_host_type=(\S+)")).Success)
                        ds_client_host_type[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_epc_endpoint_ip=(\S+)")).Success)
                        ds_epc_endpoint_ip[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_ue_endpoint_ip=(\S+)")).Success)
                        ds_ue_endpoint_ip[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_ue_endpoint_ip_regexp=(\S+)")).Success)
                        ds_ue_endpoint_ip_regexp[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_direction=(\S+)")).Success)
                        ds_direction[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_rate=(\S+)")).Success)
                        ds_rate[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_multistream=(\S+)")).Success)
                        ds_multistream[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_packet_length=(\S+)")).Success)
                        ds_packet_length[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_protocol=(\S+)")).Success)
                        ds_protocol[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_duration=(\S+)")).Success)
                        ds_duration[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_server_string=(.+)$")).Success)
                        ds_server_string[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_string=(.+)$")).Success)
                        ds_client_string[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_server_string_append=(.+)$")).Success)
                        ds_server_string_append[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_client_string_append=(.+)$")).Success)
                        ds_client_string_append[index] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"data_iperf_log=(\S+)")).Success)
                        ds_log[index] = m.Groups[1].Value;
                }
                myconfig.Close();
                return true;
            } catch (Exception myerr) {
                MessageBox.Show("Plugin File Read Error: read_tcPlugin_Session()" + myerr.Message);
                return false;
            }
        }

        void refreshTC(object sender, EventArgs e) {
            refreshTC();
        }

        void read_tcDataSession_with_plugs(string cfile) {
            String line;
            int plugCount = 0; bool preconfigplugFlag = false; Match m;
            StreamReader config;
            try { // Open the text file using a stream reader.
                config = new StreamReader(cfile);
                while ((line = config.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"plug_session=(\S+)")).Success && m.Groups[1].Value == "yes") preconfigplugFlag = true;
                    if ((m = Regex.Match(line, @"plug_session_config=(\S+)")).Success) plugCount++;
                }
                config.Close();
                if (!preconfigplugFlag) plugCount = 0;
                directionCb = new ComboBox[plugCount + 1];
                protocolCb = new ComboBox[plugCount + 1];
                serverCb = new ComboBox[plugCount + 1];
                deviceCb = new ComboBox[plugCount + 1];
                multistreamCb = new ComboBox[plugCount + 1];
                applicationCb = new ComboBox[plugCount + 1];
                tputTb = new TextBox[plugCount + 1];
                packetsizeTb = new TextBox[plugCount + 1];
                durationTb = new TextBox[plugCount + 1];
                appendstringTb = new TextBox[plugCount + 1];
                ds_log = new string[plugCount + 1];

                ds_client_host = new string[plugCount + 1];
                ds_client_host_name = new string[plugCount + 1];
                ds_client_host_login = new string[plugCount + 1];
                ds_client_host_password = new string[plugCount + 1];
                ds_client_host_type = new string[plugCount + 1];
                ds_client_timeout = new string[plugCount + 1];

                ds_server_host = new string[plugCount + 1];
                ds_server_host_name = new string[plugCount + 1];
                ds_server_host_login = new string[plugCount + 1];
                ds_server_host_password = new string[plugCount + 1];
                ds_server_host_type = new string[plugCount + 1];
                ds_server_timeout = new string[plugCount + 1];

                ds_epc_endpoint_ip = new string[plugCount + 1];

                ds_ue_endpoint_ip = new string[plugCount + 1];
                ds_ue_endpoint_ip_regexp = new string[plugCount + 1];

                ds_direction = new string[plugCount + 1];
                ds_rate = new string[plugCount + 1];
                ds_packet_length = new string[plugCount + 1];
                ds_protocol = new string[plugCount + 1];
                ds_duration = new string[plugCount + 1];
                ds_server_string = new string[plugCount + 1];
                ds_client_string = new string[plugCount + 1];
                ds_server_string_append = new string[plugCount + 1];
                ds_client_string_append = new string[plugCount + 1];
                ds_multistream = new string[plugCount + 1];

                term_client_timeout = new string[plugCount + 1];
                term_server_timeout = new string[plugCount + 1];

                tc_name = new string[plugCount + 1];

            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcDataSession()" + myerr.Message + " STEP-1");
            }
            try {
                config = new StreamReader(cfile);

                while ((line = config.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"^data_server_host_name=(\S+)")).Success)
                        ds_server_host_name[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_client_host_name=(\S+)")).Success)
                        ds_client_host_name[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_direction=(\S+)")).Success)
                        ds_direction[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_rate=(\S+)")).Success)
                        ds_rate[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_multistream=(\S+)")).Success)
                        ds_multistream[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_packet_length=(\S+)")).Success)
                        ds_packet_length[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_protocol=(\S+)")).Success)
                        ds_protocol[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_duration=(\S+)")).Success)
                        ds_duration[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_server_string=(.+)$")).Success)
                        ds_server_string[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_client_string=(.+)$")).Success)
                        ds_client_string[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_server_string_append=(.+)$")).Success)
                        ds_server_string_append[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_client_string_append=(.+)$")).Success)
                        ds_client_string_append[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_iperf_log=(\S+)")).Success)
                        ds_log[0] = m.Groups[1].Value;
                }
                config.Close();
            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcDataSession()" + myerr.Message + " STEP-2");
            }

            if (preconfigplugFlag) {
                int plug = 1;
                try {
                    config = new StreamReader(cfile);
                    while ((line = config.ReadLine()) != null) {
                        if ((m = Regex.Match(line, @"plug_session_config=(.+)$")).Success) {
                            if (!read_tcPlugin_SessionOld(m.Groups[1].Value, plug)) break;
                            plug++;
                        }
                    }

                    config.Close();
                } catch (Exception myerr) {
                    MessageBox.Show("Config File Read Error: read_tcDataSession()" + myerr.Message + " STEP-3");
                }
            }

            string[] drow ={ "Direction", "Protocol", "Server", "Device", "Logging" };
            string[] nrow ={ "Application", "Tput/Mb", "PacketSize", "Duration/sec", "AppendString" };

            ListViewGroup[] groups = new ListViewGroup[plugCount + 2];
            groups[0] = new ListViewGroup("Data Session Configuration Arguments");
            groups[1] = new ListViewGroup("MAIN");
            if (preconfigplugFlag) {
                int lastPlug = 2, plugOffset = 1;
                while (lastPlug < plugCount + 2) {
                    groups[lastPlug] = new ListViewGroup("PLUGIN" + plugOffset);
                    lastPlug++;
                    plugOffset++;
                }
            } else plugCount = 0;
            sessionList.Groups.AddRange(groups);

            ListViewItem[] items = new ListViewItem[(plugCount + 2) * 2];
            int lastGroup = 0, mainItemOffset = 0;
            while (lastGroup < plugCount + 2) {
                items[mainItemOffset] = new ListViewItem("");
                items[mainItemOffset + 1] = new ListViewItem("");
                lastGroup++;
                mainItemOffset += 2;
            }
            sessionList.Items.AddRange(items);

            sessionList.Items[0].SubItems.AddRange(drow);
            sessionList.Items[1].SubItems.AddRange(nrow);
            ListViewItem[] headerItems ={ sessionList.Items[0], sessionList.Items[1] };
            sessionList.Groups[0].Items.AddRange(headerItems);

            sessionList.Items[1].BackColor = Color.Silver;
            sessionList.Items[0].ForeColor = commonForeColor;
            sessionList.Items[1].ForeColor = commonForeColor;

            int session = 0, g = 2, j = 1;
            while (j < plugCount + 2) {

                init_first_row(session);
                init_second_row(session);

                sessionList.Items[g].SubItems.AddRange(first_row);
                sessionList.Items[g + 1].SubItems.AddRange(second_row);
                sessionList.Items[g + 1].BackColor = Color.Silver;

                ListViewItem[] sessionItems ={ sessionList.Items[g], sessionList.Items[g + 1] };
                sessionList.Groups[j].Items.AddRange(sessionItems);

                session++; g += 2; j++;
            }
           if (sessionList.Groups.Count > 2) removeItem.Enabled = true;
        }

        void read_tcDataSession(string cfile) {
            String line;
            int plugCount = 0; bool preconfigplugFlag = false; Match m;
            StreamReader config;
            try { // Open the text file using a stream reader.
                config = new StreamReader(cfile);
                while ((line = config.ReadLine()) != null) {
                    // Commented-out sessions are not counted, as read_tcPlugin_Session skips them.
                    if (line.Trim().Length > 0 && line.Trim().Substring(0, 1) != @"#"
                        && (m = Regex.Match(line, @"plug_data_session=(\S+)")).Success) {
                        preconfigplugFlag = true;
                        plugCount++;
                    }

                }
                config.Close();
                if (!preconfigplugFlag) plugCount = 0;
                directionCb = new ComboBox[plugCount + 1];
                protocolCb = new ComboBox[plugCount + 1];
                serverCb = new ComboBox[plugCount + 1];
                deviceCb = new ComboBox[plugCount + 1];
                multistreamCb = new ComboBox[plugCount + 1];
                applicationCb = new ComboBox[plugCount + 1];
                tputTb = new TextBox[plugCount + 1];
                packetsizeTb = new TextBox[plugCount + 1];
                durationTb = new TextBox[plugCount + 1];
                appendstringTb = new TextBox[plugCount + 1];
                ds_log = new string[plugCount + 1];

                ds_client_host = new string[plugCount + 1];
                ds_client_host_name = new string[plugCount + 1];
                ds_client_host_login = new string[plugCount + 1];
                ds_client_host_password = new string[plugCount + 1];
                ds_client_host_type = new string[plugCount + 1];
                ds_client_timeout = new string[plugCount + 1];

                ds_server_host = new string[plugCount + 1];
                ds_server_host_name = new string[plugCount + 1];
                ds_server_host_login = new string[plugCount + 1];
                ds_server_host_password = new string[plugCount + 1];
                ds_server_host_type = new string[plugCount + 1];
                ds_server_timeout = new string[plugCount + 1];

                ds_epc_endpoint_ip = new string[plugCount + 1];

                ds_ue_endpoint_ip = new string[plugCount + 1];
                ds_ue_endpoint_ip_regexp = new string[plugCount + 1];

                ds_direction = new string[plugCount + 1];
                ds_rate = new string[plugCount + 1];
                ds_packet_length = new string[plugCount + 1];
                ds_protocol = new string[plugCount + 1];
                ds_duration = new string[plugCount + 1];
                ds_server_string = new string[plugCount + 1];
                ds_client_string = new string[plugCount + 1];
                ds_server_string_append = new string[plugCount + 1];
                ds_client_string_append = new string[plugCount + 1];
                ds_multistream = new string[plugCount + 1];

                term_client_timeout = new string[plugCount + 1];
                term_server_timeout = new string[plugCount + 1];

                tc_name = new string[plugCount + 1];

            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcDataSession()" + myerr.Message + " STEP-1");
            }
            try {
                config = new StreamReader(cfile);

                while ((line = config.ReadLine()) != null) {
                    if ((m = Regex.Match(line, @"^data_server_host_name=(\S+)")).Success)
                        ds_server_host_name[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_client_host_name=(\S+)")).Success)
                        ds_client_host_name[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_direction=(\S+)")).Success)
                        ds_direction[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_rate=(\S+)")).Success)
                        ds_rate[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_multistream=(\S+)")).Success)
                        ds_multistream[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_packet_length=(\S+)")).Success)
                        ds_packet_length[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_protocol=(\S+)")).Success)
                        ds_protocol[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_duration=(\S+)")).Success)
                        ds_duration[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_server_string=(.+)$")).Success)
                        ds_server_string[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_client_string=(.+)$")).Success)
                        ds_client_string[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_server_string_append=(.+)$")).Success)
                        ds_server_string_append[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_client_string_append=(.+)$")).Success)
                        ds_client_string_append[0] = m.Groups[1].Value;
                    if ((m = Regex.Match(line, @"^data_iperf_log=(\S+)")).Success)
                        ds_log[0] = m.Groups[1].Value;
                }
                config.Close();
            } catch (Exception myerr) {
                MessageBox.Show("Config File Read Error: read_tcDataSession()" + myerr.Message + " STEP-2");
            }

            if (preconfigplugFlag) {
                int plug = 1;
                try {
                    while (plug <= plugCount) {
                        config = new StreamReader(cfile);
                        if (!read_tcPlugin_Session(config, plug)) break;
                        config.Close();
                        plug++;
                    }
                } catch (Exception myerr) {
                    MessageBox.Show("Config File Read Error: read_tcDataSession()" + myerr.Message + " STEP-3");
                }
            }

            string[] drow ={ "Direction", "Protocol", "Server", "Device", "Logging" };
            string[] nrow ={ "Application", "Tput/Mb", "PacketSize", "Duration/sec", "AppendString" };

            ListViewGroup[] groups = new ListViewGroup[plugCount + 2];
            groups[0] = new ListViewGroup("Data Session Configuration Arguments");
            groups[1] = new ListViewGroup("MAIN");
            if (preconfigplugFlag) {
                int lastPlug = 2, plugOffset = 1;
                while (lastPlug < plugCount + 2) {
                    groups[lastPlug] = new ListViewGroup("PLUGIN" + plugOffset);
                    lastPlug++;
                    plugOffset++;
                }
            } else plugCount = 0;
            sessionList.Groups.AddRange(groups);

            ListViewItem[] items = new ListViewItem[(plugCount + 2) * 2];
            int lastGroup = 0, mainItemOffset = 0;
            while (lastGroup < plugCount + 2) {
                items[mainItemOffset] = new ListViewItem("");
                items[mainItemOffset + 1] = new ListViewItem("");
                lastGroup++;
                mainItemOffset += 2;
            }
            sessionList.Items.AddRange(items);

            sessionList.Items[0].SubItems.AddRange(drow);
            sessionList.Items[1].SubItems.AddRange(nrow);
            ListViewItem[] headerItems ={ sessionList.Items[0], sessionList.Items[1] };
            sessionList.Groups[0].Items.AddRange(headerItems);

            sessionList.Items[1].BackColor = Color.Silver;
            sessionList.Items[0].ForeColor = commonForeColor;
            sessionList.Items[1].ForeColor = commonForeColor;

            int session = 0, g = 2, j = 1;
            while (j < plugCount + 2) {

                init_first_row(session);
                init_second_row(session);

                sessionList.Items[g].SubItems.AddRange(first_row);
                sessionList.Items[g + 1].SubItems.AddRange(second_row);
                sessionList.Items[g + 1].BackColor = Color.Silver;

                ListViewItem[] sessionItems ={ sessionList.Items[g], sessionList.Items[g + 1] };
                sessionList.Groups[j].Items.AddRange(sessionItems);

                session++; g += 2; j++;
            }
            if (sessionList.Groups.Count > 2) removeItem.Enabled = true;
        }

        void saveRFpart(TextWriter targetFile) {
            targetFile.WriteLine("# RF Model Configuration");
            concatTcLabel();
            targetFile.WriteLine("script_name=" + tcLabel.Text);
            Match m = Regex.Match(hostTb.Text, @"(...)");
            switch (m.Groups[1].Value) {
                case "JFW":
                    targetFile.WriteLine("atten_jfw=yes");
                    targetFile.WriteLine("atten_telnet_host_name=" + hostTb.Text);
                    targetFile.WriteLine("atten_ports_list=" + cBox1.Text);
                    targetFile.WriteLine("atten_start=" + startTb.Text);
                    targetFile.WriteLine("atten_stop=" + stopTb.Text);
                    targetFile.WriteLine("atten_step=" + stepTb.Text);
                    targetFile.WriteLine("atten_max=" + maxTb.Text);
                    break;
                case "AZM":
                    targetFile.WriteLine("fader_azm=yes");
                    targetFile.WriteLine("fader_win_host_name=" + hostTb.Text);
                    targetFile.WriteLine("fader_start=" + startTb.Text);
                    targetFile.WriteLine("fader_stop=" + stopTb.Text);
                    targetFile.WriteLine("fader_step=" + stepTb.Text);

                    targetFile.WriteLine("fader_root_dir=" + cBox1.Text);
                    targetFile.WriteLine("fader_script=" + cBox2.Text);
                    targetFile.WriteLine("fader_profile=" + cBox3.Text);
                    targetFile.WriteLine("fader_calibration_script=" + cBox4.Text);
                    break;
                case "ARF":
                    break;
                case "OFF":
                    targetFile.WriteLine("atten_jfw=no");
                    targetFile.WriteLine("atten_start=" + startTb.Text);
                    targetFile.WriteLine("atten_stop=" + stopTb.Text);
                    targetFile.WriteLine("atten_step=" + stepTb.Text);
                    targetFile.WriteLine("atten_max=" + maxTb.Text);
                    break;
            }
            targetFile.WriteLine("");
        }

        void saveDSpart(TextWriter targetFile) {
            targetFile.WriteLine("# Data Session Configuration");
            if (scenTb.Text == mainGui.rfModels[1]) targetFile.WriteLine("data_tput_adjustment=" + adapNBox.Text);
            for (int Group = 0, Item = 0; Group < sessionList.Groups.Count; Group++, Item += 2) {
                switch (Group) {
                    case 0:
                        break;
                    case 1:
                        switch (sessionList.Items[Item].SubItems[5].Text) {
                            case "Disabled":
                                targetFile.WriteLine("data_iperf_log=no");
                                break;
                            case "Enabled":
                                targetFile.WriteLine("data_iperf_log=yes");
                                break;
                        }

                        Match m = Regex.Match(sessionList.Items[Item + 1].SubItems[5].Text, @"(-P\d)");
                        if (m.Success) targetFile.WriteLine("data_multistream=yes");
                        else targetFile.WriteLine("data_multistream=no");

                        if (sessionList.Items[Item].SubItems[1].Text == "DL") {
                            targetFile.WriteLine("data_client_host_name=" + sessionList.Items[Item].SubItems[3].Text);
                            targetFile.WriteLine("data_server_host_name=" + sessionList.Items[Item].SubItems[4].Text);
                            targetFile.WriteLine("data_direction=dl");
                        } else {
                            targetFile.WriteLine("data_client_host_name=" + sessionList.Items[Item].SubItems[4].Text);
                            targetFile.WriteLine("data_server_host_name=" + sessionList.Items[Item].SubItems[3].Text);
                            targetFile.WriteLine("data_direction=ul");
                        }

                        targetFile.WriteLine("data_rate=" + sessionList.Items[Item + 1].SubItems[2].Text + "M");
                        targetFile.WriteLine("data_packet_length=" + sessionList.Items[Item + 1].SubItems[3].Text);

                        switch (sessionList.Items[Item].SubItems[2].Text) {
                            case "UDP":
                                targetFile.WriteLine("data_protocol=udp");
                                break;
                            case "TCP":
                                targetFile.WriteLine("data_protocol=tcp");
                                break;
                        }
                        targetFile.WriteLine("data_duration=" + sessionList.Items[Item + 1].SubItems[4].Text);
                        switch (sessionList.Items[Item + 1].SubItems[1].Text) {
                            case "IPERF":
                                targetFile.WriteLine("data_server_string=iperf -s");
                                targetFile.WriteLine("data_client_string=iperf -c");
                                break;
                            case "IPERF_NEXUS":
                                if (sessionList.Items[Item].SubItems[1].Text == "DL") {
                                    targetFile.WriteLine("data_server_string=adb shell ./data/data/com.magicandroidapps.iperf/bin/iperf -s");
                                    targetFile.WriteLine("data_client_string=iperf -c");
                                } else {
                                    targetFile.WriteLine("data_server_string=iperf -s");
                                    targetFile.WriteLine("data_client_string=adb shell ./data/data/com.magicandroidapps.iperf/bin/iperf -c");
                                }
                                break;
                            default:
                                break;
                        }

                        if (sessionList.Items[Item + 1].SubItems[5].Text != "NA") {
                            targetFile.WriteLine("data_server_string_append=" + sessionList.Items[Item + 1].SubItems[5].Text);
                            targetFile.WriteLine("data_client_string_append=" + sessionList.Items[Item + 1].SubItems[5].Text);
                        }

                        targetFile.WriteLine("");
                        break;
                    default:
                        try {
                            targetFile.WriteLine("# PlugSession" + (Group - 1));
                            targetFile.WriteLine("plug_data_session=" +
                                sessionList.Items[Item].SubItems[1].Text +
                                "_" + sessionList.Items[Item].SubItems[2].Text +
                                "_" + sessionList.Items[Item].SubItems[4].Text);
                            switch (sessionList.Items[Item].SubItems[5].Text) {
                                case "Disabled":
                                    targetFile.WriteLine("plug_data_iperf_log=no");
                                    break;
                                case "Enabled":
                                    targetFile.WriteLine("plug_data_iperf_log=yes");
                                    break;
                            }

                            Match plugMatch = Regex.Match(sessionList.Items[Item + 1].SubItems[5].Text, @"(-P\d)");
                            if (plugMatch.Success) targetFile.WriteLine("plug_data_multistream=yes");
                            else targetFile.WriteLine("plug_data_multistream=no");

                            if (sessionList.Items[Item].SubItems[1].Text == "DL") {
                                targetFile.WriteLine("plug_data_client_host_name=" + sessionList.Items[Item].SubItems[3].Text);
                                targetFile.WriteLine("plug_data_server_host_name=" + sessionList.Items[Item].SubItems[4].Text);
                                targetFile.WriteLine("plug_data_direction=dl");
                            } else {
                                targetFile.WriteLine("plug_data_client_host_name=" + sessionList.Items[Item].SubItems[4].Text);
                                targetFile.WriteLine("plug_data_server_host_name=" + sessionList.Items[Item].SubItems[3].Text);
                                targetFile.WriteLine("plug_data_direction=ul");
                            }

                            targetFile.WriteLine("plug_data_rate=" + sessionList.Items[Item + 1].SubItems[2].Text + "M");
                            targetFile.WriteLine("plug_data_packet_length=" + sessionList.Items[Item + 1].SubItems[3].Text);

                            switch (sessionList.Items[Item].SubItems[2].Text) {
                                case "UDP":
                                    targetFile.WriteLine("plug_data_protocol=udp");
                                    break;
                                case "TCP":
                                    targetFile.WriteLine("plug_data_protocol=tcp");
                                    break;
                            }
                            targetFile.WriteLine("plug_data_duration=" + sessionList.Items[Item + 1].SubItems[4].Text);
                            switch (sessionList.Items[Item + 1].SubItems[1].Text) {
                                case "IPERF":
                                    targetFile.WriteLine("plug_data_server_string=iperf -s");
                                    targetFile.WriteLine("plug_data_client_string=iperf -c");
                                    break;
                                case "IPERF_NEXUS":
                                    if (sessionList.Items[Item].SubItems[1].Text == "DL") {
                                        targetFile.WriteLine("plug_data_server_string=adb shell ./data/data/com.magicandroidapps.iperf/bin/iperf -s");
                                        targetFile.WriteLine("plug_data_client_string=iperf -c");
                                    } else {
                                        targetFile.WriteLine("plug_data_server_string=iperf -s");
                                        targetFile.WriteLine("plug_data_client_string=adb shell ./data/data/com.magicandroidapps.iperf/bin/iperf -c");
                                    }
                                    break;
                                default:
                                    break;
                            }

                            if (sessionList.Items[Item + 1].SubItems[5].Text != "NA") {
                                targetFile.WriteLine("plug_data_server_string_append=" + sessionList.Items[Item + 1].SubItems[5].Text);
                                targetFile.WriteLine("plug_data_client_string_append=" + sessionList.Items[Item + 1].SubItems[5].Text);
                            }
                            targetFile.WriteLine("");
                        } catch (Exception myerr) {
                            MessageBox.Show("File open Error in saveDSpart():" + myerr.Message);
                        }
                        break;
                }
            }
        }

        void saveLOGpart(TextWriter targetFile) {
            targetFile.WriteLine("# Logging  Configuration");
            for (int Group = 0, Item = 0; Group < logList.Groups.Count; Group++, Item += 4) {
                foreach (Hashtable Host in mainGui.h_logNode) if (Host["Name:"].ToString() == logList.Items[Item].SubItems[2].Text) {
                        targetFile.WriteLine("log_service_enable=yes");
                        targetFile.WriteLine("log_service_host_name=" + logList.Items[Item].SubItems[2].Text);
                        targetFile.WriteLine("log_service_dir=" + logList.Items[Item + 1].SubItems[2].Text);
                        targetFile.WriteLine("log_service_script=" + logList.Items[Item + 2].SubItems[2].Text);
                        targetFile.WriteLine("log_service_arguments=" + logList.Items[Item + 3].SubItems[2].Text);
                        targetFile.WriteLine("");
                        break;
                    }
            }
            targetFile.WriteLine("");
        }

        void saveTAGpart(TextWriter targetFile) {
            targetFile.WriteLine("# TC Parameters");
            for (int Item = 0; Item < tagsList.Items.Count; Item++)
                targetFile.WriteLine("&" + tagsList.Items[Item].SubItems[1].Text + "=" + tagsList.Items[Item].SubItems[2].Text);
            targetFile.WriteLine("");
        }

        void tagMouseMove(object sender, MouseEventArgs e) {
            // Showing an editor under a still pointer raises another MouseMove at the same place.
            if (Control.MousePosition == lastPoint) return;
            ctagBox.Hide();
            tagTBox.Hide();
            ctagBox.Items.Clear();
            Point mo = tagsList.PointToClient(Control.MousePosition);
            lastPoint = Control.MousePosition;
            ListViewHitTestInfo testInfo = tagsList.HitTest(mo);
            try {
                subRow = testInfo.Item.Index;
                subCol = testInfo.Item.SubItems.IndexOf(testInfo.SubItem);
                Color cellcolor = Color.Gainsboro;
                Rectangle r = new Rectangle(tagsList.Items[subRow].SubItems[subCol].Bounds.X-2,
                        tagsList.Items[subRow].SubItems[subCol].Bounds.Y-2,
                        tagsList.Items[subRow].SubItems[subCol].Bounds.Width+2,
                        tagsList.Items[subRow].SubItems[subCol].Bounds.Height+2);
                if (subCol == 2) { // option sheet
                    String allowedValues = (String)mainGui.h_tcTags["&" + tagsList.Items[subRow].SubItems[1].Text];
                    if (allowedValues != null) {
                        string[] values = allowedValues.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        if (values.Length > 1) {
                            foreach (string value in values) {
                                ctagBox.Items.Add(value);
                            }
                            ctagBox.Size = new Size(r.Width, r.Height);
                            ctagBox.Location = new Point(r.X, r.Y);
                            ctagBox.BackColor = cellcolor;
                            ctagBox.Text = tagsList.Items[subRow].SubItems[subCol].Text;
                            ctagBox.Show();
                        } else {
                            tagTBox.Size = new Size(r.Width, r.Height);
                            tagTBox.Location = new Point(r.X, r.Y);
                            tagTBox.BackColor = cellcolor;
                            tagTBox.Text = tagsList.Items[subRow].SubItems[subCol].Text;
                            tagTBox.Show();
                        }
                    } else {
                        tagTBox.Size = new Size(r.Width, r.Height);
                        tagTBox.Location = new Point(r.X, r.Y);
                        tagTBox.BackColor = cellcolor;
                        tagTBox.Text = tagsList.Items[subRow].SubItems[subCol].Text;
                        tagTBox.Show();
                    }

                }
            } catch {
                ctagBox.Hide();
                tagTBox.Hide();
            }
        }
    }
}
