/*
 * Runs each user job end to end against a fresh copy of the sample lab. Every test builds a Lab,
 * drives the navigation tree's context menu and the test case windows through reflection helpers,
 * and checks trees, list cells, files on disk and console text. Cells are read by row and column
 * index, so each assertion depends on the row layout that the sample case files produce. Each Lab
 * is disposed at the end of its test, which deletes its copy, so no test sees another's file
 * changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace iManager.Tests
{
    /// <summary>One short test for each job of the program, as its user runs it.</summary>
    public class JobTests
    {
        /// <summary>
        /// Lab-relative paths of two sample cases: the first uses host JFW-1 and the second AZM-1,
        /// as the hostTb checks below show.
        /// </summary>
        const string Jfw = @"COMA_CONFIG\DL\DL_UDP_2UE_AWGN_PL.txt";
        const string Azm = @"COMA_CONFIG\DL\DL_TCP_1UE_EPA_PL.txt";

        /// <summary>
        /// The root node is the COMA_CONFIG folder, subfolders come before files, and each level is
        /// sorted, so DL comes before the other folder and DL_TCP comes before DL_UDP.
        /// </summary>
        [Fact]
        public void StartShowsTestCasesAndLabHosts()
        {
            using (Lab lab = new Lab())
            {
                Assert.Equal("TC & LAB Resources Navigation", lab.Navigation.Text);
                TreeNode root = lab.Tests.Nodes[0];
                Assert.Equal("COMA_CONFIG", root.Text);
                Assert.Equal("DL", root.Nodes[0].Text);
                Assert.Equal("DL_TCP_1UE_EPA_PL.txt", root.Nodes[0].Nodes[0].Text);
                Assert.Equal("DL_UDP_2UE_AWGN_PL.txt", root.Nodes[0].Nodes[1].Text);
                Assert.Equal("UL_UDP_1UE_OFF_OFF.txt", root.Nodes[1].Nodes[0].Text);
                TreeNode lin = lab.Resources.Nodes["LIN"];
                Assert.Equal("LIN-1", lin.Nodes[0].Text);
                Assert.Equal("LIN-2", lin.Nodes[1].Text);
                Assert.Contains("IP: 127.0.0.21", lin.Nodes[0].Nodes[0].Text);
            }
        }

        [Fact]
        public void OpenFolderFillsEveryTab()
        {
            using (Lab lab = new Lab())
            {
                // Opening a folder opens one window per file in it, each titled by its file name,
                // which is how Case finds them.
                lab.Open(@"COMA_CONFIG\DL");
                Assert.Equal(2, lab.CaseCount());
                TcConfiguration tc = lab.Case("DL_UDP_2UE_AWGN_PL.txt");
                Assert.Equal("JFW-1", Lab.Text(tc, "hostTb"));
                Assert.Equal("1,2", Lab.Text(tc, "cBox1"));
                // Row 4 shows LIN-2 in column 3, the cell FindAndReplace ties to
                // plug_data_client_host_name, and row 3 shows 10 in column 2, the cell
                // SaveSaveAsReload ties to data_rate=10M.
                ListView sessions = Lab.List(tc, "sessionList");
                Assert.Equal("PLUGIN1", sessions.Groups[2].Header);
                Assert.Equal("LIN-2", sessions.Items[4].SubItems[3].Text);
                Assert.Equal("UE-2", sessions.Items[4].SubItems[4].Text);
                Assert.Equal("10", sessions.Items[3].SubItems[2].Text);
                Assert.Equal("LOG-1", Lab.List(tc, "logList").Items[0].SubItems[2].Text);
                Assert.Equal("B3", Lab.List(tc, "tagsList").Items[0].SubItems[2].Text);
                Assert.Equal("AZM-1", Lab.Text(lab.Case("DL_TCP_1UE_EPA_PL.txt"), "hostTb"));

                // A commented-out session is not counted, and a session that lacks a line opens.
                lab.Variant(Jfw, @"COMA_CONFIG\DL\commented.txt", "# Logging", "#plug_data_session=DL_UDP_UE-3\n\n# Logging");
                lab.Variant(Jfw, @"COMA_CONFIG\DL\partial.txt", "plug_data_server_string=iperf -s\n", "");
                // Refreshes the Test Cases tree so the two files just written get nodes that Open
                // can select.
                lab.Menu(1);
                // An empty result means neither file raised a message box while opening.
                Assert.Equal("", Lab.Dismiss(() => { lab.Open(@"COMA_CONFIG\DL\commented.txt"); lab.Open(@"COMA_CONFIG\DL\partial.txt"); }));
                // Still three groups, the same as the unchanged case, since the extra session line
                // starts with #.
                Assert.Equal(3, Lab.List(lab.Case("commented.txt"), "sessionList").Groups.Count);
                sessions = Lab.List(lab.Case("partial.txt"), "sessionList");
                // Without the removed line, row 5's column 1 is empty, while its column 2 still
                // reads 5.
                Assert.Equal("", sessions.Items[5].SubItems[1].Text);
                Assert.Equal("5", sessions.Items[5].SubItems[2].Text);
            }
        }

        [Fact]
        public void RfChannelFollowsTunerAndScenario()
        {
            using (Lab lab = new Lab())
            {
                // Setting a combo box's Text is enough here: each assertion that follows expects
                // the window to have updated at once.
                TcConfiguration tc = lab.Open(Jfw);
                ((ComboBox)Lab.Get(tc, "hostTb")).Text = "AZM-1";
                // Choosing AZM-1 relabels the directory box, offers two entries in cBox2, and
                // changes the channel part of the case name from AWGN to EPA.
                Assert.Equal("AZM Directory", Lab.Text(tc, "label1"));
                Assert.Equal(2, ((ComboBox)Lab.Get(tc, "cBox2")).Items.Count);
                Assert.Equal("DL_UDP_2UE_EPA_PL", Lab.Text(tc, "tcLabel"));
                ((ComboBox)Lab.Get(tc, "scenTb")).Text = "ADAPTIVE TPUT";
                Assert.True(((Control)Lab.Get(tc, "adapNBox")).Visible);
                ((ComboBox)Lab.Get(tc, "hostTb")).Text = "OFF";
                Assert.Equal("DL_UDP_2UE_OFF_OFF", Lab.Text(tc, "tcLabel"));
                Assert.False(((Control)Lab.Get(tc, "cBox1")).Visible);
            }
        }

        [Fact]
        public void DataSessionsEditAddRemoveGroups()
        {
            using (Lab lab = new Lab())
            {
                TcConfiguration tc = lab.Open(Jfw);
                ListView sessions = Lab.List(tc, "sessionList");
                // Tab 1 holds the data sessions. The hover puts the pointer on row 2, column 1, so
                // tputMMove shows the cBox editor over that cell.
                Lab.Tab(tc, 1);
                Lab.Hover(tc, "sessionList", 2, 1, "tputMMove");
                ComboBox cBox = (ComboBox)Lab.Get(tc, "cBox");
                Assert.True(cBox.Visible);
                cBox.SelectedIndex = cBox.Items.IndexOf("UL");
                // After SelectedIndex is set, the selection handler is invoked directly, and it
                // writes the chosen value back into the hovered cell.
                Lab.Call(tc, "sessionListComboBoxSelectionChange", cBox, EventArgs.Empty);
                Assert.Equal("UL", sessions.Items[2].SubItems[1].Text);

                // addItem appends group PLUGIN2, the next number, with rows 6 and 7 filled with
                // defaults: client host LIN-1, the first LIN record in the lab, and rate 10.
                Lab.Click(tc, "addItem");
                Assert.Equal("PLUGIN2", sessions.Groups[3].Header);
                Assert.Equal("LIN-1", sessions.Items[6].SubItems[3].Text);
                Assert.Equal("10", sessions.Items[7].SubItems[2].Text);
                // Each cell of the new row must sit on the row's own line, which is checked
                // through their vertical positions.
                Assert.Equal(sessions.Items[7].Bounds.Y, sessions.Items[7].SubItems[2].Bounds.Y);
                // removeItem drops the added group with both its rows, which leaves three groups
                // and six rows.
                Lab.Click(tc, "removeItem");
                Assert.Equal(3, sessions.Groups.Count);
                Assert.Equal(6, sessions.Items.Count);
                // groupTool flips ShowGroups, whichever state it starts in.
                bool grouped = sessions.ShowGroups;
                Lab.Click(tc, "groupTool");
                Assert.NotEqual(grouped, sessions.ShowGroups);
            }
        }

        [Fact]
        public void LoggingAddAndServerDefaults()
        {
            using (Lab lab = new Lab())
            {
                TcConfiguration tc = lab.Open(Jfw);
                ListView logs = Lab.List(tc, "logList");
                // Tab 2 holds the logging list. addItem adds group LOG2, whose rows 4 to 7 take
                // defaults: host LOG-1 in row 4 and script tshark_start.bat in row 6.
                Lab.Tab(tc, 2);
                Lab.Click(tc, "addItem");
                Assert.Equal("LOG2", logs.Groups[1].Header);
                Assert.Equal("LOG-1", logs.Items[4].SubItems[2].Text);
                Assert.Equal("tshark_start.bat", logs.Items[6].SubItems[2].Text);
                // Row 5 is overwritten first, so the checks below prove that choosing a host in
                // row 4 refills rows 5 and 7 from that host's settings instead of keeping the
                // edit.
                logs.Items[5].SubItems[2].Text = "D:\\elsewhere";
                Lab.Hover(tc, "logList", 4, 2, "logMouseMove");
                ComboBox box = (ComboBox)Lab.Get(tc, "logListComboBox");
                Assert.True(box.Visible);
                // Index 0 of the host combo box is chosen, and then its handler is invoked
                // directly.
                box.SelectedIndex = 0;
                Lab.Call(tc, "logListComboBoxSelectionChange", box, EventArgs.Empty);
                Assert.Equal("C:\\logs\\tshark", logs.Items[5].SubItems[2].Text);
                Assert.Equal("-i 1 -w capture.pcap", logs.Items[7].SubItems[2].Text);
            }
        }

        [Fact]
        public void ParametersAddListsLabValues()
        {
            using (Lab lab = new Lab())
            {
                // The AZM case starts with no parameter rows. addItem adds one row per lab tag,
                // two here, each holding its first allowed value.
                TcConfiguration tc = lab.Open(Azm);
                ListView tags = Lab.List(tc, "tagsList");
                Lab.Tab(tc, 3);
                Assert.Equal(0, tags.Items.Count);
                Lab.Click(tc, "addItem");
                Assert.Equal(2, tags.Items.Count);
                // Rows follow Hashtable order, which is not fixed, so the BAND row is found by its
                // name cell.
                int band = tags.Items[0].SubItems[1].Text == "BAND" ? 0 : 1;
                Assert.Equal("B3", tags.Items[band].SubItems[2].Text);
                Assert.Equal("1300", tags.Items[1 - band].SubItems[2].Text);
                // Hovering the value cell shows ctagBox with BAND's three allowed values, and
                // index 2 is B7.
                Lab.Hover(tc, "tagsList", band, 2, "tagMouseMove");
                ComboBox box = (ComboBox)Lab.Get(tc, "ctagBox");
                Assert.True(box.Visible);
                Assert.Equal(3, box.Items.Count);
                box.SelectedIndex = 2;
                Lab.Call(tc, "selectionChangeTagListComboBox", box, EventArgs.Empty);
                Assert.Equal("B7", tags.Items[band].SubItems[2].Text);
                // One removeItem click empties the list.
                Lab.Click(tc, "removeItem");
                Assert.Equal(0, tags.Items.Count);
            }
        }

        [Fact]
        public void SaveSaveAsReload()
        {
            using (Lab lab = new Lab())
            {
                TcConfiguration tc = lab.Open(Jfw);
                // Editing the tag cell and then saving writes the parameter back as &BAND=B7.
                Lab.List(tc, "tagsList").Items[0].SubItems[2].Text = "B7";
                Lab.Click(tc, "saveToolStripMenuItem1");
                Assert.Contains("&BAND=B7", lab.Read(Jfw));

                // The file is changed on disk, and refresh reloads it into the open window, so 30M
                // shows as 30 in row 3's rate column.
                File.WriteAllText(lab.PathOf(Jfw), lab.Read(Jfw).Replace("data_rate=10M", "data_rate=30M"));
                Lab.Click(tc, "refreshToolStripMenuItem1");
                Assert.Equal("30", Lab.List(tc, "sessionList").Items[3].SubItems[2].Text);

                ((SaveFileDialog)Lab.Get(tc, "saveFile")).FileName = lab.PathOf(@"COMA_CONFIG\DL\copy.txt");
                Lab.Call(tc, "saveFileOk", null, new CancelEventArgs());
                Assert.Equal(lab.Read(Jfw), lab.Read(@"COMA_CONFIG\DL\copy.txt"));
            }
        }

        [Fact]
        public void ValidateSaveAllCloseValid()
        {
            // Before the program starts, DL_BAD.txt is made from the UDP case with LIN-2 changed
            // to LIN-7, a name the lab config does not list.
            using (Lab lab = new Lab(root => File.WriteAllText(Path.Combine(root, "COMA_CONFIG", "DL", "DL_BAD.txt"),
                File.ReadAllText(Path.Combine(root, "COMA_CONFIG", "DL", "DL_UDP_2UE_AWGN_PL.txt")).Replace("LIN-2", "LIN-7"))))
            {
                lab.Open(@"COMA_CONFIG\DL");
                // Validate writes one line per open case, OK or MISMATCH, and the mismatch detail
                // names the TPUT tab and the server of session PLUGIN1.
                lab.Menu(4);
                string console = lab.Console();
                Assert.Contains("DL_BAD.txt:MISMATCH", console);
                Assert.Contains("TPUT tab:Server in PLUGIN1 Mismatch", console);
                Assert.Contains("DL_UDP_2UE_AWGN_PL.txt:OK", console);
                Assert.Contains("DL_TCP_1UE_EPA_PL.txt:OK", console);

                // A case file is deleted before SaveAll, to show that saving recreates it from the
                // open window. The mismatched case reports ERROR, and Dismiss closes any message
                // box so the call returns.
                File.Delete(lab.PathOf(Azm));
                Lab.Dismiss(() => lab.Menu(7));
                console = lab.Console();
                Assert.Contains("DL_TCP_1UE_EPA_PL.txt:SAVED", console);
                Assert.Contains("DL_BAD.txt:ERROR", console);
                Assert.True(File.Exists(lab.PathOf(Azm)));

                // CloseValid closes the cases that validated, so only DL_BAD.txt stays open.
                lab.Menu(5);
                Assert.Equal(1, lab.CaseCount());
                Assert.NotNull(lab.Case("DL_BAD.txt"));
            }
        }

        [Fact]
        public void FindAndReplace()
        {
            using (Lab lab = new Lab())
            {
                lab.Open(@"COMA_CONFIG\DL");
                // Find&Replace opens as an MDI child and is found by its type.
                lab.Menu(6);
                FindReplace finder = null;
                foreach (Form child in lab.Main.MdiChildren) if (child is FindReplace) finder = (FindReplace)child;
                ((TextBox)Lab.Get(finder, "findBox")).Text = "LIN-2";
                ((Button)Lab.Get(finder, "findButton")).PerformClick();
                // Find writes the matching file names and a total to the console, and only the UDP
                // case contains LIN-2.
                Assert.Contains("DL_UDP_2UE_AWGN_PL.txt", lab.Console());
                Assert.Contains("Total: 1", lab.Console());

                ((TextBox)Lab.Get(finder, "replaceBox")).Text = "LIN-1";
                ((Button)Lab.Get(finder, "replaceButton")).PerformClick();
                Assert.DoesNotContain("LIN-2", lab.Read(Jfw));
                Assert.Contains("plug_data_client_host_name=LIN-1", lab.Read(Jfw));
                Assert.Equal("LIN-1", Lab.List(lab.Case("DL_UDP_2UE_AWGN_PL.txt"), "sessionList").Items[4].SubItems[3].Text);
            }
        }

        [Fact]
        public void CloseAllAndRefresh()
        {
            using (Lab lab = new Lab())
            {
                lab.Open(@"COMA_CONFIG\DL");
                lab.Menu(4);
                // After Validate has opened a console, Close All must leave a single MDI child.
                lab.Menu(2);
                Assert.Single(lab.Main.MdiChildren);

                Directory.CreateDirectory(lab.PathOf(@"COMA_CONFIG\NEW"));
                File.Copy(lab.PathOf(Jfw), lab.PathOf(@"COMA_CONFIG\NEW\case.txt"));
                // Refresh rebuilds the tree, and because names are sorted, NEW lands at index 1,
                // after DL.
                lab.Menu(1);
                TreeNode added = lab.Tests.Nodes[0].Nodes[1];
                Assert.Equal("NEW", added.Text);
                Assert.Equal("case.txt", added.Nodes[0].Text);
            }
        }

        [Fact]
        public void ReloadLabResources()
        {
            using (Lab lab = new Lab())
            {
                // A third LIN record is appended in the file's Key: value format. Item 0 of the
                // resource menu lm then rereads the config and rebuilds the tree.
                File.AppendAllText(lab.PathOf("host_config.txt"),
                    "\nNode: LIN\nName: LIN-9\nIP: 127.0.0.29\nLogin: a\nPassw: b\nSystem: linux\nTarget: 127.0.0.129\n");
                ((ContextMenu)Lab.Get(lab.Navigation, "lm")).MenuItems[0].PerformClick();
                TreeNode lin = lab.Resources.Nodes["LIN"];
                // The tree and h_linNode both count three, and JFW appears once, so a reload
                // replaces the old nodes instead of adding to them.
                Assert.Equal(3, lin.Nodes.Count);
                Assert.Equal("LIN-9", lin.Nodes[2].Text);
                Assert.Equal(3, mainGui.h_linNode.Length);
                Assert.Single(lab.Resources.Nodes.Find("JFW", false));
            }
        }

        [Fact]
        public void ConvertPlugins()
        {
            using (Lab lab = new Lab(Samples.OldPluginCase))
            {
                // With a plugin file missing, nothing is converted or deleted, and the conversion
                // can be run again.
                string old = lab.Read(@"COMA_CONFIG\OLD\old_case.txt");
                // The appended line names plug2.txt, and the failed run below reports its mismatch
                // in a message box whose text Dismiss returns.
                File.AppendAllText(lab.PathOf(@"COMA_CONFIG\OLD\old_case.txt"), "plug_session_config=plug2.txt\n");
                lab.Select(@"COMA_CONFIG\OLD");
                Assert.Contains("old_case.txt: Fix mismatch first", Lab.Dismiss(() => lab.Menu(8)));
                // plug1.txt is kept, no case windows open, and menu item 8 stays enabled.
                Assert.True(File.Exists(lab.PathOf(@"COMA_PLUGIN\plug1.txt")));
                Assert.Equal(0, lab.CaseCount());
                Assert.True(((ContextMenu)Lab.Get(lab.Navigation, "cm")).MenuItems[8].Enabled);

                // With the original text restored, conversion inlines the plugin sessions, drops
                // every plug_session_config line and deletes the COMA_PLUGIN folder.
                File.WriteAllText(lab.PathOf(@"COMA_CONFIG\OLD\old_case.txt"), old);
                lab.Select(@"COMA_CONFIG\OLD");
                lab.Menu(8);
                string converted = lab.Read(@"COMA_CONFIG\OLD\old_case.txt");
                Assert.Contains("plug_data_session=DL_UDP_UE-2", converted);
                Assert.Contains("plug_data_client_host_name=LIN-2", converted);
                Assert.DoesNotContain("plug_session_config", converted);
                Assert.False(Directory.Exists(lab.PathOf("COMA_PLUGIN")));
                Assert.Equal(0, lab.CaseCount());
            }
        }

        [Fact]
        public void UpdateMismatches()
        {
            using (Lab lab = new Lab(Samples.UnknownHosts))
            {
                TcConfiguration tc = lab.Open(@"COMA_CONFIG\DL\unknown.txt");
                // updTC is static and returns a report of four non-empty CRLF-separated lines.
                // Each unknown host becomes the first known host of its kind.
                string report = TcConfiguration.updTC(tc);
                Assert.Equal(4, report.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
                Assert.Equal("JFW-1", Lab.Text(tc, "hostTb"));
                Assert.Equal("LIN-1", Lab.List(tc, "sessionList").Items[2].SubItems[3].Text);
                Assert.Equal("UE-1", Lab.List(tc, "sessionList").Items[2].SubItems[4].Text);
                Assert.Equal("LOG-1", Lab.List(tc, "logList").Items[0].SubItems[2].Text);
                // An empty getTcMatch result means no mismatch is left.
                Assert.Equal("", TcConfiguration.getTcMatch(tc));
            }
        }
    }
}
