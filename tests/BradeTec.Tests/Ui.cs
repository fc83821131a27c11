using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BradeTec.Tests
{
    /// <summary>
    /// Answers the dialogs that the program opens while a test drives it, the way a user would: a message
    /// box is read and closed, the folder dialog is walked to Folder and confirmed (cancelled when Folder
    /// is null), and a loading dialog still open after half a minute is closed and marked.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public string Folder;
        public bool LoadingTimedOut;
        private readonly Timer timer = new Timer { Interval = 50 };
        private readonly Stopwatch loadingOpen = new Stopwatch();
        private Form loading;

        public Dialogs()
        {
            timer.Tick += Answer;
            timer.Start();
        }

        private void Answer(object sender, EventArgs e)
        {
            timer.Stop();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                var tree = Ui.All(form).OfType<TreeView>().FirstOrDefault();
                if (form.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                    form.Close();
                }
                else if (tree != null)
                {
                    if (Folder != null)
                    {
                        tree.SelectedNode = Walk(tree.Nodes[0], Folder);
                    }
                    Ui.All(form).OfType<Button>().First(b => b.Text == (Folder == null ? "Cancel" : "OK")).PerformClick();
                }
                else if (form is LoadingForm)
                {
                    if (form != loading)
                    {
                        loading = form;
                        loadingOpen.Restart();
                    }
                    if (loadingOpen.Elapsed > TimeSpan.FromSeconds(30))
                    {
                        LoadingTimedOut = true;
                        form.Close();
                    }
                }
            }
            timer.Start();
        }

        // Mono's folder tree: Desktop, My Computer, the root folder, then one node a folder.
        private static TreeNode Walk(TreeNode node, string folder)
        {
            var steps = new List<string> { "MyComputer://", "/" };
            string path = "";
            foreach (string part in folder.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                steps.Add(path += "/" + part);
            }
            foreach (string step in steps)
            {
                node.Expand();
                node = node.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == step);
            }
            return node;
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    internal static class Ui
    {
        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Click(Form form, string name)
        {
            Find<Button>(form, name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The main window as Program starts it, shown, with the welcome box answered.</summary>
        public static Form1 Start()
        {
            var form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Picks the folder, loads the sample values and connects to the tests' database.</summary>
        public static Form1 Connect(Dialogs dialogs, string folder, string port = "5432")
        {
            var form = Start();
            dialogs.Folder = folder;
            Click(form, "button2");
            Click(form, "button1");
            Find<TextBox>(form, "Database").Text = Db.Name;
            Find<TextBox>(form, "Port").Text = port;
            Click(form, "PripojitButton");
            return form;
        }

        public static List<CheckBox> Tables(Form form)
        {
            return Find<Panel>(form, "TabulkyPanel").Controls.OfType<CheckBox>().ToList();
        }

        /// <summary>Ticks the tables, checks the template and presses "Vybrat".</summary>
        public static void Choose(Form form, string template, params string[] tables)
        {
            foreach (var table in Tables(form))
            {
                table.Checked = tables.Contains(table.Text);
            }
            if (template != null)
            {
                Find<RadioButton>(form, template).Checked = true;
            }
            Press(form, "TabulkyPanel", "Vybrat");
        }

        /// <summary>The combo box placed under the mapping label with this text.</summary>
        public static ComboBox Combo(Form form, string label)
        {
            var controls = Find<Panel>(form, "SloupcePanel").Controls;
            return (ComboBox)controls[controls.IndexOf(controls.OfType<Label>().Single(l => l.Text == label)) + 1];
        }

        /// <summary>The text box on the same row as the label with this text.</summary>
        public static TextBox BoxBeside(Control group, string label)
        {
            var caption = group.Controls.OfType<Label>().Single(l => l.Text.Trim() == label);
            return group.Controls.OfType<TextBox>().Single(t => Math.Abs(t.Top - caption.Top) < 10);
        }

        public static void Migrate(Form form)
        {
            Press(form, "SloupcePanel", "Migrovat");
        }

        /// <summary>Presses a button that the program added to the panel at run time.</summary>
        private static void Press(Form form, string panel, string text)
        {
            Find<Panel>(form, panel).Controls.OfType<Button>().Single(b => b.Text == text).PerformClick();
            Application.DoEvents();
        }
    }
}
