using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using WISE_Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WISE_Utility.Tests
{
    /// <summary>
    /// The program's main window on its own UI thread, as Launcher.StartupHost runs it, with the
    /// device stand-in on loopback and the search pointed at it. The constructor's scan is waited
    /// for.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public readonly StandIn Devices = new StandIn();
        public Form1 Form;
        readonly Thread ui;
        /// <summary>
        /// Exceptions that reached the UI thread's loop; OnUi throws them instead of letting the
        /// window close.
        /// </summary>
        readonly System.Collections.Generic.List<Exception> uiErrors = new System.Collections.Generic.List<Exception>();

        public AppFixture()
        {
            lib.UdpHelper.SearchAddress = "127.0.0.1";
            Devices.Start();
            ManualResetEventSlim shown = new ManualResetEventSlim();
            ui = new Thread(() =>
            {
                Application.ThreadException += (s, e) => uiErrors.Add(e.Exception);
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.Wait(TimeSpan.FromSeconds(60)), "the window did not open");
            WaitForScan(Form);
        }

        public DeviceStandIn.Module Device(string ip) => System.Linq.Enumerable.First(Devices.Modules, m => m.ListenAddress == ip);

        public void OnUi(Action action) => OnUi(() => { action(); return 0; });

        public T OnUi<T>(Func<T> action)
        {
            T result = (T)Form.Invoke(action);
            if (uiErrors.Count > 0)
            {
                Exception error = new AggregateException(uiErrors);
                uiErrors.Clear();
                throw error;
            }
            return result;
        }

        /// <summary>
        /// Waits until the window's scan thread has ended and its results are listed.
        /// </summary>
        public static void WaitForScan(Form1 form)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            Thread.Sleep(200);
            while (Field<Thread>(form, "checkerThread") != null)
            {
                Assert.True(DateTime.Now < end, "the scan did not end");
                Thread.Sleep(100);
            }
        }

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

        public static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Shows a dialog modally, as the program does, and runs whileShown inside it once it is
        /// loaded. Call on the UI thread.
        /// </summary>
        public static void ShowDialogAnd(Form dialog, Action whileShown)
        {
            EventHandler load = null;
            load = (s, e) =>
            {
                dialog.Load -= load;
                dialog.BeginInvoke(whileShown);
            };
            dialog.Load += load;
            dialog.ShowDialog();
        }

        /// <summary>
        /// A new empty folder under the temporary folder.
        /// </summary>
        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "wu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            tempFolders.Add(folder);
            return folder;
        }

        static readonly System.Collections.Generic.List<string> tempFolders = new System.Collections.Generic.List<string>();

        public void Dispose()
        {
            OnUi(() => Form.Close());
            Devices.Stop();
            tempFolders.ForEach(folder => Directory.Delete(folder, true));
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
