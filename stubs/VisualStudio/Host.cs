// A stand-in for Visual Studio: loads the add-in as its registration file says, connects it, and gives it
// one document in an editor window, a Tools menu and tool windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.Win32;

namespace VisualStudio
{
    /// <summary>The DTE with its Commands, Events and Windows, and the active window with its document</summary>
    public class Host
    {
        public readonly Form Editor = new Form();
        public readonly TextBox TextBox = new TextBox();
        public readonly ToolStripMenuItem Tools = new ToolStripMenuItem("&Tools");
        public readonly IDTCommandTarget AddIn;
        public Form ToolWindow;
        private readonly string progId;
        private readonly string file;
        private readonly Selection selection = new Selection();
        private readonly List<Point> points = new List<Point>();

        public Host(string file)
        {
            this.file = file;
            foreach (string language in new string[] { "CSharp", "Basic", "Plain Text" })
                Registry.CurrentUser.CreateSubKey(RegistryRoot + "\\Text Editor\\" + language).Close();
            UndoContext = new Undo();

            MenuStrip menu = new MenuStrip();
            menu.Items.Add(Tools);
            TextBox.Multiline = TextBox.AcceptsTab = TextBox.AcceptsReturn = true;
            TextBox.ScrollBars = ScrollBars.Both;
            TextBox.WordWrap = false;
            TextBox.Dock = DockStyle.Fill;
            TextBox.Font = new Font(FontFamily.GenericMonospace, 10);
            TextBox.KeyPress += delegate(object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '\t')
                {
                    e.Handled = true;
                    Press("\t");
                }
            };
            Editor.Controls.Add(TextBox);
            Editor.Controls.Add(menu);
            Editor.MainMenuStrip = menu;
            Editor.Size = new Size(800, 600);
            Editor.Text = Path.GetFileName(file) + " - Visual Studio (stand-in)";

            string folder = AppDomain.CurrentDomain.BaseDirectory;
            XmlDocument registration = new XmlDocument();
            registration.Load(Path.Combine(folder, "QuickCode2010.AddIn"));
            progId = registration.GetElementsByTagName("FullClassName")[0].InnerText;
            string assembly = Path.Combine(folder, registration.GetElementsByTagName("Assembly")[0].InnerText);
            AddIn = (IDTCommandTarget)Assembly.LoadFrom(assembly).CreateInstance(progId);

            IDTExtensibility2 extensibility = (IDTExtensibility2)AddIn;
            object application = Stand.Wrap(this, typeof(DTE2));
            object addInInstance = Stand.Wrap(this, typeof(EnvDTE.AddIn));
            Array custom = new object[0];
            extensibility.OnConnection(application, ext_ConnectMode.ext_cm_UISetup, addInInstance, ref custom);
            extensibility.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addInInstance, ref custom);
            extensibility.OnStartupComplete(ref custom);

