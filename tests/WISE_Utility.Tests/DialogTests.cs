using System;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Windows.Forms;
using Codecs;
using Xunit;

namespace WISE_Utility.Tests
{
    /// <summary>
    /// The window's dialogs as it shows them, the debug dialog against the stand-in, and the
    /// cipher of the exported device list.
    /// </summary>
    [Collection("app")]
    public class DialogTests
    {
        readonly AppFixture app;

        public DialogTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// PerformClick raises the button's Click as a user's click would, which is how the
        /// dialogs' OK and Cancel handlers run.
        /// </summary>
        static void Click(Form dialog, string button) => AppFixture.Find<Button>(dialog, button).PerformClick();

        [Fact]
        public void Cipher_RoundTrips_AndRefusesTextItDidNotMake()
        {
            // Non-ASCII letters check that the whole text survives the round trip.
            string secret = "pä55wörd";
            string stored = StringCipher.Encrypt(secret);

            Assert.NotEqual(secret, stored);
            Assert.Equal(secret, StringCipher.Decrypt(stored));
            // Text the cipher never made, here the Base64 of 96 zero bytes, must fail with a
            // CryptographicException or a type derived from it; ThrowsAny accepts either.
            Assert.ThrowsAny<CryptographicException>(() => StringCipher.Decrypt(Convert.ToBase64String(new byte[96])));
        }

        [Fact]
        public void PasswordDialog_OkGivesThePassword_CancelGivesNone_EachShowingStartsEmpty()
        {
            // The window's own instance is shown twice, so the second showing proves the box is
            // cleared between showings.
            InputPasswordForm dialog = app.Form.InputPasswordForm;
            string shownText = null;
            app.OnUi(() => AppFixture.ShowDialogAnd(dialog, () =>
            {
                AppFixture.Find<TextBox>(dialog, "textBox_password").Text = "secret";
                Click(dialog, "button_ok");
            }));
            // OK sets the flag and keeps the typed text in password.
            Assert.True(dialog.isInputPasswordOK);
            Assert.Equal("secret", dialog.password);

            app.OnUi(() => AppFixture.ShowDialogAnd(dialog, () =>
            {
                shownText = AppFixture.Find<TextBox>(dialog, "textBox_password").Text;
                AppFixture.Find<TextBox>(dialog, "textBox_password").Text = "other";
                Click(dialog, "button_cancel");
            }));
            // The text typed at the first showing is gone when the dialog is shown again. Cancel
            // clears the flag even though text was typed.
            Assert.Equal("", shownText);
            Assert.False(dialog.isInputPasswordOK);
        }

        [Fact]
        public void SelectDialog_WritesTheChosenAddress_AndNothingWithoutAList()
        {
            // The window's private instance, read by reflection.
            SelectIPForm dialog = AppFixture.Field<SelectIPForm>(app.Form, "selectIpForm");
            TextBox target = new TextBox { Text = "" };
            app.OnUi(() =>
            {
                // The array fills the list box, and target is the box the chosen address is
                // written to on OK.
                dialog.set_list_data(new[] { "127.0.0.2", "127.0.0.3" }, target);
                AppFixture.ShowDialogAnd(dialog, () =>
                {
                    // Index 1 picks the second address, 127.0.0.3.
                    AppFixture.Find<ListBox>(dialog, "listBox_ip").SelectedIndex = 1;
                    Click(dialog, "button_ok");
                });
            });
            Assert.Equal("127.0.0.3", target.Text);

            // With step 2 empty the window's own button hands the dialog no list.
            TextBox ipBox = AppFixture.Field<TextBox>(app.Form, "ipBox");
            app.OnUi(() =>
            {
                ipBox.Text = "";
                // OkOnce is attached before the click, because it must press OK from inside the
                // showing that SelectDevice_Click starts.
                dialog.Load += OkOnce;
                AppFixture.Call(app.Form, "SelectDevice_Click", null, EventArgs.Empty);
            });
            // A count of 0 proves that OkOnce ran and saw an empty list. The field starts at -1,
            // so a dialog that never loaded fails here.
            Assert.Equal(0, listedWithoutList);
            // No address was chosen, so the window's box stays empty.
            Assert.Equal("", app.OnUi(() => ipBox.Text));
        }

        int listedWithoutList = -1;

        /// <summary>
        /// Runs once: it detaches itself, so later showings of the same dialog are not pressed
        /// automatically.
        /// </summary>
        void OkOnce(object sender, EventArgs e)
        {
            SelectIPForm dialog = (SelectIPForm)sender;
            dialog.Load -= OkOnce;
            // BeginInvoke queues the work on the dialog's thread, so it runs after Load returns,
            // when the list box holds whatever the window gave it.
            dialog.BeginInvoke((Action)(() =>
            {
                listedWithoutList = AppFixture.Find<ListBox>(dialog, "listBox_ip").Items.Count;
                Click(dialog, "button_ok");
            }));
        }

