using System;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace WISE_Utility
{
    partial class ImportForm
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel_base;
        private System.Windows.Forms.StatusStrip statusStrip_importData;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.CheckedListBox changeCheckBox_listImportItem;
        private System.Windows.Forms.Label label_choose;
        private System.Windows.Forms.Label label_choice;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.CheckBox changeCheckBox_selectAll;
        private System.Windows.Forms.ListBox listBox_certFile;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Label label_certFile;
        private System.Windows.Forms.Button button_browseCertFile;
        private System.Windows.Forms.TextBox textBox_certFile;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_base = new System.Windows.Forms.Panel();
            this.button_browseCertFile = new System.Windows.Forms.Button();
            this.textBox_certFile = new System.Windows.Forms.TextBox();
            this.label_certFile = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.listBox_certFile = new System.Windows.Forms.ListBox();
            this.changeCheckBox_selectAll = new System.Windows.Forms.CheckBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.changeCheckBox_listImportItem = new System.Windows.Forms.CheckedListBox();
            this.label_choose = new System.Windows.Forms.Label();
            this.label_choice = new System.Windows.Forms.Label();
            this.statusStrip_importData = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel_base.SuspendLayout();
            this.statusStrip_importData.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_base
            // 
            this.panel_base.Controls.Add(this.button_browseCertFile);
            this.panel_base.Controls.Add(this.textBox_certFile);
            this.panel_base.Controls.Add(this.label_certFile);
            this.panel_base.Controls.Add(this.button_cancel);
            this.panel_base.Controls.Add(this.listBox_certFile);
            this.panel_base.Controls.Add(this.changeCheckBox_selectAll);
            this.panel_base.Controls.Add(this.button_ok);
            this.panel_base.Controls.Add(this.changeCheckBox_listImportItem);
            this.panel_base.Controls.Add(this.label_choose);
            this.panel_base.Controls.Add(this.label_choice);
            this.panel_base.Controls.Add(this.statusStrip_importData);
            this.panel_base.Location = new System.Drawing.Point(0, 0);
            this.panel_base.Name = "panel_base";
            this.panel_base.Size = new System.Drawing.Size(375, 483);
            this.panel_base.TabIndex = 0;
            // 
            // button_browseCertFile
            // 
            this.button_browseCertFile.Location = new System.Drawing.Point(331, 398);
            this.button_browseCertFile.Name = "button_browseCertFile";
            this.button_browseCertFile.Size = new System.Drawing.Size(31, 23);
            this.button_browseCertFile.TabIndex = 54;
            this.button_browseCertFile.Text = "...";
            this.button_browseCertFile.UseVisualStyleBackColor = true;
            this.button_browseCertFile.Click += new System.EventHandler(this.changeCertFileButton_Click);
            // 
            // textBox_certFile
            // 
            this.textBox_certFile.BackColor = System.Drawing.Color.White;
            this.textBox_certFile.Font = new System.Drawing.Font("新細明體", 11.25F);
            this.textBox_certFile.Location = new System.Drawing.Point(15, 397);
            this.textBox_certFile.Name = "textBox_certFile";
            this.textBox_certFile.ReadOnly = true;
            this.textBox_certFile.Size = new System.Drawing.Size(310, 25);
            this.textBox_certFile.TabIndex = 53;
            // 
            // label_certFile
            // 
            this.label_certFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label_certFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_certFile.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_certFile.Location = new System.Drawing.Point(15, 364);
            this.label_certFile.Name = "label_certFile";
            this.label_certFile.Size = new System.Drawing.Size(347, 25);
            this.label_certFile.TabIndex = 52;
            this.label_certFile.Text = "Please upload the certificate file which include Root CA file(root-ca.pem), switc" +
    "h key file(private-key.pem), switch certificate file(device-certificate.pem.crt" +
    ") and switch public key file(public-key.pem). All files should be contained in " +
    "the zip file";
            this.label_certFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_cancel
            // 
            this.button_cancel.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.button_cancel.Location = new System.Drawing.Point(191, 428);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(86, 25);
            this.button_cancel.TabIndex = 51;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.cancelButton_Click_Handler);
            // 
            // listBox_certFile
            // 
            this.listBox_certFile.BackColor = System.Drawing.SystemColors.Control;
            this.listBox_certFile.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBox_certFile.Enabled = false;
            this.listBox_certFile.FormattingEnabled = true;
            this.listBox_certFile.ItemHeight = 18;
            this.listBox_certFile.Items.AddRange(new object[] {
            "Root CA file",
            "Switch key file",
            "Switch certificate file",
            "Switch public key file"});
            this.listBox_certFile.Location = new System.Drawing.Point(15, 234);
            this.listBox_certFile.Name = "listBox_certFile";
            this.listBox_certFile.Size = new System.Drawing.Size(347, 124);
            this.listBox_certFile.TabIndex = 50;
            this.listBox_certFile.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_certFile_DrawItem_Handler);
            // 
            // changeCheckBox_selectAll
            // 
            this.changeCheckBox_selectAll.AutoSize = true;
            this.changeCheckBox_selectAll.Location = new System.Drawing.Point(18, 38);
            this.changeCheckBox_selectAll.Name = "changeCheckBox_selectAll";
            this.changeCheckBox_selectAll.Size = new System.Drawing.Size(68, 16);
            this.changeCheckBox_selectAll.TabIndex = 49;
            this.changeCheckBox_selectAll.Text = "Select All";
            this.changeCheckBox_selectAll.UseVisualStyleBackColor = true;
            this.changeCheckBox_selectAll.CheckedChanged += new System.EventHandler(this.changeCheckBox_selectAll_CheckedChanged_Handler);
            // 
            // button_ok
            // 
            this.button_ok.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.button_ok.Location = new System.Drawing.Point(99, 428);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(86, 25);
            this.button_ok.TabIndex = 48;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.okButton_Click_Handler);
            // 
            // changeCheckBox_listImportItem
            // 
            this.changeCheckBox_listImportItem.CheckOnClick = true;
            this.changeCheckBox_listImportItem.FormattingEnabled = true;
            this.changeCheckBox_listImportItem.Items.AddRange(new object[] {
            "Switch name",
            "Network setting",
            "User account",
            "Server configuration",
            "SNMP setting",
            "VPN setting",
            "DDNS setting",
            "IoTstar setting"});
            this.changeCheckBox_listImportItem.Location = new System.Drawing.Point(15, 57);
            this.changeCheckBox_listImportItem.Name = "changeCheckBox_listImportItem";
            this.changeCheckBox_listImportItem.Size = new System.Drawing.Size(347, 140);
            this.changeCheckBox_listImportItem.TabIndex = 44;
            // 
            // label_choose
            // 
            this.label_choose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label_choose.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_choose.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_choose.Location = new System.Drawing.Point(15, 203);
            this.label_choose.Name = "label_choose";
            this.label_choose.Size = new System.Drawing.Size(347, 25);
            this.label_choose.TabIndex = 43;
            this.label_choose.Text = "Please choose the item would you like to export or import.";
            this.label_choose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_choice
            // 
            this.label_choice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label_choice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_choice.Font = new System.Drawing.Font("新細明體", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label_choice.Location = new System.Drawing.Point(15, 9);
            this.label_choice.Name = "label_choice";
            this.label_choice.Size = new System.Drawing.Size(347, 25);
            this.label_choice.TabIndex = 42;
            this.label_choice.Text = "Select the item(s) you want to import or export";
            this.label_choice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statusStrip_importData
            // 
            this.statusStrip_importData.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip_importData.Location = new System.Drawing.Point(0, 461);
            this.statusStrip_importData.Name = "statusStrip_importData";
            this.statusStrip_importData.Size = new System.Drawing.Size(375, 22);
            this.statusStrip_importData.TabIndex = 0;
            this.statusStrip_importData.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(92, 17);
            this.toolStripStatusLabel.Text = "Press ESC/ENTER";
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 483);
            this.Controls.Add(this.panel_base);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Setting";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ImportForm_KeyDown_Handler);
            this.panel_base.ResumeLayout(false);
            this.panel_base.PerformLayout();
            this.statusStrip_importData.ResumeLayout(false);
            this.statusStrip_importData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
