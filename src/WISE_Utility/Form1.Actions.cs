/*
 * Runs one chosen batch action against every device listed in IP_Table, starting one worker thread
 * per device and one watcher thread that waits for them all. After the workers finish, the watcher
 * runs any cleanup for that action, restores the idle UI and shows a completion message. The
 * button handlers check their inputs and call ValidateStep2Rows. Some of them first pack a project
 * zip or fetch a rule from a source device, then call DO_Action. IP_Table and PW_Table are keyed
 * by step-two grid row index, and DO_Action, UpdateRuleFromDevice and FetchSourceRule all rely on
 * both tables sharing those keys.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WISE_Utility.LanResource;

namespace WISE_Utility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds a worker of the action's type for each row key and runs it on its own thread,
        /// then starts WaitForWorkers on readerThread. Keys are sorted, so worker i handles the
        /// i-th smallest row. For example, keys {5, 2, 9} become {2, 5, 9}, so worker 0 serves row
        /// 2 and gets BlockMutex[0 % blockMutexCount].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DO_Action(ACTION type)
        {
            try
            {
                // Set before any thread starts, because WaitForWorkers reads it afterwards to pick
                // which cleanup to run.
                this.onCompleted = type;
                switch (type)
                {
                    case ACTION.GetDeviceInfo:
                        // The first switch only sizes the workers array with the element type of
                        // the chosen action; the second switch fills it.
                        this.workers = new DeviceConfigWorker[this.IP_Table.Count];
                        break;
                    case ACTION.Firmware_Update:
                        this.workers = new StatusPolling.ActivationWorker[this.IP_Table.Count];
                        break;
                    case ACTION.UI_Update:
                        this.workers = new ActivationWorkers.ActivationTask[this.IP_Table.Count];
                        break;
                    case ACTION.UI_Reset:
                        this.workers = new UiResetWorker[this.IP_Table.Count];
                        break;
                    case ACTION.RuleUpdate_FormDevice:
                        this.workers = new ConfigSync.ConfigSyncTask[this.IP_Table.Count];
                        break;
                    case ACTION.RuleUpdate_FormPC:
                        this.workers = new WiseInstaller.Activation.ActivationTask[this.IP_Table.Count];
                        break;
                    case ACTION.RuleBackup:
                        this.workers = new RuleBackupWorker[this.IP_Table.Count];
                        break;
                    case ACTION.RuleDebug:
                        this.workers = new RuleDebugWorker[this.IP_Table.Count];
                        break;
                    default:
                        // Any other action value throws here, and the catch below reports it and
                        // sets the running state back.
                        throw new Exception("");
                }
                // WaitForWorkers walks this array up to IP_Table.Count, so the table must keep its
                // size while the workers run.
                this.threads = new Thread[this.IP_Table.Count];
                ICollection keys = this.IP_Table.Keys;
                int[] rows = new int[this.IP_Table.Count];
                // The keys are boxed row indices added by get_ip_list; copying them into an int[]
                // needs every key to be an int. Hashtable order is unspecified, so the sort fixes
                // which worker gets which row.
                keys.CopyTo(rows, 0);
                Array.Sort(rows);
                for (int i = 0; i < this.IP_Table.Count; i++)
                {
                    // Convert.ToInt16 narrows the index to a short, so a row index above 32767
                    // throws OverflowException.
                    int row = Convert.ToInt16(rows[i]);
                    string ip = Convert.ToString(this.IP_Table[row]);
                    // The same row key reads both tables. A row with no PW_Table entry gives null,
                    // which Convert.ToString turns into an empty string.
                    string password = Convert.ToString(this.PW_Table[row]);
                    switch (type)
                    {
                        case ACTION.GetDeviceInfo:
                            // Locks come from a fixed pool indexed by i modulo blockMutexCount.
                            // With a pool of 4, workers 1 and 5 share BlockMutex[1].
                            this.workers[i] = new DeviceConfigWorker(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password);
                            break;
                        case ACTION.Firmware_Update:
                            this.workers[i] = new StatusPolling.ActivationWorker(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password, this.firmwarePath, this.firmwareFileName);
                            break;
                        case ACTION.UI_Update:
                            this.workers[i] = new ActivationWorkers.ActivationTask(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password, this.packagePath, this.packageName);
                            break;
                        case ACTION.UI_Reset:
                            this.workers[i] = new UiResetWorker(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password);
                            break;
                        case ACTION.RuleUpdate_FormDevice:
                            this.workers[i] = new ConfigSync.ConfigSyncTask(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password, this.sourceRuleName, this.sourcePassword);
                            break;
                        case ACTION.RuleUpdate_FormPC:
                            // The text of passwordBox is read when the action starts;
                            // UpdateRuleFromPC has already refused to run with an empty box.
                            this.workers[i] = new WiseInstaller.Activation.ActivationTask(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password, this.studioPath, this.studioFileName, this.passwordBox.Text);
                            break;
                        case ACTION.RuleBackup:
                            // The folder comes straight from the text box at start time, so edits
                            // made after the start do not reach running workers.
                            this.workers[i] = new RuleBackupWorker(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password, this.backupFolderBox.Text);
                            break;
                        case ACTION.RuleDebug:
                             this.workers[i] = new RuleDebugWorker(this.BlockMutex[i % this.blockMutexCount], this, row, ip, password, this.debugFolderBox.Text);
                            break;
                        default:
                            throw new Exception("");
                    }
                    // Each thread starts as soon as it is created. Workers started before an
                    // exception in a later iteration keep running.
                    this.threads[i] = new Thread(this.workers[i].Run);
                    this.threads[i].Start();
                }
                (this.readerThread = new Thread(this.WaitForWorkers)).Start();
            }
            catch (Exception e)
            {
                // The shown message joins the localized prefix with the exception text, and
                // SetRunningState(true) puts the UI back into its idle state.
                ShowMessage(Locale.GetString("Execution Fail → ") + e.Message, Locale.GetString("System"));
                this.SetRunningState(true);
            }
        }

        /// <summary>
        /// Runs on readerThread. It polls until no worker thread is alive, runs cleanup for
        /// onCompleted, resets the running state and shows the completion message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void WaitForWorkers()
        {
            while (true)
            {
                // Reset on every pass. The first live thread found ends the scan and causes
                // another sleep.
                bool allStopped = true;
                for (int i = 0; i < this.IP_Table.Count; i++)
                {
                    if (this.threads[i].IsAlive)
                    {
                        allStopped = false;
                        break;
                    }
                }
                if (allStopped)
                {
                    break;
                }
                // A half-second poll, so the completion message can come up to about 500 ms after
                // the last worker ends.
                Thread.Sleep(500);
            }
            try
            {
                // Only UI_Update and RuleUpdate_FormDevice leave files behind to remove; the other
                // actions have no cleanup.
                switch (this.onCompleted)
                {
                    case ACTION.UI_Update:
                        // Removes the zip that PackProject wrote at packagePath.
                        this.DeletePackedProject();
                        break;
                    case ACTION.RuleUpdate_FormDevice:
                        {
                            // These names are built from sourceRuleName, the rule file name read from
                            // the source device, and must match where the device-copy workers put
                            // those files.
                            string ruleJsonPath = Directory.GetCurrentDirectory() + "\\rulefiles\\" + this.sourceRuleName + "-dev.json";
                            if (File.Exists(ruleJsonPath))
                            {
                                File.Delete(ruleJsonPath);
                            }
                            string ruleZipPath = Directory.GetCurrentDirectory() + "\\rulefiles\\" + this.sourceRuleName + "-rule.zip";
                            if (File.Exists(ruleZipPath))
                            {
                                File.Delete(ruleZipPath);
                            }
                            // This fixed "$temp" folder has no tick suffix, so it is a different
                            // folder from the ones PackProject creates.
                            string tempFolder = Directory.GetCurrentDirectory() + "\\$temp";
                            if (Directory.Exists(tempFolder))
                            {
                                // The recursive delete removes the folder together with everything
                                // in it.
                                Directory.Delete(tempFolder, true);
                            }
                            break;
                        }
                    case ACTION.GetDeviceInfo:
                        break;
                    case ACTION.Firmware_Update:
                        break;
                    case ACTION.RuleUpdate_FormPC:
                        break;
                    case ACTION.RuleBackup:
                        break;
                    case ACTION.RuleDebug:
                        break;
                }
            }
            catch
            {
            }
            // Cleanup errors are swallowed above, so the state reset and the completion message
            // always run.
            this.readerThread = null;
            // SetRunningState is called directly on this background thread, while ShowMessage is
            // marshalled to the UI thread through Invoke. Invoke waits until ShowMessage returns.
            this.SetRunningState(true);
            base.Invoke(new Form1.MessageHandler(this.ShowMessage), new object[]
            {
                Locale.GetString("Execution Complete"),
                Locale.GetString("Done")
            });
        }

        /// <summary>
        /// Saves the chosen file's full path and bare name; the "Firmware|*" filter lets any file
        /// be picked.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseFirmware_Click(object o, EventArgs s)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Firmware|*";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.browsePathBox.Text = openFileDialog.FileName;
                this.firmwarePath = openFileDialog.FileName;
                // SafeFileName is the name without its folder, and it is passed to each firmware
                // worker alongside the full path.
                this.firmwareFileName = openFileDialog.SafeFileName;
            }
        }

        /// <summary>
        /// Checks that a firmware file is chosen and that the rows validate, then starts the
        /// update. The UI is switched to running after DO_Action has already started the threads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateFirmware_Click(object o, EventArgs s)
        {
            // The text box mirrors firmwarePath, so an empty box means no firmware file path has
            // been picked.
            if (this.browsePathBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select the required Firmware file !"), Locale.GetString("Notice"));
                return;
            }
            // ValidateStep2Rows returning false cancels the action before any worker is created.
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            this.DO_Action(ACTION.Firmware_Update);
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
        }

        /// <summary>
        /// Maps combo index 1 to backup, 2 to update from PC, 3 to update from device and 4 to
        /// debug. Index 0 or -1 does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunRuleAction_Click(object o, EventArgs s)
        {
            switch (this.ruleActionComboBox.SelectedIndex)
            {
                case 1:
                    this.BackupRule();
                    return;
                case 2:
                    this.UpdateRuleFromPC();
                    return;
                case 3:
                    this.UpdateRuleFromDevice();
                    return;
                case 4:
                    this.DebugRule();
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Stores the chosen .prj file; PackProject later copies it from projectPath.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseProject_Click(object o, EventArgs s)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Project file|*.prj";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.projectPathBox.Text = openFileDialog.FileName;
                this.projectPath = openFileDialog.FileName;
                this.projectName = openFileDialog.SafeFileName;
            }
        }

        /// <summary>
        /// Packs the project into a zip before starting the UI update. A failed pack deletes
        /// whatever partial zip exists at packagePath and stops.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateUi_Click(object o, EventArgs s)
        {
            if (this.projectPathBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select a valid project file!"), Locale.GetString("Notice"));
                return;
            }
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            if (!this.PackProject())
            {
                this.DeletePackedProject();
                MessageBox.Show(Locale.GetString("Failed to pack project information!"), Locale.GetString("Notice"));
                return;
            }
            // The workers receive packagePath and packageName, which were set by the PackProject
            // call just above.
            this.DO_Action(ACTION.UI_Update);
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
        }

        /// <summary>
        /// Needs only validated rows; no file is chosen for a reset.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResetUi_Click(object o, EventArgs s)
        {
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            this.DO_Action(ACTION.UI_Reset);
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
        }

        /// <summary>
        /// Builds a temp folder holding a copy of the project file and a generated config file,
        /// zips it with PackagePassword into the current directory and deletes the temp folder. Any
        /// exception triggers best-effort cleanup and returns false. ProjectFileName and
        /// ConfigFileName are appended with no separator, so each must start with a backslash to
        /// land inside its folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool PackProject()
        {
            // The tick count in the folder name makes each call's temp folder distinct.
            string tempFolder = Directory.GetCurrentDirectory() + "\\$temp" + DateTime.Now.Ticks.ToString();
            string projectFolder = tempFolder + "\\prjfiles";
            string configFolder = tempFolder + "\\config";
            // The name uses only the millisecond of the current second (0–999), for example
            // tmp42.zip, so names from separate calls can repeat.
            this.packageName = "tmp" + DateTime.Now.Millisecond.ToString() + ".zip";
            this.packagePath = Directory.GetCurrentDirectory() + "\\" + this.packageName;
            try
            {
                Directory.CreateDirectory(projectFolder);
                File.Copy(this.projectPath, projectFolder + ProjectFileName);
                // Both timestamps on the copy are set to the time of packing.
                File.SetCreationTime(projectFolder + ProjectFileName, DateTime.Now);
                File.SetLastWriteTime(projectFolder + ProjectFileName, DateTime.Now);
                Directory.CreateDirectory(configFolder);
                StreamWriter streamWriter = new StreamWriter(configFolder + ConfigFileName);
                // An empty project ID box writes the default ID 0000.
                if (this.projectIdBox.Text == "")
                {
                    streamWriter.WriteLine("<CFG><ProID>0000</ProID><AlwaysActiveTask>False</AlwaysActiveTask>???????</CFG>");
                }
                else
                {
                    streamWriter.WriteLine("<CFG><ProID>" + this.projectIdBox.Text + "</ProID><AlwaysActiveTask>False</AlwaysActiveTask>???????</CFG>");
                }
                streamWriter.WriteLine("<CFG><PrefixURL>http://files.wise-paas.com:28002</PrefixURL><MaxRetries>2</MaxRetries><Verification>True</Verification><UseWISEAgent>False</UseWISEAgent><EnableFOTA >True</EnableFOTA ></CFG>");
                // The writer is closed before zipping so its text is flushed to disk.
                streamWriter.Close();
                using (ZipFile zipFile = new ZipFile())
                {
                    // DotNetZip applies Password to entries added after it is set, so it must come
                    // before AddDirectory.
                    zipFile.Password = PackagePassword;
                    // Adds the prjfiles and config folders found under the temp folder.
                    zipFile.AddDirectory(tempFolder);
                    // Save is given a relative name, so the zip lands in the current directory,
                    // which matches packagePath.
                    zipFile.Save(this.packageName);
                }
                // Only the temp copies are removed; the zip at packagePath stays for the workers
                // and is deleted later by DeletePackedProject.
                if (File.Exists(projectFolder + ProjectFileName))
                {
                    File.Delete(projectFolder + ProjectFileName);
                }
                if (File.Exists(configFolder + ConfigFileName))
                {
                    File.Delete(configFolder + ConfigFileName);
                }
                Directory.Delete(tempFolder, true);
            }
            catch
            {
                // The nested try lets a failed cleanup still reach the return false.
                try
                {
                    if (File.Exists(projectFolder + ProjectFileName))
                    {
                        File.Delete(projectFolder + ProjectFileName);
                    }
                    if (File.Exists(configFolder + ConfigFileName))
                    {
                        File.Delete(configFolder + ConfigFileName);
                    }
                    if (Directory.Exists(tempFolder))
                    {
                        Directory.Delete(tempFolder, true);
                    }
                }
                catch
                {
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the packed zip if it exists and swallows errors. It runs after a failed pack and
        /// again after a UI update finishes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeletePackedProject()
        {
            try
            {
                if (File.Exists(this.packagePath))
                {
                    File.Delete(this.packagePath);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// get_ip_list also rebuilds IP_Table as a side effect, so opening the selector refreshes
        /// the table from the grid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SelectDevice_Click(object o, EventArgs s)
        {
            this.selectIpForm.set_list_data(this.get_ip_list(), this.ipBox);
            this.selectIpForm.ShowDialog();
        }

        /// <summary>
        /// Rebuilds IP_Table from the step-two grid, with key = row index and value = cell 2. A row
        /// is skipped when cell 0 is empty or when its cell 2 value is already in the table, so the
        /// first row with a given IP wins. For example, rows (A,x), ("",y), (C,x) give {0: x}.
        /// Returns null when no row qualifies or on any exception. PW_Table is not touched here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string[] get_ip_list()
        {
            string[] ips;
            try
            {
                if (this.IP_Table == null)
                {
                    this.IP_Table = new Hashtable();
                }
                else
                {
                    this.IP_Table.Clear();
                }
                foreach (DataGridViewRow dataGridViewRow in this.step2DataGridView.Rows)
                {
                    // ContainsValue compares the cell value objects with Equals.
                    if (!this.IP_Table.ContainsValue(dataGridViewRow.Cells[2].Value) && !(Convert.ToString(dataGridViewRow.Cells[0].Value) == ""))
                    {
                        this.IP_Table.Add(dataGridViewRow.Index, dataGridViewRow.Cells[2].Value);
                    }
                }
                if (this.IP_Table.Keys.Count == 0)
                {
                    ips = null;
                }
                else
                {
                    ips = new string[this.IP_Table.Values.Count];
                    // The values come out in Hashtable order, not in grid row order.
                    this.IP_Table.Values.CopyTo(ips, 0);
                }
            }
            catch
            {
                ips = null;
            }
            return ips;
        }

        /// <summary>
        /// Uses the device whose IP is in ipBox as the source, reads its rule file name, drops it
        /// from the targets and copies the rule to the remaining devices. At least two devices are
        /// needed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRuleFromDevice()
        {
            if (this.ipBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select a data row!"), Locale.GetString("Notice"));
                return;
            }
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            ArrayList rows = new ArrayList(this.IP_Table.Keys);
            ArrayList ips = new ArrayList(this.IP_Table.Values);
            ArrayList passwords = new ArrayList(this.PW_Table.Values);
            // The same index is applied to the key list and to PW_Table's value list, so all three
            // lists must enumerate in matching order. An IP no longer in IP_Table is reported like
            // an empty choice.
            int index = ips.IndexOf(this.ipBox.Text);
            if (index < 0)
            {
                MessageBox.Show(Locale.GetString("Please select a data row!"), Locale.GetString("Notice"));
                return;
            }
            // With one entry the source is the only device, which leaves no target to copy to.
            if (this.IP_Table.Count == 1)
            {
                MessageBox.Show(Locale.GetString("There is only one device in the device list, please execute [Update Rule - From Firmware]!"), Locale.GetString("Error"));
                return;
            }
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
            this.ImportForm.changeImportForm(false);
            this.ImportForm.ShowDialog();
            // If the import dialog is cancelled, the code falls through to SetRunningState(true).
            if (this.ImportForm.isImportSettingOK)
            {
                this.sourceRowIndex = Convert.ToInt16(rows[index]);
                // This object gets no lock and serves only for the GetRuleFileName call in
                // FetchSourceRule.
                this.sourceRuleTask = new Engine.WorkerState(null, this, this.sourceRowIndex, Convert.ToString(ips[index]), Convert.ToString(passwords[index]));
                // Must run before DO_Action so the source is out of the tables and sourceRuleName
                // holds the rule file name.
                this.FetchSourceRule();
                // A null name means the fetch failed, and FetchSourceRule has already restored the
                // running state.
                if (this.sourceRuleName == null)
                {
                    return;
                }
                // Kept for the copy workers, which receive both the source rule name and the
                // source password.
                this.sourcePassword = Convert.ToString(passwords[index]);
                this.DO_Action(ACTION.RuleUpdate_FormDevice);
                return;
            }
            this.SetRunningState(true);
        }

        /// <summary>
        /// Calls GetRuleFileName synchronously on the calling thread. It removes the source row
        /// from both tables whether or not the call succeeds, so the source is not among
        /// DO_Action's targets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FetchSourceRule()
        {
            this.sourceRuleName = this.sourceRuleTask.GetRuleFileName();
            this.IP_Table.Remove(this.sourceRowIndex);
            this.PW_Table.Remove(this.sourceRowIndex);
            if (this.sourceRuleName == null)
            {
                this.SetRunningState(true);
            }
        }

        /// <summary>
        /// Restricts the choice to .exe files and stores the full path and bare name for the
        /// PC-side workers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseStudio_Click(object o, EventArgs s)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "WSCP|*.exe";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.studioPathBox.Text = openFileDialog.FileName;
                this.studioPath = openFileDialog.FileName;
                this.studioFileName = openFileDialog.SafeFileName;
            }
        }

        /// <summary>
        /// Needs a studio path and a non-empty passwordBox. It then shows the import dialog in PC
        /// mode and starts the action only if that dialog reports OK.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdateRuleFromPC()
        {
            if (this.studioPathBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select WISE-studio path!"), Locale.GetString("Notice"));
                return;
            }
            if (this.passwordBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select a project database!"), Locale.GetString("Notice"));
                return;
            }
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
            this.ImportForm.changeImportForm(true);
            this.ImportForm.ShowDialog();
            if (this.ImportForm.isImportSettingOK)
            {
                this.DO_Action(ACTION.RuleUpdate_FormPC);
                return;
            }
            this.SetRunningState(true);
        }

        /// <summary>
        /// Only the text box is set; BackupRule and DO_Action read the folder from it directly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseBackupFolder_Click(object o, EventArgs s)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.backupFolderBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Unlike the firmware and UI handlers, this switches the UI to running before DO_Action
        /// starts the workers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BackupRule()
        {
            if (this.backupFolderBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select a path!"), Locale.GetString("Notice"));
                return;
            }
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
            this.DO_Action(ACTION.RuleBackup);
        }

        /// <summary>
        /// As with the backup folder, the choice lives only in debugFolderBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BrowseDebugFolder_Click(object o, EventArgs s)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.debugFolderBox.Text = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Follows the same order as BackupRule, with the debug folder and the RuleDebug action.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DebugRule()
        {
            if (this.debugFolderBox.Text == "")
            {
                MessageBox.Show(Locale.GetString("Please select a path!"), Locale.GetString("Notice"));
                return;
            }
            if (!this.ValidateStep2Rows())
            {
                return;
            }
            this.SetRunningState(false);
            this.SetSecondPanelVisible(true);
            this.DO_Action(ACTION.RuleDebug);
        }

        /// <summary>
        /// On right-click over a row, selects only that row so the handler sees exactly one
        /// selected row, then opens a new one-item menu at the pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void step1DataGridView_MouseClick(object o, MouseEventArgs s)
        {
            if (s.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTestInfo = this.step1DataGridView.HitTest(s.X, s.Y);
                // HitTest returns -1 for the header or empty space, and no menu appears there.
                if (hitTestInfo.RowIndex >= 0)
                {
                    this.step1DataGridView.ClearSelection();
                    this.step1DataGridView.Rows[hitTestInfo.RowIndex].Selected = true;
                    ContextMenuStrip contextMenuStrip = new ContextMenuStrip
                    {
                        Items =
                        {
                            "Update Rule - From Firmware"
                        }
                    };
                    contextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.GridContextMenu_ItemClicked);
                    contextMenuStrip.Show(this.step1DataGridView, new Point(s.X, s.Y));
                }
            }
        }

        /// <summary>
        /// Works the same way as the step-one handler, offering a "View All" item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void step2DataGridView_MouseClick(object o, MouseEventArgs s)
        {
            if (s.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTestInfo = this.step2DataGridView.HitTest(s.X, s.Y);
                if (hitTestInfo.RowIndex >= 0)
                {
                    this.step2DataGridView.ClearSelection();
                    this.step2DataGridView.Rows[hitTestInfo.RowIndex].Selected = true;
                    ContextMenuStrip contextMenuStrip = new ContextMenuStrip
                    {
                        Items =
                        {
                            "View All"
                        }
                    };
                    contextMenuStrip.ItemClicked += new ToolStripItemClickedEventHandler(this.GridContextMenu_ItemClicked);
                    contextMenuStrip.Show(this.step2DataGridView, new Point(s.X, s.Y));
                }
            }
        }

        /// <summary>
        /// SourceControl gives the grid that opened the menu. The first branch runs the firmware
        /// rule update for the selected step-one row after the password dialog, unless step one is
        /// locked. The second opens DebugForm for a grid named "Advanced" using cells 2, 0 and 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GridContextMenu_ItemClicked(object o, ToolStripItemClickedEventArgs s)
        {
            DataGridView dataGridView = ((ContextMenuStrip)o).SourceControl as DataGridView;
            if (s.ClickedItem.Text == "Update Rule - From Firmware" && dataGridView.SelectedRows.Count == 1)
            {
                int index = dataGridView.SelectedRows[0].Index;
                if (index >= 0 && !this.step1DataGridViewLocked)
                {
                    // The UI is marked as running before the password dialog, and it goes back to
                    // idle if the dialog is not confirmed.
                    this.SetRunningState(false);
                    this.InputPasswordForm.ShowDialog();
                    if (this.InputPasswordForm.isInputPasswordOK)
                    {
                        this.SetSecondPanelVisible(true);
                        this.step1RowAddAction(index);
                    }
                    else
                    {
                        this.SetRunningState(true);
                    }
                }
            }
            if (dataGridView.Name == "Advanced" && s.ClickedItem.Text == "Debug Mode" && dataGridView.SelectedRows.Count == 1)
            {
                this.debugform = new DebugForm();
                this.debugform.IP = (dataGridView.SelectedRows[0].Cells[2].Value as string);
                this.debugform.Nickname = (dataGridView.SelectedRows[0].Cells[0].Value as string);
                this.debugform.PWD = (dataGridView.SelectedRows[0].Cells[3].Value as string);
                // A row with no IP in cell 2 opens no debug window.
                if (string.IsNullOrEmpty(this.debugform.IP))
                {
                    return;
                }
                this.debugform.ShowDialog(this);
            }
        }

        /// <summary>
        /// components is disposed only on an explicit Dispose, and the base class handles the rest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
