using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using WISE_Utility.LanResource;
using Xunit;

namespace WISE_Utility.Tests
{
    /// <summary>
    /// The device tasks against the stand-in, created with the arguments DO_Action gives them and
    /// run as its worker threads run them (the debug dialog's downloads are in DialogTests). The step-2 grid's column names come from the hidden
    /// string table, which the stand-in leaves empty, so while a task runs the window's grid is
    /// swapped for one with the names the tasks write.
    /// </summary>
    [Collection("app")]
    public class DeviceTaskTests : IDisposable
    {
        readonly AppFixture app;
        /// <summary>
        /// AllowUserToAddRows is off, so the grid has no trailing new-row placeholder. Rows.Add(2)
        /// below then leaves exactly two rows, and row 0 is the row Cell reads.
        /// </summary>
        readonly DataGridView grid = new DataGridView { AllowUserToAddRows = false };
        /// <summary>
        /// The window's real grid, kept so that Dispose can put it back into the field after the
        /// test.
        /// </summary>
        readonly DataGridView windowGrid;
        /// <summary>
        /// Created unowned and handed to every task; RunAsWorker takes it after the task thread
        /// ends to prove the task gave it back. If a task thread ended while still owning it,
        /// WaitOne would throw AbandonedMutexException instead of returning false, which also fails
        /// the test.
        /// </summary>
        readonly Mutex mutex = new Mutex();

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty grid and its
        /// own swap, which Dispose undoes.
        /// </summary>
        public DeviceTaskTests(AppFixture app)
        {
            this.app = app;
            foreach (string name in new[] { "LabelLocalStep", "LabelLocalResult", "LabelLocalVersion", "LabelLocalModel", "LabelLocalName" })
            {
                // Name and header are both the label key; the tasks find their cells by these
                // names, and Cell reads them the same way.
                grid.Columns.Add(name, name);
            }
            grid.Rows.Add(2);
            // Read before the swap, so it still holds the window's own grid.
            windowGrid = app.Form.step2DataGridView;
            // Hidden while swapped, so that its own handlers, which read the field, do not paint it.
            app.OnUi(() =>
            {
                windowGrid.Visible = false;
                app.Form.step2DataGridView = grid;
            });
        }

        /// <summary>
        /// xUnit calls this after each test, so the window gets its grid back even when an assert
        /// failed.
        /// </summary>
        public void Dispose()
        {
            app.OnUi(() =>
            {
                app.Form.step2DataGridView = windowGrid;
                windowGrid.Visible = true;
            });
        }

        /// <summary>
        /// Row 0 is the row the tasks are expected to write, since every test creates its task with
        /// 0 as the third argument. Gives null for an empty cell or for a value that is not a
        /// string.
        /// </summary>
        string Cell(string column) => grid.Rows[0].Cells[column].Value as string;

        /// <summary>
        /// Runs the task on its own thread as DO_Action does, and checks that it ends and leaves
        /// the mutex free.
        /// </summary>
        void RunAsWorker(TaskCore.ConfigTask task)
        {
            Thread thread = new Thread(task.Run);
            thread.Start();
            // If the task runs past 90 seconds the test fails here, and the thread is left
            // running.
            Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the task did not end");
            // A zero timeout tries only once, so a task still holding the mutex shows as false at
            // once. On success this thread owns the mutex and must release it, which lets the next
            // RunAsWorker in the same test take it again.
            Assert.True(mutex.WaitOne(0), "the task kept the mutex");
            mutex.ReleaseMutex();
        }

