using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace WISE_Utility
{
    public partial class Form1 : Form //主程式
    {
        //Custom
        //表單交換專用
        static string Prefix = "";
        /// <summary>
        /// Static, so every instance of this window and any window given access reads the same
        /// value; null here means none has been set yet.
        /// </summary>
        static string Password = null;
        static string PasswordHint = null;
        // PackProject's names inside the packed UI project: the project file in prjfiles\, the
        // config file in config\, and the password of the zip.
        static string ProjectFileName = "\\project.prj";
        static string ConfigFileName = "\\config.xml";
        static string PackagePassword = "prjpack";

        delegate void SetProgressPanelHandler(bool status);
        delegate void SetSecondPanelHandler(bool status);
        delegate void EnableHandler(bool enable);
        delegate void MessageHandler(string msg, string title);
        delegate void ActionHandler();
    }
}
