namespace WISE_Utility
{
    partial class DebugForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.Text_Info = new System.Windows.Forms.Label();
            this.Text_DB = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.BT_QueryDBFileButton = new System.Windows.Forms.Button();
            this.tv_Result = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Time_To = new System.Windows.Forms.DateTimePicker();
            this.Text_Time_To = new System.Windows.Forms.Label();
            this.Text_Time_From = new System.Windows.Forms.Label();
            this.Time_From = new System.Windows.Forms.DateTimePicker();
            this.Text_Query_Result = new System.Windows.Forms.TextBox();
            this.Query = new System.Windows.Forms.Button();
            this.CB_Query_Select = new System.Windows.Forms.ComboBox();
            this.WriedCertPathButton = new System.Windows.Forms.Button();
            this.Text_ServerEndCertPath = new System.Windows.Forms.TextBox();
            this.lb_ServerEndCertPath = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.StatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.Text_Info);
            this.panel1.Controls.Add(this.Text_DB);
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.BT_QueryDBFileButton);
            this.panel1.Controls.Add(this.tv_Result);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.Time_To);
            this.panel1.Controls.Add(this.Text_Time_To);
            this.panel1.Controls.Add(this.Text_Time_From);
            this.panel1.Controls.Add(this.Time_From);
            this.panel1.Controls.Add(this.Text_Query_Result);
            this.panel1.Controls.Add(this.Query);
            this.panel1.Controls.Add(this.CB_Query_Select);
            this.panel1.Controls.Add(this.WriedCertPathButton);
            this.panel1.Controls.Add(this.Text_ServerEndCertPath);
            this.panel1.Controls.Add(this.lb_ServerEndCertPath);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.StatusStrip);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(789, 525);
            this.panel1.TabIndex = 0;
            // 
            // Text_Info
            // 
            this.Text_Info.AutoSize = true;
            this.Text_Info.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Text_Info.Location = new System.Drawing.Point(13, 41);
            this.Text_Info.Name = "Text_Info";
            this.Text_Info.Size = new System.Drawing.Size(116, 13);
            this.Text_Info.TabIndex = 68;
            this.Text_Info.Text = "Tree_View Result";
            // 
            // Text_DB
            // 
            this.Text_DB.AutoSize = true;
            this.Text_DB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Text_DB.Location = new System.Drawing.Point(13, 64);
            this.Text_DB.Name = "Text_DB";
            this.Text_DB.Size = new System.Drawing.Size(65, 13);
            this.Text_DB.TabIndex = 68;
            this.Text_DB.Text = "Query DB";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(574, 390);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(196, 18);
            this.progressBar1.TabIndex = 67;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::WISE_Utility.Properties.Resources.updating;
            this.pictureBox2.Location = new System.Drawing.Point(556, 391);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.TabIndex = 66;
            this.pictureBox2.TabStop = false;
            // 
            // BT_QueryDBFileButton
            // 
            this.BT_QueryDBFileButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.BT_QueryDBFileButton.Location = new System.Drawing.Point(683, 462);
            this.BT_QueryDBFileButton.Name = "BT_QueryDBFileButton";
            this.BT_QueryDBFileButton.Size = new System.Drawing.Size(91, 26);
            this.BT_QueryDBFileButton.TabIndex = 65;
            this.BT_QueryDBFileButton.Text = "Download";
            this.BT_QueryDBFileButton.UseVisualStyleBackColor = true;
            this.BT_QueryDBFileButton.Click += new System.EventHandler(this.BT_QueryDBFileButton_Click);
            // 
            // tv_Result
            // 
            this.tv_Result.Location = new System.Drawing.Point(70, 218);
            this.tv_Result.Name = "tv_Result";
            this.tv_Result.Size = new System.Drawing.Size(703, 150);
            this.tv_Result.TabIndex = 64;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(13, 420);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 13);
            this.label2.TabIndex = 63;
            this.label2.Text = "1. Query DB for by project";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label3.Location = new System.Drawing.Point(12, 445);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(226, 13);
            this.label3.TabIndex = 62;
            this.label3.Text = "2. Get Log file zip for by project";
            // 
            // Time_To
            // 
            this.Time_To.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Time_To.Location = new System.Drawing.Point(513, 415);
            this.Time_To.Name = "Time_To";
            this.Time_To.Size = new System.Drawing.Size(200, 23);
            this.Time_To.TabIndex = 61;
            this.Time_To.ValueChanged += new System.EventHandler(this.Time_From_ValuesChanged);
            // 
            // Text_Time_To
            // 
            this.Text_Time_To.AutoSize = true;
            this.Text_Time_To.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Text_Time_To.Location = new System.Drawing.Point(471, 420);
            this.Text_Time_To.Name = "Text_Time_To";
            this.Text_Time_To.Size = new System.Drawing.Size(26, 13);
            this.Text_Time_To.TabIndex = 60;
            this.Text_Time_To.Text = "To:";
            // 
            // Text_Time_From
            // 
            this.Text_Time_From.AutoSize = true;
            this.Text_Time_From.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Text_Time_From.Location = new System.Drawing.Point(196, 420);
            this.Text_Time_From.Name = "Text_Time_From";
            this.Text_Time_From.Size = new System.Drawing.Size(42, 13);
            this.Text_Time_From.TabIndex = 59;
            this.Text_Time_From.Text = "From:";
            // 
            // Time_From
            // 
            this.Time_From.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Time_From.Location = new System.Drawing.Point(251, 416);
            this.Time_From.Name = "Time_From";
            this.Time_From.Size = new System.Drawing.Size(200, 23);
            this.Time_From.TabIndex = 58;
            // 
            // Text_Query_Result
            // 
            this.Text_Query_Result.Location = new System.Drawing.Point(70, 80);
            this.Text_Query_Result.Multiline = true;
            this.Text_Query_Result.Name = "Text_Query_Result";
            this.Text_Query_Result.Size = new System.Drawing.Size(704, 128);
            this.Text_Query_Result.TabIndex = 57;
            // 
            // Query
            // 
            this.Query.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.Query.Location = new System.Drawing.Point(683, 37);
            this.Query.Name = "Query";
            this.Query.Size = new System.Drawing.Size(91, 24);
            this.Query.TabIndex = 56;
            this.Query.Text = "Query";
            this.Query.UseVisualStyleBackColor = true;
            this.Query.Click += new System.EventHandler(this.Query_Click);
            // 
            // CB_Query_Select
            // 
            this.CB_Query_Select.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.CB_Query_Select.FormattingEnabled = true;
            this.CB_Query_Select.ItemHeight = 13;
            this.CB_Query_Select.Items.AddRange(new object[] {
            "Analog",
            "Digital",
            "Counter",
            "Event"});
            this.CB_Query_Select.Location = new System.Drawing.Point(135, 38);
            this.CB_Query_Select.Name = "CB_Query_Select";
            this.CB_Query_Select.Size = new System.Drawing.Size(542, 21);
            this.CB_Query_Select.TabIndex = 55;
            this.CB_Query_Select.SelectedIndexChanged += new System.EventHandler(this.Result_Clear_Click);
            // 
            // WriedCertPathButton
            // 
            this.WriedCertPathButton.Image = global::WISE_Utility.Properties.Resources.FolderOpen_7140_24;
            this.WriedCertPathButton.Location = new System.Drawing.Point(15, 462);
            this.WriedCertPathButton.Name = "WriedCertPathButton";
            this.WriedCertPathButton.Size = new System.Drawing.Size(38, 27);
            this.WriedCertPathButton.TabIndex = 54;
            this.WriedCertPathButton.Text = "00";
            this.WriedCertPathButton.UseVisualStyleBackColor = true;
            this.WriedCertPathButton.Click += new System.EventHandler(this.WriteCertButton);
            // 
            // Text_ServerEndCertPath
            // 
            this.Text_ServerEndCertPath.BackColor = System.Drawing.Color.White;
            this.Text_ServerEndCertPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Text_ServerEndCertPath.Location = new System.Drawing.Point(59, 464);
            this.Text_ServerEndCertPath.Name = "Text_ServerEndCertPath";
            this.Text_ServerEndCertPath.ReadOnly = true;
            this.Text_ServerEndCertPath.Size = new System.Drawing.Size(618, 22);
            this.Text_ServerEndCertPath.TabIndex = 53;
            // 
            // lb_ServerEndCertPath
            // 
            this.lb_ServerEndCertPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lb_ServerEndCertPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lb_ServerEndCertPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lb_ServerEndCertPath.Location = new System.Drawing.Point(15, 384);
            this.lb_ServerEndCertPath.Name = "lb_ServerEndCertPath";
            this.lb_ServerEndCertPath.Size = new System.Drawing.Size(759, 25);
            this.lb_ServerEndCertPath.TabIndex = 52;
            this.lb_ServerEndCertPath.Text = "DIstributor Client Certificate File Path";
            this.lb_ServerEndCertPath.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(15, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(759, 25);
            this.label1.TabIndex = 42;
            this.label1.Text = "Debug URL";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.StatusStrip.Location = new System.Drawing.Point(0, 503);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(789, 22);
            this.StatusStrip.TabIndex = 0;
            this.StatusStrip.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(93, 17);
            this.StatusLabel.Text = "Ready3";
            // 
            // DebugForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 525);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DebugForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Debug";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DebugForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Text_ServerEndCertPath;
        private System.Windows.Forms.Label lb_ServerEndCertPath;
        private System.Windows.Forms.TextBox Text_Query_Result;
        private System.Windows.Forms.DateTimePicker Time_From;
        private System.Windows.Forms.Label Text_Time_To;
        private System.Windows.Forms.Label Text_Time_From;
        private System.Windows.Forms.DateTimePicker Time_To;
        private System.Windows.Forms.Button Query;
        private System.Windows.Forms.ComboBox CB_Query_Select;
        private System.Windows.Forms.Label Text_Info;
        private System.Windows.Forms.Label Text_DB;
        private System.Windows.Forms.TreeView tv_Result;
        private System.Windows.Forms.Button BT_QueryDBFileButton;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button WriedCertPathButton;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
    }
}
