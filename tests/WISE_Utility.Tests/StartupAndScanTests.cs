using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using lib;
using WISE_Utility.LanResource;
using Xunit;

namespace WISE_Utility.Tests
{
    /// <summary>
    /// The window's start, its scan of the stand-in's modules, the module configure call and the
    /// kept language.
    /// </summary>
    [Collection("app")]
    public class StartupAndScanTests
    {
        readonly AppFixture app;

        public StartupAndScanTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Each row's cell values from the second cell on, as strings; Convert.ToString turns null
        /// into an empty string.
        /// </summary>
        List<string[]> Step1Rows() => app.OnUi(() => app.Form.step1DataGridView.Rows.Cast<DataGridViewRow>()
            .Select(row => row.Cells.Cast<DataGridViewCell>().Skip(1).Select(cell => Convert.ToString(cell.Value)).ToArray()).ToList());

        /// <summary>
        /// The handler runs on the UI thread, and the test then waits for the scan to finish before
        /// it reads any rows.
        /// </summary>
        void Rescan()
        {
            app.OnUi(() => AppFixture.Call(app.Form, "OnRescanClick", null, EventArgs.Empty));
            AppFixture.WaitForScan(app.Form);
        }

        [Fact]
        public void Scan_ListsTheNexusCoreModules_AndLeavesOutTheOthers()
        {
            Rescan();

            List<string[]> rows = Step1Rows();
            Assert.Equal(new[] { "1", "127.0.0.2", "Line1", "00D0C9000002" }, rows[0]);
            Assert.Equal(new[] { "2", "127.0.0.3", "Line2", "00D0C9000003" }, rows[1]);
            Assert.Equal(2, rows.Count);
            Assert.False(app.OnUi(() => AppFixture.Field<Label>(app.Form, "statusLabel").Visible));
        }

        [Fact]
        public void Scan_WithNoModule_ShowsTheStatusMessage()
        {
            app.Devices.Stop();
            try
            {
                Rescan();

                Assert.Empty(Step1Rows());
                Assert.True(app.OnUi(() => AppFixture.Field<Label>(app.Form, "statusLabel").Visible));
            }
            finally
            {
                app.Devices.Start();
            }
        }

        [Fact]
        public void ConfigModule_Applied_NothingToChange_Refused()
        {
            UdpHelper.do_scan(true);
            // UdpSearcher's indexes run from 1 to USearch_GetCount. The module is found by its
            // MAC, so the test does not rely on the order of the list.
            int index = Enumerable.Range(1, UdpSearcher.USearch_GetCount()).First(i => Module(i).MacStr == "00D0C9000003");
            UdpModuleInfo info = Module(index);

            Assert.Equal(0, UdpSearcher.USearch_ConfigModule(index, info.IPStr, info.MaskStr, info.GatewayStr, info.MacStr, info.DhcpStr, "Renamed"));
            Assert.Equal("Renamed", app.Device("127.0.0.3").Alias);
            // Scanning again shows the new alias in the searcher's copy too.
            UdpHelper.do_scan(true);
            info = Module(index);
            Assert.Equal("Renamed", info.AliasStr);

            // Sending the settings the module already has gives -9.
            Assert.Equal(-9, UdpSearcher.USearch_ConfigModule(index, info.IPStr, info.MaskStr, info.GatewayStr, info.MacStr, info.DhcpStr, info.AliasStr));
            // An address with a part above 255 gives 1 and changes nothing, not even the alias
            // sent with it.
            Assert.Equal(1, UdpSearcher.USearch_ConfigModule(index, "300.1.2.3", info.MaskStr, info.GatewayStr, info.MacStr, info.DhcpStr, "Line2"));
            Assert.Equal("Renamed", app.Device("127.0.0.3").Alias);
            // Puts the alias back to Line2, which the scan test expects.
            Assert.Equal(0, UdpSearcher.USearch_ConfigModule(index, info.IPStr, info.MaskStr, info.GatewayStr, info.MacStr, info.DhcpStr, "Line2"));
        }

        static UdpModuleInfo Module(int index)
        {
            UdpModuleInfo info = null;
            // The info comes back through the ref argument.
            UdpSearcher.USearch_GetUdpModuleInfo(index, ref info);
            return info;
        }

        [Fact]
        public void Action_ThatCannotStartItsWorkers_IsShown_AndTheWindowGoesBackToIdle()
        {
            Button runButton = AppFixture.Field<Button>(app.Form, "runButton");
            string shown = null;
            app.OnUi(() =>
            {
                // Closes the failure message once it is shown.
                Timer closer = new Timer { Interval = 200 };
                // Ticks on the UI thread. Every open form other than the main window is taken as
                // the message: its title is kept and the form is closed.
                closer.Tick += (s, e) =>
                {
                    foreach (Form message in Application.OpenForms.Cast<Form>().Where(form => form != app.Form).ToArray())
                    {
                        shown = message.Text;
                        message.Close();
                    }
                };
                closer.Start();
                // As the rule and firmware actions do before DO_Action; no worker type fits None.
                AppFixture.Call(app.Form, "SetRunningState", false);
                app.Form.DO_Action(ACTION.None);
                // The timer is disposed only after DO_Action returns, so it must close the message
                // while DO_Action is still running on the UI thread.
                closer.Dispose();
            });
            // The message's title is the locale's System text.
            Assert.Equal(Locale.GetString("System"), shown);
            Assert.True(app.OnUi(() => runButton.Enabled));
        }

        [Fact]
        public void Language_ChosenFromTheMenu_IsSavedAtClose_AndReadAtStart()
        {
            string previous = Directory.GetCurrentDirectory();
            // Moved to a temp folder, so that what is saved at close and read at start stays out
            // of the real working folder; the finally puts it back.
            Directory.SetCurrentDirectory(AppFixture.TempFolder());
            try
            {
                // The expected title, read straight from the zh_TW resources of the app's
                // assembly.
                string chineseTitle = new ResourceManager("WISE_Utility.LanResource.zh_TW", typeof(Form1).Assembly).GetString("Tool_Title");
                app.OnUi(() =>
                {
                    // The texts are switched while step 1 is empty: its rows' button column is
                    // found by a name the blank string table leaves off.
                    app.Form.step1DataGridView.Rows.Clear();
                    // The tool menu's second item, Traditional Chinese.
                    AppFixture.Field<ToolStripMenuItem>(app.Form, "toolMenuItem").DropDownItems[1].PerformClick();
                    // Runs the close handler directly, with Cancel set to false, as a user's close
                    // would, without closing the window itself.
                    AppFixture.Call(app.Form, "ConfirmClose", app.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                });
                Assert.Equal(chineseTitle, app.OnUi(() => app.Form.Text));

                // Switches back to English before building a new window, so finding zh_TW
                // afterwards can only come from what the constructor read.
                Locale.change_Locale(Locale.Language.en_US);
                Form1 restarted = app.OnUi(() => new Form1());
                Assert.Equal(Locale.Language.zh_TW, Locale.Current_Lan);
                Assert.Equal(chineseTitle, restarted.Text);
                // The new window is shown and left to finish its startup scan before it is closed,
                // so no scan of it is still running when later tests start.
                app.OnUi(() => restarted.Show());
                AppFixture.WaitForScan(restarted);
                app.OnUi(() => restarted.Close());
            }
            finally
            {
                // The main window goes back to English for the rest of the collection.
                app.OnUi(() => AppFixture.Call(app.Form, "SwitchToEnglish", null, EventArgs.Empty));
                Directory.SetCurrentDirectory(previous);
            }
        }
    }
}
