using PMessagesViewer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PMessagesViewer.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would, under Xvfb.
    /// </summary>
    static class Ui
    {
        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        /// <summary>
        /// A fresh configuration as the splash screen writes it on the first start.
        /// </summary>
        public static Configurations FirstStart()
        {
            if (Directory.Exists(Configurations.AppData))
                Directory.Delete(Configurations.AppData, true);
            Splash1 splash = new Splash1();
            splash.Show();
            Until(() => splash.IsDisposed);
            return splash.Config;
        }

        public static MainForm Main(Configurations config, params string[] files)
        {
            MainForm form = new MainForm() { Config = config, StartupFiles = files };
            // A box that a broken job opens is closed, so the test fails instead of hanging.
            Answering(DialogResult.OK, () => { form.Show(); Application.DoEvents(); });
            return form;
        }

        public static void Until(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// Runs action and answers each message box it opens with answer; returns their texts.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.DialogResult = answer;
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
            return texts;
        }
    }
}
