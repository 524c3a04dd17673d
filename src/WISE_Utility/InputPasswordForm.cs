using System;
using System.Windows.Forms;

namespace WISE_Utility
{
    public partial class InputPasswordForm : Form
    {
        /// <summary>
        /// Read by the caller after the dialog closes; only meaningful when isInputPasswordOK is true.
        /// </summary>
        public string password;

        /// <summary>
        /// True only when OK or Enter closed the dialog, false after Cancel, Esc or the window
        /// close button.
        /// </summary>
        public bool isInputPasswordOK;

        /// <summary>
        /// Reset runs on Load, so each ShowDialog on the same instance starts with an empty box.
        /// </summary>
        public InputPasswordForm()
        {
            InitializeComponent();
            this.password = "";
            this.isInputPasswordOK = false;
            this.Load += InputPasswordForm_Load;
        }

        void InputPasswordForm_Load(object o, EventArgs s)
        {
            this.init();
        }

        void init()
        {
            this.isInputPasswordOK = false;
            this.password = "";
            this.textBox_password.Text = "";
            this.ActiveControl = this.textBox_password;
        }

        public void LocaleRefresh()
        {
            this.Text = LanResource.Locale.GetString("PasswordForm_Title");              //Device password
            this.label_prompt.Text = LanResource.Locale.GetString("PasswordForm_Prompt"); //Enter the device's password:
            this.button_ok.Text = LanResource.Locale.GetString("Btn_OK");                 //OK
            this.button_cancel.Text = LanResource.Locale.GetString("Btn_Cancel");         //Cancel
        }

        void okButton_Click_Handler(object o, EventArgs s)
        {
            this.password = this.textBox_password.Text;
            this.isInputPasswordOK = true;
            this.Close();
        }

        void cancelButton_Click_Handler(object o, EventArgs s)
        {
            this.isInputPasswordOK = false;
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even when the text box has focus.
        /// </summary>
        void InputPasswordForm_KeyDown_Handler(object o, KeyEventArgs s)
        {
            if (s.KeyCode == Keys.Return) //Enter
            {
                s.SuppressKeyPress = true;
                this.okButton_Click_Handler(o, s);
            }
            if (s.KeyCode == Keys.Escape) //Esc
            {
                s.SuppressKeyPress = true;
                this.cancelButton_Click_Handler(o, s);
            }
        }
    }
}
