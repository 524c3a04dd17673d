/*
 * Event handlers and helpers for the main window's two device grids. ApplyLanguageTexts rewrites
 * every caption from the current locale and then has the four child dialogs refresh their own
 * text. The step 2 grid handlers keep row numbers and default cell values in step as rows come and
 * go, and mask the password column. A click on a row's Action cell checks its MAC, asks for a
 * password, and starts a DeviceConfigWorker on one thread with WaitForTaskThread watching it on a
 * second. The lock methods toggle read-only cells, and the update methods let other code write a
 * cell and then pump the message loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace WISE_Utility
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Can run any number of times on a populated form: menu checks are reset, grid cells are
        /// overwritten in place, and the combo box selection is saved and restored.
        /// </summary>
        private void ApplyLanguageTexts()
        {
            // All three checks are cleared first so that exactly one is checked once the switch
            // below runs.
            englishMenuItem.Checked = false;
            traditionalChineseMenuItem.Checked = false;
            simplifiedChineseMenuItem.Checked = false;


            WISE_Utility.LanResource.Locale.Language lan = WISE_Utility.LanResource.Locale.Current_Lan;
            switch(lan)
            {
                case WISE_Utility.LanResource.Locale.Language.zh_TW:
                    traditionalChineseMenuItem.Checked = true;
                    break;
                case WISE_Utility.LanResource.Locale.Language.zh_SC:
                    simplifiedChineseMenuItem.Checked = true;
                    break;
                // en_US and any language value not listed fall through to English.
                case WISE_Utility.LanResource.Locale.Language.en_US:
                default:
                    englishMenuItem.Checked = true;
                    break;
            }



            this.Text = WISE_Utility.LanResource.Locale.GetString($"Tool_Title");
            this.toolMenuItem.Text = LanResource.Locale.GetString($"Tool_features");
            this.helpMenuItem.Text = LanResource.Locale.GetString($"Help_Title");
            this.cancelMenuItem.Text = LanResource.Locale.GetString($"About_Title");
            this.step1Label.Text = LanResource.Locale.GetString($"LAN_Title");
            this.titleLabel.Text = LanResource.Locale.GetString($"Btn_BroadCast");
            this.mainToolTip.SetToolTip(this.runButton, LanResource.Locale.GetString($"Btn_BroadCast_Tip"));
            this.statusLabel.Text = LanResource.Locale.GetString($"Hint_Message");

            //step1
            foreach (DataGridViewRow row in step1DataGridView.Rows)
            {
                // Every step 1 row, including any placeholder row, gets its action cell text
                // replaced.
                row.Cells[$"Step1_Action"].Value = WISE_Utility.LanResource.Locale.GetString($"Btn_ImportConfig");
            }
            this.keyColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step1_Action");
            this.idColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step1_Model");
            this.statusColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step1_MAC");
            
            //step2
            step2Label.Text = LanResource.Locale.GetString($"Btn_CheckAll");
            hintLabel.Text = LanResource.Locale.GetString($"Btn_UncheckAll");
            actionToolTip.SetToolTip(this.importButton, LanResource.Locale.GetString(Resources2.StringTable.Get(29144)));
            hintToolTip.SetToolTip(this.exportButton, LanResource.Locale.GetString($"Step2_ResetOtherRowsTip"));


            foreach (DataGridViewRow row in this.step2DataGridView.Rows)
            {
                // The last row is skipped; when the grid allows user-added rows, that is the empty
                // new-row placeholder.
                if (this.step2DataGridView.Rows.Count - 1 != row.Index)
                {
                    row.Cells[$"Step2_Action"].Value = WISE_Utility.LanResource.Locale.GetString($"Step2_ViewDetails");
                }
            }
            this.nameColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_IPAddress");
            this.valueColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_Action");
            this.typeColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_Model");
            this.sizeColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_Status");
            this.dateColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_Result");
            this.pathColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_Password");
            this.noteColumn.HeaderText = WISE_Utility.LanResource.Locale.GetString($"Step2_LatestImport");

            //footer
            this.progressLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(29688));
            this.homeTab.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(29724));
            this.browseLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(29764));
            this.applyButton.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(29796));
            this.modeTabPage.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(29822));
            this.ruleActionLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(29858));

            // Clearing Items resets SelectedIndex to -1, so the old index is kept and reapplied
            // after the five items are re-inserted. The items must keep this order for the saved
            // index to name the same action; a saved -1 restores to no selection.
            int ruleActionIndex = this.ruleActionComboBox.SelectedIndex;
            this.ruleActionComboBox.Items.Clear();
            this.ruleActionComboBox.Items.Insert(0, WISE_Utility.LanResource.Locale.GetString($"CutPower_Now"));
            this.ruleActionComboBox.Items.Insert(1, WISE_Utility.LanResource.Locale.GetString($"CutPower_3Secs"));
            this.ruleActionComboBox.Items.Insert(2, WISE_Utility.LanResource.Locale.GetString($"CutPower_10Secs"));
            this.ruleActionComboBox.Items.Insert(3, WISE_Utility.LanResource.Locale.GetString($"CutPower_30Secs"));
            this.ruleActionComboBox.Items.Insert(4, WISE_Utility.LanResource.Locale.GetString($"CutPower_60Secs"));
            this.ruleActionComboBox.SelectedIndex = ruleActionIndex;

            this.ipLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30106));
            this.passwordConfirmLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30138));
            this.passwordLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30170));
            this.portLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30202));
            this.aboutLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30238));
            this.applyButton2.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30274));
            this.logTab.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30300));
            this.refreshLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30334));
            this.exportLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30366));
            this.logLabel.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30398));
            this.exportLogButton.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30438));
            this.clearLogButton.Text = WISE_Utility.LanResource.Locale.GetString(Resources2.StringTable.Get(30464));

            // The child forms keep their own captions, so each must already exist when this runs.
            this.aboutForm.LocaleRefresh();
            this.InputPasswordForm.LocaleRefresh();
            this.ImportForm.LocaleRefresh();
            this.selectIpForm.LocaleRefresh();
        }

        void HandleNoopEvent(object o, EventArgs s)
        {
        }

        void HandleEmptyEvent(object o, EventArgs s)
        {
        }

        void OpenCellLink(DataGridView dataGridView)
        {
            try
            {
                string dataGridViewName = null;
                if (dataGridView.Name == "step1DataGridView")
                {
                    dataGridViewName = "Step1_MAC";
                }
                else if (dataGridView.Name == "step2DataGridView")
                {
                    dataGridViewName = "Step2_IPAddress";
                }
                int rowIndex = dataGridView.CurrentCell.RowIndex;
                string value = null;
                // In step 2 the last row is the placeholder and is ignored without a message.
                if (dataGridView.Name == "step2DataGridView" && rowIndex == dataGridView.Rows.Count - 1)
                {
                    return;
                }
                if (dataGridView.Rows[rowIndex].Cells[dataGridViewName].Value == null || dataGridView.Rows[rowIndex].Cells[dataGridViewName].Value.ToString() == "")
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(Resources2.StringTable.Get(30644), LanResource.Locale.GetString("Label_Global"), LanResource.Locale.GetString("Message_FirstLinK_Null"), rowIndex), LanResource.Locale.GetString("Error_Title"));
                    return;
                }
                string pattern = @"^(((25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d)))\.){3}(25[0-5]|2[0-4]\d|((1\d{2})|([1-9]?\d))))$";
                System.Text.RegularExpressions.Regex rerg = new System.Text.RegularExpressions.Regex(pattern);
                //IP判断
                if (!rerg.IsMatch(dataGridView.Rows[rowIndex].Cells[dataGridViewName].Value.ToString(), 0))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(Resources2.StringTable.Get(30990), LanResource.Locale.GetString("Label_Global"), LanResource.Locale.GetString("Message_FirstLinK_Error"), rowIndex), LanResource.Locale.GetString("Error_Title"));
                    return;
                }
                value = dataGridView.Rows[rowIndex].Cells[dataGridViewName].Value.ToString();
                System.Diagnostics.Process.Start("http://" + value);

            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(LanResource.Locale.GetString("Message_FirstLinK_Exception") + err.Message, LanResource.Locale.GetString("Label_Prompt"));
            }
        }
        /// <summary>
        /// CellFormatting handler that only changes what the password column displays. A non-empty
        /// value always shows as ten asterisks whatever its length, and the stored cell value stays
        /// as it is. A ColumnIndex of -1 (the row header) is skipped before Columns is indexed.
        /// </summary>
        void MaskPasswordCell(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == -1 || step2DataGridView.Columns[e.ColumnIndex].Name != "Step2_Password")
            {
                return;
            }
            if (e.Value != null && Convert.ToString(e.Value) != "")
            {
                string newStr = new string('*', 10);
                e.Value = newStr;
                e.CellStyle.BackColor = Color.White;
                return;
            }
            // Reached when the value being formatted is empty; it then checks the stored cell
            // value and, if that is not empty, strips the "(StringUpdate)" marker from the action
            // text and tints the password cell pink.
            if (Convert.ToString(step2DataGridView.Rows[e.RowIndex].Cells["Step2_Password"].Value) != "")
            {
                step2DataGridView.Rows[e.RowIndex].Cells["Step2_ActionText"].Value = Convert.ToString(step2DataGridView.Rows[e.RowIndex].Cells["Step2_ActionText"].Value).Replace("(StringUpdate)", "");
                step2DataGridView.Rows[e.RowIndex].Cells["Step2_Password"].Style.BackColor = Color.LightPink;
            }
        }
        /// <summary>
        /// Ignores header clicks, the last (placeholder) row, the row-header column and every
        /// column except Step2_Action. The MAC is then checked in three stages (present, well
        /// formed, unique), and each failure turns the cell pink, shows a one-based row number and
        /// stops.
        /// </summary>
        void HandleStep2CellClick(object o, DataGridViewCellEventArgs s)
        {
            if (s.RowIndex == -1 || s.RowIndex == step2DataGridView.Rows.Count - 1
                || s.ColumnIndex == -1 || step2DataGridView.Columns[s.ColumnIndex].Name != "Step2_Action")
            {
                return;
            }

            //MAC判断
            if (step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Value == null || step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Value.ToString() == "")
            {
                // Convert.ToString is not used here, so null and "" are tested separately before
                // ToString is called below.
                step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Style.BackColor = Color.LightPink;
                System.Windows.Forms.MessageBox.Show(String.Format(Resources2.StringTable.Get(31414), LanResource.Locale.GetString("Step1DataGridView_Tip"), LanResource.Locale.GetString("Message_SecondChecked_Empty"), s.RowIndex + 1), LanResource.Locale.GetString("Error_Title"));
                return;
            }

            //MAC格式
            string pattern = @"^[0-9a-fA-F]{12}$";
            System.Text.RegularExpressions.Regex rerg = new System.Text.RegularExpressions.Regex(pattern);
            if (!rerg.IsMatch(step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Value.ToString(), 0))
            {
                step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Style.BackColor = Color.LightPink;
                System.Windows.Forms.MessageBox.Show(String.Format(Resources2.StringTable.Get(31800), LanResource.Locale.GetString("Step1DataGridView_Tip"), LanResource.Locale.GetString("Message_SecondChecked_Error"), s.RowIndex + 1), LanResource.Locale.GetString("Error_Title"));
                return;
            }

            //MAC重複性判断
            foreach (DataGridViewRow item in step2DataGridView.Rows)
            {
                //与新增的那行不比较 
                if (step2DataGridView.Rows.Count - 1 != 1 && item.Index != step2DataGridView.Rows.Count - 1 && item.Index != s.RowIndex)
                {
                    if (Convert.ToString(item.Cells["Step2_MAC"].Value) == step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Value.ToString())
                    {
                        step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Style.BackColor = Color.LightPink;
                        System.Windows.Forms.MessageBox.Show(String.Format(Resources2.StringTable.Get(31988), LanResource.Locale.GetString("Step1DataGridView_Tip"), LanResource.Locale.GetString("Message_SecondChecked_Repeat"), s.RowIndex + 1), LanResource.Locale.GetString("Error_Title"));
                        return;
                    }
                }
            }
            // Clears any pink left from an earlier failed check on this cell.
            step2DataGridView.Rows[s.RowIndex].Cells["Step2_MAC"].Style.BackColor = Color.White;

            SetRunningState(false);
            SetSecondPanelVisible(true);
            // ShowDialog blocks until the password form closes; the UI has already been put into
            // its non-running state and the second panel shown.
            this.InputPasswordForm.ShowDialog();
            if (this.InputPasswordForm.isInputPasswordOK)
            {
                // On OK the password is written into the same column that the worker reads on the
                // next line, so the worker gets the new password. On cancel the worker still
                // starts, with whatever that column already held.
                step2DataGridViewUpdateRowsValue(s.RowIndex, Resources2.StringTable.Get(32140), this.InputPasswordForm.password, Color.Black, false);
            }
            // 0 % blockMutexCount is 0 for any positive count, so the worker always gets the first
            // mutex. The currentTask, taskThread and monitorThread fields are replaced on every
            // accepted click.
            currentTask = new DeviceConfigWorker(BlockMutex[0 % blockMutexCount], this, s.RowIndex, step2DataGridView.Rows[s.RowIndex].Cells[Resources2.StringTable.Get(32172)].Value.ToString(), Convert.ToString(step2DataGridView.Rows[s.RowIndex].Cells[Resources2.StringTable.Get(32140)].Value));
            taskThread = new Thread(new ThreadStart(currentTask.Run));
            taskThread.Start();
            // The second thread runs WaitForTaskThread, so this handler can return while the
            // worker runs.
            monitorThread = new Thread(new ThreadStart(WaitForTaskThread));
            monitorThread.Start();
            // Runs right after the threads start and does not wait for the worker to finish.
            MarkAlreadyAddedDevices();
        }

        /// <summary>
        /// After a delete, rows are renumbered from one. With the placeholder present and four rows
        /// in all, i runs 2, 1, 0 and writes 3, 2, 1.
        /// </summary>
        void OnStep2RowsRemoved(object o, DataGridViewRowsRemovedEventArgs s)
        {           
            // Renumbering runs from the end to the start and, like the add handler, leaves the
            // placeholder unnumbered.
            for (int i = step2DataGridView.RowCount - (step2DataGridView.AllowUserToAddRows ? 2 : 1); i >=0; --i)
            {
                step2DataGridView.Rows[i].Cells["Step2_Number"].Value = i + 1;
            }
        }
        void OnStep2RowsAdded(object o, DataGridViewRowsAddedEventArgs s)
        {
            
             // Numbers every row except the last, whether or not that last row is the placeholder.
             for (int i = 0; i < step2DataGridView.RowCount - 1; i++)
             {
                 step2DataGridView.Rows[i].Cells["Step2_Number"].Value = i + 1;
             }
            // Finds the newest data row: with a placeholder and RowCount 3, latestIndex is 1. A
            // grid holding only the placeholder gives -1 and returns without writing defaults.
            int latestIndex = step2DataGridView.RowCount - 1;
            if (step2DataGridView.AllowUserToAddRows)
            {
                latestIndex -= 1;
            }
            if (latestIndex < 0)
            {
                return;
            }
            // Only that one row gets default values, even if the event reports several added rows.
            step2DataGridView.Rows[latestIndex].Cells["Step2_ActionText"].Value = LanResource.Locale.GetString("Label_Free");
            step2DataGridView.Rows[latestIndex].Cells["Step2_Action"].Value = Resources2.StringTable.Get(32330);
            step2DataGridView.Rows[latestIndex].Cells["Step2_Result"].Value = Resources2.StringTable.Get(32366);
            step2DataGridView.Rows[latestIndex].Cells["Step2_LatestImport"].Value = Resources2.StringTable.Get(32404);
            // Empty string, so MaskPasswordCell shows nothing for a new row.
            step2DataGridView.Rows[latestIndex].Cells["Step2_Password"].Value = "";

        }

        /// <summary>
        /// Toggles read-only on one column of every step 1 row and stores the flag that
        /// step1DataGridViewDoubleClicked checks before acting.
        /// </summary>
        void SetStep1Locked(bool locked)
        {
            foreach (DataGridViewRow row in step1DataGridView.Rows)
            {
                row.Cells[Resources2.StringTable.Get(32464)].ReadOnly = locked;
            }
            step1DataGridViewLocked = locked;
            step1DataGridView.ClearSelection();
        }

        void SetStep2Locked(bool locked)
        {
            // Toggling AllowUserToAddRows adds or removes the placeholder row, which would fire
            // the numbering and default-value handlers. They are detached here and reattached
            // afterwards, and detaching before attaching stops repeated calls from stacking
            // subscriptions.
            step2DataGridView.RowsAdded -= new DataGridViewRowsAddedEventHandler(OnStep2RowsAdded);
            step2DataGridView.RowsRemoved -= new DataGridViewRowsRemovedEventHandler(OnStep2RowsRemoved);
            foreach (DataGridViewRow row in step2DataGridView.Rows)
            {
                // Three step 2 columns are locked together; the rest keep their own ReadOnly
                // setting.
                row.Cells[Resources2.StringTable.Get(32486)].ReadOnly = locked;
                row.Cells[Resources2.StringTable.Get(32514)].ReadOnly = locked;
                row.Cells[Resources2.StringTable.Get(32534)].ReadOnly = locked;
            }
            step2DataGridViewLocked = locked;
            step2DataGridView.AllowUserToAddRows = !locked;
            step2DataGridView.AllowUserToDeleteRows = !locked;
            step2DataGridView.RowsAdded += new DataGridViewRowsAddedEventHandler(OnStep2RowsAdded);
            step2DataGridView.RowsRemoved += new DataGridViewRowsRemovedEventHandler(OnStep2RowsRemoved);
            step2DataGridView.ClearSelection();
        }

        /// <summary>
        /// Sets only the text color of one cell. A bad row index or column name is swallowed, so a
        /// row deleted in the meantime is skipped without a message. DoEvents then pumps pending
        /// messages so that the grid repaints.
        /// </summary>
        public void step2DataGridViewUpdateRowsColor(int rowIndex, string column, Color text_color, bool showToolTipText)
        {
            try
            {
                step2DataGridView.Rows[rowIndex].Cells[column].Style.ForeColor = text_color;
            }
            catch
            {
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Writes the text, optionally mirrors it into the tooltip, and sets the color. An error on
        /// any step skips the steps after it, so a cell can end up with new text but its old color.
        /// </summary>
        public void step2DataGridViewUpdateRowsValue(int rowIndex, string column, string text, Color text_color, bool showToolTipText)
        {
            try
            {
                step2DataGridView.Rows[rowIndex].Cells[column].Value = text;
                if (showToolTipText)
                {
                    step2DataGridView.Rows[rowIndex].Cells[column].ToolTipText = text;
                }
                step2DataGridView.Rows[rowIndex].Cells[column].Style.ForeColor = text_color;
            }
            catch
            {
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Acts only on button columns, on real rows, and while step 1 is unlocked.
        /// </summary>
        void step1DataGridViewDoubleClicked(object o, DataGridViewCellEventArgs s)
        {
            DataGridView dataGridView = (DataGridView)o;
            int columnIndex = s.ColumnIndex;
            int rowIndex = s.RowIndex;
            if (dataGridView.Columns[columnIndex] is DataGridViewButtonColumn && rowIndex >= 0 && !this.step1DataGridViewLocked)
            {
                SetRunningState(false);
                // When the dialog is accepted, the second panel is shown and the row handed to
                // step1RowAddAction, and the running state stays false. When it is cancelled, the
                // running state is set back to true.
                this.InputPasswordForm.ShowDialog();
                if (this.InputPasswordForm.isInputPasswordOK)
                {
                    SetSecondPanelVisible(true);
                    this.step1RowAddAction(rowIndex);
                    return;
                }
                SetRunningState(true);
            }
        }
    }
}
