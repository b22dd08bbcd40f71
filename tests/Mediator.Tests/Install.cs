using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Mediator.Tests
{
    /// <summary>
    /// A copy of stubs/framework in a new folder, made the working folder, and the Mediator window
    /// built in it as the program builds it.
    /// </summary>
    public sealed class Install : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "mediator-" + Guid.NewGuid().ToString("N"));
        private Mediator window;

        private readonly bool show;

        public Install(Action<string> prepare = null, bool show = true)
        {
            this.show = show;
            Copy(Stub("framework"), Folder);
            Environment.CurrentDirectory = Folder;
            if (prepare != null)
                prepare(Folder);
        }

        /// <summary>
        /// The folder of the stand-in of that name in stubs/.
        /// </summary>
        public static string Stub(string name)
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", name)))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(root, "stubs", name);
        }

        public Mediator Window
        {
            get
            {
                if (window == null)
                {
                    window = new Mediator();
                    if (show)
                        window.Show();
                    Application.DoEvents();
                }
                return window;
            }
        }

        public string Read(string relative)
        {
            return File.ReadAllText(Path.Combine(Folder, relative));
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Mediator).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Window);
        }

        public void Set(string field, object value)
        {
            typeof(Mediator).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Window, value);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Mediator).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public void Click(string handler)
        {
            Call(handler, Window, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the ticker's queued step as the 100 ms timer would when its count comes round.
        /// </summary>
        public void Tick()
        {
            Set("timer", 10);
            Call("t1_Tick", Window, EventArgs.Empty);
        }

        /// <summary>
        /// Skips the tutorial with Delete, as a user does; its pages come back.
        /// </summary>
        public void SkipTutorial()
        {
            Click("GameRemove_Click");
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Window.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises a control's event through its protected On... method, so that the handlers the
        /// program attached run.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Acts on the next modal dialog once it is open, as its user would.
        /// </summary>
        public static void Answer(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal)
                    {
                        timer.Dispose();
                        act(form);
                        return;
                    }
            };
            timer.Start();
        }

        public string Info
        {
            get { return Get<Control>("InfoBox").Text; }
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            if (window != null)
                window.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(Folder, true);
        }
    }
}
