/*
 * Provides a navigation window with two tabs: a tree of test case files and a tree of lab
 * resources, both filled through mainGui. Right-clicking the test tree shows a context menu whose
 * items act on the open TcConfiguration windows that share this form's MDI parent: opening single
 * cases or folders, validating, closing valid cases, find/replace, and saving all. The enable
 * flags of the menu items act as a small state machine. SaveAll is enabled only by a validation
 * pass with no mismatch, and opening, closing or refreshing can clear it again. The shared fields
 * pX and pY hold the cascade offset for newly opened case windows. When a ..\COMA_PLUGIN folder
 * exists, Open, Refresh and CloseAll are disabled and a conversion item is added that loads every
 * case under the selected node, deletes that folder and saves all cases.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using System.IO;


namespace iManager
{
    /// <summary>
    /// Navigation form for test cases and lab resources.
    /// </summary>
    public class resForm : System.Windows.Forms.Form
    {
        private TabControl treeTab;
        private TabPage tabPage2;
        private TreeView scriptTree;
        private TabPage tabPage3;
        private TreeView resourceTree;

        /// <summary>
        /// Test tree menu by index: 0 Open, 1 Refresh, 2 CloseAll, 3 a label with no handler that
        /// is never enabled, 4 Validate, 5 CloseValid, 6 Find&amp;Replace, 7 SaveAll, and 8
        /// ConvertPugins only in plugin mode. Handlers address items by these indices, so inserting
        /// an item shifts every later one.
        /// </summary>
        private ContextMenu cm;
        /// <summary>
        /// Lab resource tree menu with a single ReLoad item.
        /// </summary>
        private ContextMenu lm;

        /// <summary>
        /// Cascade offset added to the base position of each new case window. openTC steps pY by 20
        /// per window and pX by 20 per open action, the read-all walks step by 7 and 2, and
        /// cleanTCForms resets both.
        /// </summary>
        private int pX; //position on desktop
        private int pY; //ditto

        private System.ComponentModel.IContainer components = null;

        //Selection Set Props
        private Color
            sysBoxSelectionColor = Color.White,
            sysBoxBackColor = Color.Gray;



        /// <summary>
        /// Builds both context menus, then fills both trees; the handlers below rely on the item
        /// indices fixed here.
        /// </summary>
        public resForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            pX=0; pY=0;
            cm = new ContextMenu();
            cm.MenuItems.Add("&Open..", new System.EventHandler(this.openTC));
            cm.MenuItems.Add("&Refresh", new System.EventHandler(this.refreshTree));
            cm.MenuItems.Add("&CloseAll", new System.EventHandler(this.cleanTCForms));
            cm.MenuItems.Add("---ALL---");
            cm.MenuItems.Add("&Validate", new System.EventHandler(this.validateTCs));
            cm.MenuItems.Add("&CloseValid", new System.EventHandler(this.closeValidTCs));
            cm.MenuItems.Add("&Find&Replace", new System.EventHandler(this.findReplace));
            cm.MenuItems.Add("&SaveAll", new System.EventHandler(this.saveTCs));

            // Items 3 to 7 start disabled because no case is open yet; SaveAll (7) stays off until
            // validateTCs finds no mismatch.
            cm.MenuItems[3].Enabled=false;
            cm.MenuItems[4].Enabled=false;
            cm.MenuItems[5].Enabled=false;
            cm.MenuItems[6].Enabled=false;
            cm.MenuItems[7].Enabled=false;
            // The relative path is resolved against the process working directory; if the folder
            // is present, the menu switches into plugin conversion mode.
            if (Directory.Exists("..\\COMA_PLUGIN"))
            {
                cm.MenuItems[0].Enabled = false;
                cm.MenuItems[1].Enabled = false;
                cm.MenuItems[2].Enabled = false;
                // Added after the eight fixed items, so it lands at index 8, which resyncPlugin
                // relies on.
                cm.MenuItems.Add("&ConvertPugins", new System.EventHandler(this.resyncPlugin));
                cm.MenuItems[8].Enabled = true;
            }

            lm = new ContextMenu();
            lm.MenuItems.Add("&ReLoad", new System.EventHandler(this.labrefTree));
            // ReLoad stays disabled until the first right-click on the resource tree enables it.
            lm.MenuItems[0].Enabled = false;
            

            // Both trees are filled once here; afterwards only Refresh, ReLoad or a click on the
            // tab control rebuilds them.
            mainGui.ListTestDirectory(scriptTree, mainGui.comacon_dir);
            mainGui.ListResources(resourceTree);
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is null unless something assigns it, so the check avoids calling Dispose
            // on null.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeTab = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.scriptTree = new System.Windows.Forms.TreeView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.resourceTree = new System.Windows.Forms.TreeView();
            this.treeTab.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeTab
            // 
            this.treeTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.treeTab.Controls.Add(this.tabPage2);
            this.treeTab.Controls.Add(this.tabPage3);
            this.treeTab.Location = new System.Drawing.Point(2, 0);
            this.treeTab.Name = "treeTab";
            this.treeTab.SelectedIndex = 0;
            this.treeTab.Size = new System.Drawing.Size(298, 668);
            this.treeTab.TabIndex = 2;
            this.treeTab.MouseClick += new System.Windows.Forms.MouseEventHandler(this.refreshLabTree);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.scriptTree);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(290, 642);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "Test Cases";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // scriptTree
            // 
            this.scriptTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.scriptTree.BackColor = System.Drawing.Color.Silver;
            this.scriptTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.scriptTree.ForeColor = System.Drawing.Color.Black;
            this.scriptTree.Location = new System.Drawing.Point(0, 3);
            this.scriptTree.Name = "scriptTree";
            this.scriptTree.Size = new System.Drawing.Size(290, 639);
            this.scriptTree.TabIndex = 0;
            this.scriptTree.DoubleClick += new System.EventHandler(this.openTC);
            this.scriptTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseClick);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.resourceTree);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(290, 642);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Lab Resources";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // resourceTree
            // 
            this.resourceTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceTree.BackColor = System.Drawing.Color.DarkGray;
            this.resourceTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.resourceTree.ForeColor = System.Drawing.Color.Black;
            this.resourceTree.Location = new System.Drawing.Point(0, 0);
            this.resourceTree.Name = "resourceTree";
            this.resourceTree.Size = new System.Drawing.Size(294, 632);
            this.resourceTree.TabIndex = 0;
            this.resourceTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseClickLab);
            // 
            // resForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 668);
            this.ControlBox = false;
            this.Controls.Add(this.treeTab);
            this.Name = "resForm";
            this.Text = "TC & LAB Resources Navigation";
            this.treeTab.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

          /// <summary>
          /// Validates every open case like validateTCs, but disposes each case that matches, so
          /// only mismatched windows stay open; its console is placed at (300,100).
          /// </summary>
          private void closeValidTCs(object sender, System.EventArgs e)
          {
              string newLine = "\r\n";
              cm.MenuItems[5].Enabled = false;
              // Disposing earlier consoles and find/replace windows first leaves one console,
              // showing only this run's output.
              closeForms();
              SystemConsole sConsole = new SystemConsole();
              sConsole.MdiParent = this.ParentForm;
              sConsole.StartPosition = FormStartPosition.Manual;
              sConsole.Location = new System.Drawing.Point(300, 100);
              sConsole.Show();

              // MdiChildren returns an array, so disposing forms inside the loop does not disturb
              // the iteration; the new console is in the list too but fails the type test.
              foreach (Form element in MdiParent.MdiChildren)
              {
                  if (element.GetType() == typeof(TcConfiguration))
                  {
                      sConsole.sysBox.AppendText(element.Text + ":Validation" + newLine);
                      string result = TcConfiguration.getTcMatch((TcConfiguration)element);
                      // getTcMatch returns an empty string when the case matches; any other text
                      // is the mismatch report, printed in white on gray.
                      if (result != "")
                      {
                          sConsole.sysBox.SelectionColor = sysBoxSelectionColor;
                          sConsole.sysBox.SelectionBackColor = sysBoxBackColor;
                          sConsole.sysBox.AppendText(result);
                          // The colors are set again before the second append so the MISMATCH line
                          // gets the same highlight.
                          sConsole.sysBox.SelectionColor = sysBoxSelectionColor;
                          sConsole.sysBox.SelectionBackColor = sysBoxBackColor;
                          sConsole.sysBox.AppendText(element.Text + ":MISMATCH" + newLine);
                          cm.MenuItems[6].Enabled = true;
                      }
                      else
                      {
                          sConsole.sysBox.AppendText(element.Text + ":OK" + newLine);
                          element.Dispose();
                      }
                  }
              }
          }
          /// <summary>
          /// Disposes every SystemConsole and FindReplace child of the MDI parent but leaves case
          /// windows open; each handler that opens a console or find/replace window calls it first.
          /// </summary>
          private void closeForms()
          {
              foreach (Form form in MdiParent.MdiChildren)
              {
                  if (form.GetType() == typeof(SystemConsole))
                  {
                      form.Dispose();
                  }
                  if (form.GetType() == typeof(FindReplace))
                  {
                      form.Dispose();
                  }
              }
          }

          /// <summary>
          /// Checks every open case and reports each as OK or MISMATCH in a new console at
          /// (400,50), leaving all case windows open.
          /// </summary>
          private void validateTCs(object sender, System.EventArgs e)
          {
              string newLine = "\r\n";
              cm.MenuItems[5].Enabled = false;
              closeForms();

              SystemConsole sConsole = new SystemConsole();
              sConsole.MdiParent = this.ParentForm;
              sConsole.StartPosition = FormStartPosition.Manual;
              sConsole.Location = new System.Drawing.Point(400, 50);
              sConsole.Show();

              // Starts true, so when no case window is open the loop does nothing and SaveAll is
              // still enabled.
              bool allMatch = true;

              foreach (Form element in MdiParent.MdiChildren)
              {
                  if (element.GetType() == typeof(TcConfiguration))
                  {
                      sConsole.sysBox.AppendText(element.Text + ":Validation" + newLine);
                      string result = TcConfiguration.getTcMatch((TcConfiguration)element);
                      if (result != "")
                      {
                          sConsole.sysBox.SelectionColor = sysBoxSelectionColor;
                          sConsole.sysBox.SelectionBackColor = sysBoxBackColor;
                          sConsole.sysBox.AppendText(result);
                          sConsole.sysBox.SelectionColor = sysBoxSelectionColor;
                          sConsole.sysBox.SelectionBackColor = sysBoxBackColor;
                          sConsole.sysBox.AppendText(element.Text + ":MISMATCH" + newLine);
                          // CloseValid and Find&Replace are enabled only when at least one
                          // mismatch was found.
                          cm.MenuItems[5].Enabled = true;
                          cm.MenuItems[6].Enabled = true;
                          allMatch = false;
                      }
                      else
                      {
                          sConsole.sysBox.AppendText(element.Text + ":OK" + newLine);
                      }

                  }
              }
              // This is the only place SaveAll is enabled; mouseClick never touches index 7.
              if (allMatch) cm.MenuItems[7].Enabled = true;
          }

          /// <summary>
          /// Replaces any open console or find/replace window with a single FindReplace window at
          /// (300,50).
          /// </summary>
          private void findReplace(object sender, System.EventArgs e)
          {
              cm.MenuItems[5].Enabled = false;
              closeForms();

              FindReplace console = new FindReplace();
              console.MdiParent = this.ParentForm;
              console.StartPosition = FormStartPosition.Manual;
              console.Location = new System.Drawing.Point(300, 50);
              console.Show();
          }

          /// <summary>
          /// Calls TcConfiguration.saveGroup for each open case and logs SAVED on an empty result,
          /// or otherwise the returned text followed by ERROR. It does not check the SaveAll flag,
          /// so resyncPlugin can call it directly.
          /// </summary>
          private void saveTCs(object sender, System.EventArgs e)
          {
              string newLine = "\r\n";
              cm.MenuItems[5].Enabled = false;
              closeForms();

              SystemConsole sConsole = new SystemConsole();
              sConsole.MdiParent = this.ParentForm;
              sConsole.StartPosition = FormStartPosition.Manual;
              sConsole.Location = new System.Drawing.Point(300, 100);
              sConsole.Show();

              foreach (Form element in MdiParent.MdiChildren)
              {
                  if (element.GetType() == typeof(TcConfiguration))
                  {
                      sConsole.sysBox.AppendText(element.Text + ":Save" + newLine);
                      string result = TcConfiguration.saveGroup((TcConfiguration)element);
                      if (result != "")
                      {
                          sConsole.sysBox.SelectionColor = sysBoxSelectionColor;
                          sConsole.sysBox.SelectionBackColor = sysBoxBackColor;
                          sConsole.sysBox.AppendText(result);
                          sConsole.sysBox.SelectionColor = sysBoxSelectionColor;
                          sConsole.sysBox.SelectionBackColor = sysBoxBackColor;
                          sConsole.sysBox.AppendText(element.Text + ":ERROR" + newLine);
                      }
                      else
                      {
                          sConsole.sysBox.AppendText(element.Text + ":SAVED" + newLine);
                      }

                  }
              }
          }

          //Close all test case, console and find/replace forms
          private void cleanTCForms(object sender, System.EventArgs e)
          {
              // Unlike closeForms, this also disposes the case windows; with none left, items 4 to
              // 7 are disabled to match.
              foreach (Form form in MdiParent.MdiChildren)
              {
                  if (form.GetType() == typeof(TcConfiguration))
                  {
                      form.Dispose();
                  }
                  if (form.GetType() == typeof(SystemConsole))
                  {
                      form.Dispose();
                  }
                  if (form.GetType() == typeof(FindReplace))
                  {
                      form.Dispose();
                  }
              }
              cm.MenuItems[4].Enabled=false;
              cm.MenuItems[5].Enabled=false;
              cm.MenuItems[6].Enabled=false;
              cm.MenuItems[7].Enabled=false;
              
              // With no windows left, the cascade restarts at the base position.
              pX=0;
              pY=0;

        }


          //Refresh Tree Nodes
          private void refreshTree(object sender, System.EventArgs e)
          {
              // Rebuilds the test tree from disk so added or removed case files show up.
              scriptTree.Nodes.Clear();
              mainGui.ListTestDirectory(scriptTree, mainGui.comacon_dir);

              // The enable flags are reset only when no case window remains; while cases are still
              // open, the menu state is kept.
              bool noTcOpen = true;

              foreach (Form element in MdiParent.MdiChildren)
              {
                  if (element.GetType() == typeof(TcConfiguration))
                  {
                      noTcOpen = false;
                      break;
                  }
              }

              if (noTcOpen)
              {
                  cm.MenuItems[4].Enabled = false;
                  cm.MenuItems[5].Enabled = false;
                  cm.MenuItems[6].Enabled = false;
                  cm.MenuItems[7].Enabled = false;
              }

              closeForms();
          }
          //Refresh lab resources view
          private void labrefTree(object sender, System.EventArgs e)
          {
              // Host configuration is reread before listing, so the resource tree reflects the
              // current configuration rather than the one loaded at startup.
              resourceTree.Nodes.Clear();
              mainGui.readHostConfig();
              mainGui.ListResources(resourceTree);

              //test for open scripts
              foreach (Form element in MdiParent.MdiChildren)
              {
                  // Returns as soon as one case window is found, leaving the flags unchanged; only
                  // when none is open are items 4 to 7 cleared.
                  if (element.GetType() == typeof(TcConfiguration))
                      return;
              }
              cm.MenuItems[4].Enabled = false;
              cm.MenuItems[5].Enabled = false;
              cm.MenuItems[6].Enabled = false;
              cm.MenuItems[7].Enabled = false;
          }

          //Open Test Case execution Panel / Selecting context sensitive menus for test suites
          private void openTC(object sender, System.EventArgs e)
          {
              // Every open clears items 4 to 7, so a SaveAll enabled by an earlier validation has
              // to be earned again once new windows exist.
              cm.MenuItems[4].Enabled = false;
              cm.MenuItems[5].Enabled = false;
              cm.MenuItems[6].Enabled = false;
              cm.MenuItems[7].Enabled = false;

              try
              {
                  // A null SelectedNode throws here and reaches the outer catch, which reports
                  // that no case is selected. A node without children is treated as a single case
                  // file.
                  if (scriptTree.SelectedNode.Nodes.Count == 0)
                  {
                      try
                      {
                          // FullPath joins node texts with the tree's path separator, a backslash
                          // by default, so a case node under folder Suite opens as ..\Suite\case
                          // relative to the working directory.
                          TcConfiguration testcaseForm = new TcConfiguration("..\\" + scriptTree.SelectedNode.FullPath, scriptTree.SelectedNode.Text);
                          testcaseForm.MdiParent = this.ParentForm;
                          testcaseForm.StartPosition = FormStartPosition.Manual;
                          testcaseForm.Location = new System.Drawing.Point(420 + pX, 5 + pY);
                          testcaseForm.Show();
                          pY += 20;
                          cm.MenuItems[4].Enabled = true;
                          cm.MenuItems[6].Enabled = true;
                      }
                      catch (Exception excep)
                      {
                          MessageBox.Show("TC Open error in openTC():" + excep.Message);
                      }

                  }
                  else
                  //Opening Test suites
                  {
                      try
                      {
                          // Only direct leaf children are opened and subfolders are skipped. A
                          // failure ends the loop, but windows opened before it stay open.
                          foreach (TreeNode element in scriptTree.SelectedNode.Nodes)
                          {
                              if (element.Nodes.Count == 0)
                              {
                                  TcConfiguration testcaseForm = new TcConfiguration("..\\" + element.FullPath, element.Text);

                                  testcaseForm.MdiParent = this.ParentForm;
                                  testcaseForm.StartPosition = FormStartPosition.Manual;
                                  testcaseForm.Location = new System.Drawing.Point(420 + pX, 5 + pY);
                                  testcaseForm.Show();
                                  pY += 20;
                                  cm.MenuItems[4].Enabled = true;
                                  cm.MenuItems[6].Enabled = true;
                              }
                          }
                      }
                      catch (Exception excep)
                      {
                          MessageBox.Show("TC Folder Open error in openTC():" + excep.Message);
                      }
                  }
                  // Example: opening a folder with three cases places them at (420,5), (420,25)
                  // and (420,45); pX then becomes 20 and pY 0, so the next open starts at (440,5).
                  // This step also runs after an inner catch has reported an error.
                  pX += 20;
                  pY = 0; //move form from origin
              }
              catch (Exception)
              {
                  MessageBox.Show("TC Not selected.");
              }

          }


          //Convert Plugins
          private void resyncPlugin(object sender, System.EventArgs e)
          {
              // Disabling the item prevents a second run in this session, unless this one stops
              // before converting. Once the folder is deleted, the item is not created on the
              // next start.
              cm.MenuItems[8].Enabled = false;
              SystemConsole console = new SystemConsole();
              console.MdiParent = this.ParentForm;
              console.StartPosition = FormStartPosition.Manual;
              console.Location = new System.Drawing.Point(100, 100);
              console.Show();

              try
              {
                  // Gives the tree focus before its SelectedNode is read.
                  scriptTree.Select();
                  // The walk starts at the selected node. If no node is selected, a case fails to
                  // load, or a case would be refused by the save, nothing is saved or deleted: the
                  // windows are closed and the item is enabled again for another run.
                  readAllPlugins(scriptTree.SelectedNode, console);
                  // Every loaded case must match before anything is deleted; the first mismatch
                  // aborts through the catch below.
                  foreach (Form element in MdiParent.MdiChildren)
                      if (element.GetType() == typeof(TcConfiguration) && TcConfiguration.getTcMatch((TcConfiguration)element) != "")
                          throw new Exception(element.Text + ": Fix mismatch first");
              }
              catch (Exception excep)
              {
                  MessageBox.Show("TC open error in resyncPlugin() ReadAllPlugins():" + excep.Message);
                  // This also disposes the console opened above.
                  cleanTCForms(sender, e);
                  cm.MenuItems[8].Enabled = true;
                  return;
              }

              // Only files directly inside the folder are deleted before the folder itself is
              // removed.
              DirectoryInfo pluginDir = new DirectoryInfo(@"..\COMA_PLUGIN");

              foreach (FileInfo file in pluginDir.GetFiles())
              {
                  file.Delete();
              }

              pluginDir.Delete();
              // saveTCs closes this run's console, opens its own, and writes back every loaded
              // case.
              saveTCs(sender, e); //CRITICAL all files
              // Closes all windows, including the save console, and clears items 4 to 7.
              cleanTCForms(sender, e);
          }


          /// <summary>
          /// Read all Tcs
          /// </summary>
          /// <param name="folder"></param>
          private void readAll(TreeNode folder, SystemConsole console)
          {
              // Recursively opens every case below folder, cascading each window 7 right and 2
              // down from (250,5). pX and pY are reset on every call, including recursive ones.
              // Example: for a1, subfolder B holding b1, then a2: a1 opens at (250,5), b1 also at
              // (250,5), and a2 at (257,7), continuing from B's offsets.
              string newLine = "\r\n";
              pX = 0;
              pY = 0;
              console.sysBox.AppendText(folder.ToString() + " read" + newLine);

              foreach (TreeNode element in folder.Nodes)
              {
                  if (element.Nodes.Count == 0)
                  {
                      TcConfiguration testcaseForm = new TcConfiguration("..\\" + element.FullPath, element.Text);
                      testcaseForm.MdiParent = this.ParentForm;
                      testcaseForm.StartPosition = FormStartPosition.Manual;
                      testcaseForm.Location = new System.Drawing.Point(250 + pX, 5 + pY);
                      testcaseForm.Show();
                      pX += 7;
                      pY += 2;
                      // The console is reselected after each window opens, so it comes back to the
                      // front.
                      console.Select();
                  }
                  else readAll(element, console);
              }
          }


          /// <summary>
          /// Read all Tcs - Plugins
          /// </summary>
          /// <param name="folder"></param>
          private void readAllPlugins(TreeNode folder, SystemConsole console)
          {
              // Same walk and placement as readAll, but each case is constructed with true as the
              // third argument; resyncPlugin uses this walk.
              string newLine = "\r\n";
              pX = 0;
              pY = 0;
              console.sysBox.AppendText(folder.ToString() + " read" + newLine);

              foreach (TreeNode element in folder.Nodes)
              {
                  if (element.Nodes.Count == 0)
                  {
                      TcConfiguration testcaseForm = new TcConfiguration("..\\" + element.FullPath, element.Text, true);
                      testcaseForm.MdiParent = this.ParentForm;
                      testcaseForm.StartPosition = FormStartPosition.Manual;
                      testcaseForm.Location = new System.Drawing.Point(250 + pX, 5 + pY);
                      testcaseForm.Show();
                      pX += 7;
                      pY += 2;
                      console.Select();
                  }
                  else readAllPlugins(element, console);
              }
          }



          private void mouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
          {
              if (e.Button == MouseButtons.Right)
              {
                  // Event coordinates are relative to scriptTree, but the menu is shown relative
                  // to treeTab, where scriptTree sits at (4,25) inside tabPage2; the fixed +15 and
                  // +30 shift moves the menu further down and right.
                  System.Drawing.Point p = new System.Drawing.Point(e.X + 15, e.Y + 30);

                  //enable Validate - Close Valid - Find/Replace, before the menu shows them
                  cm.MenuItems[4].Enabled = true;
                  // Items 4 to 6 are re-enabled on every right-click, overriding what earlier
                  // handlers disabled; SaveAll is left as validateTCs set it.
                  cm.MenuItems[5].Enabled = true;
                  cm.MenuItems[6].Enabled = true;
                  cm.Show(treeTab, p);
              }
          }

          private void mouseClickLab(object sender, System.Windows.Forms.MouseEventArgs e)
          {
              if (e.Button == MouseButtons.Right)
              {
                  // Enabled on each right-click, so ReLoad is available from the first menu shown
                  // onward.
                  lm.MenuItems[0].Enabled = true;
                  System.Drawing.Point p = new System.Drawing.Point(e.X + 15, e.Y + 30);
                  lm.Show(resourceTree, p);

              }
          }

          /// <summary>
          /// Attached to the tab control's MouseClick, so a click on the tab control reloads the
          /// lab resources and may clear items 4 to 7.
          /// </summary>
          private void refreshLabTree(object sender, System.Windows.Forms.MouseEventArgs e)
          {
              labrefTree(sender, e);
          }
      }
}
