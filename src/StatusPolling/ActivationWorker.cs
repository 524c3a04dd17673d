/*
 * Runs one device's firmware upgrade and reports every stage in its row of the status grid. Run
 * takes the shared mutex, connects and logs in, then uploads the firmware to a new path on the
 * device. Each later stage runs only if the one before it succeeded: the upgrade command, then a
 * getstatus poll that names the firmware, then a second getstatus poll that reads the final
 * versions. The three command helpers write their own failure text to LabelLocalResult, so Run
 * only records successes. Logout, the "Done" mark, disconnect and mutex release follow in that
 * order.
 */
using System;
using System.Text;

using System.Threading;
using System.Xml;
using System.Drawing;

using WISE_Utility;
using LanResource = WISE_Utility.LanResource;
using TaskCore;

namespace StatusPolling
{
    /// <summary>
    /// Runs one device's upgrade as a background job and writes each step and result into row
    /// RowIndex of the status grid.
    /// </summary>
    class ActivationWorker : ConfigTask
    {
        /// <summary>
        /// Local source of the firmware, passed only to UploadFile.
        /// </summary>
        public string FirmwarePath;
        /// <summary>
        /// Passed to UploadFile, and also sent as the event attribute of the upgrade command and of
        /// the first getstatus poll.
        /// </summary>
        public string FirmwareName;

        /// <summary>
        /// mutex is shared with other jobs. It and the next four arguments go unchanged to
        /// ConfigTask.
        /// </summary>
        public ActivationWorker(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword, string firmwarePath, string firmwareName)
            : base(mutex, form, row, deviceAddress, devicePassword)
        {
            this.FirmwarePath = firmwarePath;
            this.FirmwareName = firmwareName;
        }

        /// <summary>
        /// Holds TaskMutex for the whole run. Every failure below is either returned or caught, so
        /// control always reaches the unload, "Done" and ReleaseMutex steps at the end.
        /// </summary>
        public override void Run()
        {
            try
            {
                // Blocks until no other job holds the mutex, so the device steps of different jobs
                // do not overlap; the matching release is the last step of Run, after the catch.
                TaskMutex.WaitOne();

                // When the connection fails, nothing inside this branch runs and control drops to
                // the cleanup steps after the catch.
                if (TryConnect())
                {
                    Login();

                    // Before the upload starts, the step label is set to black and the result
                    // column shows the localized "process" text.
                    GridUpdater.step2DataGridViewUpdateRowsColor(RowIndex, "LabelLocalStep", Color.Black, true);
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Process"), Color.Blue, true);

                    // Adding the current tick count makes the path unique per run. For example,
                    // DeviceAddress "A1" gives "/storage/sdcard0/Firmware/A1_" followed by a tick count
                    // about 18 digits long.
                    string imagePath = "/storage/sdcard0/Firmware/" + DeviceAddress + "_" + DateTime.Now.Ticks.ToString();

                    // A false result skips every upgrade stage and goes to the else branch; the
                    // "Fail" and "Success" strings are passed through unchanged.
                    if (UploadFile(imagePath, FirmwarePath, FirmwareName, "Fail", "Success"))
                    {

                        // A false result needs no message here, because upgradeCommand has already
                        // written one for every non-ok outcome.
                        if (upgradeCommand("Success"))
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult1", LanResource.Locale.GetString("M_Success"), Color.Blue, true);
                            if (upgradeGetStatusCommand())
                            {
                                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult2", LanResource.Locale.GetString("M_Success"), Color.Blue, true);
                                // Run does not use the returned value; the outcome of this last
                                // poll appears only in the grid.
                                checkUpgradeGetStatusCommand();
                            }
                        }

                    }
                    else
                    {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Fail"), Color.Red, true);
                        // The upgrade command is still sent after a failed upload, with sender
                        // "NG", and its result is ignored. Any non-ok reply overwrites the M_Fail
                        // text just written, because upgradeCommand writes its own message to
                        // LabelLocalResult.
                        upgradeCommand("NG");
                    }
                }
            }
            catch (Exception e)
            {
                // This also catches the XML parse errors and missing-attribute exceptions that the
                // command helpers let through, so one malformed reply ends the whole upgrade.
                System.Console.WriteLine("[Error] ActivationWorker : Run() - " + e.Message);
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Ex") + e.Message, Color.Red, true);
            }

            // The unit is powered down only when SessionId holds a value, and that same
            // value is sent as every command's timeout attribute.
            if (SessionId != null && SessionId != "")
            {
                Logout();
            }

            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalStep", "Done", Color.Black, false);
            // Runs even when TryConnect returned false or an exception was caught.
            Disconnect();

            TaskMutex.ReleaseMutex();
        }

        /// <summary>
        /// Returns true only on a "ok" reply, and every other outcome is written to
        /// LabelLocalResult first.
        /// </summary>
        bool upgradeCommand(string sender)
        {
            // timeout takes SessionId and event takes FirmwareName; sender is "Success" after a
            // good upload and "NG" after a failed one.
            string sCommand = "<Command name=\"upgrade\" timeout=\"" + SessionId + "\" event=\"" + FirmwareName + "\" sender=\"" + sender + "\" />";
            string xmlReceived = SendCommand(sCommand, 10);

            // A null reply is treated as no answer and shown as a timeout, with no retry in this
            // method.
            if (xmlReceived == null)
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_tout"), Color.Red, true);
                return false;
            }

            XmlDocument xd = new XmlDocument();
            // With no resolver set, LoadXml does not fetch external DTDs or entities named in the
            // reply.
            xd.XmlResolver = null;
            xd.LoadXml(xmlReceived);

