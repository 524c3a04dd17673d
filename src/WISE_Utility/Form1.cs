/*
 * Main window of a configuration utility that runs background work on threads and lets the user
 * pick a display language. The constructor reads the saved language from initial.xml, or falls
 * back to the OS culture, and applies it before the controls are built. It then wires the grid
 * events, creates the block mutexes, detaches several tab pages, puts the UI into its idle state
 * and starts a scan. Worker threads live in fields: SetRunningState switches the controls between
 * idle and running, and StopWorkerThreads aborts the threads and clears those fields. On closing,
 * the form asks for confirmation while work is in progress, then writes the current language back
 * to initial.xml.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace WISE_Utility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Filled in the constructor with one Mutex per slot, so its length equals blockMutexCount.
        /// </summary>
        public Mutex[] BlockMutex;
        int blockMutexCount = 5;
        public Hashtable IP_Table, PW_Table;
        public bool step1DataGridViewLocked = false;
        public bool step2DataGridViewLocked = false;
        string firmwarePath;
        string firmwareFileName;
        string projectPath;
        string projectName;
        string packagePath;
        string packageName;
        int sourceRowIndex;
        Engine.WorkerState sourceRuleTask;
        string sourceRuleName;
        string sourcePassword;
        string studioPath;
        string studioFileName;

        AboutForm aboutForm = new AboutForm();
        SelectIPForm selectIpForm = new SelectIPForm();

        public InputPasswordForm InputPasswordForm = new InputPasswordForm();
        public ImportForm ImportForm = new ImportForm();
        public DebugForm debugform = new DebugForm();
        ACTION onCompleted;
        /// <summary>
        /// StopWorkerThreads aborts these threads and sets each field back to null. ConfirmClose
        /// treats a non-null checkerThread, readerThread or monitorThread as work still running.
        /// </summary>
        TaskCore.ConfigTask[] workers;
        Thread[] threads;
        Thread readerThread;
        TaskCore.ConfigTask currentTask;
        Thread taskThread;
        Thread monitorThread;
        Thread checkerThread;
        private System.ComponentModel.IContainer components;
        private MenuStrip mainMenu;
        private ToolStripMenuItem toolMenuItem;
        private ToolStripMenuItem englishMenuItem;
        private ToolStripMenuItem traditionalChineseMenuItem;
        private ToolStripMenuItem simplifiedChineseMenuItem;
        private ToolStripMenuItem helpMenuItem;
        private Panel step2Panel;
        public DataGridView step2DataGridView;
        private Panel mainPanel;
        private Panel contentPanel;
        private Label step1Label;
        public DataGridView step1DataGridView;
        private Label step2Label;
        private Panel progressPanel;
        private Label progressLabel;
        private Label statusLabel;
        private Panel progressPanelHost;
        private PictureBox logoPictureBox;
        private Label titleLabel;
        private Panel secondPanel;
        private PictureBox secondPanelPictureBox;
        private Label hintLabel;
        private Button runButton;
        private DataGridViewButtonColumn actionColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn valueColumn;
        private DataGridViewTextBoxColumn typeColumn;
        private DataGridViewTextBoxColumn sizeColumn;
        private DataGridViewTextBoxColumn dateColumn;
        private DataGridViewTextBoxColumn pathColumn;
        private DataGridViewTextBoxColumn noteColumn;
        private Button importButton;
        private Button exportButton;
        private ToolTip mainToolTip;
        private ToolTip actionToolTip;
        private ToolTip hintToolTip;
        private DataGridViewButtonColumn removeColumn;
        private DataGridViewTextBoxColumn keyColumn;
        private DataGridViewTextBoxColumn idColumn;
        private DataGridViewTextBoxColumn statusColumn;
        private DataGridViewTextBoxColumn messageColumn;
        private ToolStripMenuItem cancelMenuItem;
        private TabControl mainTabs;
        private TabPage homeTab;
        private Button browseButton;
        private TextBox browsePathBox;
        private Label browseLabel;
        private Button applyButton;
        private TabPage modeTabPage;
        private ComboBox ruleActionComboBox;
        private Label ruleActionLabel;
        private Button applyButton2;
        private TabPage logTab;
        private TextBox projectIdBox;
        private TextBox projectPathBox;
        private Label logLabel;
        private Button clearLogButton;
        private Button exportLogButton;
        private Label exportLabel;
        private Button refreshButton;
        private Label refreshLabel;
        private TabPage ipTab;
        private Panel ipPanel;
        private PictureBox ipPictureBox;
        private Button ipButton;
        private TextBox ipBox;
        private Label ipLabel;
        private TabPage passwordTab;
        private Panel modeTwoPanel;
        private PictureBox passwordPictureBox;
        private Label passwordLabel;
        private TextBox passwordBox;
        private Button passwordButton;
        private TextBox studioPathBox;
        private Label passwordConfirmLabel;
        private TabPage portTab;
        private Panel modeOnePanel;
        private Label portLabel;
        private PictureBox portPictureBox;
        private Button portButton;
        private TextBox backupFolderBox;
        private TabPage aboutTab;
        private Panel aboutPanel;
        private PictureBox aboutPictureBox;
        private Button aboutButton;
        private TextBox debugFolderBox;
        private Label aboutLabel;
        private ToolTip passwordToolTip;


        /// <summary>
        /// LoadLanguageSetting and ApplyLocale run before InitializeComponent, so the language is
        /// already selected when the controls are created.
        /// </summary>
        public Form1()
        {
            LoadLanguageSetting();
            ApplyLocale();
            InitializeComponent();

            this.FormClosing += this.ConfirmClose;
            // Clicking the menu strip commits any edit still open in the step 2 grid.
            this.mainMenu.Click += this.CommitGridEdit;

            step1DataGridView.DoubleClick += this.HandleNoopEvent;
            step2DataGridView.DoubleClick += this.HandleEmptyEvent;

            step2DataGridView.CellFormatting += this.MaskPasswordCell;

            step2DataGridView.CellValueChanged += this.HandleStep2CellClick;

            step2DataGridView.RowsAdded += this.OnStep2RowsAdded;

            step2DataGridView.RowsRemoved += this.OnStep2RowsRemoved;
            // The step 2 grid's column is looked up by pathColumn's name, so its cells are
            // left-aligned.
            step2DataGridView.Columns[pathColumn.Name].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;

            // blockMutexCount is 5, so five mutexes are created.
            BlockMutex = new Mutex[blockMutexCount];
            for (int i = 0; i < blockMutexCount; i++)
            {

                BlockMutex[i] = new Mutex();
            }

            // The handler is attached before SelectedIndex is set to 0. If the index was not
            // already 0, OnModeChanged runs once for the initial selection.
            ruleActionComboBox.SelectedIndexChanged += new EventHandler(OnModeChanged);
            
            ruleActionComboBox.SelectedIndex = 0;
            applyButton2.Enabled = false;
            // Setting Parent to null removes a tab page from mainTabs without disposing it.
            // Assigning mainTabs as its Parent again shows it.
            ipTab.Parent = null;
            passwordTab.Parent = null;
            portTab.Parent = null;
            aboutTab.Parent = null;

            ApplyLanguageTexts();
            // true is the idle state: menus, run, import and export are enabled, the grids are
            // unlocked, and the progress and second panels are hidden.
            SetRunningState(true);
            statusLabel.Visible = false;

            StartScan();
            // logTab is detached only after StartScan has been called.
            logTab.Parent = null;
        }


        void ApplyLocale()
        {
            LanResource.Locale.change_Locale(LanResource.Locale.Current_Lan);
        }
        private void ShowMessage(string message, string capital)
        {
            MessageBox.Show(message, capital);
        }

        /// <summary>
        /// refesh true means idle and editable; false means running. Calls from a worker thread are
        /// re-sent to the UI thread through Invoke. For example, SetRunningState(false) disables
        /// the run, import and export buttons and the tabs, shows cancelMenuItem and locks both
        /// grids. The two panels are changed only on true, so their visibility is left as it is
        /// when going to the running state.
        /// </summary>
        void SetRunningState(bool refesh)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EnableHandler(SetRunningState), new object[] { refesh });
            }
            else
            {
                toolMenuItem.Enabled = (refesh == true);
                helpMenuItem.Enabled = (refesh == true);
                cancelMenuItem.Visible = !refesh;
                runButton.Enabled = refesh;
                SetStep1Locked(!refesh);
                importButton.Enabled = (refesh == true);
                exportButton.Enabled = (refesh == true);
                SetStep2Locked(!refesh);
                mainTabs.Enabled = refesh;
                if (refesh)
                {
                    SetProgressPanelVisible(!refesh);
                    SetSecondPanelVisible(!refesh);
                }
            }
        }

        /// <summary>
        /// Calls from another thread are re-run on the UI thread through Invoke before
        /// progressPanelHost is touched.
        /// </summary>
        void SetProgressPanelVisible(bool searchGif)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetProgressPanelHandler(SetProgressPanelVisible), new object[] { searchGif });
            }
            else
            {
                progressPanelHost.Visible = searchGif;
            }
        }

        /// <summary>
        /// Uses the same Invoke pattern as SetProgressPanelVisible, for secondPanel.
        /// </summary>
        void SetSecondPanelVisible(bool useing)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SetSecondPanelHandler(SetSecondPanelVisible), new object[] { useing });
            }
            else
            {
                secondPanel.Visible = useing;
            }
        }

        /// <summary>
        /// Each thread is aborted in its own try, so a failure in one group does not stop the
        /// others. In the threads array, an exception ends the loop: later threads are not aborted
        /// and the array stays non-null. The workers field is not touched.
        /// </summary>
        void StopWorkerThreads()
        {
            if (threads != null)
            {
                try
                {
                    foreach (var item in threads)
                    {
                        item.Abort();
                    }
                    threads = null;
                }
                catch
                {

                }
            }

            if (readerThread != null)
            {
                try
                {
                    readerThread.Abort();
                    readerThread = null;
                }
                catch
                {

                }
            }
            if (taskThread != null)
            {
                try
                {
                    taskThread.Abort();
                    taskThread = null;
                }
                catch
                {

                }
            }
            if (monitorThread != null)
            {
                try
                {
                    monitorThread.Abort();
                    monitorThread = null;
                }
                catch
                {

                }
            }

            if (checkerThread != null)
            {
                try
                {
                    checkerThread.Abort();
                    checkerThread = null;

                }
                catch
                {

                }
            }
        }

        void ConfirmClose(object sender, FormClosingEventArgs e)
        {
            // Only these three threads trigger the prompt. A running taskThread or threads array
            // alone lets the form close without asking.
            if ((checkerThread != null) || (readerThread != null) || (monitorThread != null))
            {
                DialogResult result = MessageBox.Show(LanResource.Locale.GetString("QA_ShoulCancelProcess"), LanResource.Locale.GetString("CAP_WARNING"), MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    StopWorkerThreads();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Setting e.Cancel keeps the form open; SaveLanguageSetting below still runs
                    // in that case.
                    e.Cancel = true;
                }
            }

            SaveLanguageSetting();

        }

        void CommitGridEdit(object sender, EventArgs e)
        {

            // EndEdit pushes the pending cell value into the grid, which raises CellValueChanged
            // if the value changed.
            step2DataGridView.EndEdit();
        }

        /// <summary>
        /// Returns true only when initial.xml loads and contains a language_setting element. If
        /// that element is missing, en_US is chosen and false is returned without checking the OS
        /// culture. A missing file, bad XML or a missing sel attribute throws, and the catch maps
        /// the current culture instead.
        /// </summary>
        bool LoadLanguageSetting()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(Directory.GetCurrentDirectory() + @"\initial.xml");

                XmlNode language_setting_node = xmlDoc.SelectSingleNode("//language_setting");
                if (language_setting_node == null)
                {
                    LanResource.Locale.Current_Lan = LanResource.Locale.Language.en_US;
                    return false;
                }
                else
                {
                    string value = Convert.ToString(((XmlElement)language_setting_node).GetAttributeNode("sel").Value);
                    // The case strings match the enum member names that SaveLanguageSetting
                    // writes, so a saved choice reads back unchanged. A saved "en_US", or any
                    // unknown value, falls to default.
                    switch (value)
                    {
                        case "zh_TW":
                            LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_TW;
                            break;
                        case "zh_SC":
                            LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_SC;
                            break;
                        default:
                            LanResource.Locale.Current_Lan = LanResource.Locale.Language.en_US;
                            break;
                    }
                }
            }
            catch
            {
                // Exact string match on the IETF tag. For example, "zh-HK" gives zh_TW, "zh-SG"
                // gives zh_SC, and "fr-FR" or any tag not listed gives en_US.
                string CultureString = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag;
                switch(CultureString)
                {
                    case "zh-TW":
                    case "zh-HK":
                    case "zh-MO":
                    case "zh-Hant":
                    case "zh-CHT":
                        LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_TW;
                        break;
                    case "zh-CHS":
                    case "zh-CN":
                    case "zh-SG":
                    case "zh-Hans":
                        LanResource.Locale.Current_Lan = LanResource.Locale.Language.zh_SC;
                        break;
                    default:
                        LanResource.Locale.Current_Lan = LanResource.Locale.Language.en_US;
                        break;
                }
                return false;
            }

            return true;
        }


        /// <summary>
        /// Replaces initial.xml with a new document that holds a root "tag" with one
        /// language_setting element, so any other content in the file is lost. It uses the same
        /// current-directory path as LoadLanguageSetting. Returns false if writing fails.
        /// </summary>
        bool SaveLanguageSetting()
        {
            try
            {
                string local_path = Directory.GetCurrentDirectory() + @"\initial.xml";

                XmlDocument xml_file = new XmlDocument();

                XmlElement xml_root = xml_file.CreateElement("tag");

                XmlElement language_setting = xml_file.CreateElement("language_setting");
                // Convert.ToString on an enum value gives the member name, such as "zh_TW", which
                // is the form LoadLanguageSetting's switch expects.
                language_setting.SetAttribute("sel", Convert.ToString(LanResource.Locale.Current_Lan));
                xml_root.AppendChild(language_setting);
                xml_file.AppendChild(xml_root);
                xml_file.Save(local_path);
            }
            catch
            {
                return false;
            }
            return true;
        }

        private void ShowAboutDialog(object sender, EventArgs e)
        {
            // Shown modally, so the main window stays blocked until the dialog closes. The same
            // aboutForm instance is reused on each call.
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Switches to English, then ApplyLanguageTexts redraws the control texts in that language.
        /// </summary>
        private void SwitchToEnglish(object sender, EventArgs e)
        {
            LanResource.Locale.change_Locale(LanResource.Locale.Language.en_US);
            ApplyLanguageTexts();
        }

        /// <summary>
        /// Switches to Traditional Chinese, then refreshes the texts the same way as
        /// SwitchToEnglish.
        /// </summary>
        private void SwitchToTraditionalChinese(object sender, EventArgs e)
        {
            LanResource.Locale.change_Locale(LanResource.Locale.Language.zh_TW);
            ApplyLanguageTexts();
        }

        /// <summary>
        /// Switches to Simplified Chinese, then refreshes the texts the same way as
        /// SwitchToEnglish.
        /// </summary>
        private void SwitchToSimplifiedChinese(object sender, EventArgs e)
        {
            LanResource.Locale.change_Locale(LanResource.Locale.Language.zh_SC);
            ApplyLanguageTexts();
        }

        /// <summary>
        /// Only OK stops the threads and returns the UI to its idle state. Cancel leaves the
        /// running work and the locked controls as they are.
        /// </summary>
        private void ConfirmStopAndReset(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show(LanResource.Locale.GetString("QA_ScannedCanceled"),
                LanResource.Locale.GetString("CAP_WARNING"),
                MessageBoxButtons.OKCancel);

            if (result == DialogResult.OK)
            {
                StopWorkerThreads();
                SetRunningState(true);
                return;
            }
        }
    }
}
