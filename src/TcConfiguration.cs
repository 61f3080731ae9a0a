/*
 * Loads a test-case text file into a four-tab form (RF channel, TPUT sessions, logging, tags),
 * lets the user edit list cells, and writes the file back. Each constructor runs the section
 * readers in a fixed order while the tuner handler is detached. Cells are edited through shared
 * floating editors: a MouseMove handler places an editor over the hovered cell and records it in
 * subRow/subCol. The editor's Enter handler detaches the hover handler, and its Leave or selection
 * handler writes the value back and reattaches it. Saving refuses any cell still reading
 * "Mismatch", then writes the tag, RF, data-session and logging sections in that order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace iManager {
    public partial class TcConfiguration : Form {

        /// <summary>
        /// Reads the file in section order. read_tcDataSession must run before concatTcLabel,
        /// because the label is built from the session rows it adds.
        /// </summary>
        public TcConfiguration(string tcFile, string tcName) {
            InitializeComponent();

            rfChannel.BackColor = Color.Transparent;

            rf_mode = "";
            rf_host = new string[5];
            rf_curve = new string[4];
            rf_ports = "";

            first_row = new string[5];
            second_row = new string[5];

            Text = tcName;

            // tunerChange clears cBox1 and resets all four combo boxes to the first entry of each
            // list. If it ran while read_tcRF sets hostTb.Text, it would overwrite the values just
            // read from the file.
            hostTb.TextChanged -= tunerChange;

            read_tcRF(tcFile);
            read_tcDataSession(tcFile);
            read_tcLogging(tcFile);
            read_tcTags(tcFile);

            // Replaces the script_name that read_tcRF put in tcLabel with a name derived from the
            // tuner and the sessions.
            concatTcLabel();

            // tcPath is assigned only after loading. refreshTC and Save both read it.
            tcPath = tcFile;
            hostTb.TextChanged += tunerChange;
        }

        /// <summary>
        /// Loads plugin sessions through read_tcDataSession_with_plugs, which opens each file named
        /// by plug_session_config. It skips concatTcLabel, so tcLabel keeps the script_name from
        /// the file. The bool argument is never read.
        /// </summary>
        public TcConfiguration(string tcFile, string tcName, bool old) {
            InitializeComponent();

            rfChannel.BackColor = Color.Transparent;

            rf_mode = "";
            rf_host = new string[5];
            rf_curve = new string[4];
            rf_ports = "";

            first_row = new string[5];
            second_row = new string[5];

            Text = tcName;

            hostTb.TextChanged -= tunerChange;

            read_tcRF(tcFile);
            read_tcDataSession_with_plugs(tcFile);
            read_tcLogging(tcFile);
            read_tcTags(tcFile);

            tcPath = tcFile;

            hostTb.TextChanged += tunerChange;
        }

        void TogglegroupView(object sender, EventArgs e) {
            // A list on a tab that is not shown reports Visible as false, so it takes the else
            // branch and always gets groups turned on.
            if (sessionList.Visible && sessionList.ShowGroups) {
                sessionList.ShowGroups = false;
                sessionList.GridLines = true;
            } else {
                sessionList.GridLines = false;
                sessionList.ShowGroups = true;
            }
            if (logList.Visible && logList.ShowGroups) {
                logList.ShowGroups = false;
                logList.GridLines = true;
            } else {
                logList.ShowGroups = true;
                logList.GridLines = false;
            }
            // Cell bounds move when grouping changes, so any open editor would sit over the wrong
            // cell.
            tBox.Hide();
            cBox.Hide();
            nBox.Hide();
            logListTextBox.Hide();
            logListComboBox.Hide();
        }

        void leaveSessionListTextBox(object sender, EventArgs e) {
            // The Count guard skips the write-back when the row under subRow was removed while the
            // editor was open.
            if (sessionList.Items.Count > subRow) sessionList.Items[subRow].SubItems[subCol].Text = tBox.Text;
            tBox.Hide();
            sessionList.Update();
            // Reattaches the hover handler that enterSessionListTextBox detached.
            sessionList.MouseMove += tputMMove;
        }

        /// <summary>
        /// Writes nothing back. The combo box value is stored by sessionListComboBoxSelectionChange
        /// when the user commits a selection.
        /// </summary>
        void leaveSessionListComboBox(object sender, EventArgs e) {
            cBox.Hide();
            sessionList.Update();
            sessionList.MouseMove += tputMMove;
        }

        void leaveSessionListNumberBox(object sender, EventArgs e) {
            if (sessionList.Items.Count > subRow) sessionList.Items[subRow].SubItems[subCol].Text = nBox.Text;
            nBox.Hide();
            sessionList.Update();
            sessionList.MouseMove += tputMMove;
        }

        void leaveLogListTextBox(object sender, EventArgs e) {
            logList.Items[subRow].SubItems[subCol].Text = logListTextBox.Text;
            logListTextBox.Hide();
            logList.Update();
            logList.MouseMove += logMouseMove;
        }

        private void sessionListComboBoxSelectionChange(object sender, EventArgs e) {
            // Stores the committed choice, for example "UL", in the cell under subRow/subCol.
            if (sessionList.Items.Count > subRow) sessionList.Items[subRow].SubItems[subCol].Text = cBox.SelectedItem.ToString();
            // Returning the pointer to lastPoint makes the next MouseMove hit tputMMove's early
            // return, so the editor is not rebuilt at once.
            Cursor.Position = lastPoint;
        }

        /// <summary>
        /// Log rows come in blocks of four per group: server, directory, script, arguments.
        /// logMouseMove offers this combo box only on the server row (subRow % 4 == 0), so subRow+1
        /// to subRow+3 are the other rows of the same block.
        /// </summary>
        void logListComboBoxSelectionChange(object sender, EventArgs e) {
            String logType = "";

            string logGroup = logList.Groups[subRow / 4].ToString();
            logList.Items[subRow].SubItems[subCol].Text = logListComboBox.SelectedItem.ToString();

            // Finds the Type of the chosen log node. If no node has that name, logType stays empty
            // and the other three rows are left untouched.
            foreach (Hashtable Host in mainGui.h_logNode)
                if (Host["Name:"].ToString() == logList.Items[subRow].SubItems[subCol].Text) {
                    logType = Host["Type:"].ToString();
                    break;
                }

            if (logType != "") {
                // Each non-matching entry clears the cell before a later matching one sets it and
                // breaks. If nothing matches, the cell ends up empty. Example: path types [A, B]
                // with logType B clears the cell, then sets it to B's Value.
                foreach (Hashtable Host in mainGui.h_logPaths) if (Host["Type:"].ToString() == logType) {
                        logList.Items[subRow + 1].SubItems[subCol].Text = Host["Value:"].ToString();
                        break;
                    } else logList.Items[subRow + 1].SubItems[subCol].Text = "";
                foreach (Hashtable Host in mainGui.h_logScripts) if (Host["Type:"].ToString() == logType) {
                        logList.Items[subRow + 2].SubItems[subCol].Text = Host["Value:"].ToString();
                        break;
                    } else logList.Items[subRow + 2].SubItems[subCol].Text = "";
                foreach (Hashtable Host in mainGui.h_logArgs) if (Host["Type:"].ToString() == logType) {
                        logList.Items[subRow + 3].SubItems[subCol].Text = Host["Value:"].ToString();
                        break;
                    } else logList.Items[subRow + 3].SubItems[subCol].Text = "";
            }
            logListComboBox.Hide();
            Cursor.Position = lastPoint;
        }

        /// <summary>
        /// The adaptation coefficient is only shown for ADAPTIVE TPUT. saveDSpart writes
        /// data_tput_adjustment only for that scenario, whichever tab is shown.
        /// </summary>
        void scenChangeCommit(object sender, EventArgs e) {
            // Any other scenario text leaves the coefficient's visibility unchanged.
            switch (scenTb.Text) {
                case "FIXED TPUT":
                    adapLabel.Visible = false;
                    adapNBox.Visible = false;
                    break;
                case "ADAPTIVE TPUT":
                    adapLabel.Visible = true;
                    adapNBox.Visible = true;
                    break;
            }
        }

        void tunerChange(object sender, EventArgs e) {
            // Only the first three characters of the tuner name choose the family: "JFW…", "AZM…",
            // "ARF…" or "OFF". A shorter or other name matches no case, so only cBox1's items are
            // cleared.
            Match m = Regex.Match(hostTb.Text, @"(...)");
            cBox1.Items.Clear();
            switch (m.Groups[1].Value) {
                case "JFW":
                    startLabel.Visible = true;
                    startTb.Visible = true;
                    stopLabel.Visible = true;
                    stopTb.Visible = true;
                    stepLabel.Visible = true;
                    stepTb.Visible = true;
                    maxLabel.Visible = true;
                    maxTb.Visible = true;

                    label1.Visible = true;
                    label1.Text = "JFW Ports";
                    label2.Visible = false;
                    label3.Visible = false;
                    label4.Visible = false;

                    cBox1.Items.Clear();
                    foreach (String filename in mainGui.jfw_ports)
                        cBox1.Items.Add(filename);

                    break;
                case "AZM":
                    startLabel.Visible = true;
                    startTb.Visible = true;
                    stopLabel.Visible = true;
                    stopTb.Visible = true;
                    stepLabel.Visible = true;
                    stepTb.Visible = true;
                    maxLabel.Visible = false;
                    maxTb.Visible = false;
                    label1.Visible = true;
                    label1.Text = "AZM Directory";
                    label2.Visible = true;
                    label2.Text = "AZM Script";
                    label3.Visible = true;
                    label3.Text = "AZM Profile";
                    label4.Visible = true;
                    label4.Text = "AZM Calibration";

                    cBox1.Items.Clear();
                    cBox2.Items.Clear();
                    cBox3.Items.Clear();
                    cBox4.Items.Clear();
                    foreach (String filename in mainGui.azmPaths)
                        cBox1.Items.Add(filename);
                    foreach (String filename in mainGui.azmScripts)
                        cBox2.Items.Add(filename);
                    foreach (String filename in mainGui.azmProfiles)
                        cBox3.Items.Add(filename);
                    foreach (String filename in mainGui.azmCalScripts)
                        cBox4.Items.Add(filename);
                    break;
                case "ARF":
                    break;
                // OFF hides every RF extra but leaves the start, stop and step fields visible.
                case "OFF":
                    label1.Visible = false;
                    label2.Visible = false;
                    label3.Visible = false;
                    label4.Visible = false;
                    cBox1.Visible = false;
                    cBox2.Visible = false;
                    cBox3.Visible = false;
                    cBox4.Visible = false;
                    maxLabel.Visible = false;
                    maxTb.Visible = false;
                    break;
            }

            // Changing the tuner sets each shown combo box to the first entry of its list, or to
            // empty when the list is empty. Any value read from the file is discarded.
            if (m.Groups[1].Value == "JFW") {
                cBox1.Visible = true;
                if (mainGui.jfw_ports.Length > 0) cBox1.Text = mainGui.jfw_ports[0];
                else cBox1.Text = "";

                cBox2.Visible = false;
                cBox3.Visible = false;
                cBox4.Visible = false;
            }
            if (m.Groups[1].Value == "AZM") {
                cBox1.Visible = true;
                if (mainGui.azmPaths.Length > 0) cBox1.Text = mainGui.azmPaths[0];
                else cBox1.Text = "";
                cBox2.Visible = true;
                if (mainGui.azmScripts.Length > 0) cBox2.Text = mainGui.azmScripts[0];
                else cBox2.Text = "";
                cBox3.Visible = true;
                if (mainGui.azmProfiles.Length > 0) cBox3.Text = mainGui.azmProfiles[0];
                else cBox3.Text = "";
                cBox4.Visible = true;
                if (mainGui.azmCalScripts.Length > 0) cBox4.Text = mainGui.azmCalScripts[0];
                else cBox4.Text = "";
            }
            // The tuner family decides the fading and reference parts of the label, so the label
            // is rebuilt.
            concatTcLabel();
        }

        /// <summary>
        /// Builds tcLabel as DIRECTION_PROTOCOL_nUE_FADING_REFERENCE from the tuner and every
        /// session's first row. Example: sessions DL/UDP on device U1 and UL/UDP on U1 with a JFW
        /// tuner give "BD_UDP_1UE_AWGN_PL".
        /// </summary>
        public void concatTcLabel() {
            tputDirection = "";
            tputProtocol = "";
            numberOfUes = "";
            fadingProfile = "";
            referenceType = "";
            Match m = Regex.Match(hostTb.Text, @"(...)");
            switch (m.Groups[1].Value) {
                case "JFW":
                    fadingProfile = "AWGN";
                    referenceType = "PL";
                    break;
                case "AZM":
                    // Takes the text between the last underscore and a following dot, in upper
                    // case. Example: "run_los.txt" gives "LOS". A name with no underscore leaves
                    // the part empty.
                    m = Regex.Match(cBox2.Text, @".*_(.*)?\.");
                    if (m.Success) {
                        referenceType = m.Groups[1].Value.ToUpper();
                    }
                    m = Regex.Match(cBox3.Text, @".*_(.*)?\.");
                    if (m.Success) {
                        fadingProfile = m.Groups[1].Value.ToUpper();
                    }
                    break;
                case "ARF":
                    fadingProfile = "AWGN";
                    referenceType = "PL";
                    break;
                case "OFF":
                    fadingProfile = "OFF";
                    referenceType = "OFF";
                    break;
            }
            // The Stack serves as a set of distinct device names, taken from column 4 of each
            // session's first row.
            Stack UESTack = new Stack();
            // With two items or fewer there are only header rows. Direction and protocol then stay
            // empty and the count becomes "0UE".
            if (sessionList.Items.Count > 2) {
                tputDirection = sessionList.Items[2].SubItems[1].Text;
                tputProtocol = sessionList.Items[2].SubItems[2].Text;
            }
            // Session first rows sit at even indices from 2. Any row that differs from row 2 turns
            // the direction into "BD" or the protocol into "MIX".
            for (int i = 2; i < sessionList.Items.Count; i += 2) {
                if (!UESTack.Contains(sessionList.Items[i].SubItems[4].Text))
                    UESTack.Push(sessionList.Items[i].SubItems[4].Text);
                if (tputDirection != sessionList.Items[i].SubItems[1].Text)
                    tputDirection = "BD";
                if (tputProtocol != sessionList.Items[i].SubItems[2].Text)
                    tputProtocol = "MIX";
            }
            numberOfUes = UESTack.Count.ToString() + "UE";
            tcLabel.Text = tputDirection + "_" + tputProtocol + "_" + numberOfUes + "_" + fadingProfile + "_" + referenceType;
        }

        void profileLabel_Click(object sender, EventArgs e) {

        }

        void calCB_SelectedIndexChanged(object sender, EventArgs e) {

        }

        void saveFileClick(object sender, EventArgs e) {
            // The menu text is swapped while saving. Refresh repaints it before the blocking write
            // begins.
            saveToolStripMenuItem1.Text = "%%%%";
            Refresh();

            saveFileNoDialog();

            saveToolStripMenuItem1.Text = "Save";
            Refresh();
        }

        void saveAsFileSave(object sender, EventArgs e) {
            // The dialog starts in tcPath's folder only when the path ends in a
            // backslash-separated .txt name. The write itself happens in saveFileOk through the
            // FileOk event.
            Match m = Regex.Match(tcPath, @"(.*)\\\S+\.txt");
            if (m.Success)
                saveFile.InitialDirectory = Path.GetFullPath(m.Groups[1].Value);
            saveFile.FileName = Text;
            saveFile.Title = "Text Case File Save As..";

            saveFile.ShowDialog();
        }

        void saveFileNoDialog() {
            string endl = "\r\n";
            try {
                string mismatch = "";
                // Collects every selection still reading "Mismatch". If any are found, the save is
                // refused and the file on disk stays untouched.
                if (hostTb.Text == "Mismatch") mismatch = mismatch + "RF Tuner Mismatch" + endl;
                int Group = 0;
                // Item steps by 2 per group, so it reads the first row of each group. For the
                // header group, columns 3 and 4 hold "Server" and "Device".
                for (int Item = 0; Group < sessionList.Groups.Count; Item += 2) {
                    if (sessionList.Items[Item].SubItems[3].Text == "Mismatch")
                        mismatch = mismatch + "Server in " + sessionList.Groups[Group].Header + " Mismatch" + endl;
                    if (sessionList.Items[Item].SubItems[4].Text == "Mismatch")
                        mismatch = mismatch + "Device in " + sessionList.Groups[Group].Header + " Mismatch" + endl;
                    Group++;
                }
                // Log groups hold four rows each, so Item steps by 4 and reads the server row.
                for (int LogGroup = 0, Item = 0; LogGroup < logList.Groups.Count; LogGroup++, Item += 4)
                    if (logList.Items[Item].SubItems[2].Text == "Mismatch")
                        mismatch = mismatch + "Log Server in " + logList.Groups[LogGroup].Header + " Mismatch" + endl;
                if (mismatch != "") {
                    saveToolStripMenuItem1.Text = "Save";
                    MessageBox.Show("TC Configuration Error" + endl + "Save aborted. Fix mismatch first:" + endl + mismatch);
                    return;
                }

                // StreamWriter replaces the whole file. Sections are written in the order tags,
                // RF, data sessions, logging.
                TextWriter targetFile = new StreamWriter(tcPath);
                saveTAGpart(targetFile);
                saveRFpart(targetFile);
                saveDSpart(targetFile);
                saveLOGpart(targetFile);

                targetFile.Close();
            } catch (Exception myerr) {
                MessageBox.Show("File open Error in saveFileOk():" + myerr.Message);
            }
        }

        /// <summary>
        /// Same checks and write order as saveFileNoDialog, but the write goes to the path chosen
        /// in the dialog.
        /// </summary>
        void saveFileOk(object sender, System.ComponentModel.CancelEventArgs e) {
            string endl = "\r\n";
            try {
                string mismatch = "";
                if (hostTb.Text == "Mismatch") mismatch = mismatch + "RF Tuner Mismatch" + endl;
                int Group = 0;
                for (int Item = 0; Group < sessionList.Groups.Count; Item += 2) {
                    if (sessionList.Items[Item].SubItems[3].Text == "Mismatch")
                        mismatch = mismatch + "Server in " + sessionList.Groups[Group].Header + " Mismatch" + endl;
                    if (sessionList.Items[Item].SubItems[4].Text == "Mismatch")
                        mismatch = mismatch + "Device in " + sessionList.Groups[Group].Header + " Mismatch" + endl;
                    Group++;
                }
                for (int LogGroup = 0, Item = 0; LogGroup < logList.Groups.Count; LogGroup++, Item += 4)
                    if (logList.Items[Item].SubItems[2].Text == "Mismatch")
                        mismatch = mismatch + "Log Server in " + logList.Groups[LogGroup].Header + " Mismatch" + endl;
                if (mismatch != "") {
                    MessageBox.Show("TC Configuration Error" + endl + "Save aborted. Fix mismatch first:" + endl + mismatch);
                    return;
                }


                TextWriter targetFile = new StreamWriter(saveFile.FileName);
                saveTAGpart(targetFile);
                saveRFpart(targetFile);
                saveDSpart(targetFile);
                saveLOGpart(targetFile);

                targetFile.Close();
                // Example: "C:\work\COMA_CONFIG\tc\a.txt" sets the title to "a.txt" and tcPath to
                // "..\COMA_CONFIG\tc\a.txt". Paths without COMA_CONFIG leave both as they were.
                Match m = Regex.Match(saveFile.FileName, @"COMA_CONFIG.*\\(\S+?.txt)$");
                if (m.Success) Text = m.Groups[1].Value;
                m = Regex.Match(saveFile.FileName, @"(COMA_CONFIG.*)$");
                if (m.Success) tcPath = "..\\" + m.Groups[1].Value;
            } catch (Exception myerr) {
                MessageBox.Show("File open Error in saveFileOk():" + myerr.Message);
            }
        }

        void tcSetup_Selecting(object sender, TabControlCancelEventArgs e) {
            // Sets the menu per tab. Sessions allow Remove only beyond the header and MAIN groups.
            // Logs allow it with any group. Tags allow either Add or Remove, depending on whether
            // the tag group exists.
            switch (tcSetup.SelectedIndex) {
                case 0:
                    addItem.Visible = false;
                    removeItem.Visible = false;
                    groupTool.Visible = false;
                    break;
                case 1:
                    addItem.Visible = true;
                    addItem.Enabled = true;
                    removeItem.Visible = true;
                    groupTool.Visible = true;
                    if (sessionList.Groups.Count > 2)
                        removeItem.Enabled = true;
                    else removeItem.Enabled = false;
                    break;
                case 2:
                    addItem.Visible = true;
                    addItem.Enabled = true;
                    removeItem.Visible = true;
                    groupTool.Visible = true;
                    if (logList.Groups.Count > 0)
                        removeItem.Enabled = true;
                        else removeItem.Enabled = false;
                    break;
                case 3:
                    addItem.Visible = true;
                    removeItem.Visible = true;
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
        }

        /// <summary>
        /// Runs the same checks as the save methods, but prefixes each line with its tab and
        /// returns the text instead of showing it. An empty result means nothing is mismatched.
        /// </summary>
        public static String getTcMatch(TcConfiguration mytc) {
            string endl = "\r\n";
            string mismatch = "";
            if (mytc.hostTb.Text == "Mismatch") mismatch = mismatch + "RF tab:RF Tuner Mismatch" + endl;
            int Group = 0;
            for (int Item = 0; Group < mytc.sessionList.Groups.Count; Item += 2) {
                if (mytc.sessionList.Items[Item].SubItems[3].Text == "Mismatch")
                    mismatch = mismatch + "TPUT tab:Server in " + mytc.sessionList.Groups[Group].Header + " Mismatch" + endl;
                if (mytc.sessionList.Items[Item].SubItems[4].Text == "Mismatch")
                    mismatch = mismatch + "TPUT tab:Device in " + mytc.sessionList.Groups[Group].Header + " Mismatch" + endl;
                Group++;
            }
            for (int LogGroup = 0, Item = 0; LogGroup < mytc.logList.Groups.Count; LogGroup++, Item += 4)
                if (mytc.logList.Items[Item].SubItems[2].Text == "Mismatch")
                    mismatch = mismatch + "LOG tab:Log Server in " + mytc.logList.Groups[LogGroup].Header + " Mismatch" + endl;
            return mismatch;
        }


        /// <summary>
        /// Replaces each "Mismatch" with the name of the first node in the matching list and
        /// returns one line per replacement. The tuner family is read from label1's text, such as
        /// "JFW Ports".
        /// </summary>
        public static String updTC(TcConfiguration mytc) {
            string endl = "\r\n";
            string mismatch = "";
            if (mytc.hostTb.Text == "Mismatch") {
                Match m = Regex.Match(mytc.label1.Text, @"(AZM|JFW|ARF)");
                if (m.Success) {
                    switch (m.Groups[1].Value) {
                        case "JFW":
                            // Setting hostTb.Text fires tunerChange, which also resets the RF
                            // combo boxes to their list defaults.
                            mytc.hostTb.Text = mainGui.h_jfwNode[0]["Name:"].ToString();
                            break;
                        case "AZM":
                            mytc.hostTb.Text = mainGui.h_azmNode[0]["Name:"].ToString();
                            break;
                        case "ARF":
                            mytc.hostTb.Text = "OFF";
                            break;
                        default:
                            mytc.hostTb.Text = "OFF";
                            break;
                    }
                }
                // If label1 names no family, hostTb keeps "Mismatch", but the line is still added.
                mismatch = mismatch + "RF Tuner Set:" + mytc.hostTb.Text + endl;
            }
            int Group = 0;
            for (int Item = 0; Group < mytc.sessionList.Groups.Count; Item += 2) {
                if (mytc.sessionList.Items[Item].SubItems[3].Text == "Mismatch") {
                    mytc.sessionList.Items[Item].SubItems[3].Text = mainGui.h_linNode[0]["Name:"].ToString();
                    mismatch = mismatch + "TPUT tab:Server Set" + mytc.sessionList.Items[Item].SubItems[3].Text + endl;
                }
                if (mytc.sessionList.Items[Item].SubItems[4].Text == "Mismatch") {
                    mytc.sessionList.Items[Item].SubItems[4].Text = mainGui.h_ueNode[0]["Name:"].ToString();
                    mismatch = mismatch + "TPUT tab:Device Set " + mytc.sessionList.Items[Item].SubItems[4].Text + endl;
                }
                Group++;
            }
            for (int LogGroup = 0, Item = 0; LogGroup < mytc.logList.Groups.Count; LogGroup++, Item += 4)
                if (mytc.logList.Items[Item].SubItems[2].Text == "Mismatch") {
                    mytc.logList.Items[Item].SubItems[2].Text = mainGui.h_logNode[0]["Name:"].ToString();
                    mismatch = mismatch + "LOG tab:Log Server in " + mytc.logList.Items[Item].SubItems[2].Text + endl;
                }
            return mismatch;
        }

        /// <summary>
        /// Static save of a given form to its own tcPath. It returns "" on success, the mismatch
        /// text when it refuses, and "Error" on an exception.
        /// </summary>
        public static String saveGroup(TcConfiguration mytest) {
            string endl = "\r\n";
            try {
                string mismatch = "";
                if (mytest.hostTb.Text == "Mismatch") mismatch = mismatch + "RF Tuner Mismatch" + endl;
                int Group = 0;
                for (int Item = 0; Group < mytest.sessionList.Groups.Count; Item += 2) {
                    if (mytest.sessionList.Items[Item].SubItems[3].Text == "Mismatch")
                        mismatch = mismatch + "Server in " + mytest.sessionList.Groups[Group].Header + " Mismatch" + endl;
                    if (mytest.sessionList.Items[Item].SubItems[4].Text == "Mismatch")
                        mismatch = mismatch + "Device in " + mytest.sessionList.Groups[Group].Header + " Mismatch" + endl;
                    Group++;
                }
                for (int LogGroup = 0, Item = 0; LogGroup < mytest.logList.Groups.Count; LogGroup++, Item += 4)
                    if (mytest.logList.Items[Item].SubItems[2].Text == "Mismatch")
                        mismatch = mismatch + "Log Server in " + mytest.logList.Groups[LogGroup].Header + " Mismatch" + endl;
                if (mismatch != "") {
                    MessageBox.Show("TC Configuration Error" + endl + "Save aborted. Fix mismatch first:" + endl + mismatch);
                    return mismatch;
                }


                TextWriter targetFile = new StreamWriter(mytest.tcPath);
                mytest.saveTAGpart(targetFile);
                mytest.saveRFpart(targetFile);
                mytest.saveDSpart(targetFile);
                mytest.saveLOGpart(targetFile);

                targetFile.Close();
                return "";
            } catch (Exception myerr) {
                MessageBox.Show("File open Error saveGroup():" + myerr.Message);
                return "Error";
            }
        }

        void removeDataSession(object sender, EventArgs e) {
            // Hides every editor first, so none is left floating over a row that is being removed.
            cBox.Hide();
            tBox.Hide();
            nBox.Hide();
            logListComboBox.Hide();
            logListTextBox.Hide();
            ctagBox.Hide();
            tagTBox.Hide();

            switch (tcSetup.SelectedIndex) {
                case 0:
                    break;
                case 1:
                    // Keeps the header and MAIN groups. Example: four groups hold rows 0–7. After
                    // the last group is removed the count is 3, so index 6 is removed twice,
                    // because row 7 shifts down into it.
                    if (sessionList.Groups.Count > 2) {
                        sessionList.Groups.RemoveAt(sessionList.Groups.Count - 1);
                        for (int Row = 0; Row < 2; Row++)
                            sessionList.Items[sessionList.Groups.Count * 2].Remove();
                    }
                    if (sessionList.Groups.Count <= 2) removeItem.Enabled = false;
                    break;
                case 2:
                    if (logList.Groups.Count > 0) {
                        logList.Groups.RemoveAt(logList.Groups.Count - 1);
                        // Each log group owns four rows starting at Groups.Count*4 once the group
                        // is gone. Example: two groups hold rows 0–7, so index 4 is removed four
                        // times.
                        for (int Row = 0; Row < 4; Row++)
                            logList.Items[logList.Groups.Count * 4].Remove();
                    }
                    if (logList.Groups.Count == 0) removeItem.Enabled = false;
                    addItem.Enabled = true;
                    break;
                case 3:
                    // All tag rows belong to one group, so every row is cleared. Add is enabled
                    // again so addTagsList can rebuild the list from the defaults.
                    if (tagsList.Groups.Count > 0) {
                        tagsList.Groups.RemoveAt(tagsList.Groups.Count - 1);
                        while (tagsList.Items.Count > 0)
                            tagsList.Items[tagsList.Items.Count - 1].Remove();
                    }
                    removeItem.Enabled = false;
                    addItem.Enabled = true;
                    break;
            }
        }

        void leaveTagListTextBox(object sender, EventArgs e) {
            // No Count guard here, unlike the session handlers.
            tagsList.Items[subRow].SubItems[subCol].Text = tagTBox.Text;
            tagTBox.Hide();
            tagsList.Update();
            tagsList.MouseMove += tagMouseMove;
        }
        void tagBoxMouseLeave(object sender, EventArgs e) {
            tagTBox.Hide();
        }

        private void selectionChangeTagListComboBox(object sender, EventArgs e) {
            // Stores the chosen value, then returns the pointer so tagMouseMove's early return
            // keeps the combo box from reopening.
            if (tagsList.Items.Count > subRow) tagsList.Items[subRow].SubItems[subCol].Text = ctagBox.SelectedItem.ToString();
            ctagBox.Hide();
            Cursor.Position = lastPoint;
        }

        void enterSessionListComboBox(object sender, EventArgs e) {
            // Detaching the hover handler keeps the editor in place while the pointer moves onto
            // it. The matching Leave handler reattaches it.
            sessionList.MouseMove -= tputMMove;
        }

        void enterSessionListTextBox(object sender, EventArgs e) {
            sessionList.MouseMove -= tputMMove;
        }

        void enterSessionListNumberBox(object sender, EventArgs e) {
            sessionList.MouseMove -= tputMMove;
        }

        void enterLogListComboBox(object sender, EventArgs e) {
            logList.MouseMove -= logMouseMove;
        }
        /// <summary>
        /// Writes nothing back. logListComboBoxSelectionChange already stored the choice and filled
        /// the rows below it.
        /// </summary>
        void leaveLogListComboBox(object sender, EventArgs e) {
            logListComboBox.Hide();
            logList.Update();
            logList.MouseMove += logMouseMove;
        }

        void enterLogListTextBox(object sender, EventArgs e) {
            logList.MouseMove -= logMouseMove;
        }

        void enterTagListComboBox(object sender, EventArgs e) {
            tagsList.MouseMove -= tagMouseMove;
        }

        void enterTagListTextBox(object sender, EventArgs e) {
            tagsList.MouseMove -= tagMouseMove;
        }

        void leaveTagListComboBox(object sender, EventArgs e) {
            ctagBox.Hide();
            ctagBox.Update();
            tagsList.MouseMove += tagMouseMove;
        }

        /// <summary>
        /// The AZM reference type in the label comes from this script name.
        /// </summary>
        void cBox2TextChange(object sender, EventArgs e) {
            concatTcLabel();
        }

        /// <summary>
        /// The AZM fading profile in the label comes from this profile name.
        /// </summary>
        void cBox3TextChange(object sender, EventArgs e) {
            concatTcLabel();
        }

        /// <summary>
        /// Refreshes the label on entry, so it reflects session edits made on the TPUT tab.
        /// </summary>
        private void enterRFChannelSetup(object sender, EventArgs e) {
            concatTcLabel();
        }
    }
}
