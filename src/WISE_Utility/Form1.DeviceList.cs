/*
 * Manages the form's two device grids: step 1 lists devices found by a UDP scan, and step 2 lists
 * the devices chosen for configuration. Scanning runs on a background thread, waits for the window
 * handle, calls UdpHelper.do_scan, then marshals the UdpSearcher results back to the UI thread to
 * fill step 1. Picking a step 1 row, importing an XML file or deleting a step 2 row changes step
 * 2. Each of these keeps the rule that a step 1 row is LightPink exactly when its IP is also in
 * step 2. Step 2 can be saved to XML and loaded back, with passwords passed through StringCipher.
 * ValidateStep2Rows gates both export and submission, and it rebuilds the shared IP_Table and
 * PW_Table.
 */
namespace WISE_Utility
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using lib;
    using Codecs;
    using WISE_Utility.LanResource;

    public partial class Form1 : Form
    {
        /// <summary>
        /// Adds one step 1 device to step 2 and starts a DeviceConfigWorker for it on a new thread,
        /// plus a monitor thread that restores the UI when the worker ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void step1RowAddAction(int step1RowIndex)
        {
            string selectedIP = step1DataGridView.Rows[step1RowIndex].Cells[Resources2.StringTable.SawvYmGoRk(32566)].Value.ToString();
            // The row turns pink before the duplicate check, so it stays marked either way; pink
            // means its IP is in step 2, which holds in both branches.
            step1DataGridView.Rows[step1RowIndex].DefaultCellStyle.BackColor = Color.LightPink;

            foreach (DataGridViewRow Row in step2DataGridView.Rows)
            {
                // Plain string comparison of IP text; the message reports the matching row
                // one-based, so index 2 shows as row 3.
                if (selectedIP == Row.Cells[Resources2.StringTable.SawvYmGoRk(32586)].Value.ToString())
                {
                    MessageBox.Show(string.Format(Resources2.StringTable.SawvYmGoRk(32606), Locale.GetString(Resources2.StringTable.SawvYmGoRk(32636)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(32694)), Row.Index + 1), Locale.GetString(Resources2.StringTable.SawvYmGoRk(32716)));
                    // These two calls restore the same state WaitForTaskThread sets when a worker
                    // ends, so an early return leaves the form as a finished run would.
                    SetRunningState(true);
                    SetSecondPanelVisible(false);
                    return;
                }
            }

            // The number column is computed before the add, so with 4 rows present the new row is
            // numbered 5; the password comes from the static InputPasswordForm.password.
            step2DataGridView.Rows.Add(new object[] { Locale.GetString(Resources2.StringTable.SawvYmGoRk(32738)), step2DataGridView.Rows.Count + 1, selectedIP,
                Resources2.StringTable.SawvYmGoRk(32790), Resources2.StringTable.SawvYmGoRk(32796), InputPasswordForm.password, Resources2.StringTable.SawvYmGoRk(32802), "" });


            // 0 % blockMutexCount is 0 for any positive count, so this always takes the first
            // mutex; the row index passed is the row count minus one, read after the add.
            currentTask = new DeviceConfigWorker(BlockMutex[0 % blockMutexCount], this,
                                                 step2DataGridView.Rows.Count - 1,
                                                 selectedIP,
                                                 InputPasswordForm.password);
            taskThread = new Thread(new ThreadStart(currentTask.Run));
            taskThread.Start();

            // The monitor thread only polls the worker, leaving the UI thread free while the
            // worker runs.
            monitorThread = new Thread(new ThreadStart(WaitForTaskThread));
            monitorThread.Start();
        }

        /// <summary>
        /// Polls taskThread every 500 ms until it is no longer alive, then clears monitorThread and
        /// puts the form back in its idle state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WaitForTaskThread()
        {
            while (true)
            {
                if (taskThread.IsAlive == false)
                {
                    break;
                }
                Thread.Sleep(500);
            }
            monitorThread = null;

            SetRunningState(true);
            SetSecondPanelVisible(false);
        }

        /// <summary>
        /// Handles clicks in step 2 and removes the row when a button cell is pressed, with the UI
        /// switched to running for the duration of the removal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStep2CellClick(Object o, DataGridViewCellEventArgs s)
        {
            DataGridView Information = (DataGridView)o;

            // RowIndex is -1 for header clicks, so those are skipped; the grid's last row and any
            // click while step2DataGridViewLocked is set are also ignored.
            if ((Information.Columns[s.ColumnIndex] is DataGridViewButtonColumn) && (s.RowIndex >= 0) && (step2DataGridViewLocked == false) && (s.RowIndex != step2DataGridView.Rows.Count - 1))
            {
                SetRunningState(false);
                SetSecondPanelVisible(true);

                RemoveStep2Row(s.RowIndex);

                SetRunningState(true);
            }
        }

        /// <summary>
        /// Before deleting a step 2 row, clears the pink mark on the step 1 row with the same IP,
        /// unless the checked cell of the step 2 row is itself pink.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveStep2Row(int row)
        {
            if (step2DataGridView.Rows[row].Cells[Resources2.StringTable.SawvYmGoRk(32808)].Style.BackColor != Color.LightPink)
            {
                foreach (DataGridViewRow Row in step1DataGridView.Rows)
                {
                    if (Row.Cells[Resources2.StringTable.SawvYmGoRk(32828)].Value.ToString() == step2DataGridView.Rows[row].Cells[Resources2.StringTable.SawvYmGoRk(32848)].Value.ToString())
                    {
                        step1DataGridView.Rows[Row.Index].DefaultCellStyle.BackColor = Color.White;
                        // Only the first matching step 1 row is reset; later rows with the same IP
                        // keep their color.
                        break;
                    }
                }
            }
            step2DataGridView.Rows.RemoveAt(row);
        }

        /// <summary>
        /// Rebuilds IP_Table and PW_Table from step 2, keyed by row index, and returns false at the
        /// first bad row after telling the user which one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateStep2Rows()
        {
            // Any exception, such as a null cell value reaching ToString, ends in false without a
            // message.
            try
            {
                //把IP跟密碼存起來                
                if (IP_Table == null)
                    IP_Table = new Hashtable();
                else
                    IP_Table.Clear();

                if (PW_Table == null)
                    PW_Table = new Hashtable();
                else
                    PW_Table.Clear();

                //重設DataGridView 中的Password欄位為存在、IP欄位的顏色
                foreach (DataGridViewRow Row in step2DataGridView.Rows)
                {
                    // The last grid row is left out here, in the checks below and in
                    // SaveStep2ToXml.
                    if (Row.Index != step2DataGridView.Rows.Count - 1)
                    {
                        // This reset runs over all rows before any check, so colors and values
                        // from a previous run do not survive when validation stops early.
                        Row.Cells[Resources2.StringTable.SawvYmGoRk(32868)].Value = Resources2.StringTable.SawvYmGoRk(32900);
                        Row.Cells[Resources2.StringTable.SawvYmGoRk(32906)].Style.ForeColor = Color.Black;

                        Row.Cells[Resources2.StringTable.SawvYmGoRk(32938)].Value = "";
                        Row.Cells[Resources2.StringTable.SawvYmGoRk(32966)].Style.ForeColor = Color.Black;
                    }
                }

                //檢查IP跟密碼，是否重複、格式等等
                foreach (DataGridViewRow Row in step2DataGridView.Rows)
                {
                    if (Row.Index != step2DataGridView.Rows.Count - 1)
                    {
                        if ((Row.Cells[Resources2.StringTable.SawvYmGoRk(32994)].Value == null) || (Row.Cells[Resources2.StringTable.SawvYmGoRk(33014)].Value.ToString() == ""))
                        {
                            MessageBox.Show(string.Format(Resources2.StringTable.SawvYmGoRk(33034), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33064)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33114)), Row.Index + 1), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33136)));
                            return false;
                        }

                        // The pattern comes from the string table and is built again for each row.
                        var regexIPv4 = new Regex(Resources2.StringTable.SawvYmGoRk(33158));

                        // IsMatch starts at position 0 of the cell text.
                        if (!regexIPv4.IsMatch(Row.Cells[Resources2.StringTable.SawvYmGoRk(33380)].Value.ToString(), 0))
                        {
                            MessageBox.Show(string.Format(Resources2.StringTable.SawvYmGoRk(33400), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33430)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33484)), Row.Index + 1), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33506)));
                            return false;
                        }

                        // Duplicates are found by ContainsValue, a linear scan using Equals, so
                        // two rows with the same IP text fail on the second one; for rows 0 and 2
                        // the message names row 3.
                        if (IP_Table.ContainsValue(Row.Cells[Resources2.StringTable.SawvYmGoRk(33528)].Value))
                        {
                            MessageBox.Show(string.Format(Resources2.StringTable.SawvYmGoRk(33548), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33578)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33636)), Row.Index + 1), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33658)));
                            return false;
                        }

                        // Both tables share the row index as key, so a password is found by the
                        // same key as its IP.
                        IP_Table.Add(Row.Index, Row.Cells[Resources2.StringTable.SawvYmGoRk(33680)].Value);
                        PW_Table.Add(Row.Index, Row.Cells[Resources2.StringTable.SawvYmGoRk(33700)].Value);
                    }
                }

                // 若沒有有效的IP則MessageBox提醒操作。
                if (IP_Table.Count == 0)
                {
                    // Reached when every row was skipped, for example when the grid holds only its
                    // last row.
                    MessageBox.Show(Locale.GetString(Resources2.StringTable.SawvYmGoRk(33732)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(33782)));
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRescanClick(Object o, EventArgs s)
        {
            StartScan();
        }

        /// <summary>
        /// Locks the UI, shows the progress panel and clears step 1, then scans on checkerThread;
        /// RefreshScanResults later undoes the UI lock.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StartScan()
        {
            SetRunningState(false);
            SetProgressPanelVisible(true);

            step1DataGridView.Rows.Clear();
            step1DataGridView.Refresh();

            statusLabel.Text = "";
            statusLabel.Visible = false;

            checkerThread = new Thread(new ThreadStart(ScanDevicesThread));
            checkerThread.Start();
        }

        /// <summary>
        /// Waits in 100 ms steps until the window handle exists, because Control.Invoke in
        /// RefreshScanResults needs a handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScanDevicesThread()
        {
            try
            {
                while (true)
                {
                    if (IsHandleCreated)
                    {
                        // Any exception from the scan is swallowed, and RefreshScanResults still
                        // runs to report what the searcher holds.
                        UdpHelper.do_scan(true);
                        break;
                    }
                    Thread.Sleep(100);
                }      
            }
            catch
            {
            }

            RefreshScanResults();
        }

        /// <summary>
        /// Called from the scan thread; it re-enters itself through Invoke so the grid is filled on
        /// the UI thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshScanResults()
        {
            
            if (this.InvokeRequired)
            {
                // 要求拉回主 Thread 來進行 step1DataGridView 的建立
                this.Invoke(new ActionHandler(RefreshScanResults));
            }
            else
            {
                try
                {
                    // A count of 0 shows a status message instead of rows.
                    int existingmodulecount = UdpSearcher.USearch_GetCount();

                    if (existingmodulecount == 0)
                    {
                        statusLabel.Text = Locale.GetString(Resources2.StringTable.SawvYmGoRk(33804));
                        statusLabel.Visible = true;
                    }
                    else
                    {
                        statusLabel.Text = "";
                        statusLabel.Visible = false;

                        for (int i = 0; i < existingmodulecount; i++)
                        {
                            UdpModuleInfo module = null;
                            // The searcher index is one-based, so loop index 0 reads module 1; the
                            // same i + 1 becomes the row number shown.
                            UdpSearcher.USearch_GetUdpModuleInfo(i + 1, ref module);

                            step1DataGridView.Rows.Add(new Object[] { Locale.GetString(Resources2.StringTable.SawvYmGoRk(33846)), i + 1, module.IPStr, module.AliasStr, module.MacStr });
                        }

                        // Rows were just added as new, so pink marks are applied again against the
                        // current step 2.
                        MarkAlreadyAddedDevices();
                    }
                }
                catch
                {
                    // An exception partway through drops any rows already added, so the grid is
                    // never left half filled.
                    step1DataGridView.Rows.Clear();
                    step1DataGridView.Refresh();

                    statusLabel.Text = Locale.GetString(Resources2.StringTable.SawvYmGoRk(33892));
                    statusLabel.Visible = true;
                }
            }

            checkerThread = null;
            SetRunningState(true);
        }

        /// <summary>
        /// Resets every step 1 row to white, then marks pink each row whose IP equals the IP of any
        /// step 2 row, checking every pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkAlreadyAddedDevices()
        {
            //檢查在step2DataGridView有的IP，如果有則色彩加深
            foreach (DataGridViewRow Row in step1DataGridView.Rows)
            {
                step1DataGridView.Rows[Row.Index].DefaultCellStyle.BackColor = Color.White;
            }

            foreach (DataGridViewRow Row1 in step1DataGridView.Rows)
            {
                foreach (DataGridViewRow Row2 in step2DataGridView.Rows)
                {
                    if (Row1.Cells[Resources2.StringTable.SawvYmGoRk(33924)].Value.ToString() == Row2.Cells[Resources2.StringTable.SawvYmGoRk(33944)].Value.ToString())
                    {
                        step1DataGridView.Rows[Row1.Index].DefaultCellStyle.BackColor = Color.LightPink;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Import replaces step 2, so it asks for Yes/No first; No leaves everything as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnImportClick(Object o, EventArgs s)
        {
            DialogResult result = MessageBox.Show(Locale.GetString(Resources2.StringTable.SawvYmGoRk(33964)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(34028)), MessageBoxButtons.YesNo);

            if (result == DialogResult.Yes)
            {
                ImportFromFile();
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ImportFromFile()
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = Resources2.StringTable.SawvYmGoRk(34050);
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.RestoreDirectory = true;

            // On success the loaded rows are validated and submitted, then step 1 is re-marked to
            // match the new step 2.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (LoadStep2FromXml(openFileDialog1.FileName))
                {
                    SubmitStep2();
                    MarkAlreadyAddedDevices();
                }
                else
                {
                    MessageBox.Show(Locale.GetString(Resources2.StringTable.SawvYmGoRk(34160)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(34214)));
                }
            }
        }

        /// <summary>
        /// Replaces step 2 with the devices listed in an XML file and returns false on any error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadStep2FromXml(String settingPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources named by the file, such as a DTD, are not
                // fetched while loading.
                doc.XmlResolver = null;
                doc.Load(settingPath);

                XmlNode xmlnode = doc.SelectSingleNode(Resources2.StringTable.SawvYmGoRk(34236));
                if (xmlnode == null)
                    return false;

                XmlElement xmlelem = (XmlElement)xmlnode;
                xmlelem.GetAttributeNode(Resources2.StringTable.SawvYmGoRk(34258));

                // The row handlers are detached so the clear and the per-row adds do not fire
                // them; both exit paths attach them again.
                step2DataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnStep2RowsAdded);
                step2DataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(OnStep2RowsRemoved);

                // Errors after this clear leave step 2 holding only the rows added before the
                // failure.
                step2DataGridView.Rows.Clear();
                step2DataGridView.Refresh();

                int row = 1;
                // The foreach casts each child to XmlElement, so a comment or text node under the
                // list throws and the load returns false.
                foreach (XmlElement x in xmlnode)
                {
                    String rownumber = Convert.ToString(row);
                    //指定IP Address
                    String IP = x.GetAttribute(Resources2.StringTable.SawvYmGoRk(34270));
                    //指定Passwrod
                    String pass;
                    // An empty password attribute stays empty without calling Decrypt, matching
                    // SaveStep2ToXml, which writes empty passwords unencrypted.
                    if (Convert.ToString(x.GetAttribute(Resources2.StringTable.SawvYmGoRk(34290))) == "")
                    {
                        pass = "";
                    }
                    else
                    { 
                        pass = StringCipher.Decrypt((x.GetAttribute(Resources2.StringTable.SawvYmGoRk(34322))));
                    }

                    step2DataGridView.Rows.Add(new Object[] { Locale.GetString(Resources2.StringTable.SawvYmGoRk(34354)), rownumber, IP,
                        Resources2.StringTable.SawvYmGoRk(34406), Resources2.StringTable.SawvYmGoRk(34412), pass,
                        Resources2.StringTable.SawvYmGoRk(34418), "" });
                    row++;
                }
            }
            catch
            {
                step2DataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(OnStep2RowsAdded);
                step2DataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(OnStep2RowsRemoved);
                return false;
            }
            step2DataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(OnStep2RowsAdded);
            step2DataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(OnStep2RowsRemoved);
            return true;
        }

        /// <summary>
        /// Validation must pass first; only then is the GetDeviceInfo action started and the UI
        /// switched to running with the second panel shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubmitStep2()
        {
            if (ValidateStep2Rows() == false)
                return;

            DO_Action(ACTION.GetDeviceInfo);

            SetRunningState(false);
            SetSecondPanelVisible(true);
        }

        /// <summary>
        /// Validates step 2 before the save dialog, so an invalid list is never written.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnExportClick(Object o, EventArgs s)
        {
            if (ValidateStep2Rows() == false)
                return;

            DateTime NOW = DateTime.Now;

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            // The suggested file name is a fixed prefix plus the current time, formatted by a
            // pattern from the string table.
            saveFileDialog1.FileName = Resources2.StringTable.SawvYmGoRk(34424) + NOW.ToString(Resources2.StringTable.SawvYmGoRk(34452));
            saveFileDialog1.Filter = Resources2.StringTable.SawvYmGoRk(34484);
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // 將 step2DataGridView 的資料擷取出來儲存 XML 設定檔
                if (!SaveStep2ToXml(saveFileDialog1.FileName))
                    MessageBox.Show(Locale.GetString(Resources2.StringTable.SawvYmGoRk(34594)), Locale.GetString(Resources2.StringTable.SawvYmGoRk(34646)));
            }
        }

        /// <summary>
        /// Writes one child element per step 2 row under a single root element, each holding an IP
        /// attribute and a password attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveStep2ToXml(String settingPath)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                XmlElement root = doc.CreateElement(Resources2.StringTable.SawvYmGoRk(34668));
                doc.AppendChild(root);

                foreach (DataGridViewRow Row in step2DataGridView.Rows)
                {
                    if (Row.Index != step2DataGridView.Rows.Count - 1)
                    {
                        XmlElement xmlelem = doc.CreateElement(Resources2.StringTable.SawvYmGoRk(34690));

                        XmlAttribute attrIP = doc.CreateAttribute(Resources2.StringTable.SawvYmGoRk(34702));
                        XmlAttribute attrPW = doc.CreateAttribute(Resources2.StringTable.SawvYmGoRk(34722));

                        // Convert.ToString returns an empty string for a null value, so empty
                        // cells are saved as empty attributes.
                        attrIP.Value = Convert.ToString(Row.Cells[Resources2.StringTable.SawvYmGoRk(34754)].Value);
                        if (Convert.ToString(Row.Cells[Resources2.StringTable.SawvYmGoRk(34774)].Value) == "")
                        {
                            attrPW.Value = "";
                        }
                        else
                        { 
                            // Non-empty passwords go through StringCipher.Encrypt, which
                            // LoadStep2FromXml reverses with Decrypt.
                            attrPW.Value = StringCipher.Encrypt(Convert.ToString(Row.Cells[Resources2.StringTable.SawvYmGoRk(34806)].Value));
                        }

                        //將XmlElement節點添加到根節點上
                        root.AppendChild(xmlelem);

                        //屬性寫入
                        xmlelem.Attributes.Append(attrIP);
                        xmlelem.Attributes.Append(attrPW);
                    }
                }
                // Save writes the document to the chosen path; an IO error makes the method return
                // false, and the caller shows a message.
                doc.Save(settingPath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the panel that matches the selected rule action: all four panels are removed
        /// first, so at most one is shown at a time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnModeChanged(Object o, EventArgs s)
        {
            if (this.modeTabPage.Controls.Contains(this.ipPanel))
                this.modeTabPage.Controls.Remove(this.ipPanel);
            if (this.modeTabPage.Controls.Contains(this.modeTwoPanel))
                this.modeTabPage.Controls.Remove(this.modeTwoPanel);
            if (this.modeTabPage.Controls.Contains(this.modeOnePanel))
                this.modeTabPage.Controls.Remove(this.modeOnePanel);
            if (this.modeTabPage.Controls.Contains(this.aboutPanel))
                this.modeTabPage.Controls.Remove(this.aboutPanel);

            // Apply is enabled by default; only index 0 disables it, and any index outside 0 to 4,
            // such as -1 with nothing selected, leaves no panel shown.
            applyButton2.Enabled = true;
            switch (ruleActionComboBox.SelectedIndex)
            {
                default:
                    break;
                case 0:
                    applyButton2.Enabled = false;
                    break;
                case 1:
                    this.modeTabPage.Controls.Add(this.modeOnePanel);
                    break;
                case 2:
                    this.modeTabPage.Controls.Add(this.modeTwoPanel);
                    break;  
                case 3:
                    this.modeTabPage.Controls.Add(this.ipPanel);
                    break;
                case 4:
                    this.modeTabPage.Controls.Add(this.aboutPanel);
                    break;
            }
        }    
    }
}
