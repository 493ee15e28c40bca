using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PlanForm.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread, as the program runs, answers the modal dialogs they open
    /// and reaches the main form's private members.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static readonly List<Func<Form, bool>> answers = new List<Func<Form, bool>>();

        /// <summary>The texts of the message boxes shown during the current test.</summary>
        internal static readonly List<string> Messages = new List<string>();

        /// <summary>What a message box answers: Yes where it has that button, else it closes.</summary>
        internal static DialogResult MessageAnswer = DialogResult.Yes;

        static Ui()
        {
            if (Directory.Exists(tempRoot)) Directory.Delete(tempRoot, true);
            // Where the folder it last showed is gone (such as one of tempRoot's), Mono's file dialog
            // opens on the desktop folder, and takes no typed path if that is missing too.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            Thread t = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action a in queue.GetConsumingEnumerable()) a();
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        /// <summary>
        /// Starts the main window with a fresh user's settings (or the settings left by the test
        /// before, when keep is true), runs body on it and closes it.
        /// </summary>
        internal static void Run(Action<whsmigrate> body, bool keep = false)
        {
            OnUi(() =>
            {
                if (!keep)
                {
                    Settings1 s = new Settings1();
                    // Mono's Reset resets only values already loaded, so load them first.
                    s.xmlplan.ToString();
                    s.Reset();
                    s.Save();
                }
                using (whsmigrate form = new whsmigrate())
                {
                    form.Show();
                    Application.DoEvents();
                    body(form);
                    form.Close();
                }
            });
        }

        /// <summary>Runs body on the UI thread with the dialog answerer going; fails after a minute.</summary>
        internal static void OnUi(Action body)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            queue.Add(() =>
            {
                Messages.Clear();
                answers.Clear();
                MessageAnswer = DialogResult.Yes;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Dispose(); done.Set(); }
            });
            if (!done.Wait(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("The UI thread did not finish; open: " + string.Join(", ",
                    Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + MessageText(f) + "'")));
            if (error != null) throw new AggregateException(error);
        }

        /// <summary>The next modal dialog of type T that opens is handed to fill, which closes it.</summary>
        internal static void Answer<T>(Action<T> fill) where T : Form
        {
            answers.Add(f =>
            {
                if (!(f is T)) return false;
                // Posted, so a dialog that fill opens in turn is answered too.
                f.BeginInvoke(new Action(() => fill((T)f)));
                return true;
            });
        }

        /// <summary>The next file dialog that opens chooses path.</summary>
        internal static void AnswerFile(string path)
        {
            Answer<Form>(f =>
            {
                // Mono's file dialog is a form whose "owner" field is the FileDialog. A file or
                // folder selected in its view would win over the typed name, so none is.
                const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
                FileDialog d = (FileDialog)f.GetType().GetField("owner", Any).GetValue(f);
                ((ListView)typeof(FileDialog).GetField("mwfFileView", Any).GetValue(d)).SelectedItems.Clear();
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(d)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(d)).PerformClick();
            });
        }

        private static void AnswerDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!f.Visible || !f.Modal) continue;
                Func<Form, bool> answer = answers.FirstOrDefault(a => a(f));
                if (answer != null)
                {
                    answers.Remove(answer);
                }
                else if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(MessageText(f));
                    f.DialogResult = MessageAnswer;
                }
            }
        }

        private static string MessageText(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? f.Text : (string)text.GetValue(f);
        }

        internal static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Calls a menu or button handler as its click does.</summary>
        internal static void Click(whsmigrate form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        internal static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        internal static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        /// <summary>The run's temp folders; the next run removes them.</summary>
        private static readonly string tempRoot = Path.Combine(Path.GetTempPath(), "planform-tests");

        /// <summary>Gives list the focus, as a click on it does, and checks it has it.</summary>
        internal static void Focus(ListView list)
        {
            list.FindForm().Activate();
            list.Focus();
            Application.DoEvents();
            Assert.True(list.Focused);
        }

        /// <summary>The next entry dialog answers OK with this name and size.</summary>
        internal static void AnswerEntry(string name, string size)
        {
            Answer<EntryUpdate>(d =>
            {
                d.newname.Text = name;
                d.newsize.Text = size;
                d.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>Adds a folder to list as Add Entry on its context menu does.</summary>
        internal static ListViewItem AddEntry(whsmigrate form, ListView list, string path, string gb)
        {
            Focus(list);
            AnswerEntry(path, gb);
            Click(form, "addEntryToolStripMenuItem_Click");
            // Mono does not give the focus back when the dialog closes.
            Focus(list);
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == path);
        }

        internal static string[] Texts(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>A fresh folder under the temp folder.</summary>
        internal static string TempDir()
        {
            string d = Path.Combine(tempRoot, Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