        static string FirmwareFile(string text)
        {
            // The file name is fixed and sits inside a temp folder. The text becomes the file's
            // whole content, so an empty string gives a zero-byte file.
            string path = Path.Combine(AppFixture.TempFolder(), "firmware.bin");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void FirmwareUpdate_LeavesTheDeviceOnTheUploadedFirmware()
        {
            string path = FirmwareFile("NexusCore-4010 1.2.0\n");
            RunAsWorker(new StatusPolling.ActivationWorker(mutex, app.Form, 0, "127.0.0.2", "admin", path, "firmware.bin"));

            Assert.Equal("1.2.0", app.Device("127.0.0.2").FirmwareVersion);
            // The result cell joins the success text with the old and new versions, here 1.0.0
            // before the update and 1.2.0 after it.
            Assert.Equal(Locale.GetString("M_Success") + " (1.0.0 -> 1.2.0)", Cell("LabelLocalResult"));
            Assert.Equal("1.2.0", Cell("LabelLocalVersion"));
            // No session may be left open on the device once the task ends.
            Assert.Empty(app.Device("127.0.0.2").Sessions);
        }

        [Fact]
        public void DeviceInfo_IsReadIntoTheRow()
        {
            RunAsWorker(new DeviceConfigWorker(mutex, app.Form, 0, "127.0.0.3", "admin"));

            Assert.Equal("NexusCore-4020", Cell("LabelLocalModel"));
            Assert.Equal(app.Device("127.0.0.3").FirmwareVersion, Cell("LabelLocalVersion"));
            Assert.Equal("NexusCore-4020", Cell("LabelLocalName"));
            Assert.Equal(Locale.GetString("M_Success"), Cell("LabelLocalResult"));
            Assert.Equal(Locale.GetString("Done"), Cell("LabelLocalStep"));
        }

        [Fact]
        public void UiReset_ClearsTheDevicesUiProject()
        {
            RunAsWorker(new UiResetWorker(mutex, app.Form, 0, "127.0.0.3", "admin"));

            Assert.Null(app.Device("127.0.0.3").UiProject);
            Assert.Equal(Locale.GetString("M_Success"), Cell("LabelLocalResult"));
        }

        [Fact]
        public void RuleBackup_WritesTheDevicesRuleFilesIntoTheFolder()
        {
            string folder = AppFixture.TempFolder();
            // The files are named after the device: NexusCore-4010-rule.zip must match the
            // device's rule bytes exactly, and NexusCore-4010-dev.json must mention the name.
            RunAsWorker(new RuleBackupWorker(mutex, app.Form, 0, "127.0.0.2", "admin", folder));

            Assert.Equal(app.Device("127.0.0.2").RuleZip, File.ReadAllBytes(Path.Combine(folder, "NexusCore-4010-rule.zip")));
            Assert.Contains("\"NexusCore-4010\"", File.ReadAllText(Path.Combine(folder, "NexusCore-4010-dev.json")));
        }

        [Fact]
        public void RuleDebug_SavesTheDevicesDebugLogIntoTheFolder()
        {
            string folder = AppFixture.TempFolder();
            RunAsWorker(new RuleDebugWorker(mutex, app.Form, 0, "127.0.0.2", "admin", folder));

            // The name holds the address after Debug_ followed by a part that varies, so the file
            // is found by pattern, and there must be exactly one.
            string file = Assert.Single(Directory.GetFiles(folder, "Debug_127.0.0.2_*.zip"));
            Assert.Equal(app.Device("127.0.0.2").DebugLogZip, File.ReadAllBytes(file));
        }

        [Fact]
        public void SourceDevice_RuleIsFetchedIntoRuleFilesOfTheWorkingFolder()
        {
            // The files go to a rulefiles folder relative to the working directory. The directory
            // is switched to a temp folder here and always put back in finally.
            string previous = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(AppFixture.TempFolder());
            try
            {
                // UpdateRuleFromDevice creates it without a mutex.
                string name = new Engine.WorkerState(null, app.Form, 0, "127.0.0.3", "admin").GetRuleFileName();

                // The returned name is the device's name, which also prefixes both files.
                Assert.Equal("NexusCore-4020", name);
                Assert.Equal(app.Device("127.0.0.3").RuleZip, File.ReadAllBytes(Path.Combine("rulefiles", name + "-rule.zip")));
                Assert.True(File.Exists(Path.Combine("rulefiles", name + "-dev.json")));
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
        }

        [Fact]
        public void SourceDevice_ThatRefusesThePassword_GivesNoRuleName()
        {
            Assert.Null(new Engine.WorkerState(null, app.Form, 0, "127.0.0.3", "wrong").GetRuleFileName());
        }

        [Fact]
        public void Errors_DeviceThatDoesNotAnswer_IsShownAndTheTaskEnds()
        {
            RunAsWorker(new DeviceConfigWorker(mutex, app.Form, 0, "127.0.0.9", "admin"));

            Assert.Equal(Locale.GetString("M_tout"), Cell("LabelLocalResult"));
        }

        [Fact]
        public void Errors_RefusedPassword_IsShownAndNoSessionIsLeft()
        {
            RunAsWorker(new UiResetWorker(mutex, app.Form, 0, "127.0.0.2", "wrong"));

            Assert.Equal(Locale.GetString("M_LoginFail"), Cell("LabelLocalResult"));
            // The UI project stays at the device's default, so nothing was changed after the login
            // failed.
            Assert.Equal("default.prj", app.Device("127.0.0.2").UiProject);
            Assert.Empty(app.Device("127.0.0.2").Sessions);
        }

        [Fact]
        public void Errors_FailStatus_FirmwareOfAnotherModel_KeepsTheVersion()
        {
            // Read first, so the check below holds whatever version earlier tests left on the
            // shared device.
            string before = app.Device("127.0.0.3").FirmwareVersion;
            string path = FirmwareFile("OtherIO-100 9.9.9\n");
            RunAsWorker(new StatusPolling.ActivationWorker(mutex, app.Form, 0, "127.0.0.3", "admin", path, "other.bin"));

            Assert.Equal(before, app.Device("127.0.0.3").FirmwareVersion);
            Assert.StartsWith(Locale.GetString("M_FailMsg"), Cell("LabelLocalResult"));
            // The result joins the failure text with the status the device sent, which must end in
            // contentinvalid.
            Assert.EndsWith("contentinvalid", Cell("LabelLocalResult"));
        }

        [Fact]
        public void Errors_ErrorStatus_EmptyFirmware_IsShown()
        {
            // A zero-byte file; the outcome shows as the plain error text, not as the failure text
            // with a status.
            string path = FirmwareFile("");
            RunAsWorker(new StatusPolling.ActivationWorker(mutex, app.Form, 0, "127.0.0.3", "admin", path, "empty.bin"));

            Assert.Equal(Locale.GetString("M_Err"), Cell("LabelLocalResult"));
        }

        [Fact]
        public void HiddenStringSteps_UiUpdateAndBothRuleUpdates_EndAndReleaseTheMutex()
        {
            // The content is arbitrary, because the test checks only that each task ends, gives
            // the mutex back and leaves no session.
            string zip = FirmwareFile("packed project");
            RunAsWorker(new ActivationWorkers.ActivationTask(mutex, app.Form, 0, "127.0.0.2", "admin", zip, "firmware.bin"));
            // The tasks run one after another with the same mutex; RunAsWorker releases it between
            // them.
            RunAsWorker(new ConfigSync.ConfigSyncTask(mutex, app.Form, 0, "127.0.0.2", "admin", "NexusCore-4020", "admin"));
            RunAsWorker(new WiseInstaller.Activation.ActivationTask(mutex, app.Form, 0, "127.0.0.2", "admin", zip, "firmware.bin", "project.db"));

            Assert.Empty(app.Device("127.0.0.2").Sessions);
        }

        [Fact]
        public void UiProject_IsPackedWithItsIdIntoAPasswordZip()
        {
            string previous = Directory.GetCurrentDirectory();
            // Moved to a temp folder, so that screens.prj and anything the packing creates stay
            // out of the real working folder. The last check also needs this folder to start with
            // no subfolders.
            Directory.SetCurrentDirectory(AppFixture.TempFolder());
            try
            {
                File.WriteAllText("screens.prj", "project");
                string zip = app.OnUi(() =>
                {
                    // What BrowseProject_Click and the project ID box leave for UpdateUi_Click.
                    AppFixture.Field<TextBox>(app.Form, "projectIdBox").Text = "1234";
                    // projectPath is private, so it is set by reflection to the full path of the
                    // file just written.
                    typeof(Form1).GetField("projectPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(app.Form, Path.GetFullPath("screens.prj"));
                    // PackProject runs on the UI thread, as the window's own click would run it,
                    // and returns true on success.
                    Assert.True((bool)AppFixture.Call(app.Form, "PackProject"));
                    return AppFixture.Field<string>(app.Form, "packagePath");
                });

                using (ZipFile package = ZipFile.Read(zip))
                {
                    // Both entries open with the password prjpack: the project file under
                    // prjfiles, and a config that holds the typed ID.
                    Assert.Equal("project", Extract(package, "prjfiles/project.prj", "prjpack"));
                    Assert.Contains("<ProID>1234</ProID>", Extract(package, "config/config.xml", "prjpack"));
                    // A wrong password raises DotNetZip's BadPasswordException, which shows the
                    // entries are encrypted.
                    Assert.Throws<BadPasswordException>(() => Extract(package, "config/config.xml", "other"));
                }
                // Packing must leave no folder behind in the working directory.
                Assert.Empty(Directory.GetDirectories("."));
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
        }

        /// <summary>
        /// Reads one entry into memory with the given password and decodes it as UTF-8.
        /// </summary>
        static string Extract(ZipFile package, string entry, string password)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                package[entry].ExtractWithPassword(stream, password);
                return System.Text.Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
