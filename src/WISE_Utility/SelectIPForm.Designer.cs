using System;
using System.Windows.Forms;
using System.Drawing;

namespace WISE_Utility
{
    partial class SelectIPForm
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_prompt;
        private System.Windows.Forms.ListBox listBox_ip;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;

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
            this.label_prompt = new System.Windows.Forms.Label();
            this.listBox_ip = new System.Windows.Forms.ListBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_prompt
            // 
            this.label_prompt.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.label_prompt.Location = new System.Drawing.Point(15, 9);
            this.label_prompt.Name = "label_prompt";
            this.label_prompt.Size = new System.Drawing.Size(290, 35);
            this.label_prompt.TabIndex = 0;
            this.label_prompt.Text = "Choose the device whose rules are copied to the others:";
            this.label_prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBox_ip
            // 
            this.listBox_ip.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.listBox_ip.FormattingEnabled = true;
            this.listBox_ip.IntegralHeight = false;
            this.listBox_ip.ItemHeight = 13;
            this.listBox_ip.Location = new System.Drawing.Point(15, 50);
            this.listBox_ip.Name = "listBox_ip";
            this.listBox_ip.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.listBox_ip.Size = new System.Drawing.Size(290, 160);
            this.listBox_ip.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.button_ok.Location = new System.Drawing.Point(71, 222);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(86, 25);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.okButton_Click_Handler);
            // 
            // button_cancel
            // 
            this.button_cancel.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.button_cancel.Location = new System.Drawing.Point(163, 222);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(86, 25);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.cancelButton_Click_Handler);
            // 
            // SelectIPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 262);
            this.Controls.Add(this.label_prompt);
            this.Controls.Add(this.listBox_ip);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectIPForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select source device";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectIPForm_KeyDown_Handler);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
