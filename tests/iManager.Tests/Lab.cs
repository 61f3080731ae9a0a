/*
 * Builds a throwaway lab for one test. It finds the sample lab folder above the test binaries,
 * copies host_config.txt and COMA_CONFIG into a new temp folder, and starts mainGui with the
 * working directory set to that folder's bin subfolder, so the program's "..\" paths land in the
 * copy. Static helpers reach private fields and handlers of the program's forms by reflection, and
 * instance helpers drive the navigation context menu by item index. Dispose closes the program,
 * restores the working directory and deletes the copy.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iManager.Tests
{
    /// <summary>
    /// A temporary copy of the sample lab with the working directory in its bin folder, and the
    /// program's main window started on it.
    /// </summary>
    public class Lab : IDisposable
    {
        public string Root;
        public mainGui Main;
        public resForm Navigation;
        private string oldDirectory;

        public Lab() : this(null) { }

        /// <param name="prepare">changes the copied lab before the program starts</param>
        public Lab(Action<string> prepare)
        {
            // Walks up from the folder of the test binaries until one contains
            // lab\host_config.txt.
            string source = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(source, "lab", "host_config.txt")))
                source = Path.GetDirectoryName(source.TrimEnd('/', '\\'));
            source = Path.Combine(source, "lab");
            // A GUID name gives each Lab its own folder.
            Root = Path.Combine(Path.GetTempPath(), "iManagerLab" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Root, "bin"));
            File.Copy(Path.Combine(source, "host_config.txt"), Path.Combine(Root, "host_config.txt"));
            foreach (string file in Directory.GetFiles(Path.Combine(source, "COMA_CONFIG"), "*", SearchOption.AllDirectories))
            {
                // Maps a source file onto Root by the part of its path after source, so
                // lab\COMA_CONFIG\DL\x.txt becomes Root\COMA_CONFIG\DL\x.txt.
                string target = Root + file.Substring(source.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // prepare runs before mainGui starts, so any config or case file it writes is read at
            // start.
            if (prepare != null) prepare(Root);

            // The working directory belongs to the whole process, which is why the assembly turns
            // off parallel tests. It is saved here and restored in Dispose.
            oldDirectory = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.Combine(Root, "bin");
            Main = new mainGui();
            Main.Show();
            // Pumps messages so the navigation window is shown before it is looked up among the
            // MDI children.
            Application.DoEvents();
            foreach (Form child in Main.MdiChildren)
                if (child is resForm) Navigation = (resForm)child;
        }

        public string PathOf(string relative)
        {
            // Backslash paths written by the tests are turned into the platform's separator.
            return Path.Combine(Root, relative.Replace('\\', Path.DirectorySeparatorChar));
        }

        public static object Get(object owner, string name)
        {
            // Reads an instance field, public or not, declared on the owner's runtime type. A name
            // that isn't found makes GetField return null, and the call then throws
            // NullReferenceException.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // Invokes an instance method by name with the given arguments, which is how the tests
            // run event handlers directly.
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        public static string Text(object owner, string control)
        {
            return ((Control)Get(owner, control)).Text;
        }

        public static ListView List(TcConfiguration tc, string name)
        {
            return (ListView)Get(tc, name);
        }

        /// <summary>Puts the pointer on a cell and raises the list's MouseMove handler.</summary>
        public static void Hover(TcConfiguration tc, string list, int row, int col, string handler)
        {
            ListView view = List(tc, list);
            System.Drawing.Rectangle cell = view.Items[row].SubItems[col].Bounds;
            // The pointer goes to the centre of the cell because the MouseEventArgs passed in
            // carry position 0,0, so the real pointer is the only position that points at the
            // cell.
            Cursor.Position = view.PointToScreen(new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
            Call(tc, handler, view, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
        }

        /// <summary>Selects a tab of the test case window, as a click on it does.</summary>
        public static void Tab(TcConfiguration tc, int index)
        {
            ((TabControl)Get(tc, "tcSetup")).SelectedIndex = index;
            // Pumps messages so handlers queued by the change run before the test checks anything.
            Application.DoEvents();
        }

        public static void Click(TcConfiguration tc, string menuItem)
        {
            ((ToolStripMenuItem)Get(tc, menuItem)).PerformClick();
            // Pumps messages for the same reason after the click.
            Application.DoEvents();
        }

        /// <summary>Runs the action, closing each MessageBox it shows, and returns their texts.</summary>
        public static string Dismiss(Action action)
        {
            string shown = "";
            // A WinForms timer ticks on the UI thread, and a shown MessageBox keeps pumping
            // messages in its modal loop, so ticks run while action is blocked in the box.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // OpenForms is copied first because closing a form changes that collection during
                // the loop.
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // Every private string field of the box form is appended, so the result
                        // holds the message along with any other strings in those fields.
                        foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                            if (field.FieldType == typeof(string)) shown += field.GetValue(form) + "\n";
                        form.Close();
                    }
            };
            timer.Start();
            action();
            timer.Stop();
            timer.Dispose();
            // Returns "" when no box was shown.
            return shown;
        }

        public TreeView Tests { get { return (TreeView)Get(Navigation, "scriptTree"); } }
        public TreeView Resources { get { return (TreeView)Get(Navigation, "resourceTree"); } }

        /// <summary>Right-click menu item of the Test Cases tree, by its index.</summary>
        public void Menu(int item)
        {
            ((ContextMenu)Get(Navigation, "cm")).MenuItems[item].PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Selects the tree node at the path, as "COMA_CONFIG\DL", and opens it. Returns the window
        /// of a file's node.
        /// </summary>
        public TcConfiguration Open(string nodePath)
        {
            Select(nodePath);
            Menu(0);
            // The window title is the last path segment, so for a folder such as COMA_CONFIG\DL
            // this returns null unless some case is titled DL.
            return Case(nodePath.Substring(nodePath.LastIndexOf('\\') + 1));
        }

        public void Select(string nodePath)
        {
            TreeNodeCollection nodes = Tests.Nodes;
            TreeNode node = null;
            foreach (string name in nodePath.Split('\\'))
            {
                // The last node matching a name wins. A name with no match leaves node null, and
                // the next line throws.
                node = null;
                foreach (TreeNode n in nodes) if (n.Text == name) node = n;
                nodes = node.Nodes;
            }
            Tests.SelectedNode = node;
        }

        public TcConfiguration Case(string title)
        {
            foreach (Form child in Main.MdiChildren)
                if (child is TcConfiguration && child.Text == title) return (TcConfiguration)child;
            return null;
        }

        public int CaseCount()
        {
            int count = 0;
            foreach (Form child in Main.MdiChildren) if (child is TcConfiguration) count++;
            return count;
        }

        public string Read(string relative)
        {
            return File.ReadAllText(PathOf(relative));
        }

        /// <summary>Copies a sample case under another name, replacing text in it.</summary>
        public void Variant(string from, string to, string oldText, string newText)
        {
            // Every occurrence of oldText is replaced, not only the first one.
            File.WriteAllText(PathOf(to), Read(from).Replace(oldText, newText));
        }

        public string Console()
        {
            string text = "";
            // Joins the text of all open consoles in MDI child order.
            foreach (Form child in Main.MdiChildren)
                if (child is SystemConsole) text += ((SystemConsole)child).sysBox.Text;
            return text;
        }

        public void Dispose()
        {
            // Main is disposed and messages are pumped before the working directory is restored,
            // and the copy is deleted only after the working directory has left it.
            Main.Dispose();
            Application.DoEvents();
            Environment.CurrentDirectory = oldDirectory;
            Directory.Delete(Root, true);
        }
    }
}
