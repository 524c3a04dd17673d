using System;
using System.Reflection;
using System.Windows.Forms;

namespace WISE_Utility
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        public void LocaleRefresh()
        {
            this.Text = LanResource.Locale.GetString("AboutForm_Title");     //About
            this.label_name.Text = LanResource.Locale.GetString("Tool_Title"); //program name
            // The version comes from the assembly; the locale text only holds the {0} around it.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            string format = LanResource.Locale.GetString("AboutForm_Version"); //Version {0}
            this.label_version.Text = String.Format(format ?? "{0}", version);
            this.button_ok.Text = LanResource.Locale.GetString("Btn_OK");     //OK
        }

        void okButton_Click_Handler(object o, EventArgs s)
        {
            this.Close();
        }

        /// <summary>
        /// KeyPreview is on, so Enter and Esc both close the window whatever has focus.
        /// </summary>
        void AboutForm_KeyDown_Handler(object o, KeyEventArgs s)
        {
            if ((s.KeyCode == Keys.Return) || (s.KeyCode == Keys.Escape)) //Enter or Esc
            {
                this.okButton_Click_Handler(o, s);
            }
        }
    }
}
