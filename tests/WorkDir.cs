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
    /// directory), and the message boxes the forms show, answered and recorded.
    /// </summary>
    public sealed class WorkDir : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        private readonly Timer closer = new Timer { Interval = 50 };

        public string Root { get; } = Path.Combine(Path.GetTempPath(), "selnodex-tests-" + Guid.NewGuid().ToString("N"));

        /// <summary>The texts of the message boxes shown so far.</summary>
        public List<string> Messages { get; } = new List<string>();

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

        private void CloseMessageBoxes()
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text == null) continue;
                Messages.Add((string)text.GetValue(form));
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms) yield return form;
        }

        public void Dispose()
        {
            closer.Stop();
            closer.Dispose();
            Directory.SetCurrentDirectory(previous);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
