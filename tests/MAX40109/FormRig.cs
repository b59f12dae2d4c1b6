using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BridgeBoard;
using MAX40109;

namespace Scientific.Tests.MAX40109Tests
{
    // The main window connected to an in-process simulated board the way a user connects it:
    // File > Select Port, the board's port typed into the dialog, Connect. Modal dialogs the form
    // opens run their message loop on the test thread; a watch timer hands each to the next action
    // queued with Modal, or records its title in Dialogs and closes it, so no test hangs on one.
    public sealed class FormRig : IDisposable
    {
        public readonly Board Board = new Board();
        public readonly FormMax40109 Form = new FormMax40109();
        public readonly List<string> Dialogs = new List<string>();
        readonly Queue<Action<Form>> modalActions = new Queue<Action<Form>>();
        readonly Timer watch = new Timer { Interval = 20 };
        Form handled;

        public FormRig(bool connect = true)
        {
            Board.Start();
            watch.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Modal && f.Visible);
                if (dialog == null || dialog == handled) return;
                handled = dialog;
                if (modalActions.Count > 0) modalActions.Dequeue()(dialog);
                else { Dialogs.Add(dialog.Text); dialog.Close(); }
            };
            watch.Start();
            Form.Show();
            Application.DoEvents();
            if (!connect) return;
            Modal(dialog =>
            {
                dialog.Controls[0].Controls.OfType<ComboBox>().Single().Text = Board.PortName;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Click("selectPortToolStripMenuItem");
        }

        public string Log => Control<RichTextBox>("rtbStatusLog").Text;

        // The next modal dialog the form opens is given to act (from inside its message loop).
        public void Modal(Action<Form> act) => modalActions.Enqueue(act);

        // The next file dialog gets path typed as its file name and its Save / Open button pressed.
        public void FileDialog(string path) => Modal(dialog =>
        {
            dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        });

        // A control or component of the form by its field name.
        public T Control<T>(string name) => Field<T>(Form, name);

        // A non-public field of any object (e.g. a scope channel's plotted values "Y").
        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        // Clicks a button (also one on a tab page not shown) or a menu item by its field name.
        public void Click(string name)
        {
            object item = Control<object>(name);
            if (item is ToolStripItem menuItem) menuItem.PerformClick();
            else typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        // Runs the message loop until done() or the timeout; returns done().
        public bool WaitFor(Func<bool> done, int milliseconds = 5000)
        {
            for (Stopwatch clock = Stopwatch.StartNew(); !done() && clock.ElapsedMilliseconds < milliseconds;)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return done();
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            watch.Dispose();
            Board.Stop();
        }
    }
}
