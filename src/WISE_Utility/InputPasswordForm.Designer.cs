using System;
using System.Windows.Forms;
using System.Drawing;

namespace WISE_Utility
{
    partial class InputPasswordForm
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_prompt;
        private System.Windows.Forms.TextBox textBox_password;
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
            this.textBox_password = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_prompt
            // 
            this.label_prompt.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.label_prompt.Location = new System.Drawing.Point(15, 12);
            this.label_prompt.Name = "label_prompt";
            this.label_prompt.Size = new System.Drawing.Size(290, 20);
            this.label_prompt.TabIndex = 0;
            this.label_prompt.Text = "Enter the device\'s password:";
            this.label_prompt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_password
            // 
            this.textBox_password.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.textBox_password.Location = new System.Drawing.Point(15, 38);
            this.textBox_password.Name = "textBox_password";
            this.textBox_password.PasswordChar = '*';
            this.textBox_password.Size = new System.Drawing.Size(290, 23);
            this.textBox_password.TabIndex = 1;
            // 
            // button_ok
            // 
            this.button_ok.Font = new System.Drawing.Font("新細明體", 9.75F);
            this.button_ok.Location = new System.Drawing.Point(71, 75);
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
            this.button_cancel.Location = new System.Drawing.Point(163, 75);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(86, 25);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.cancelButton_Click_Handler);
            // 
            // InputPasswordForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 115);
            this.Controls.Add(this.label_prompt);
            this.Controls.Add(this.textBox_password);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputPasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device password";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.InputPasswordForm_KeyDown_Handler);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
