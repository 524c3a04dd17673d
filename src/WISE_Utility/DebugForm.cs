/*
 * Builds a device debug dialog that queries log tables over HTTP and downloads a log archive into
 * a chosen folder. Query_Click fetches JSON on the UI thread and renders it through AddTree and
 * AddNode; for the Event table it also narrows both date pickers to the range the device reports.
 * The download button builds a CGI URL from the pickers, starts Do_Query_Get_DBFile on a worker
 * thread, and pumps UI messages until that thread raises QueryDBFileThreadStop. The worker reports
 * progress and results back through Invoke, sharing bytesRead, totalBytes, dbFileData and q_DBFile
 * with the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Text;
using System.IO;
using WISE_Utility.LanResource;
using System.Drawing;
using Newtonsoft.Json.Linq;
using System.Threading;

namespace WISE_Utility
{
    public partial class DebugForm : Form
    {
        /// <summary>
        /// Taken at the start of each query or download handler and released at its end, so both
        /// operations run while holding it.
        /// </summary>
        public Mutex BlockMutex = new Mutex();
        public string IP = string.Empty;
        public string Nickname = string.Empty;
        public string PWD = string.Empty;
        /// <summary>
        /// IP, ID and PWD are put straight into every request URL, so the caller must set them
        /// before the user queries.
        /// </summary>
        public string ID = "root";

        /// <summary>
        /// Hold the date range text: first the pickers' initial text, later the range the device
        /// reports or the strings built for the download URL.
        /// </summary>
        private string m_DefFromDTime = string.Empty;
        private string m_DefToDTime = string.Empty;
        /// <summary>
        /// Download URL, written on the UI thread before the worker starts and read by the worker.
        /// </summary>
        private string q_DBFile = string.Empty;

        /// <summary>
        /// Set by Do_Query_Get_Byte on the worker and read by UpdateStatus on the UI thread to
        /// compute the percentage.
        /// </summary>
        private long totalBytes = 0;
        private long bytesRead = 0;
        private byte[] dbFileData;
        private Thread QueryDBFileThread = null;
        /// <summary>
        /// Raised by the worker as its last step; the download handler keeps pumping messages until
        /// it sees true.
        /// </summary>
        private bool QueryDBFileThreadStop = false;

        public DebugForm()
        {
            InitializeComponent();

            // InitForm runs on Load rather than here, so IP and Nickname assigned after
            // construction still reach the title.
            this.Load += new EventHandler(Form_Load);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            InitForm();
        }

        private void InitForm()
        {
            // Selecting the first item raises SelectedIndexChanged, which clears the text box,
            // status label and tree.
            CB_Query_Select.SelectedIndex = 0;
            this.Text = LanResource.Locale.GetString("IDS_Debug") + Nickname + " (" + IP + ")";
            Text_ServerEndCertPath.Text = "";
            Text_Query_Result.Text = string.Empty;
            
            // The bounds are widened before Value is set, because an Event query may have narrowed
            // them, and a Value outside MinDate..MaxDate is rejected.
            Time_From.MaxDate = DateTimePicker.MaximumDateTime;
            Time_From.MinDate = DateTimePicker.MinimumDateTime;
            Time_From.Value = DateTime.Now;

            m_DefFromDTime = Time_From.Text;

            Time_To.MaxDate = DateTimePicker.MaximumDateTime;
            Time_To.MinDate = DateTimePicker.MinimumDateTime;
            // To starts equal to From, so the range covers a single day until the user changes it.
            Time_To.Value = Time_From.Value;

            m_DefToDTime = Time_To.Text;

            progressBar1.Visible = false;
            pictureBox2.Visible = false;
        }

        public void changeDebugForm(bool showCertFileUpload)
        {
            // Only the window and panel sizes and the folder row's visibility change; controls
            // keep their positions, so rows below the visible area are cut off in the smaller
            // layout.
            if (showCertFileUpload)
            {
                this.Size = new System.Drawing.Size(380, 513);
                this.panel1.Size = new System.Drawing.Size(375, 483);

                lb_ServerEndCertPath.Visible = true;
                Text_ServerEndCertPath.Visible = true;
                WriedCertPathButton.Visible = true;
            }
            else
            {
                this.Size = new System.Drawing.Size(380, 450);
                this.panel1.Size = new System.Drawing.Size(375, 420);

                lb_ServerEndCertPath.Visible = false;
                Text_ServerEndCertPath.Visible = false;
                WriedCertPathButton.Visible = false;
            }
        }

        public void LocaleRefresh()
        {
            this.Text = LanResource.Locale.GetString("IDS_Debug");
            label1.Text = LanResource.Locale.GetString("IDS_DebugURL");
            lb_ServerEndCertPath.Text = LanResource.Locale.GetString("IDS_CBLoginServerEndpointFilePath");
            StatusLabel.Text = LanResource.Locale.GetString("IDS_Ready");
        }

        private void comboBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Stores the chosen folder in the read-only box; the download button does nothing while
        /// this box is empty.
        /// </summary>
        private void WriteCertButton(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Text_ServerEndCertPath.Text = dialog.SelectedPath;
            }
        }

        private void bt_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control, and both
        /// Return and Escape close the dialog.
        /// </summary>
        private void DebugForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bt_Close_Click(sender, e);
            }
            if (e.KeyCode == Keys.Escape)
            {
                bt_Cancel_Click(sender, e);
            }
        }

        /// <summary>
        /// Query the selected log table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Query_Click(object sender, EventArgs e)
        {
            BlockMutex.WaitOne();
            string url = string.Empty;
            string table = string.Empty;
            // Matches on the combo box text; text that matches no case leaves table empty and the
            // request is still sent.
            switch (CB_Query_Select.Text)
            {
                case "Analog":
                    table = "analog_etl_log";
                    break;
                case "Digital":
                    table = "di_log";
                    break;
                case "Counter":
                    table = "counter_etl_log";
                    break;
                case "D2D Analog":
                    table = "d2d_analog_etl_log";
                    break;
                case "D2D Digital":
                    table = "d2d_di_log";
                    break;
                case "D2D Counter":
                    table = "d2d_counter_etl_log";
                    break;
                case "Event":
                    table = "event_log";
                    break;
                case "Modify":
                    table = "modif_log";
                    break;
                case "Other":
                    table = "logcat";
                    break;
                default:
                    break;
            }
            url = @"http://" + IP + @"/cgi-bin/debug_query.cgi" + @"?userID=" + ID + @"&userPW=" + PWD + @"&lang=to_php&table=" + table;
            // One-second timeout; on failure this returns null, JObject.Parse then throws, and the
            // catch leaves the tree and pickers as they were while the text box is cleared.
            string bufStr = Do_Query_Get_AddTimeout(url, 1);
            Text_Query_Result.Text = bufStr;

            try
            {
                JObject rootJObj = JObject.Parse(bufStr);
                AddTree(rootJObj, "WISE");

                // Only a successful Event query resets the pickers: their bounds become the
                // device's from_date..to_date, From moves to the earliest date and To to the
                // latest.
                if ((CB_Query_Select.Text == "Event") && ((rootJObj["success"]).ToString() == "true"))
                {
                    m_DefFromDTime = ((rootJObj["data"]["from_date"]).ToString());
                    m_DefToDTime = ((rootJObj["data"]["to_date"]).ToString());
                    Time_From.MinDate = DateTime.Parse(m_DefFromDTime);
                    Time_To.MinDate = DateTime.Parse(m_DefFromDTime);
                    Time_From.MaxDate = DateTime.Parse(m_DefToDTime);
                    Time_To.MaxDate = DateTime.Parse(m_DefToDTime);
                    Time_From.Value = Time_From.MinDate;
                    Time_To.Value = Time_To.MaxDate;
                }
            }
            catch
            {
            }
            BlockMutex.ReleaseMutex();
        }

        /// <summary>
        /// Returns the whole body decoded as UTF-8, or null after putting the exception message in
        /// the status label; the label is touched directly, so this must run on the UI thread.
        /// </summary>
        public string Do_Query_Get_AddTimeout(string CGI_URL, int timeoutSec)
        {
            try
            {
                HttpWebRequest objRequest = WebRequest.Create(CGI_URL) as HttpWebRequest;
                objRequest.Method = "GET";

                // Seconds become milliseconds, e.g. 1 gives 1000.
                objRequest.Timeout = timeoutSec * 1000;

                string bufStr;

                using (WebResponse response = objRequest.GetResponse())
                {
                    StreamReader sr = new StreamReader(response.GetResponseStream(), System.Text.Encoding.GetEncoding("utf-8"));

                    bufStr = sr.ReadToEnd();
                    sr.Close();
                    response.Close();
                }
                return bufStr;
            }
            catch (Exception Err)
            {
                StatusLabel.Text = Err.Message;
                return null;
            }
        }

        /// <summary>
        /// Clear the query result
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Result_Clear_Click(object sender, EventArgs e)
        {
            // Raised by every change of the table selection, so results from one table are never
            // shown under another.
            Text_Query_Result.Text = string.Empty;
            StatusLabel.Text = string.Empty;
            tv_Result.Nodes.Clear();
        }

        /// <summary>
        /// Fill the TreeView
        /// </summary>
        /// <param name="token">JToken</param>
        /// <param name="RootStr">TreeView Root</param>
        private void AddTree(JToken token, string RootStr)
        {
            // BeginUpdate/EndUpdate stop redraws while nodes are rebuilt; the finally ensures
            // drawing resumes even when building throws.
            tv_Result.BeginUpdate();
            try
            {
                tv_Result.Nodes.Clear();
                // Nodes.Add returns the new index, which is used to get back the added node.
                TreeNode root = tv_Result.Nodes[tv_Result.Nodes.Add(new TreeNode(RootStr))];
                root.Tag = token;
                // A null token gives a tree holding only the root, which is how unparsable text is
                // shown.
                AddNode(token, root);
                tv_Result.ExpandAll();
            }
            finally
            {
                tv_Result.EndUpdate();
            }
        }

        /// <summary>
        /// Add a token and its children to the TreeView
        /// </summary>
        /// <param name="token">Check type</param>
        /// <param name="inTreeNode">Check type</param>
        private void AddNode(JToken token, TreeNode inTreeNode)
        {
            if (token == null)
            {
                return;
            }
            // Leaf values are appended to their parent node's text, e.g. a property node "count"
            // holding 5 becomes "count : 5"; they get no child node of their own.
            if (token is JValue)
            {
                string valueStr = token.ToString();
                // Only nodes whose text contains from_date are colored, by matching substrings of
                // the value; other values keep the default color.
                if (inTreeNode.Text.Contains("from_date"))
                {
                    if (valueStr.Contains("2010"))
                    {
                        inTreeNode.ForeColor = Color.Blue;
                    }
                    else if (valueStr.Contains("Now") || valueStr.Contains("Today"))
                    {
                        inTreeNode.ForeColor = Color.Red;
                    }
                }

                inTreeNode.Text = inTreeNode.Text + " : " + valueStr;

                return;
            }

            if (token is JObject)
            {
                // Each property becomes a child named by its key, with the JProperty in Tag, and
                // its value is added recursively below it.
                foreach (JProperty item in ((JObject)token).Properties())
                {
                    TreeNode TreeNodeChild = inTreeNode.Nodes[inTreeNode.Nodes.Add(new TreeNode(item.Name))];
                    TreeNodeChild.Tag = item;
                    AddNode(item.Value, TreeNodeChild);
                }
            }
            else if (token is JArray)
            {
                JArray jArray = (JArray)token;
                for (int i = 0; i < jArray.Count; i++)
                {
                    // Array elements get their index as text, e.g. three elements give children
                    // "0", "1" and "2".
                    TreeNode TreeNodeChild = inTreeNode.Nodes[inTreeNode.Nodes.Add(new TreeNode(i.ToString()))];
                    TreeNodeChild.Tag = jArray[i];
                    AddNode(jArray[i], TreeNodeChild);
                }
            }
        }


        /// <summary>
        /// Keep the end date not earlier than the start date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Time_From_ValuesChanged(object sender, EventArgs e)
        {
            // Wired to the To picker only: if To is moved before From, it snaps back to From.
            if (Time_To.Value < Time_From.Value)
                Time_To.Value = Time_From.Value;
        }

        /// <summary>
        /// Start Query file button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BT_QueryDBFileButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Text_ServerEndCertPath.Text))
            {
                return;
            }

            BlockMutex.WaitOne();
            // Only the date part is taken, and the whole days are covered: any From time becomes
            // 00:00:00 of its day and any To time 23:59:59 of its day; the two are joined by a
            // colon in QueryDates.
            m_DefFromDTime = Time_From.Value.ToString("yyyy-MM-dd 00:00:00");
            m_DefToDTime = Time_To.Value.ToString("yyyy-MM-dd 23:59:59");
            q_DBFile = @"http://" + IP + "/cgi-bin/debug_QueryPHPLog.cgi?userID=" + ID + "&userPW=" + PWD + "&QueryDates=" + m_DefFromDTime + ":" + m_DefToDTime;
            // The bar starts at 1 and is then driven by UpdateStatus as bytes arrive.
            progressBar1.Value = 1;
            progressBar1.Visible = true;
            pictureBox2.Visible = true;

            QueryDBFileThreadStop = false;
            QueryDBFileThread = new Thread(Do_Query_Get_DBFile);
            QueryDBFileThread.Start();

            // The worker marshals its updates with Invoke, which waits for the UI thread, so the
            // UI thread must keep processing messages here instead of blocking on the thread; the
            // 100 ms sleep limits how often the flag is checked.
            while (QueryDBFileThreadStop == false)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            BlockMutex.ReleaseMutex();
            return;
        }

        /// <summary>
        /// Do Query file action
        /// </summary>
        private void Do_Query_Get_DBFile()
        {
            string bufStr1 = string.Empty;
            QueryDBFileThreadStop = false;
            // Request failures come back as an error text encoded in bytes, not as null, so they
            // fall through to the non-ZIP branch and are shown as text.
            dbFileData = Do_Query_Get_Byte(q_DBFile);

            if (dbFileData != null)
            {
                // The two leading bytes are compared against a ZIP header; a body of fewer than
                // two bytes is treated as text.
                if (dbFileData.Length > 1 && dbFileData[0] == 0x50 && dbFileData[1] == 0x4B)
                {
                    //Got ZIP file
                    try
                    {
                        // The control is read through Invoke because this method runs on the
                        // worker thread.
                        string bufFolder = (string)this.Invoke(new Func<string>(() => Text_ServerEndCertPath.Text)) + @"\wise4618_logs\";
                        Directory.CreateDirectory(bufFolder);
                        // A timestamp down to the second keeps each saved archive under its own
                        // name.
                        string fileName = string.Format(@"Debug_{0}.zip", System.DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                        StreamWriter bufSw = new StreamWriter(bufFolder + fileName, false);
                        bufSw.BaseStream.Write(dbFileData, 0, dbFileData.Length);
                        bufSw.Close();
                        bufStr1 = @"<JSON>{""retVal"":{ ""success"":true,""filename"":""" + fileName + @""" }}</JSON>";

                        bufStr1 = @"{'success':true,'results':'" + bufStr1 + "'}";
                    }
                    catch (Exception Err)
                    {
                        // A folder that cannot be written is reported like a failed download.
                        bufStr1 = @"<JSON>{""retVal"":{ ""success"":false,""ErrMsg"":""" + Err.Message + @""" }}}</JSON>";
                    }
                }
                else
                {
                    bufStr1 = System.Text.Encoding.UTF8.GetString(dbFileData);
                }
            }

            // Any parse failure leaves rootJObj null, so the tree shows only its root while the
            // raw text still fills the text box.
            JObject rootJObj = null;
            try
            {
                rootJObj = JObject.Parse(bufStr1);
            }
            catch (Exception)
            {
            }

            // Always true here, since this method runs only on the worker thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    AddTree(rootJObj, "WISE");
                    Text_Query_Result.Text = bufStr1;
                    pictureBox2.Visible = false;
                    progressBar1.Visible = false;
                }));
            }
            // Set after the synchronous Invoke has returned, so the waiting handler resumes only
            // once the results are on screen.
            QueryDBFileThreadStop = true;
        }

        /// <summary>
        /// Get Byte
        /// </summary>
        /// <param name="CGI_URL"></param>
        /// <returns></returns>
        private byte[] Do_Query_Get_Byte(string CGI_URL)
        {
            byte[] bytes = null;
            HttpWebRequest request = null;

            request = WebRequest.Create(CGI_URL) as HttpWebRequest;
            // Allows up to 60 s for the response to start and 120 s for each read or write on the
            // stream.
            request.Timeout = 60000;
            request.ReadWriteTimeout = 120000;
            request.Method = "GET";
            request.AllowWriteStreamBuffering = true;
            request.KeepAlive = false;
            request.ContentType = "application/x-www-form-urlencoded";
            request.ProtocolVersion = HttpVersion.Version10;

            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    // ContentLength is -1 when the server sends no length; UpdateStatus then
                    // clamps the percentage to 0.
                    totalBytes = response.ContentLength;
                    this.bytesRead = 0;
            
                    using (MemoryStream memStream = new MemoryStream(10000))
                    {
                        Stream responseStream = response.GetResponseStream();
                        byte[] data = new byte[1000];

                        int bytesRead;

                        // Reads in 1000-byte chunks and pushes a progress update to the UI thread
                        // after each chunk.
                        while ((bytesRead = responseStream.Read(data, 0, data.Length)) > 0)
                        {
                            memStream.Write(data, 0, bytesRead);
                            this.bytesRead += bytesRead;
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new MethodInvoker(delegate()
                                {
                                    this.UpdateStatus();
                                }));
                            }
                        }

                        bytes = memStream.ToArray();

                        responseStream.Close();
                        response.Close();
                        responseStream = null;
                        // Clearing request here means the finally block aborts the request only
                        // when reading failed.
                        request = null;
                    }
                }
            }
            catch (Exception Err)
            {
                // The exception message is wrapped in the same tagged form the ZIP branch uses, so
                // the caller displays both the same way.
                string bufStr = @"<JSON>{""retVal"":{ ""success"":false,""ErrMsg"":""" + Err.Message + @""" }}}</JSON>";
                bytes = System.Text.Encoding.UTF8.GetBytes(bufStr);
            }
            finally
            {
                if (request != null)
                {
                    request.Abort();
                }
            }

            return bytes;
        }

        /// <summary>
        /// Update progress bar value
        /// </summary>
        private void UpdateStatus()
        {
            // For example, 2500 of 10000 bytes gives 25; the result is clamped to 0..100 so the
            // bar's range is never exceeded.
            int percentProgress = (int)(((double)bytesRead / (double)totalBytes) * 100);
            progressBar1.Value = percentProgress > 100 ? 100 : (percentProgress < 0 ? 0 : percentProgress);
        }
    }
}