        [Fact]
        public void ImportDialog_Flags_SingleItems_SelectAll_Certificate()
        {
            ImportForm dialog = app.Form.ImportForm;
            app.OnUi(() => AppFixture.ShowDialogAnd(dialog, () =>
            {
                // Items are checked by index; the asserts below read 1 and 7 back as item_network
                // and item_iotstar.
                CheckedListBox items = AppFixture.Find<CheckedListBox>(dialog, "changeCheckBox_listImportItem");
                items.SetItemChecked(1, true);
                items.SetItemChecked(7, true);
                Click(dialog, "button_ok");
            }));
            Assert.True(dialog.isImportSettingOK);
            // The OK button's text comes from the locale table.
            Assert.Equal(WISE_Utility.LanResource.Locale.GetString("Btn_OK"), AppFixture.Find<Button>(dialog, "button_ok").Text);
            Assert.True(dialog.item_network && dialog.item_iotstar);
            Assert.False(dialog.item_name || dialog.item_server || dialog.item_selectAll || dialog.item_certificates);

            app.OnUi(() => AppFixture.ShowDialogAnd(dialog, () =>
            {
                // Select all is ticked, and the certificate path and name fields are filled
                // directly. The single items ticked at the first showing must not carry over.
                AppFixture.Find<CheckBox>(dialog, "changeCheckBox_selectAll").Checked = true;
                dialog.cert_fullPath = "/tmp/certs.zip";
                dialog.cert_fileName = "certs.zip";
                Click(dialog, "button_ok");
            }));
            Assert.True(dialog.item_selectAll && dialog.item_certificates);
            Assert.False(dialog.item_network || dialog.item_iotstar);

            // Cancel clears the OK flag and the items chosen at the earlier showings.
            app.OnUi(() => AppFixture.ShowDialogAnd(dialog, () => Click(dialog, "button_cancel")));
            Assert.False(dialog.isImportSettingOK || dialog.item_selectAll || dialog.item_certificates);
        }

        [Fact]
        public void DebugDialog_QueryFillsTheTree_AndLogDownloadLandsInTheFolder()
        {
            string folder = AppFixture.TempFolder();
            // A plain file, in another temp folder, given where a folder is expected.
            string notAFolder = Path.Combine(AppFixture.TempFolder(), "file");
            File.WriteAllText(notAFolder, "");
            string[] branches = null;
            string failure = null;
            app.OnUi(() =>
            {
                DebugForm dialog = new DebugForm { IP = "127.0.0.2", PWD = "admin" };
                AppFixture.ShowDialogAnd(dialog, () =>
                {
                    try
                    {
                        ComboBox table = AppFixture.Find<ComboBox>(dialog, "CB_Query_Select");
                        // The Event table is picked by its name among the combo box's items.
                        table.SelectedIndex = table.Items.IndexOf("Event");
                        AppFixture.Find<Button>(dialog, "Query").PerformClick();
                        // The root's first-level nodes name the branches of the answer, and one of
                        // them must be data.
                        TreeNode root = AppFixture.Find<TreeView>(dialog, "tv_Result").Nodes[0];
                        branches = root.Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();

                        AppFixture.Find<TextBox>(dialog, "Text_ServerEndCertPath").Text = folder;
                        // Downloads the debug log zip into the folder; it must equal the device's
                        // DebugLogZip byte for byte.
                        AppFixture.Find<Button>(dialog, "BT_QueryDBFileButton").PerformClick();

                        // A file where the folder should be: the failure is shown.
                        AppFixture.Find<TextBox>(dialog, "Text_ServerEndCertPath").Text = notAFolder;
                        AppFixture.Find<Button>(dialog, "BT_QueryDBFileButton").PerformClick();
                        failure = AppFixture.Find<TextBox>(dialog, "Text_Query_Result").Text;
                    }
                    finally
                    {
                        // Closing in finally ends the showing even when a control lookup throws,
                        // so the UI thread is not left waiting in the dialog.
                        dialog.Close();
                    }
                });
            });

            Assert.Contains("data", branches);
            // The search covers subfolders as well, and exactly one zip must be found.
            string file = Assert.Single(Directory.GetFiles(folder, "Debug_*.zip", SearchOption.AllDirectories));
            Assert.Equal(app.Device("127.0.0.2").DebugLogZip, File.ReadAllBytes(file));
            Assert.Contains("\"success\":false", failure);
        }

        [Fact]
        public void DebugDialog_QueryToADeviceThatDoesNotAnswer_GivesUpSoon()
        {
            // Takes the connection and never answers it.
            TcpListener silent = new TcpListener(IPAddress.Parse("127.0.0.5"), 80);
            silent.Start();
            try
            {
                // Times the whole showing, the dialog and the query together.
                Stopwatch watch = Stopwatch.StartNew();
                app.OnUi(() =>
                {
                    DebugForm dialog = new DebugForm { IP = "127.0.0.5", PWD = "admin" };
                    AppFixture.ShowDialogAnd(dialog, () =>
                    {
                        try
                        {
                            AppFixture.Find<Button>(dialog, "Query").PerformClick();
                        }
                        finally
                        {
                            dialog.Close();
                        }
                    });
                });
                // The query must give up on its own within 20 seconds.
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(20), "the query waited " + watch.Elapsed);
            }
            finally
            {
                // Stopped in finally, so the port is freed even when the timing assert fails.
                silent.Stop();
            }
        }
    }
}
