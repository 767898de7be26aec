using MiniERP.App_Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MiniERP.Tests
{
    /// <summary>
    /// One UI thread with a message loop serves every test. Message boxes shown on it are recorded
    /// and answered with Answer; other modal windows go to OnDialog (closed when it is null).
    /// </summary>
    static class Ui
    {
        private static SynchronizationContext context;
        private static readonly HashSet<Form> handled = new HashSet<Form>();
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer;
        public static Action<Form> OnDialog;

        private static void Start()
        {
            AppUtility.ErrorLogPath = Path.Combine(Path.GetTempPath(), "MiniERP.Tests.log");
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                context = SynchronizationContext.Current;
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) => AnswerDialogs();
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        /// <summary>
        /// Runs the body on the UI thread, after closing what the last test left open.
        /// </summary>
        public static void Run(Func<Task> body)
        {
            lock (handled)
            {
                if (context == null) Start();
            }
            Task task = null;
            var done = new ManualResetEventSlim();
            context.Post(_ =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                // Closed dialogs are disposed here, not by a finalizer on another thread.
                foreach (Form form in handled) form.Dispose();
                handled.Clear();
                Messages.Clear();
                Answer = DialogResult.Yes;
                OnDialog = null;
                task = Settle(body);
                task.ContinueWith(t => done.Set());
            }, null);
            if (!done.Wait(TimeSpan.FromSeconds(40))) throw new TimeoutException("the test did not finish");
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Lets what the screens started settle (InventoryBatchAdd focuses its search box from a
        /// thread after 100 ms) before the next test closes them.
        /// </summary>
        private static async Task Settle(Func<Task> body)
        {
            try
            {
                await body();
            }
            finally
            {
                await Task.Delay(300);
            }
        }

        private static void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || !handled.Add(form)) continue;
                var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(form));
                    form.DialogResult = Answer;
                }
                // Posted, so that a message box the handler opens is answered by a later tick.
                else if (OnDialog != null) context.Post(_ => OnDialog(form), null);
                else form.DialogResult = DialogResult.Cancel;
            }
        }

        public static async Task Until(Func<bool> condition, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20)) throw new TimeoutException("waited for " + what);
                await Task.Delay(20);
            }
        }

        /// <summary>
        /// Waits until a message box has shown the text.
        /// </summary>
        public static Task Said(string text)
        {
            return Until(() => Messages.Any(m => m.Contains(text)), "the message " + text + "; shown: " + string.Join(" | ", Messages));
        }

        public static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null) return method.Invoke(owner, args);
            }
            throw new MissingMethodException(owner.GetType().Name, name);
        }

        public static void Click(Control control)
        {
            Call(control, "OnClick", EventArgs.Empty);
        }

        public static void Type(object owner, string textBox, string text)
        {
            Get<Control>(owner, textBox).Text = text;
        }

        /// <summary>
        /// Signs in through the login window, unless that user is signed in already.
        /// </summary>
        public static async Task SignIn(string userId = "admin", string password = "admin123")
        {
            if (ApiHelper.LoginInfo != null && ApiHelper.LoginInfo.UserId == userId && ApiHelper.LoginInfo.UserName != null) return;
            var login = new Login();
            login.Show();
            Type(login, "txtUserId", userId);
            Type(login, "txtPassword", password);
            Click(Get<Button>(login, "btLogin"));
            await Until(() => login.DialogResult == DialogResult.OK, "the sign-in of " + userId);
            login.Close();
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }
    }
}