            // The reply's root must be Return and must carry a status attribute. Otherwise this
            // throws, and the exception is handled by the catch in Run.
            XmlNode node_ = xd.SelectSingleNode("Return");
            string status_ = node_.Attributes["status"].Value;
            // Status values are matched exactly and case-sensitively, so a reply such as "OK"
            // falls through to default.
            switch (status_)
            {
                case "ok":
                    return true;

                case "error":
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Err"), Color.Red, true);
                    return false;

                case "fail":
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailNoMsg"), Color.Red, true);
                    return false;

                default:
                    // The whole raw reply is appended to the message so the unexpected text is
                    // visible in the row.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("invalidResp") + xmlReceived, Color.Red, true);
                    return false;

            }
        }

        /// <summary>
        /// Polls getstatus until the device reports "done" (true) or a terminal error, failure or
        /// unknown status (false). Each "ok" reply shows progress and waits 3 seconds before the
        /// next poll.
        /// </summary>
        bool upgradeGetStatusCommand()
        {
            // This counts null replies over the whole poll and is never reset by an "ok" reply.
            // Nulls at counts 0 through 5 each add a 3-second wait, 18 seconds in all, and the
            // seventh null gives up.
            int retryCheckCount = 0;
            while (true)
            {
                string sCommand = "<Command name=\"getstatus\" timeout=\"" + SessionId + "\" event=\"" + FirmwareName + "\" />";
                string xmlReceived = SendCommand(sCommand, 10);

                if (xmlReceived == null)
                {
                    if (retryCheckCount > 5)
                    {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_tout"), Color.Red, true);
                        return false;
                    }
                    retryCheckCount++;
                    System.Threading.Thread.Sleep(3000);
                }
                else
                {

                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(xmlReceived);

                    // As in upgradeCommand, a reply with no Return root or no status attribute
                    // throws here and ends in the catch in Run.
                    XmlNode node_ = xd.SelectSingleNode("Return");
                    string status_ = node_.Attributes["status"].Value;
                    switch (status_)
                    {
                        case "ok":
                            // An "ok" reply must carry a message attribute, or the exception goes
                            // up to Run.
                            string message_ = node_.Attributes["message"].Value;
                            // The device's progress text is shown in black and is overwritten by
                            // whichever message comes next.
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", message_ + " ... ", Color.Black, false);
                            System.Threading.Thread.Sleep(3000);
                            // This break leaves only the switch, so the while loop sends another
                            // getstatus. "ok" replies have no count limit.
                            break;

                        case "done":
                            return true;

                        case "error":
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Err"), Color.Red, true);
                            return false;

                        case "fail":
                            // A fail reply without a reason attribute throws inside this try and
                            // is caught below, so a fail status always ends in a written message
                            // and false rather than an exception.
                            try
                            {
                                string reasonErr_ = node_.Attributes["reason"].Value;
                                switch (reasonErr_)
                                {

                                    case "timeout":
                                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_tout"), Color.Red, true);
                                        break;

                                    case "handlingerror":
                                    case "contentinvalid":
                                        // The reason text follows the localized message after a
                                        // literal "<br/>" and spaces, so the grid receives that
                                        // markup as part of the string.
                                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailMsg") + "<br/>              " + reasonErr_ + "", Color.Red, true);
                                        break;

                                    default:
                                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailNoMsg"), Color.Red, true);
                                        break;
                                }
                            }
                            catch
                            {
                                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailNoMsg"), Color.Red, true);
                            }

                            return false;

                        default:
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("invalidResp") + xmlReceived, Color.Red, true);
                            return false;

                    }
                }
            }
        }

        /// <summary>
        /// This second poll is sent without an event attribute and uses a longer wait and more
        /// retries than the first. It returns true only on "done", after writing the from -&gt; to
        /// versions and the new version to the row.
        /// </summary>
        bool checkUpgradeGetStatusCommand()
        {
            // As in the first poll, null replies are counted across the whole loop. Counts 0
            // through 12 each wait 5 seconds, 65 seconds in all, and the fourteenth null gives up.
            int retryCheckCount = 0;
            while (true)
            {
                string sCommand = "<Command name=\"getstatus\" timeout=\"" + SessionId + "\" />";
                string xmlReceived = SendCommand(sCommand, 10);

                if (xmlReceived == null)
                {
                    if (retryCheckCount > 12)
                    {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_tout"), Color.Red, true);
                        return false;
                    }
                    retryCheckCount++;
                    System.Threading.Thread.Sleep(5000);
                }
                else
                {

                    XmlDocument xd = new XmlDocument();
                    xd.XmlResolver = null;
                    xd.LoadXml(xmlReceived);

                    XmlNode node_ = xd.SelectSingleNode("Return");
                    string status = node_.Attributes["status"].Value;
                    switch (status)
                    {
                        // Unlike the first poll, an "ok" reply here writes nothing to the grid;
                        // the method only waits 5 seconds and polls again.
                        case "ok":
                            System.Threading.Thread.Sleep(5000);
                            break;

                        case "done":
                            // A "done" reply must carry from, to and version attributes. If any is
                            // missing, the exception reaches the catch in Run and the row
                            // shows the exception text.
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Success") + " (" + node_.Attributes["from"].Value + " -> " + node_.Attributes["to"].Value + ")", Color.Blue, true);
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalVersion", node_.Attributes["version"].Value, Color.Blue, true);
                            return true;

                        case "error":
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_Err"), Color.Red, true);
                            return false;

                        case "fail":
                            // Unlike the first poll, a fail reply here ignores any reason
                            // attribute and always shows M_FailNoMsg.
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailNoMsg"), Color.Red, true);
                            return false;

                        default:
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("invalidResp") + xmlReceived, Color.Red, true);
                            return false;
                    }
                }
            }
        }
    }
}
