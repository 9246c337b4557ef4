using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELNODEX.Tests
{
    /// <summary>
    /// A fresh working directory for one test (the program keeps its files under the current
    /// directory), and the message boxes the forms show, answered and recorded; the modal dialogs
    /// a handler opens are acted on (WhenOpen) and closed.
    /// </summary>
    public sealed class WorkDir : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        private readonly Timer closer = new Timer { Interval = 50 };

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "selnodex-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>The texts of the message boxes shown so far.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>What a Yes/No (or Yes/No/Cancel) box is answered.</summary>
        public DialogResult YesNo { get; set; } = DialogResult.Yes;

        /// <summary>The first exception thrown by an action given to WhenOpen.</summary>
        public Exception Failure { get; private set; }

        private readonly List<KeyValuePair<Type, Action<Form>>> waiting = new List<KeyValuePair<Type, Action<Form>>>();
        private readonly List<Form> acted = new List<Form>();

        public WorkDir()
        {
            Directory.CreateDirectory(Root);
            Directory.CreateDirectory(Path.Combine(Root, "temp"));
            Directory.SetCurrentDirectory(Root);
            closer.Tick += (s, e) => CloseMessageBoxes();
            closer.Start();
        }

        /// <summary>Lays out the files the program ships with (src/data), as the build does.</summary>
        public void CopyProgramFiles()
        {
            string from = Path.Combine(Path.GetDirectoryName(typeof(WorkDir).Assembly.Location), "program");
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(Root, file.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to, true);
            }
        }

        public string PathOf(params string[] parts) => Path.Combine(Root, Path.Combine(parts));

        public void Write(string text, params string[] parts)
        {
            string file = PathOf(parts);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        /// <summary>Runs a form's private event handler as its control would.</summary>
        public static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// The next window of type T that opens (a handler's ShowDialog or Show) is given to the
        /// action, then closed and disposed; what the action shows in turn is handled the same way.
        /// </summary>
        public void WhenOpen<T>(Action<T> action) where T : Form
        {
            waiting.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => action((T)f)));
        }

        private void CloseMessageBoxes()
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text == null)
                {
                    ActOn(form);
                    continue;
                }
                Messages.Add((string)text.GetValue(form));
                var buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                form.DialogResult = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? YesNo : DialogResult.OK;
                form.Close();
            }
            foreach (Form form in acted.ToArray())
                if (!form.Visible)
                {
                    acted.Remove(form);
                    form.Dispose();
                }
        }

        private void ActOn(Form form)
        {
            if (!form.Visible || acted.Contains(form)) return;
            int index = waiting.FindIndex(w => w.Key.IsInstanceOfType(form));
            if (index < 0) return;
            Action<Form> action = waiting[index].Value;
            waiting.RemoveAt(index);
            acted.Add(form);
            // Run from the window's own queue, not inside the timer's tick, so that the boxes and
            // dialogs the action opens are still answered.
            form.BeginInvoke((MethodInvoker)(() =>
            {
                try { action(form); }
                catch (Exception e) { if (Failure == null) Failure = e is TargetInvocationException ? e.InnerException : e; }
                if (!form.IsDisposed && form.Visible) form.Close();
            }));
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        public void Dispose()
        {
            closer.Stop();
            closer.Dispose();
            foreach (Form form in acted) form.Dispose();
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Root, true); } catch (IOException) { }
            if (Failure != null) throw new InvalidOperationException("An action on an opened window failed", Failure);
        }
    }
}
