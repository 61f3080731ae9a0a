using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace iManager
{
    /// <summary>
    /// Main MDI window. It holds the lab's host configuration in static members that the
    /// navigation and test case windows read.
    /// </summary>
    public class mainGui : System.Windows.Forms.Form
    {
        // All paths are relative to the working directory, which is a folder beside COMA_CONFIG.
        public static string comacon_dir = "..\\COMA_CONFIG";
        public static string comaplugin_dir = "..\\COMA_PLUGIN\\";
        private static string host_config = "..\\host_config.txt";

        // read_tcRF takes [0] for a fixed and [1] for an adaptive case.
        public static string[] rfModels = { "FIXED TPUT", "ADAPTIVE TPUT" };

        // One Hashtable per host or list entry, keyed by the key text with its colon ("Name:").
        public static Hashtable[] h_jfwNode = new Hashtable[0];
        public static Hashtable[] h_azmNode = new Hashtable[0];
        public static Hashtable[] h_linNode = new Hashtable[0];
        public static Hashtable[] h_ueNode = new Hashtable[0];
        public static Hashtable[] h_logNode = new Hashtable[0];
        public static Hashtable[] h_logPaths = new Hashtable[0];
        public static Hashtable[] h_logScripts = new Hashtable[0];
        public static Hashtable[] h_logArgs = new Hashtable[0];

        public static string[] jfw_ports = new string[0];
        public static string[] azmPaths = new string[0];
        public static string[] azmScripts = new string[0];
        public static string[] azmProfiles = new string[0];
        public static string[] azmCalScripts = new string[0];

        // Parameter name with its leading "&" to its comma-separated allowed values.
        public static Hashtable h_tcTags = new Hashtable();

        // Every record of the host configuration in file order, each with its "Node:" kind.
        private static ArrayList hostRecords = new ArrayList();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The host configuration is read before resForm is created, because its constructor fills
        /// both trees from it.
        /// </summary>
        public mainGui()
        {
            InitializeComponent();

            readHostConfig();
            resForm navigation = new resForm();
            navigation.MdiParent = this;
            navigation.StartPosition = FormStartPosition.Manual;
            navigation.Location = new System.Drawing.Point(0, 0);
            navigation.Show();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // mainGui
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.IsMdiContainer = true;
            this.Name = "mainGui";
            this.Text = "iManager";
            this.ResumeLayout(false);
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new mainGui());
        }

        /// <summary>
        /// Reads the host configuration afresh: "Node: KIND" starts a record, each "Key: value"
        /// line goes into it, and blank lines and lines starting with # are skipped.
        /// </summary>
        public static void readHostConfig()
        {
            hostRecords = new ArrayList();
            try
            {
                string line;
                Match m;
                Hashtable record = null;
                StreamReader config = new StreamReader(host_config);
                while ((line = config.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0 || line.Trim().Substring(0, 1) == "#") continue;
                    m = Regex.Match(line, @"^\s*([^\s:]+:)\s*(.*?)\s*$");
                    if (!m.Success) continue;
                    if (m.Groups[1].Value == "Node:")
                    {
                        record = new Hashtable();
                        hostRecords.Add(record);
                    }
                    if (record != null) record[m.Groups[1].Value] = m.Groups[2].Value;
                }
                config.Close();
            }
            catch (Exception excep)
            {
                MessageBox.Show("Host config read error in readHostConfig():" + excep.Message);
            }

            h_jfwNode = recordsOf("JFW");
            h_azmNode = recordsOf("AZM");
            h_linNode = recordsOf("LIN");
            h_ueNode = recordsOf("UE");
            h_logNode = recordsOf("LOG");
            h_logPaths = recordsOf("LOG_PATH");
            h_logScripts = recordsOf("LOG_SCRIPT");
            h_logArgs = recordsOf("LOG_ARGS");

            jfw_ports = valuesOf("JFW_PORTS");
            azmPaths = valuesOf("AZM_PATH");
            azmScripts = valuesOf("AZM_SCRIPT");
            azmProfiles = valuesOf("AZM_PROFILE");
            azmCalScripts = valuesOf("AZM_CAL");

            h_tcTags = new Hashtable();
            foreach (Hashtable tag in recordsOf("TAG"))
                h_tcTags[tag["Name:"]] = tag["Value:"];
        }

        private static Hashtable[] recordsOf(string kind)
        {
            ArrayList records = new ArrayList();
            foreach (Hashtable record in hostRecords)
                if ((string)record["Node:"] == kind) records.Add(record);
            return (Hashtable[])records.ToArray(typeof(Hashtable));
        }

        private static string[] valuesOf(string kind)
        {
            ArrayList values = new ArrayList();
            foreach (Hashtable record in recordsOf(kind))
                values.Add(record["Value:"]);
            return (string[])values.ToArray(typeof(string));
        }

        /// <summary>
        /// Adds one root node named as the folder, with its subfolders and then its files beneath,
        /// names sorted. A file is a node without children.
        /// </summary>
        public static void ListTestDirectory(TreeView tree, string dir)
        {
            try
            {
                listFolder(tree.Nodes, new DirectoryInfo(dir));
            }
            catch (Exception excep)
            {
                MessageBox.Show("TC folder read error in ListTestDirectory():" + excep.Message);
            }
        }

        private static void listFolder(TreeNodeCollection nodes, DirectoryInfo folder)
        {
            TreeNode folderNode = nodes.Add(folder.Name);
            ArrayList names = new ArrayList();
            foreach (DirectoryInfo sub in folder.GetDirectories()) names.Add(sub.Name);
            names.Sort();
            foreach (string name in names)
                listFolder(folderNode.Nodes, new DirectoryInfo(Path.Combine(folder.FullName, name)));

            names = new ArrayList();
            foreach (FileInfo file in folder.GetFiles()) names.Add(file.Name);
            names.Sort();
            foreach (string name in names) folderNode.Nodes.Add(name);
        }

        /// <summary>
        /// A top node per kind of record, a child per record named by its Name: (or its Value: for
        /// the list kinds), and under it the record's other Key: value lines.
        /// </summary>
        public static void ListResources(TreeView tree)
        {
            foreach (Hashtable record in hostRecords)
            {
                string kind = (string)record["Node:"];
                TreeNode kindNode = tree.Nodes[kind];
                if (kindNode == null) kindNode = tree.Nodes.Add(kind, kind);

                string label = record.ContainsKey("Name:") ? "Name:" : "Value:";
                TreeNode recordNode = kindNode.Nodes.Add((string)record[label]);
                ArrayList keys = new ArrayList(record.Keys);
                keys.Sort();
                foreach (string key in keys)
                    if (key != "Node:" && key != label) recordNode.Nodes.Add(key + " " + record[key]);
            }
        }
    }
}