            TextBox.Text = File.ReadAllText(file).Replace("\r\n", "\n");
            TextBox.Select(0, 0);
        }

        /// <summary>
        /// Every EnvDTE object the add-in asks for here (window, document, commands, events,
        /// windows) is this one Host in this stub, whereas in Visual Studio these are separate
        /// objects.
        /// </summary>
        public Host ActiveWindow { get { return this; } }
        public Host ActiveDocument { get { return this; } }
        public Host Document { get { return this; } }
        public Host Commands { get { return this; } }
        public Host Events { get { return this; } }
        public Host Windows { get { return this; } }
        public Undo UndoContext { get; private set; }
        public string RegistryRoot { get { return "Software\\Microsoft\\VisualStudio\\10.0"; } }
        public vsWindowType Type { get { return vsWindowType.vsWindowTypeDocument; } }
        public string Kind { get { return Constants.vsDocumentKindText; } }
        public bool ReadOnly { get { return (File.GetAttributes(file) & FileAttributes.ReadOnly) != 0; } }
        public object Selection { get { return Stand.Wrap(selection, typeof(TextSelection)); } }

        public string Language
        {
            get
            {
                switch (Path.GetExtension(file).ToLower())
                {
                    case ".cs":
                        return "CSharp";
                    case ".vb":
                        return "Basic";
                }
                return "Plain Text";
            }
        }

        public event _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler BeforeKeyPress;

        public Host get_TextDocumentKeyPressEvents(object document)
        {
            return this;
        }

        /// <summary>Puts the command in the Tools menu</summary>
        public object AddNamedCommand2(object addIn, string name, string buttonText, string tooltip, bool msoButton, object bitmap, object[] contextUIGUIDs, int status, int style, vsCommandControlType controlType)
        {
            // Visual Studio's AddNamedCommand2 returns the new Command; this stub returns null,
            // ignores the bitmap, status, style and context GUIDs, and only adds a Tools menu item
            // that runs the command by name.
            Tools.DropDownItems.Add(buttonText, null, delegate { ExecuteCommand(progId + "." + name, ""); }).ToolTipText = tooltip;
            return null;
        }

        public void ExecuteCommand(string name, string args)
        {
            object varIn = null, varOut = null;
            bool handled = false;
            Call(delegate { AddIn.Exec(name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled); });
        }

        public ToolWindowStand CreateToolWindow2(object addIn, string assembly, string className, string caption, string guidPosition, ref object control)
        {
            // Visual Studio's CreateToolWindow2 returns a Window placed by guidPosition; this stub
            // ignores guidPosition and returns a ToolWindowStand with nothing but Activate.
            Control content = (Control)Assembly.LoadFrom(assembly).CreateInstance(className);
            content.Dock = DockStyle.Fill;
            ToolWindow = new Form();
            ToolWindow.Text = caption;
            ToolWindow.ClientSize = content.Size;
            ToolWindow.Controls.Add(content);
            ToolWindow.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                e.Cancel = true;
                ToolWindow.Hide();
            };
            control = content;
            return new ToolWindowStand(ToolWindow);
        }

        /// <summary>A key typed in the editor: BeforeKeyPress, then the key unless a handler cancelled it</summary>
        public void Press(string key)
        {
            Call(delegate
            {
                bool cancel = false;
                if (BeforeKeyPress != null)
                    BeforeKeyPress(key, (TextSelection)Selection, false, ref cancel);
                if (!cancel)
                    selection.Anchor.ReplaceText(selection.Active, key, 0);
            });
        }

        public Point NewPoint(int offset)
        {
            Point point = new Point(this, offset);
            points.Add(point);
            return point;
        }

        /// <summary>Replaces the text between two points; the points after it move with the text</summary>
        public void Replace(Point from, Point to, string text)
        {
            bool forward = from.Offset <= to.Offset;
            int start = Math.Min(from.Offset, to.Offset), end = Math.Max(from.Offset, to.Offset);
            TextBox.Text = TextBox.Text.Substring(0, start) + text + TextBox.Text.Substring(end);
            foreach (Point point in points)
                point.Offset = point.Offset >= end ? point.Offset + text.Length - (end - start) : Math.Min(point.Offset, start);
            from.Offset = forward ? start : start + text.Length;
            to.Offset = forward ? start + text.Length : start;
        }

        /// <summary>Runs a call of the add-in with the text box's selection as the TextSelection</summary>
        private void Call(MethodInvoker call)
        {
            points.Clear();
            selection.Anchor = NewPoint(TextBox.SelectionStart);
            selection.Active = NewPoint(TextBox.SelectionStart + TextBox.SelectedText.Length);
            call();
            TextBox.Select(Math.Min(selection.Anchor.Offset, selection.Active.Offset), Math.Abs(selection.Active.Offset - selection.Anchor.Offset));
        }
    }

    /// <summary>A tool window, shown by Activate</summary>
    public class ToolWindowStand
    {
        private readonly Form form;

        public ToolWindowStand(Form form)
        {
            this.form = form;
        }

        public void Activate()
        {
            form.Show();
            form.Activate();
        }
    }

    /// <summary>The UndoContext; undo itself is the host's</summary>
    public class Undo
    {
        public bool IsOpen { get; private set; }

        public void Open(string name, bool strict)
        {
            // In Visual Studio Open starts an undo group that Close ends, so the edits between
            // them undo as one step; this stub only sets IsOpen and records no undo.
            IsOpen = true;
        }

        public void Close()
        {
            IsOpen = false;
        }
    }
}
