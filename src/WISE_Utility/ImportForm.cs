/*
 * Dialog for picking which setting groups to import or export and, optionally, a certificate zip
 * file. The result is exposed only through public fields. isImportSettingOK says whether OK or
 * Cancel closed the form, the item_ flags say which groups were chosen, and cert_fullPath and
 * cert_fileName hold the picked file. Load runs init, which clears every field and check mark
 * before the user acts. OK turns the checked list positions into flags. Enter and Esc are routed
 * to the OK and Cancel handlers through the form's key preview. changeImportForm and LocaleRefresh
 * adjust the layout and texts.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WISE_Utility
{
    public partial class ImportForm : Form
    {
        /// <summary>
        /// Set true only by the OK path. Cancel and init set it false, so the item_ flags count as
        /// a confirmed choice only when this is true.
        /// </summary>
        public bool isImportSettingOK;

        /// <summary>
        /// When the form closes through OK with Select All checked, only this flag is set; the
        /// individual item_ flags below stay false.
        /// </summary>
        public bool item_selectAll;
        public bool item_name;
        public bool item_network;
        public bool item_account;
        public bool item_server;
        public bool item_snmp;
        public bool item_vpn;
        public bool item_ddns;
        public bool item_iotstar;
        /// <summary>
        /// True after OK only when both certificate fields are non-empty, which happens only after
        /// a file was picked in the browse dialog.
        /// </summary>
        public bool item_certificates;

        /// <summary>
        /// cert_fullPath is the dialog's FileName with its directory; cert_fileName is its
        /// SafeFileName, the name alone. Both are empty until a file is chosen.
        /// </summary>
        public string cert_fullPath;
        public string cert_fileName;

        public ImportForm()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, so init runs once the controls it resets exist.
            this.Load += ImportForm_Load;
        }

        void ImportForm_Load(object o, EventArgs s)
        {
            this.init();
        }

        void init()
        {
            this.isImportSettingOK = false;

            this.item_selectAll = false;
            this.item_name = false;
            this.item_network = false;
            this.item_account = false;
            this.item_server = false;
            this.item_snmp = false;
            this.item_vpn = false;
            this.item_ddns = false;
            this.item_iotstar = false;
            this.item_certificates = false;

            this.cert_fullPath = "";
            this.cert_fileName = "";

            this.changeCheckBox_selectAll.Checked = false;
            for (int i = 0; i < this.changeCheckBox_listImportItem.Items.Count; i++)
            {
                this.changeCheckBox_listImportItem.SetItemChecked(i, false);
                this.changeCheckBox_listImportItem.SetItemCheckState(i, CheckState.Unchecked);
            }
            // Clears only the selection highlight; the check marks were already cleared by the
            // loop above.
            this.changeCheckBox_listImportItem.SelectedIndex = -1;

            this.listBox_certFile.SelectedIndex = -1;
            this.textBox_certFile.Text = "";
        }

        /// <summary>
        /// With upload, the form is 380x513 and the buttons sit at y 428, as in the designer.
        /// Without it, the form and panel shrink by 63 px and the buttons move up to y 366.
        /// listBox_certFile stays visible in both layouts.
        /// </summary>
        public void changeImportForm(bool showCertFileUpload)
        {
            if (showCertFileUpload == true)
            {
                this.Size = new Size(380, 513);
                this.panel_base.Size = new Size(375, 483);

                this.label_certFile.Visible = true;
                this.textBox_certFile.Visible = true;
                this.button_browseCertFile.Visible = true;
                this.button_ok.Location = new Point(99, 428);
                this.button_cancel.Location = new Point(191, 428);
            }
            else
            {
                this.Size = new Size(380, 450);
                this.panel_base.Size = new Size(375, 420);

                this.label_certFile.Visible = false;
                this.textBox_certFile.Visible = false;
                this.button_browseCertFile.Visible = false;
                this.button_ok.Location = new Point(99, 366);
                this.button_cancel.Location = new Point(191, 366);
            }
        }

        /// <summary>
        /// Both lists are cleared and rebuilt at fixed positions, which also drops any check marks.
        /// Positions 0 to 7 must keep the order that the switch in okButton_Click_Handler maps to
        /// the item_ flags.
        /// </summary>
        public void LocaleRefresh()
        {
            this.Text = LanResource.Locale.GetString("IDS_String277");   // Import Setting
            this.label_choice.Text = LanResource.Locale.GetString("IDS_String278");    //Please choose the item would you like to export or import.
            this.label_choose.Text = LanResource.Locale.GetString("IDS_String279");    //Select the item(s) you want to import or export
            this.label_certFile.Text = LanResource.Locale.GetString("IDS_String280");  //Please upload the certificate file which include Root CA file(root-ca.pem), switch key file(private-key.pem), switch certificate file(device-certificate.pem.crt) and switch public key file(public-key.pem). All files should be contained in the zip file.
            this.changeCheckBox_selectAll.Text = LanResource.Locale.GetString("IDS_String281"); //Select All
            this.changeCheckBox_listImportItem.Items.Clear();
            this.changeCheckBox_listImportItem.Items.Insert(0, LanResource.Locale.GetString("IDS_String282"));      //Switch name
            this.changeCheckBox_listImportItem.Items.Insert(1, LanResource.Locale.GetString("IDS_String283"));      //Network setting
            this.changeCheckBox_listImportItem.Items.Insert(2, LanResource.Locale.GetString("IDS_String284"));      //User account
            this.changeCheckBox_listImportItem.Items.Insert(3, LanResource.Locale.GetString("IDS_String285"));      //Server configuration
            this.changeCheckBox_listImportItem.Items.Insert(4, LanResource.Locale.GetString("IDS_String286"));      //SNMP setting
            this.changeCheckBox_listImportItem.Items.Insert(5, LanResource.Locale.GetString("IDS_String287"));      //VPN setting
            this.changeCheckBox_listImportItem.Items.Insert(6, LanResource.Locale.GetString("IDS_String288"));      //DDNS setting
            this.changeCheckBox_listImportItem.Items.Insert(7, LanResource.Locale.GetString("IDS_String415"));      //IoTstar setting
            this.listBox_certFile.Items.Clear();
            this.listBox_certFile.Items.Insert(0, LanResource.Locale.GetString("IDS_String289"));    //Root CA file
            this.listBox_certFile.Items.Insert(1, LanResource.Locale.GetString("IDS_String290"));    //Switch key file
            this.listBox_certFile.Items.Insert(2, LanResource.Locale.GetString("IDS_String291"));    //Switch certificate file
            this.listBox_certFile.Items.Insert(3, LanResource.Locale.GetString("IDS_String292"));    //Switch public key file
            this.button_ok.Text = LanResource.Locale.GetString("Btn_OK");      //OK
            this.button_cancel.Text = LanResource.Locale.GetString("IDS_String323");  //Cancel
            this.toolStripStatusLabel.Text = LanResource.Locale.GetString("IDS_String293");  //Press ESC to cancel or Enter to OK
        }

        /// <summary>
        /// The list is disabled and owner-drawn, so each entry is painted with a black brush
        /// instead of the disabled colour.
        /// </summary>
        void listBox_certFile_DrawItem_Handler(object o, DrawItemEventArgs s)
        {
            s.DrawBackground();
            s.DrawFocusRectangle();
            s.Graphics.DrawString(listBox_certFile.Items[s.Index].ToString(), s.Font, Brushes.Black, s.Bounds);
        }

        /// <summary>
        /// Checking Select All checks every entry and disables the list, so single entries can't be
        /// changed. Unchecking clears every entry and re-enables the list, so earlier single picks
        /// are lost.
        /// </summary>
        void changeCheckBox_selectAll_CheckedChanged_Handler(object o, EventArgs s)
        {
            if (this.changeCheckBox_selectAll.Checked == true)
            {
                for (int i = 0; i < this.changeCheckBox_listImportItem.Items.Count; i++)
                {
                    this.changeCheckBox_listImportItem.SetItemChecked(i, true);
                    this.changeCheckBox_listImportItem.SetItemCheckState(i, CheckState.Checked);
                }
                this.changeCheckBox_listImportItem.Enabled = false;
            }
            else
            {
                for (int i = 0; i < this.changeCheckBox_listImportItem.Items.Count; i++)
                {
                    this.changeCheckBox_listImportItem.SetItemChecked(i, false);
                    this.changeCheckBox_listImportItem.SetItemCheckState(i, CheckState.Unchecked);
                }
                this.changeCheckBox_listImportItem.Enabled = true;
            }
        }

        /// <summary>
        /// Only .zip files are offered. If the dialog is cancelled, the previously chosen path and
        /// text stay as they were.
        /// </summary>
        void changeCertFileButton_Click(object o, EventArgs s)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "ZIP files (*.zip)|*.zip";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.textBox_certFile.Text = openFileDialog.FileName;
                this.cert_fullPath = openFileDialog.FileName;
                this.cert_fileName = openFileDialog.SafeFileName;
            }
            openFileDialog.Dispose();
        }

        /// <summary>
        /// Flags are only ever set true here; clearing them is left to init. For example, with
        /// entries 1 and 4 checked and Select All off, item_network and item_snmp become true and
        /// the rest stay false.
        /// </summary>
        void okButton_Click_Handler(object o, EventArgs s)
        {
            //handle the button 'Select All' abnormal behavior.
            if (this.changeCheckBox_selectAll.Checked == true)
            {
                this.item_selectAll = true;
            }
            else
            {
                for (int i = 0; i < this.changeCheckBox_listImportItem.Items.Count; i++)
                {
                    if (this.changeCheckBox_listImportItem.GetItemChecked(i) == true)
                    {
                        switch (i)
                        {
                            case 0:
                                this.item_name = true;
                                break;
                            case 1:
                                this.item_network = true;
                                break;
                            case 2:
                                this.item_account = true;
                                break;
                            case 3:
                                this.item_server = true;
                                break;
                            case 4:
                                this.item_snmp = true;
                                break;
                            case 5:
                                this.item_vpn = true;
                                break;
                            case 6:
                                this.item_ddns = true;
                                break;
                            case 7:
                                this.item_iotstar = true;
                                break;
                        }
                    }
                }
            }

            //handle the certificates part
            if ((String.IsNullOrEmpty(this.cert_fullPath) == false) && (String.IsNullOrEmpty(this.cert_fileName) == false))
            {
                // Independent of whether changeImportForm showed the upload area; only the stored
                // path and name decide.
                this.item_certificates = true;
            }

            // Set before Close so the outcome is already recorded when the dialog returns.
            isImportSettingOK = true;
            this.Close();
        }

        void cancelButton_Click_Handler(object o, EventArgs s)
        {
            isImportSettingOK = false;
            this.Close();
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form sees these keys before the focused control
        /// does. Enter maps to OK and Escape to Cancel, and one key can match only one of the two
        /// checks.
        /// </summary>
        void ImportForm_KeyDown_Handler(object o, KeyEventArgs s)
        {
            if (s.KeyCode == Keys.Return) //Enter
            {
                this.okButton_Click_Handler(o, s);
            }
            if (s.KeyCode == Keys.Escape) //Esc
            {
                this.cancelButton_Click_Handler(o, s);
            }
        }
    }
}
