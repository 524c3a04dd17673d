using System;
using System.Windows.Forms;

namespace WISE_Utility
{
    public partial class SelectIPForm : Form
    {
        /// <summary>
        /// The box that receives the chosen address on OK; set by set_list_data.
        /// </summary>
        TextBox targetTextBox;

        public SelectIPForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before ShowDialog. A null array leaves the list empty; nothing starts selected.
        /// </summary>
        public void set_list_data(string[] ips, TextBox target)
        {
            this.targetTextBox = target;

            this.listBox_ip.Items.Clear();
            if (ips != null)
            {
                foreach (string ip in ips)
                {
                    if (String.IsNullOrEmpty(ip) == false)
                    {
                        this.listBox_ip.Items.Add(ip);
                    }
                }
            }
            this.listBox_ip.SelectedIndex = -1;
        }

        public void LocaleRefresh()
        {
            this.Text = LanResource.Locale.GetString("SelectIPForm_Title");              //Select source device
            this.label_prompt.Text = LanResource.Locale.GetString("SelectIPForm_Prompt"); //Choose the device whose rules are copied to the others:
            this.button_ok.Text = LanResource.Locale.GetString("Btn_OK");                 //OK
            this.button_cancel.Text = LanResource.Locale.GetString("Btn_Cancel");         //Cancel
        }

        /// <summary>
        /// With nothing selected the target box is left as it was.
        /// </summary>
        void okButton_Click_Handler(object o, EventArgs s)
        {
            if ((this.targetTextBox != null) && (this.listBox_ip.SelectedIndex >= 0))
            {
                this.targetTextBox.Text = this.listBox_ip.SelectedItem.ToString();
            }
            this.Close();
        }

        void cancelButton_Click_Handler(object o, EventArgs s)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even when the list has focus.
        /// </summary>
        void SelectIPForm_KeyDown_Handler(object o, KeyEventArgs s)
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
