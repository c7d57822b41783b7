using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives a window as a user would: its controls as the designer made and wired them, and
    /// the modal windows its handlers open.
    /// </summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// A designer field of a window, such as a text box.
        /// </summary>
        public static T Get<T>(object window, string name)
        {
            for (Type t = window.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(window);
            }
            throw new ArgumentException(name);
        }

        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Types text into a box and presses Enter.
        /// </summary>
        public static void Enter(TextBox box, string text)
        {
            box.Text = text;
            Raise(box, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        /// <summary>
        /// A mouse click: Click for buttons and check boxes, MouseClick as well for radio buttons.
        /// </summary>
        public static void Click(Control c)
        {
            Raise(c, "OnClick", EventArgs.Empty);
            Raise(c, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        public static void Click(ToolStripItem item)
        {
            Assert.True(item.Enabled, item.Text + " is disabled");
            item.PerformClick();
        }

        /// <summary>
        /// Runs an action that opens modal windows, answering each new one with the next answer.
        /// </summary>
        public static void Modal(Action action, params Action<Form>[] answers)
        {
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Queue<Action<Form>> next = new Queue<Action<Form>>(answers);
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (f.Visible && seen.Add(f))
                    {
                        // A failure is kept for the test; thrown here it would stop the modal loop.
                        try
                        {
                            Assert.True(next.Count > 0, "unexpected window: " + f.Text + " " + Message(f));
                            next.Dequeue()(f);
                        }
                        catch (Exception ex)
                        {
                            failure = failure ?? ex;
                            f.Close();
                        }
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            if (failure != null)
            {
                throw failure;
            }
            Assert.Empty(next);
        }

        /// <summary>
        /// The text of a message box, or null for another window.
        /// </summary>
        public static string Message(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", Any);
            return text == null ? null : (string)text.GetValue(f);
        }

        /// <summary>
        /// An answer that expects a message box containing the text, and closes it.
        /// </summary>
        public static Action<Form> Expect(string text)
        {
            return f =>
            {
                string m = Message(f);
                f.Close();
                Assert.Contains(text, m);
            };
        }

        /// <summary>
        /// An answer for a file dialog: the path typed as the file name, then Open or Save.
        /// </summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                List<Control> all = new List<Control>();
                Action<Control> walk = null;
                walk = c => { all.Add(c); foreach (Control k in c.Controls) walk(k); };
                walk(f);
                all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                all.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        /// <summary>
        /// Logs in from a main window's menu: the password typed into the login dialog, then OK,
        /// then the answers to the windows that follow.
        /// </summary>
        public static void LogIn(ToolStripItem menu, string password, params Action<Form>[] then)
        {
            Modal(() => Click(menu), new[] { Dialog(f => f.Controls.OfType<TextBox>().First().Text = password) }.Concat(then).ToArray());
        }

        /// <summary>
        /// An answer for a dialog of the programs: set its boxes, then OK.
        /// </summary>
        public static Action<Form> Dialog(Action<Form> fill)
        {
            return f =>
            {
                fill(f);
                f.AcceptButton.PerformClick();
            };
        }
    }
}
