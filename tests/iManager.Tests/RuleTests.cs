/*
 * Drives TcConfiguration forms through a Lab fixture and checks what the forms show and write. The
 * checks cover host cells that resolve to a lab host or read Mismatch, the test-case label rebuilt
 * from sessions and fader, saves that leave a file unchanged, saves that are refused, add and
 * remove undoing each other, session cell editors, and find-and-replace with a bad pattern. Each
 * test builds its own Lab in a using block, and some pass Samples writers to its constructor to
 * add cases. Controls are reached by name through Lab helpers, so renaming a control breaks these
 * tests.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace iManager.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Sample case shared by several tests; its relative path goes to lab.Open, lab.Read and
        /// lab.PathOf.
        /// </summary>
        const string Jfw = @"COMA_CONFIG\DL\DL_UDP_2UE_AWGN_PL.txt";

        /// <summary>
        /// Flattens every cell of every row into one string, each cell followed by '|', so two
        /// snapshots compare with one Assert.Equal; an empty list gives the empty string. Groups
        /// are not captured, so the remove test checks Groups.Count separately.
        /// </summary>
        static string Rows(ListView list)
        {
            string rows = "";
            foreach (ListViewItem item in list.Items)
                foreach (ListViewItem.ListViewSubItem cell in item.SubItems) rows += cell.Text + "|";
            return rows;
        }

        [Fact]
        public void HostsMatchByNameOrAddressElseMismatch()
        {
            // All three Samples writers run on the same root, so the addressed, unknown and
            // old-format cases exist side by side.
            using (Lab lab = new Lab(root => { Samples.AddressedHosts(root); Samples.UnknownHosts(root); Samples.OldPluginCase(root); }))
            {
                // The addressed case gives its tuner and log server only by address, yet the form
                // must show the names JFW-1 and LOG-1.
                TcConfiguration tc = lab.Open(@"COMA_CONFIG\DL\addressed.txt");
                Assert.Equal("JFW-1", Lab.Text(tc, "hostTb"));
                Assert.Equal("LOG-1", Lab.List(tc, "logList").Items[0].SubItems[2].Text);
                // In session row 2, column 3 must resolve to LIN-2 while column 4 must read
                // Mismatch.
                Assert.Equal("LIN-2", Lab.List(tc, "sessionList").Items[2].SubItems[3].Text);
                Assert.Equal("Mismatch", Lab.List(tc, "sessionList").Items[2].SubItems[4].Text);

                // Here the tuner and log server names from the file are expected to come back as
                // the literal text Mismatch.
                tc = lab.Open(@"COMA_CONFIG\DL\unknown.txt");
                Assert.Equal("Mismatch", Lab.Text(tc, "hostTb"));
                Assert.Equal("Mismatch", Lab.List(tc, "logList").Items[0].SubItems[2].Text);

                // The old-format case is opened directly with a path relative to the current
                // directory, not through lab.Open. Its plugin session, whose hosts plug1.txt gives
                // by address, must appear as row 4 with LIN-2 and UE-2.
                TcConfiguration old = new TcConfiguration(@"..\COMA_CONFIG\OLD\old_case.txt", "old_case.txt", true);
                ListView sessions = Lab.List(old, "sessionList");
                Assert.Equal("LIN-2", sessions.Items[4].SubItems[3].Text);
                Assert.Equal("UE-2", sessions.Items[4].SubItems[4].Text);
                // Disposed by hand because this form was not opened through the lab.
                old.Dispose();
            }
        }

        [Fact]
        public void TcNameFollowsSessionsAndFader()
        {
            using (Lab lab = new Lab())
            {
                TcConfiguration tc = lab.Open(Jfw);
                ListView sessions = Lab.List(tc, "sessionList");
                // Before any edit, the label equals the file's base name.
                Assert.Equal("DL_UDP_2UE_AWGN_PL", Lab.Text(tc, "tcLabel"));
                // Setting row 4 to UE-1 and UL, then calling concatTcLabel, must turn DL into BD
                // and 2UE into 1UE.
                sessions.Items[4].SubItems[4].Text = "UE-1";
                sessions.Items[4].SubItems[1].Text = "UL";
                tc.concatTcLabel();
                Assert.Equal("BD_UDP_1UE_AWGN_PL", Lab.Text(tc, "tcLabel"));
                // No concatTcLabel call follows these edits, so the assertion relies on the
                // changes rebuilding the label: TCP beside UDP gives MIX, azm_ota.txt gives OTA
                // and profile_eva.txt gives EVA.
                sessions.Items[4].SubItems[2].Text = "TCP";
                ((ComboBox)Lab.Get(tc, "hostTb")).Text = "AZM-1";
                ((ComboBox)Lab.Get(tc, "cBox2")).Text = "azm_ota.txt";
                ((ComboBox)Lab.Get(tc, "cBox3")).Text = "profile_eva.txt";
                Assert.Equal("BD_MIX_1UE_EVA_OTA", Lab.Text(tc, "tcLabel"));
            }
        }

        [Fact]
        public void SaveReadsBackTheSameFile()
        {
            using (Lab lab = new Lab())
            {
                // Each sample is read raw, opened, saved from tab 1 and read again, so equal text
                // means load and save round-trip without reformatting.
                foreach (string sample in new string[] { Jfw, @"COMA_CONFIG\DL\DL_TCP_1UE_EPA_PL.txt", @"COMA_CONFIG\UL\UL_UDP_1UE_OFF_OFF.txt" })
                {
                    string before = lab.Read(sample);
                    TcConfiguration tc = lab.Open(sample);
                    Lab.Tab(tc, 1);
                    Lab.Click(tc, "saveToolStripMenuItem1");
                    Assert.Equal(before, lab.Read(sample));
                }

                // The Jfw form is looked up again by file name through lab.Case.
                TcConfiguration jfw = lab.Case("DL_UDP_2UE_AWGN_PL.txt");
                // With row 5 set to IPERF_NEXUS, save must write an adb shell server string, and
                // refresh must bring back both the type and the -P3 option.
                Lab.List(jfw, "sessionList").Items[5].SubItems[1].Text = "IPERF_NEXUS";
                Lab.List(jfw, "sessionList").Items[5].SubItems[5].Text = "-P3";
                Lab.Click(jfw, "saveToolStripMenuItem1");
                Assert.Contains("plug_data_server_string=adb shell", lab.Read(Jfw));
                Lab.Click(jfw, "refreshToolStripMenuItem1");
                Assert.Equal("IPERF_NEXUS", Lab.List(jfw, "sessionList").Items[5].SubItems[1].Text);
                Assert.Equal("-P3", Lab.List(jfw, "sessionList").Items[5].SubItems[5].Text);
            }
        }

        [Fact]
        public void SaveWithMismatchIsRefused()
        {
            using (Lab lab = new Lab(Samples.UnknownHosts))
            {
                string file = @"COMA_CONFIG\DL\unknown.txt";
                string before = lab.Read(file);
                TcConfiguration tc = lab.Open(file);
                // Lab.Dismiss returns the text of the messages the action shows; the refusal must
                // name the abort, the tuner mismatch and the LOG1 log server.
                string shown = Lab.Dismiss(() => Lab.Click(tc, "saveToolStripMenuItem1"));
                Assert.Contains("Save aborted", shown);
                Assert.Contains("RF Tuner Mismatch", shown);
                Assert.Contains("Log Server in LOG1", shown);

                ((SaveFileDialog)Lab.Get(tc, "saveFile")).FileName = lab.PathOf(@"COMA_CONFIG\DL\copy.txt");
                Lab.Dismiss(() => Lab.Call(tc, "saveFileOk", null, new CancelEventArgs()));
                Assert.False(File.Exists(lab.PathOf(@"COMA_CONFIG\DL\copy.txt")));
                Assert.Equal(before, lab.Read(file));
            }
        }

        [Fact]
        public void RemoveAfterAddLeavesTheRowsBefore()
        {
            using (Lab lab = new Lab())
            {
                TcConfiguration tc = lab.Open(Jfw);
                ListView sessions = Lab.List(tc, "sessionList");
                ListView logs = Lab.List(tc, "logList");
                // Snapshots taken before editing, so the add and remove pairs can be compared
                // against them.
                string sessionRows = Rows(sessions), logRows = Rows(logs);

                // Tab 1 makes addItem and removeItem act on the session list; tab 2 below makes
                // them act on the log list.
                Lab.Tab(tc, 1);
                Lab.Click(tc, "addItem");
                Lab.Click(tc, "addItem");
                Lab.Click(tc, "removeItem");
                Lab.Click(tc, "removeItem");
                Assert.Equal(sessionRows, Rows(sessions));
                // A third remove deletes an original row; afterwards two groups must remain and
                // the remove item must be disabled.
                Lab.Click(tc, "removeItem");
                Assert.Equal(2, sessions.Groups.Count);
                Assert.False(((ToolStripMenuItem)Lab.Get(tc, "removeItem")).Enabled);

                Lab.Tab(tc, 2);
                Lab.Click(tc, "addItem");
                Lab.Click(tc, "removeItem");
                Assert.Equal(logRows, Rows(logs));
            }
        }

        [Fact]
        public void SessionCellEditorsWriteWhatTheyShow()
        {
            using (Lab lab = new Lab())
            {
                TcConfiguration tc = lab.Open(Jfw);
                ListView sessions = Lab.List(tc, "sessionList");
                Lab.Tab(tc, 1);
                // Hovering row 3, column 2 through tputMMove must show nBox, and leaving it must
                // leave the cell reading 10.
                Lab.Hover(tc, "sessionList", 3, 2, "tputMMove");
                NumericUpDown nBox = (NumericUpDown)Lab.Get(tc, "nBox");
                Assert.True(nBox.Visible);
                Lab.Call(tc, "leaveSessionListNumberBox", nBox, EventArgs.Empty);
                Assert.Equal("10", sessions.Items[3].SubItems[2].Text);

                // Column 5 of the same row gets the text editor, and leaving it writes the typed
                // option into the cell.
                Lab.Hover(tc, "sessionList", 3, 5, "tputMMove");
                TextBox tBox = (TextBox)Lab.Get(tc, "tBox");
                Assert.True(tBox.Visible);
                tBox.Text = "-P2";
                Lab.Call(tc, "leaveSessionListTextBox", tBox, EventArgs.Empty);
                Assert.Equal("-P2", sessions.Items[3].SubItems[5].Text);

                // Column 1 of row 0 must not bring up the combo editor.
                Lab.Hover(tc, "sessionList", 0, 1, "tputMMove");
                Assert.False(((ComboBox)Lab.Get(tc, "cBox")).Visible);
            }
        }

        [Fact]
        public void FindWithInvalidPatternChangesNothing()
        {
            using (Lab lab = new Lab())
            {
                string before = lab.Read(Jfw);
                lab.Open(Jfw);
                // After lab.Menu(6) the FindReplace form is looked up among the main window's MDI
                // children; if none is found, finder stays null and the next line throws.
                lab.Menu(6);
                FindReplace finder = null;
                foreach (Form child in lab.Main.MdiChildren) if (child is FindReplace) finder = (FindReplace)child;
                ((TextBox)Lab.Get(finder, "findBox")).Text = "(";
                ((TextBox)Lab.Get(finder, "replaceBox")).Text = "x";
                // "(" is not a valid regular expression, so both find and replace must report
                // Restart Find&Replace, leave the file unchanged and create no file whose name
                // ends in an underscore.
                Assert.Contains("Restart Find&Replace", Lab.Dismiss(() => ((Button)Lab.Get(finder, "findButton")).PerformClick()));
                Assert.Contains("Restart Find&Replace", Lab.Dismiss(() => ((Button)Lab.Get(finder, "replaceButton")).PerformClick()));
                Assert.Equal(before, lab.Read(Jfw));
                Assert.False(File.Exists(lab.PathOf(Jfw + "_")));
            }
        }
    }
}
