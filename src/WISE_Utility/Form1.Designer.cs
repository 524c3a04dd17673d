using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Ionic.Zip;
using WISE_Utility.Properties;
using System.Text;
using System.Net.Sockets;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace WISE_Utility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds every control, with layout suspended until the end to avoid repeated layout
        /// passes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.toolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.traditionalChineseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simplifiedChineseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.step2Panel = new System.Windows.Forms.Panel();
            this.importButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.secondPanel = new System.Windows.Forms.Panel();
            this.secondPanelPictureBox = new System.Windows.Forms.PictureBox();
            this.hintLabel = new System.Windows.Forms.Label();
            this.step2Label = new System.Windows.Forms.Label();
            this.step2DataGridView = new System.Windows.Forms.DataGridView();
            this.actionColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sizeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pathColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.noteColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.progressPanel = new System.Windows.Forms.Panel();
            this.progressLabel = new System.Windows.Forms.Label();
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.homeTab = new System.Windows.Forms.TabPage();
            this.browseButton = new System.Windows.Forms.Button();
            this.browsePathBox = new System.Windows.Forms.TextBox();
            this.browseLabel = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.modeTabPage = new System.Windows.Forms.TabPage();
            this.ruleActionComboBox = new System.Windows.Forms.ComboBox();
            this.ruleActionLabel = new System.Windows.Forms.Label();
            this.applyButton2 = new System.Windows.Forms.Button();
            this.logTab = new System.Windows.Forms.TabPage();
            this.projectIdBox = new System.Windows.Forms.TextBox();
            this.projectPathBox = new System.Windows.Forms.TextBox();
            this.logLabel = new System.Windows.Forms.Label();
            this.clearLogButton = new System.Windows.Forms.Button();
            this.exportLogButton = new System.Windows.Forms.Button();
            this.exportLabel = new System.Windows.Forms.Label();
            this.refreshButton = new System.Windows.Forms.Button();
            this.refreshLabel = new System.Windows.Forms.Label();
            this.ipTab = new System.Windows.Forms.TabPage();
            this.ipPanel = new System.Windows.Forms.Panel();
            this.ipPictureBox = new System.Windows.Forms.PictureBox();
            this.ipButton = new System.Windows.Forms.Button();
            this.ipBox = new System.Windows.Forms.TextBox();
            this.ipLabel = new System.Windows.Forms.Label();
            this.passwordTab = new System.Windows.Forms.TabPage();
            this.modeTwoPanel = new System.Windows.Forms.Panel();
            this.passwordPictureBox = new System.Windows.Forms.PictureBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordBox = new System.Windows.Forms.TextBox();
            this.passwordButton = new System.Windows.Forms.Button();
            this.studioPathBox = new System.Windows.Forms.TextBox();
            this.passwordConfirmLabel = new System.Windows.Forms.Label();
            this.portTab = new System.Windows.Forms.TabPage();
            this.modeOnePanel = new System.Windows.Forms.Panel();
            this.portLabel = new System.Windows.Forms.Label();
            this.portPictureBox = new System.Windows.Forms.PictureBox();
            this.portButton = new System.Windows.Forms.Button();
            this.backupFolderBox = new System.Windows.Forms.TextBox();
            this.aboutTab = new System.Windows.Forms.TabPage();
            this.aboutPanel = new System.Windows.Forms.Panel();
            this.aboutPictureBox = new System.Windows.Forms.PictureBox();
            this.aboutButton = new System.Windows.Forms.Button();
            this.debugFolderBox = new System.Windows.Forms.TextBox();
            this.aboutLabel = new System.Windows.Forms.Label();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.runButton = new System.Windows.Forms.Button();
            this.progressPanelHost = new System.Windows.Forms.Panel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.step1DataGridView = new System.Windows.Forms.DataGridView();
            this.removeColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.keyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messageColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.step1Label = new System.Windows.Forms.Label();
            this.mainToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.actionToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.hintToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.passwordToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mainMenu.SuspendLayout();
            this.step2Panel.SuspendLayout();
            this.secondPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondPanelPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.step2DataGridView)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            this.mainTabs.SuspendLayout();
            this.homeTab.SuspendLayout();
            this.modeTabPage.SuspendLayout();
            this.logTab.SuspendLayout();
            this.ipTab.SuspendLayout();
            this.ipPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipPictureBox)).BeginInit();
            this.passwordTab.SuspendLayout();
            this.modeTwoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordPictureBox)).BeginInit();
            this.portTab.SuspendLayout();
            this.modeOnePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portPictureBox)).BeginInit();
            this.aboutTab.SuspendLayout();
            this.aboutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutPictureBox)).BeginInit();
            this.contentPanel.SuspendLayout();
            this.progressPanelHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.step1DataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainMenu.AutoSize = false;
            this.mainMenu.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.mainMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.mainMenu.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(36652), 11.25F);
            this.mainMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolMenuItem,
            this.helpMenuItem,
            this.cancelMenuItem});
            this.mainMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = global::Resources2.StringTable.GetString(36666);
            this.mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mainMenu.Size = new System.Drawing.Size(974, 25);
            this.mainMenu.TabIndex = 22;
            // 
            // toolMenuItem
            // 
            this.toolMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishMenuItem,
            this.traditionalChineseMenuItem,
            this.simplifiedChineseMenuItem});
            this.toolMenuItem.Name = global::Resources2.StringTable.GetString(36694);
            this.toolMenuItem.Size = new System.Drawing.Size(84, 21);
            this.toolMenuItem.Text = global::Resources2.StringTable.GetString(36748);
            // 
            // englishMenuItem
            // 
            this.englishMenuItem.Name = global::Resources2.StringTable.GetString(36768);
            this.englishMenuItem.Size = new System.Drawing.Size(140, 22);
            this.englishMenuItem.Text = global::Resources2.StringTable.GetString(36820);
            this.englishMenuItem.Click += new System.EventHandler(this.SwitchToEnglish);
            // 
            // traditionalChineseMenuItem
            // 
            this.traditionalChineseMenuItem.Name = global::Resources2.StringTable.GetString(36838);
            this.traditionalChineseMenuItem.Size = new System.Drawing.Size(140, 22);
            this.traditionalChineseMenuItem.Text = global::Resources2.StringTable.GetString(36884);
            this.traditionalChineseMenuItem.Click += new System.EventHandler(this.SwitchToTraditionalChinese);
            // 
            // simplifiedChineseMenuItem
            // 
            this.simplifiedChineseMenuItem.Name = global::Resources2.StringTable.GetString(36896);
            this.simplifiedChineseMenuItem.Size = new System.Drawing.Size(140, 22);
            this.simplifiedChineseMenuItem.Text = global::Resources2.StringTable.GetString(36942);
            this.simplifiedChineseMenuItem.Click += new System.EventHandler(this.SwitchToSimplifiedChinese);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Name = global::Resources2.StringTable.GetString(36954);
            this.helpMenuItem.Size = new System.Drawing.Size(57, 21);
            this.helpMenuItem.Text = global::Resources2.StringTable.GetString(37002);
            this.helpMenuItem.Click += new System.EventHandler(this.ShowAboutDialog);
            // 
            // cancelMenuItem
            // 
            this.cancelMenuItem.Name = global::Resources2.StringTable.GetString(37016);
            this.cancelMenuItem.Size = new System.Drawing.Size(50, 21);
            this.cancelMenuItem.Text = global::Resources2.StringTable.GetString(37062);
            this.cancelMenuItem.Click += new System.EventHandler(this.ConfirmStopAndReset);
            // 
            // step2Panel
            // 
            this.step2Panel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.step2Panel.BackColor = System.Drawing.SystemColors.Control;
            this.step2Panel.Controls.Add(this.importButton);
            this.step2Panel.Controls.Add(this.exportButton);
            this.step2Panel.Controls.Add(this.secondPanel);
            this.step2Panel.Controls.Add(this.step2Label);
            this.step2Panel.Controls.Add(this.step2DataGridView);
            this.step2Panel.Location = new System.Drawing.Point(7, 312);
            this.step2Panel.Name = global::Resources2.StringTable.GetString(37074);
            this.step2Panel.Size = new System.Drawing.Size(960, 278);
            this.step2Panel.TabIndex = 14;
            // 
            // importButton
            // 
            this.importButton.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.importButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.importButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.importButton.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.importButton.Image = global::WISE_Utility.Properties.Resources.upload;
            this.importButton.Location = new System.Drawing.Point(898, 7);
            this.importButton.Name = global::Resources2.StringTable.GetString(37090);
            this.importButton.Size = new System.Drawing.Size(25, 25);
            this.importButton.TabIndex = 53;
            this.importButton.UseVisualStyleBackColor = false;
            this.importButton.Click += new System.EventHandler(this.OnImportClick);
            // 
            // exportButton
            // 
            this.exportButton.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.exportButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.exportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exportButton.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.exportButton.Image = global::WISE_Utility.Properties.Resources.download;
            this.exportButton.Location = new System.Drawing.Point(926, 7);
            this.exportButton.Name = global::Resources2.StringTable.GetString(37126);
            this.exportButton.Size = new System.Drawing.Size(25, 25);
            this.exportButton.TabIndex = 52;
            this.exportButton.UseVisualStyleBackColor = false;
            this.exportButton.Click += new System.EventHandler(this.OnExportClick);
            // 
            // secondPanel
            // 
            this.secondPanel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.secondPanel.Controls.Add(this.secondPanelPictureBox);
            this.secondPanel.Controls.Add(this.hintLabel);
            this.secondPanel.Location = new System.Drawing.Point(793, 7);
            this.secondPanel.Name = global::Resources2.StringTable.GetString(37162);
            this.secondPanel.Size = new System.Drawing.Size(102, 24);
            this.secondPanel.TabIndex = 48;
            // 
            // secondPanelPictureBox
            // 
            this.secondPanelPictureBox.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.secondPanelPictureBox.Image = global::WISE_Utility.Properties.Resources.updating;
            this.secondPanelPictureBox.Location = new System.Drawing.Point(6, 4);
            this.secondPanelPictureBox.Name = global::Resources2.StringTable.GetString(37200);
            this.secondPanelPictureBox.Size = new System.Drawing.Size(16, 16);
            this.secondPanelPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.secondPanelPictureBox.TabIndex = 20;
            this.secondPanelPictureBox.TabStop = false;
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(37234), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.hintLabel.ForeColor = System.Drawing.Color.Red;
            this.hintLabel.Location = new System.Drawing.Point(28, 6);
            this.hintLabel.Name = global::Resources2.StringTable.GetString(37246);
            this.hintLabel.Size = new System.Drawing.Size(63, 12);
            this.hintLabel.TabIndex = 21;
            this.hintLabel.Text = global::Resources2.StringTable.GetString(37284);
            // 
            // step2Label
            // 
            this.step2Label.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.step2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.step2Label.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(37308), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.step2Label.Location = new System.Drawing.Point(5, 2);
            this.step2Label.Name = global::Resources2.StringTable.GetString(37320);
            this.step2Label.Size = new System.Drawing.Size(951, 35);
            this.step2Label.TabIndex = 45;
            this.step2Label.Text = global::Resources2.StringTable.GetString(37354);
            this.step2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // step2DataGridView
            // 
            this.step2DataGridView.AllowUserToAddRows = false;
            this.step2DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(37398), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.step2DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.step2DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.step2DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.actionColumn,
            this.nameColumn,
            this.valueColumn,
            this.typeColumn,
            this.sizeColumn,
            this.dateColumn,
            this.pathColumn,
            this.noteColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(37410), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.step2DataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.step2DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.step2DataGridView.EnableHeadersVisualStyles = false;
            this.step2DataGridView.Location = new System.Drawing.Point(5, 45);
            this.step2DataGridView.MultiSelect = false;
            this.step2DataGridView.Name = global::Resources2.StringTable.GetString(37422);
            this.step2DataGridView.RowHeadersVisible = false;
            this.step2DataGridView.RowTemplate.Height = 24;
            this.step2DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.step2DataGridView.Size = new System.Drawing.Size(951, 227);
            this.step2DataGridView.TabIndex = 10;
            this.step2DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnStep2CellClick);
            this.step2DataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.step2DataGridView_MouseClick);
            // 
            // actionColumn
            // 
            this.actionColumn.HeaderText = "";
            this.actionColumn.Name = global::Resources2.StringTable.GetString(37460);
            this.actionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.actionColumn.Width = 70;
            // 
            // nameColumn
            // 
            this.nameColumn.HeaderText = global::Resources2.StringTable.GetString(37488);
            this.nameColumn.Name = global::Resources2.StringTable.GetString(37502);
            this.nameColumn.ReadOnly = true;
            this.nameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.nameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.nameColumn.Width = 55;
            // 
            // valueColumn
            // 
            this.valueColumn.HeaderText = global::Resources2.StringTable.GetString(37528);
            this.valueColumn.Name = global::Resources2.StringTable.GetString(37536);
            this.valueColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.valueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.valueColumn.Width = 120;
            // 
            // typeColumn
            // 
            this.typeColumn.HeaderText = global::Resources2.StringTable.GetString(37556);
            this.typeColumn.Name = global::Resources2.StringTable.GetString(37576);
            this.typeColumn.ReadOnly = true;
            this.typeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.typeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.typeColumn.Width = 120;
            // 
            // sizeColumn
            // 
            this.sizeColumn.HeaderText = global::Resources2.StringTable.GetString(37608);
            this.sizeColumn.Name = global::Resources2.StringTable.GetString(37626);
            this.sizeColumn.ReadOnly = true;
            this.sizeColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.sizeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dateColumn
            // 
            this.dateColumn.HeaderText = global::Resources2.StringTable.GetString(37656);
            this.dateColumn.Name = global::Resources2.StringTable.GetString(37676);
            this.dateColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dateColumn.Width = 120;
            // 
            // pathColumn
            // 
            this.pathColumn.HeaderText = global::Resources2.StringTable.GetString(37708);
            this.pathColumn.Name = global::Resources2.StringTable.GetString(37728);
            this.pathColumn.ReadOnly = true;
            this.pathColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.pathColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.pathColumn.Width = 55;
            // 
            // noteColumn
            // 
            this.noteColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.noteColumn.HeaderText = global::Resources2.StringTable.GetString(37760);
            this.noteColumn.Name = global::Resources2.StringTable.GetString(37776);
            this.noteColumn.ReadOnly = true;
            this.noteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.noteColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mainPanel.Controls.Add(this.progressPanel);
            this.mainPanel.Controls.Add(this.contentPanel);
            this.mainPanel.Controls.Add(this.step2Panel);
            this.mainPanel.Controls.Add(this.mainMenu);
            this.mainPanel.Location = new System.Drawing.Point(2, 1);
            this.mainPanel.Name = global::Resources2.StringTable.GetString(37804);
            this.mainPanel.Size = new System.Drawing.Size(974, 833);
            this.mainPanel.TabIndex = 0;
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.BackColor = System.Drawing.SystemColors.Control;
            this.progressPanel.Controls.Add(this.progressLabel);
            this.progressPanel.Controls.Add(this.mainTabs);
            this.progressPanel.Location = new System.Drawing.Point(7, 596);
            this.progressPanel.Name = global::Resources2.StringTable.GetString(37820);
            this.progressPanel.Size = new System.Drawing.Size(960, 233);
            this.progressPanel.TabIndex = 26;
            // 
            // progressLabel
            // 
            this.progressLabel.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.progressLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressLabel.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(37836), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.progressLabel.Location = new System.Drawing.Point(5, 2);
            this.progressLabel.Name = global::Resources2.StringTable.GetString(37848);
            this.progressLabel.Size = new System.Drawing.Size(951, 35);
            this.progressLabel.TabIndex = 46;
            this.progressLabel.Text = global::Resources2.StringTable.GetString(37882);
            this.progressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mainTabs
            // 
            this.mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabs.Controls.Add(this.homeTab);
            this.mainTabs.Controls.Add(this.modeTabPage);
            this.mainTabs.Controls.Add(this.logTab);
            this.mainTabs.Controls.Add(this.ipTab);
            this.mainTabs.Controls.Add(this.passwordTab);
            this.mainTabs.Controls.Add(this.portTab);
            this.mainTabs.Controls.Add(this.aboutTab);
            this.mainTabs.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(37926), 11.25F, System.Drawing.FontStyle.Bold);
            this.mainTabs.Location = new System.Drawing.Point(5, 45);
            this.mainTabs.Name = global::Resources2.StringTable.GetString(37940);
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(951, 185);
            this.mainTabs.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.mainTabs.TabIndex = 20;
            // 
            // homeTab
            // 
            this.homeTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.homeTab.Controls.Add(this.browseButton);
            this.homeTab.Controls.Add(this.browsePathBox);
            this.homeTab.Controls.Add(this.browseLabel);
            this.homeTab.Controls.Add(this.applyButton);
            this.homeTab.Location = new System.Drawing.Point(4, 27);
            this.homeTab.Name = global::Resources2.StringTable.GetString(37966);
            this.homeTab.Padding = new System.Windows.Forms.Padding(3);
            this.homeTab.Size = new System.Drawing.Size(943, 154);
            this.homeTab.TabIndex = 0;
            this.homeTab.Text = global::Resources2.StringTable.GetString(37992);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(665, 23);
            this.browseButton.Name = global::Resources2.StringTable.GetString(38026);
            this.browseButton.Size = new System.Drawing.Size(31, 23);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = global::Resources2.StringTable.GetString(38060);
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.BrowseFirmware_Click);
            // 
            // browsePathBox
            // 
            this.browsePathBox.BackColor = System.Drawing.Color.White;
            this.browsePathBox.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(38070), 11.25F);
            this.browsePathBox.Location = new System.Drawing.Point(107, 23);
            this.browsePathBox.Name = global::Resources2.StringTable.GetString(38082);
            this.browsePathBox.ReadOnly = true;
            this.browsePathBox.Size = new System.Drawing.Size(552, 25);
            this.browsePathBox.TabIndex = 1;
            // 
            // browseLabel
            // 
            this.browseLabel.BackColor = System.Drawing.Color.Transparent;
            this.browseLabel.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(38120), 12F, System.Drawing.FontStyle.Bold);
            this.browseLabel.Location = new System.Drawing.Point(6, 29);
            this.browseLabel.Name = global::Resources2.StringTable.GetString(38134);
            this.browseLabel.Size = new System.Drawing.Size(95, 19);
            this.browseLabel.TabIndex = 0;
            this.browseLabel.Text = global::Resources2.StringTable.GetString(38168);
            this.browseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(38190), 11.25F, System.Drawing.FontStyle.Bold);
            this.applyButton.Location = new System.Drawing.Point(620, 69);
            this.applyButton.Name = global::Resources2.StringTable.GetString(38204);
            this.applyButton.Size = new System.Drawing.Size(75, 25);
            this.applyButton.TabIndex = 8;
            this.applyButton.Tag = global::Resources2.StringTable.GetString(38240);
            this.applyButton.Text = global::Resources2.StringTable.GetString(38254);
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.UpdateFirmware_Click);
            // 
            // modeTabPage
            // 
            this.modeTabPage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.modeTabPage.Controls.Add(this.ruleActionComboBox);
            this.modeTabPage.Controls.Add(this.ruleActionLabel);
            this.modeTabPage.Controls.Add(this.applyButton2);
            this.modeTabPage.Location = new System.Drawing.Point(4, 27);
            this.modeTabPage.Name = global::Resources2.StringTable.GetString(38268);
            this.modeTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.modeTabPage.Size = new System.Drawing.Size(943, 154);
            this.modeTabPage.TabIndex = 1;
            this.modeTabPage.Text = global::Resources2.StringTable.GetString(38302);
            // 
            // ruleActionComboBox
            // 
            this.ruleActionComboBox.BackColor = System.Drawing.Color.White;
            this.ruleActionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ruleActionComboBox.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(38346), 11.25F);
            this.ruleActionComboBox.FormattingEnabled = true;
            this.ruleActionComboBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ruleActionComboBox.Items.AddRange(new object[] {
            global::Resources2.StringTable.GetString(38360),
            global::Resources2.StringTable.GetString(38414),
            global::Resources2.StringTable.GetString(38440),
            global::Resources2.StringTable.GetString(38494),
            global::Resources2.StringTable.GetString(38550)});
            this.ruleActionComboBox.Location = new System.Drawing.Point(107, 17);
            this.ruleActionComboBox.Name = global::Resources2.StringTable.GetString(38588);
            this.ruleActionComboBox.Size = new System.Drawing.Size(500, 25);
            this.ruleActionComboBox.TabIndex = 5;
            // 
            // ruleActionLabel
            // 
            this.ruleActionLabel.BackColor = System.Drawing.Color.Transparent;
            this.ruleActionLabel.Location = new System.Drawing.Point(6, 24);
            this.ruleActionLabel.Name = global::Resources2.StringTable.GetString(38624);
            this.ruleActionLabel.Size = new System.Drawing.Size(95, 18);
            this.ruleActionLabel.TabIndex = 4;
            this.ruleActionLabel.Text = global::Resources2.StringTable.GetString(38662);
            this.ruleActionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // applyButton2
            // 
            this.applyButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton2.Location = new System.Drawing.Point(621, 110);
            this.applyButton2.Name = global::Resources2.StringTable.GetString(38682);
            this.applyButton2.Size = new System.Drawing.Size(75, 25);
            this.applyButton2.TabIndex = 3;
            this.applyButton2.Text = global::Resources2.StringTable.GetString(38726);
            this.applyButton2.UseVisualStyleBackColor = true;
            this.applyButton2.Click += new System.EventHandler(this.RunRuleAction_Click);
            // 
            // logTab
            // 
            this.logTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.logTab.Controls.Add(this.projectIdBox);
            this.logTab.Controls.Add(this.projectPathBox);
            this.logTab.Controls.Add(this.logLabel);
            this.logTab.Controls.Add(this.clearLogButton);
            this.logTab.Controls.Add(this.exportLogButton);
            this.logTab.Controls.Add(this.exportLabel);
            this.logTab.Controls.Add(this.refreshButton);
            this.logTab.Controls.Add(this.refreshLabel);
            this.logTab.Location = new System.Drawing.Point(4, 27);
            this.logTab.Name = global::Resources2.StringTable.GetString(38740);
            this.logTab.Padding = new System.Windows.Forms.Padding(3);
            this.logTab.Size = new System.Drawing.Size(943, 154);
            this.logTab.TabIndex = 2;
            this.logTab.Text = global::Resources2.StringTable.GetString(38772);
            this.logTab.UseVisualStyleBackColor = true;
            // 
            // projectIdBox
            // 
            this.projectIdBox.BackColor = System.Drawing.Color.White;
            this.projectIdBox.Location = new System.Drawing.Point(137, 78);
            this.projectIdBox.Name = global::Resources2.StringTable.GetString(38802);
            this.projectIdBox.Size = new System.Drawing.Size(552, 25);
            this.projectIdBox.TabIndex = 12;
            // 
            // projectPathBox
            // 
            this.projectPathBox.BackColor = System.Drawing.Color.White;
            this.projectPathBox.Location = new System.Drawing.Point(137, 13);
            this.projectPathBox.Name = global::Resources2.StringTable.GetString(38830);
            this.projectPathBox.ReadOnly = true;
            this.projectPathBox.Size = new System.Drawing.Size(552, 25);
            this.projectPathBox.TabIndex = 2;
            // 
            // logLabel
            // 
            this.logLabel.Location = new System.Drawing.Point(15, 81);
            this.logLabel.Name = global::Resources2.StringTable.GetString(38864);
            this.logLabel.Size = new System.Drawing.Size(116, 18);
            this.logLabel.TabIndex = 10;
            this.logLabel.Text = global::Resources2.StringTable.GetString(38896);
            this.logLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // clearLogButton
            // 
            this.clearLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clearLogButton.Location = new System.Drawing.Point(756, 47);
            this.clearLogButton.Name = global::Resources2.StringTable.GetString(38920);
            this.clearLogButton.Size = new System.Drawing.Size(75, 25);
            this.clearLogButton.TabIndex = 9;
            this.clearLogButton.Tag = global::Resources2.StringTable.GetString(38950);
            this.clearLogButton.Text = global::Resources2.StringTable.GetString(38964);
            this.clearLogButton.UseVisualStyleBackColor = true;
            this.clearLogButton.Click += new System.EventHandler(this.ResetUi_Click);
            // 
            // exportLogButton
            // 
            this.exportLogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportLogButton.Location = new System.Drawing.Point(756, 78);
            this.exportLogButton.Name = global::Resources2.StringTable.GetString(38978);
            this.exportLogButton.Size = new System.Drawing.Size(75, 25);
            this.exportLogButton.TabIndex = 8;
            this.exportLogButton.Tag = global::Resources2.StringTable.GetString(39008);
            this.exportLogButton.Text = global::Resources2.StringTable.GetString(39022);
            this.exportLogButton.UseVisualStyleBackColor = true;
            this.exportLogButton.Click += new System.EventHandler(this.UpdateUi_Click);
            // 
            // exportLabel
            // 
            this.exportLabel.AutoSize = true;
            this.exportLabel.BackColor = System.Drawing.Color.Transparent;
            this.exportLabel.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.exportLabel.Location = new System.Drawing.Point(137, 41);
            this.exportLabel.Name = global::Resources2.StringTable.GetString(39036);
            this.exportLabel.Size = new System.Drawing.Size(400, 18);
            this.exportLabel.TabIndex = 6;
            this.exportLabel.Text = global::Resources2.StringTable.GetString(39072);
            // 
            // refreshButton
            // 
            this.refreshButton.Location = new System.Drawing.Point(695, 14);
            this.refreshButton.Name = global::Resources2.StringTable.GetString(39172);
            this.refreshButton.Size = new System.Drawing.Size(31, 23);
            this.refreshButton.TabIndex = 4;
            this.refreshButton.Text = global::Resources2.StringTable.GetString(39204);
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.BrowseProject_Click);
            // 
            // refreshLabel
            // 
            this.refreshLabel.BackColor = System.Drawing.Color.Transparent;
            this.refreshLabel.Location = new System.Drawing.Point(9, 16);
            this.refreshLabel.Name = global::Resources2.StringTable.GetString(39214);
            this.refreshLabel.Size = new System.Drawing.Size(122, 18);
            this.refreshLabel.TabIndex = 0;
            this.refreshLabel.Text = global::Resources2.StringTable.GetString(39244);
            this.refreshLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ipTab
            // 
            this.ipTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ipTab.Controls.Add(this.ipPanel);
            this.ipTab.Location = new System.Drawing.Point(4, 27);
            this.ipTab.Name = global::Resources2.StringTable.GetString(39266);
            this.ipTab.Padding = new System.Windows.Forms.Padding(3);
            this.ipTab.Size = new System.Drawing.Size(943, 154);
            this.ipTab.TabIndex = 3;
            this.ipTab.Text = global::Resources2.StringTable.GetString(39304);
            // 
            // ipPanel
            // 
            this.ipPanel.BackColor = System.Drawing.Color.Transparent;
            this.ipPanel.Controls.Add(this.ipPictureBox);
            this.ipPanel.Controls.Add(this.ipButton);
            this.ipPanel.Controls.Add(this.ipBox);
            this.ipPanel.Controls.Add(this.ipLabel);
            this.ipPanel.Location = new System.Drawing.Point(0, 2);
            this.ipPanel.Name = global::Resources2.StringTable.GetString(39330);
            this.ipPanel.Size = new System.Drawing.Size(949, 193);
            this.ipPanel.TabIndex = 0;
            // 
            // ipPictureBox
            // 
            this.ipPictureBox.Image = global::WISE_Utility.Properties.Resources.DevicetoDevice;
            this.ipPictureBox.Location = new System.Drawing.Point(621, 5);
            this.ipPictureBox.Name = global::Resources2.StringTable.GetString(39350);
            this.ipPictureBox.Size = new System.Drawing.Size(135, 50);
            this.ipPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.ipPictureBox.TabIndex = 7;
            this.ipPictureBox.TabStop = false;
            // 
            // ipButton
            // 
            this.ipButton.Location = new System.Drawing.Point(311, 63);
            this.ipButton.Name = global::Resources2.StringTable.GetString(39376);
            this.ipButton.Size = new System.Drawing.Size(35, 23);
            this.ipButton.TabIndex = 5;
            this.ipButton.Text = global::Resources2.StringTable.GetString(39414);
            this.ipButton.UseVisualStyleBackColor = true;
            this.ipButton.Click += new System.EventHandler(this.SelectDevice_Click);
            // 
            // ipBox
            // 
            this.ipBox.BackColor = System.Drawing.Color.White;
            this.ipBox.Location = new System.Drawing.Point(107, 62);
            this.ipBox.Name = global::Resources2.StringTable.GetString(39424);
            this.ipBox.ReadOnly = true;
            this.ipBox.Size = new System.Drawing.Size(194, 25);
            this.ipBox.TabIndex = 4;
            // 
            // ipLabel
            // 
            this.ipLabel.Location = new System.Drawing.Point(6, 65);
            this.ipLabel.Name = global::Resources2.StringTable.GetString(39458);
            this.ipLabel.Size = new System.Drawing.Size(95, 18);
            this.ipLabel.TabIndex = 3;
            this.ipLabel.Text = global::Resources2.StringTable.GetString(39488);
            this.ipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // passwordTab
            // 
            this.passwordTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.passwordTab.Controls.Add(this.modeTwoPanel);
            this.passwordTab.Location = new System.Drawing.Point(4, 27);
            this.passwordTab.Name = global::Resources2.StringTable.GetString(39510);
            this.passwordTab.Padding = new System.Windows.Forms.Padding(3);
            this.passwordTab.Size = new System.Drawing.Size(943, 154);
            this.passwordTab.TabIndex = 4;
            this.passwordTab.Text = global::Resources2.StringTable.GetString(39548);
            // 
            // modeTwoPanel
            // 
            this.modeTwoPanel.BackColor = System.Drawing.Color.Transparent;
            this.modeTwoPanel.Controls.Add(this.passwordPictureBox);
            this.modeTwoPanel.Controls.Add(this.passwordLabel);
            this.modeTwoPanel.Controls.Add(this.passwordBox);
            this.modeTwoPanel.Controls.Add(this.passwordButton);
            this.modeTwoPanel.Controls.Add(this.studioPathBox);
            this.modeTwoPanel.Controls.Add(this.passwordConfirmLabel);
            this.modeTwoPanel.Location = new System.Drawing.Point(0, 0);
            this.modeTwoPanel.Name = global::Resources2.StringTable.GetString(39574);
            this.modeTwoPanel.Size = new System.Drawing.Size(946, 192);
            this.modeTwoPanel.TabIndex = 1;
            // 
            // passwordPictureBox
            // 
            this.passwordPictureBox.Image = global::WISE_Utility.Properties.Resources.PCtoDevice;
            this.passwordPictureBox.Location = new System.Drawing.Point(621, 5);
            this.passwordPictureBox.Name = global::Resources2.StringTable.GetString(39594);
            this.passwordPictureBox.Size = new System.Drawing.Size(150, 50);
            this.passwordPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.passwordPictureBox.TabIndex = 8;
            this.passwordPictureBox.TabStop = false;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(5, 103);
            this.passwordLabel.Name = global::Resources2.StringTable.GetString(39620);
            this.passwordLabel.Size = new System.Drawing.Size(92, 18);
            this.passwordLabel.TabIndex = 14;
            this.passwordLabel.Text = global::Resources2.StringTable.GetString(39666);
            this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.passwordToolTip.SetToolTip(this.passwordLabel, global::Resources2.StringTable.GetString(39686));
            // 
            // passwordBox
            // 
            this.passwordBox.BackColor = System.Drawing.Color.White;
            this.passwordBox.Location = new System.Drawing.Point(107, 100);
            this.passwordBox.Name = global::Resources2.StringTable.GetString(39732);
            this.passwordBox.Size = new System.Drawing.Size(156, 25);
            this.passwordBox.TabIndex = 16;
            this.passwordBox.UseSystemPasswordChar = true;
            // 
            // passwordButton
            // 
            this.passwordButton.Location = new System.Drawing.Point(665, 63);
            this.passwordButton.Name = global::Resources2.StringTable.GetString(39782);
            this.passwordButton.Size = new System.Drawing.Size(31, 23);
            this.passwordButton.TabIndex = 11;
            this.passwordButton.Text = global::Resources2.StringTable.GetString(39820);
            this.passwordButton.UseVisualStyleBackColor = true;
            this.passwordButton.Click += new System.EventHandler(this.BrowseStudio_Click);
            // 
            // studioPathBox
            // 
            this.studioPathBox.BackColor = System.Drawing.Color.White;
            this.studioPathBox.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(39830), 11.25F);
            this.studioPathBox.Location = new System.Drawing.Point(107, 62);
            this.studioPathBox.Name = global::Resources2.StringTable.GetString(39844);
            this.studioPathBox.ReadOnly = true;
            this.studioPathBox.Size = new System.Drawing.Size(552, 25);
            this.studioPathBox.TabIndex = 10;
            // 
            // passwordConfirmLabel
            // 
            this.passwordConfirmLabel.Location = new System.Drawing.Point(2, 65);
            this.passwordConfirmLabel.Name = global::Resources2.StringTable.GetString(39886);
            this.passwordConfirmLabel.Size = new System.Drawing.Size(95, 18);
            this.passwordConfirmLabel.TabIndex = 9;
            this.passwordConfirmLabel.Text = global::Resources2.StringTable.GetString(39924);
            this.passwordConfirmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // portTab
            // 
            this.portTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.portTab.Controls.Add(this.modeOnePanel);
            this.portTab.Location = new System.Drawing.Point(4, 27);
            this.portTab.Name = global::Resources2.StringTable.GetString(39946);
            this.portTab.Padding = new System.Windows.Forms.Padding(3);
            this.portTab.Size = new System.Drawing.Size(943, 154);
            this.portTab.TabIndex = 5;
            this.portTab.Text = global::Resources2.StringTable.GetString(39984);
            // 
            // modeOnePanel
            // 
            this.modeOnePanel.BackColor = System.Drawing.Color.Transparent;
            this.modeOnePanel.Controls.Add(this.portLabel);
            this.modeOnePanel.Controls.Add(this.portPictureBox);
            this.modeOnePanel.Controls.Add(this.portButton);
            this.modeOnePanel.Controls.Add(this.backupFolderBox);
            this.modeOnePanel.Location = new System.Drawing.Point(0, 0);
            this.modeOnePanel.Name = global::Resources2.StringTable.GetString(40010);
            this.modeOnePanel.Size = new System.Drawing.Size(946, 195);
            this.modeOnePanel.TabIndex = 1;
            // 
            // portLabel
            // 
            this.portLabel.Location = new System.Drawing.Point(2, 65);
            this.portLabel.Name = global::Resources2.StringTable.GetString(40030);
            this.portLabel.Size = new System.Drawing.Size(100, 18);
            this.portLabel.TabIndex = 12;
            this.portLabel.Text = global::Resources2.StringTable.GetString(40072);
            this.portLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // portPictureBox
            // 
            this.portPictureBox.Image = global::WISE_Utility.Properties.Resources.BackupRule;
            this.portPictureBox.Location = new System.Drawing.Point(621, 5);
            this.portPictureBox.Name = global::Resources2.StringTable.GetString(40098);
            this.portPictureBox.Size = new System.Drawing.Size(150, 50);
            this.portPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.portPictureBox.TabIndex = 8;
            this.portPictureBox.TabStop = false;
            // 
            // portButton
            // 
            this.portButton.Location = new System.Drawing.Point(665, 63);
            this.portButton.Name = global::Resources2.StringTable.GetString(40124);
            this.portButton.Size = new System.Drawing.Size(31, 23);
            this.portButton.TabIndex = 11;
            this.portButton.Text = global::Resources2.StringTable.GetString(40174);
            this.portButton.UseVisualStyleBackColor = true;
            this.portButton.Click += new System.EventHandler(this.BrowseBackupFolder_Click);
            // 
            // backupFolderBox
            // 
            this.backupFolderBox.BackColor = System.Drawing.Color.White;
            this.backupFolderBox.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(40184), 11.25F);
            this.backupFolderBox.Location = new System.Drawing.Point(107, 62);
            this.backupFolderBox.Name = global::Resources2.StringTable.GetString(40198);
            this.backupFolderBox.ReadOnly = true;
            this.backupFolderBox.Size = new System.Drawing.Size(552, 25);
            this.backupFolderBox.TabIndex = 10;
            // 
            // aboutTab
            // 
            this.aboutTab.BackColor = System.Drawing.Color.WhiteSmoke;
            this.aboutTab.Controls.Add(this.aboutPanel);
            this.aboutTab.Location = new System.Drawing.Point(4, 27);
            this.aboutTab.Name = global::Resources2.StringTable.GetString(40244);
            this.aboutTab.Padding = new System.Windows.Forms.Padding(3);
            this.aboutTab.Size = new System.Drawing.Size(943, 154);
            this.aboutTab.TabIndex = 6;
            this.aboutTab.Text = global::Resources2.StringTable.GetString(40282);
            // 
            // aboutPanel
            // 
            this.aboutPanel.BackColor = System.Drawing.Color.Transparent;
            this.aboutPanel.Controls.Add(this.aboutPictureBox);
            this.aboutPanel.Controls.Add(this.aboutButton);
            this.aboutPanel.Controls.Add(this.debugFolderBox);
            this.aboutPanel.Controls.Add(this.aboutLabel);
            this.aboutPanel.Location = new System.Drawing.Point(0, 0);
            this.aboutPanel.Name = global::Resources2.StringTable.GetString(40308);
            this.aboutPanel.Size = new System.Drawing.Size(950, 195);
            this.aboutPanel.TabIndex = 1;
            // 
            // aboutPictureBox
            // 
            this.aboutPictureBox.Image = global::WISE_Utility.Properties.Resources.BackupRule;
            this.aboutPictureBox.Location = new System.Drawing.Point(621, 5);
            this.aboutPictureBox.Name = global::Resources2.StringTable.GetString(40328);
            this.aboutPictureBox.Size = new System.Drawing.Size(150, 50);
            this.aboutPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.aboutPictureBox.TabIndex = 9;
            this.aboutPictureBox.TabStop = false;
            // 
            // aboutButton
            // 
            this.aboutButton.Location = new System.Drawing.Point(665, 63);
            this.aboutButton.Name = global::Resources2.StringTable.GetString(40354);
            this.aboutButton.Size = new System.Drawing.Size(31, 23);
            this.aboutButton.TabIndex = 11;
            this.aboutButton.Text = global::Resources2.StringTable.GetString(40406);
            this.aboutButton.UseVisualStyleBackColor = true;
            this.aboutButton.Click += new System.EventHandler(this.BrowseDebugFolder_Click);
            // 
            // debugFolderBox
            // 
            this.debugFolderBox.BackColor = System.Drawing.Color.White;
            this.debugFolderBox.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(40416), 11.25F);
            this.debugFolderBox.Location = new System.Drawing.Point(107, 62);
            this.debugFolderBox.Name = global::Resources2.StringTable.GetString(40430);
            this.debugFolderBox.ReadOnly = true;
            this.debugFolderBox.Size = new System.Drawing.Size(552, 25);
            this.debugFolderBox.TabIndex = 10;
            // 
            // aboutLabel
            // 
            this.aboutLabel.Location = new System.Drawing.Point(2, 65);
            this.aboutLabel.Name = global::Resources2.StringTable.GetString(40478);
            this.aboutLabel.Size = new System.Drawing.Size(100, 18);
            this.aboutLabel.TabIndex = 9;
            this.aboutLabel.Text = global::Resources2.StringTable.GetString(40522);
            this.aboutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contentPanel
            // 
            this.contentPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.contentPanel.Controls.Add(this.runButton);
            this.contentPanel.Controls.Add(this.progressPanelHost);
            this.contentPanel.Controls.Add(this.statusLabel);
            this.contentPanel.Controls.Add(this.step1DataGridView);
            this.contentPanel.Controls.Add(this.step1Label);
            this.contentPanel.Location = new System.Drawing.Point(7, 28);
            this.contentPanel.Name = global::Resources2.StringTable.GetString(40548);
            this.contentPanel.Size = new System.Drawing.Size(960, 278);
            this.contentPanel.TabIndex = 25;
            // 
            // runButton
            // 
            this.runButton.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.runButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.runButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.runButton.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.runButton.Image = ((System.Drawing.Image)(resources.GetObject(global::Resources2.StringTable.GetString(40564))));
            this.runButton.Location = new System.Drawing.Point(926, 7);
            this.runButton.Name = global::Resources2.StringTable.GetString(40610);
            this.runButton.Size = new System.Drawing.Size(25, 25);
            this.runButton.TabIndex = 49;
            this.runButton.UseVisualStyleBackColor = false;
            this.runButton.Click += new System.EventHandler(this.OnRescanClick);
            // 
            // progressPanelHost
            // 
            this.progressPanelHost.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.progressPanelHost.Controls.Add(this.logoPictureBox);
            this.progressPanelHost.Controls.Add(this.titleLabel);
            this.progressPanelHost.Location = new System.Drawing.Point(821, 7);
            this.progressPanelHost.Name = global::Resources2.StringTable.GetString(40644);
            this.progressPanelHost.Size = new System.Drawing.Size(102, 24);
            this.progressPanelHost.TabIndex = 47;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.logoPictureBox.Image = global::WISE_Utility.Properties.Resources.updating;
            this.logoPictureBox.Location = new System.Drawing.Point(6, 4);
            this.logoPictureBox.Name = global::Resources2.StringTable.GetString(40682);
            this.logoPictureBox.Size = new System.Drawing.Size(16, 16);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logoPictureBox.TabIndex = 20;
            this.logoPictureBox.TabStop = false;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(40716), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.titleLabel.ForeColor = System.Drawing.Color.Red;
            this.titleLabel.Location = new System.Drawing.Point(28, 6);
            this.titleLabel.Name = global::Resources2.StringTable.GetString(40728);
            this.titleLabel.Size = new System.Drawing.Size(68, 12);
            this.titleLabel.TabIndex = 21;
            this.titleLabel.Text = global::Resources2.StringTable.GetString(40766);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.Color.AliceBlue;
            this.statusLabel.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(40792), 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.statusLabel.ForeColor = System.Drawing.Color.Red;
            this.statusLabel.Location = new System.Drawing.Point(323, 142);
            this.statusLabel.Name = global::Resources2.StringTable.GetString(40804);
            this.statusLabel.Size = new System.Drawing.Size(315, 33);
            this.statusLabel.TabIndex = 46;
            this.statusLabel.Text = global::Resources2.StringTable.GetString(40834);
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // step1DataGridView
            // 
            this.step1DataGridView.AllowUserToAddRows = false;
            this.step1DataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(40884), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.step1DataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.step1DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.step1DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.removeColumn,
            this.keyColumn,
            this.idColumn,
            this.statusColumn,
            this.messageColumn});
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(40896), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.step1DataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.step1DataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.step1DataGridView.Location = new System.Drawing.Point(5, 45);
            this.step1DataGridView.MultiSelect = false;
            this.step1DataGridView.Name = global::Resources2.StringTable.GetString(40908);
            this.step1DataGridView.RowHeadersVisible = false;
            this.step1DataGridView.RowTemplate.Height = 24;
            this.step1DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.step1DataGridView.Size = new System.Drawing.Size(951, 227);
            this.step1DataGridView.TabIndex = 44;
            this.step1DataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.step1DataGridViewDoubleClicked);
            this.step1DataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.step1DataGridView_MouseClick);
            // 
            // removeColumn
            // 
            this.removeColumn.HeaderText = "";
            this.removeColumn.Name = global::Resources2.StringTable.GetString(40946);
            this.removeColumn.Width = 70;
            // 
            // keyColumn
            // 
            this.keyColumn.HeaderText = global::Resources2.StringTable.GetString(40968);
            this.keyColumn.Name = global::Resources2.StringTable.GetString(40982);
            this.keyColumn.ReadOnly = true;
            this.keyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.keyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.keyColumn.Width = 55;
            // 
            // idColumn
            // 
            this.idColumn.HeaderText = global::Resources2.StringTable.GetString(41008);
            this.idColumn.Name = global::Resources2.StringTable.GetString(41016);
            this.idColumn.ReadOnly = true;
            this.idColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.idColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.idColumn.Width = 261;
            // 
            // statusColumn
            // 
            this.statusColumn.HeaderText = global::Resources2.StringTable.GetString(41036);
            this.statusColumn.Name = global::Resources2.StringTable.GetString(41050);
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.statusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.statusColumn.Width = 261;
            // 
            // messageColumn
            // 
            this.messageColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.messageColumn.HeaderText = global::Resources2.StringTable.GetString(41076);
            this.messageColumn.Name = global::Resources2.StringTable.GetString(41086);
            this.messageColumn.ReadOnly = true;
            this.messageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.messageColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // step1Label
            // 
            this.step1Label.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.step1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.step1Label.Font = new System.Drawing.Font(global::Resources2.StringTable.GetString(41108), 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.step1Label.Location = new System.Drawing.Point(5, 2);
            this.step1Label.Name = global::Resources2.StringTable.GetString(41120);
            this.step1Label.Size = new System.Drawing.Size(951, 35);
            this.step1Label.TabIndex = 42;
            this.step1Label.Text = global::Resources2.StringTable.GetString(41154);
            this.step1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(977, 839);
            this.Controls.Add(this.mainPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(global::Resources2.StringTable.GetString(41192))));
            this.MainMenuStrip = this.mainMenu;
            this.Name = global::Resources2.StringTable.GetString(41216);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = global::Resources2.StringTable.GetString(41230);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.step2Panel.ResumeLayout(false);
            this.secondPanel.ResumeLayout(false);
            this.secondPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.secondPanelPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.step2DataGridView)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.progressPanel.ResumeLayout(false);
            this.mainTabs.ResumeLayout(false);
            this.homeTab.ResumeLayout(false);
            this.homeTab.PerformLayout();
            this.modeTabPage.ResumeLayout(false);
            this.logTab.ResumeLayout(false);
            this.logTab.PerformLayout();
            this.ipTab.ResumeLayout(false);
            this.ipPanel.ResumeLayout(false);
            this.ipPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ipPictureBox)).EndInit();
            this.passwordTab.ResumeLayout(false);
            this.modeTwoPanel.ResumeLayout(false);
            this.modeTwoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordPictureBox)).EndInit();
            this.portTab.ResumeLayout(false);
            this.modeOnePanel.ResumeLayout(false);
            this.modeOnePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.portPictureBox)).EndInit();
            this.aboutTab.ResumeLayout(false);
            this.aboutPanel.ResumeLayout(false);
            this.aboutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aboutPictureBox)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.progressPanelHost.ResumeLayout(false);
            this.progressPanelHost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.step1DataGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
