namespace TaskCore
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using WISE_Utility;
    using LanResource = WISE_Utility.LanResource;

    /// <summary>
    /// One device's job, run on its own thread and reported in row RowIndex of the step-2 grid.
    /// It talks HTTP to the device's address on port 80, in the form DebugForm uses
    /// (/cgi-bin/...cgi?userID=root&amp;userPW=...), and sends commands as
    /// &lt;Command name=".." /&gt;, answered by &lt;Return status=".." /&gt;.
    /// </summary>
    public abstract class ConfigTask
    {
        public Mutex TaskMutex;
        public Form1 GridUpdater;
        public int RowIndex;
        public string DeviceAddress;
        /// <summary>
        /// The device's session after Login; empty when there is none.
        /// </summary>
        public string SessionId = "";
        /// <summary>
        /// The last command text sent by SendCommand.
        /// </summary>
        protected string command;
        protected string DevicePassword;
        /// <summary>
        /// Every request of this task shares this connection group, which Disconnect closes.
        /// </summary>
        readonly string connectionGroup = Guid.NewGuid().ToString("N");

        public ConfigTask(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword)
        {
            TaskMutex = mutex;
            GridUpdater = form;
            RowIndex = row;
            DeviceAddress = deviceAddress;
            DevicePassword = devicePassword;
        }

        public virtual void Run()
        {
        }

        /// <summary>
        /// True when the device answers within 3 seconds; otherwise the row says so.
        /// </summary>
        protected bool TryConnect()
        {
            if (Exchange("/", null, 3) != null)
            {
                return true;
            }
            ShowResult("M_tout", Color.Red);
            return false;
        }

        /// <summary>
        /// Asks the device for a session with the row's password. A refused password leaves
        /// SessionId empty and says so in the row.
        /// </summary>
        protected void Login()
        {
            SessionId = "";
            XmlElement reply = ParseReturn(Request("/cgi-bin/login.cgi?userID=root&userPW=" + Uri.EscapeDataString(DevicePassword ?? ""), null, 10));
            if (reply != null && reply.GetAttribute("status") == "ok")
            {
                SessionId = reply.GetAttribute("session");
                return;
            }
            ShowResult(reply == null ? "M_tout" : "M_LoginFail", Color.Red);
        }

        /// <summary>
        /// The step of the total as the progress column shows it, for example "3/6".
        /// </summary>
        protected string FormatProgress(double step, double total)
        {
            return step + "/" + total;
        }

        /// <summary>
        /// Sends the file's bytes to the device as fileName at the device path target. True when
        /// the reply holds successText and not failText.
        /// </summary>
        protected bool UploadFile(string target, string filePath, string fileName, string failText, string successText)
        {
            string reply = Request("/cgi-bin/upload.cgi?session=" + SessionId + "&target=" + Uri.EscapeDataString(target)
                + "&name=" + Uri.EscapeDataString(fileName), File.ReadAllBytes(filePath), 60);
            return reply != null && reply.Contains(successText) && !reply.Contains(failText);
        }

        /// <summary>
        /// Posts the command text; returns the reply text, or null when nothing comes back within
        /// timeoutSeconds.
        /// </summary>
        protected string SendCommand(string command, int timeoutSeconds)
        {
            this.command = command;
            return Request("/cgi-bin/command.cgi?session=" + SessionId, Encoding.UTF8.GetBytes(command), timeoutSeconds);
        }

        protected void Logout()
        {
            Request("/cgi-bin/logout.cgi?session=" + SessionId, null, 10);
            SessionId = "";
        }

        protected void Disconnect()
        {
            ServicePointManager.FindServicePoint(new Uri("http://" + DeviceAddress + "/")).CloseConnectionGroup(connectionGroup);
        }

        /// <summary>
        /// Runs work between Login and Logout in ActivationWorker.Run's order, holding TaskMutex
        /// (when there is one) and releasing it on every path. work writes its own failure into
        /// the row and returns false; true shows success.
        /// </summary>
        protected void RunLoggedIn(Func<bool> work)
        {
            try
            {
                TaskMutex?.WaitOne();
                if (TryConnect())
                {
                    Login();
                    if (SessionId != "")
                    {
                        ShowResult("M_Process", Color.Blue);
                        if (work())
                        {
                            ShowResult("M_Success", Color.Blue);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Ex") + e.Message, Color.Red, true);
            }
            if (SessionId != null && SessionId != "")
            {
                Logout();
            }
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalStep", LanResource.Locale.GetString("Done"), Color.Black, false);
            Disconnect();
            TaskMutex?.ReleaseMutex();
        }

        /// <summary>
        /// Sends &lt;Command name="name" /&gt; and returns its Return element when the status is
        /// ok; otherwise the row shows why and the result is null.
        /// </summary>
        protected XmlElement CommandReply(string name)
        {
            string reply = SendCommand("<Command name=\"" + name + "\" timeout=\"" + SessionId + "\" />", 10);
            XmlElement node = ParseReturn(reply);
            switch (node?.GetAttribute("status"))
            {
                case "ok":
                    return node;
                case null:
                    ShowResult("M_tout", Color.Red);
                    return null;
                case "error":
                    ShowResult("M_Err", Color.Red);
                    return null;
                case "fail":
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailMsg") + node.GetAttribute("reason"), Color.Red, true);
                    return null;
                default:
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("invalidResp") + reply, Color.Red, true);
                    return null;
            }
        }

        /// <summary>
        /// Saves the device's rule as name-dev.json and name-rule.zip into folder, where name is
        /// the device's name; returns that name, or null when the device fails.
        /// </summary>
        protected string FetchRule(string folder)
        {
            XmlElement info = CommandReply("getinfo");
            if (info == null)
            {
                return null;
            }
            string name = info.GetAttribute("name");
            Directory.CreateDirectory(folder);
            if (DownloadFile("dev.json", Path.Combine(folder, name + "-dev.json")) && DownloadFile("rule.zip", Path.Combine(folder, name + "-rule.zip")))
            {
                return name;
            }
            return null;
        }

        protected bool DownloadFile(string file, string savePath)
        {
            byte[] data = Exchange("/cgi-bin/download.cgi?session=" + SessionId + "&file=" + file, null, 60);
            if (data == null)
            {
                ShowResult("M_Fail", Color.Red);
                return false;
            }
            File.WriteAllBytes(savePath, data);
            return true;
        }

        protected void ShowResult(string key, Color color)
        {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString(key), color, true);
        }

        /// <summary>
        /// The reply's Return element, or null when there is no reply or it is not one.
        /// </summary>
        static XmlElement ParseReturn(string reply)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml(reply);
                return doc.SelectSingleNode("Return") as XmlElement;
            }
            catch
            {
                return null;
            }
        }

        protected string Request(string path, byte[] body, int timeoutSeconds)
        {
            byte[] data = Exchange(path, body, timeoutSeconds);
            return data == null ? null : Encoding.UTF8.GetString(data);
        }

        /// <summary>
        /// GET, or POST when body is given. Null when the device does not answer in time or
        /// answers with an HTTP error.
        /// </summary>
        protected byte[] Exchange(string path, byte[] body, int timeoutSeconds)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + DeviceAddress + path);
                request.Timeout = timeoutSeconds * 1000;
                request.ReadWriteTimeout = timeoutSeconds * 1000;
                request.ConnectionGroupName = connectionGroup;
                if (body != null)
                {
                    request.Method = "POST";
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (MemoryStream memory = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(memory);
                    return memory.ToArray();
                }
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
