/*
 * Runs one device activation under a shared mutex and reports each stage into a single grid row.
 * Run connects and logs in, then calls UploadFile with the stored credentials. DongleCloudCallBack
 * reports the result to the server, DongleCloudChecking polls until the server gives a final
 * answer, and VerifyMMCID polls the last check. Each helper writes its own red row and returns
 * false on failure, so Run stops the chain at the first false. Run's catch turns exceptions, such
 * as a malformed or incomplete XML reply, into an error row. The logout, final progress,
 * disconnect and mutex release steps run after the catch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanResource = WISE_Utility.LanResource;
using StringTable = Resources2.StringTable;

using System.Text;
using System.Xml;
using System.Threading;
using WISE_Utility;

namespace ActivationWorkers {
    /// <summary>
    /// Adds two credential strings to ConfigTask. SessionId, RowIndex, GridUpdater, DeviceAddress
    /// and the connection calls used below come from the base class.
    /// </summary>
    class ActivationTask : TaskCore.ConfigTask
    {
        /// <summary>
        /// Passed to UploadFile as its second argument, and used nowhere else in this class.
        /// </summary>
        public string UserName = "";
        /// <summary>
        /// Passed to UploadFile and also joined into the URLs built by DongleCloudCallBack and
        /// DongleCloudChecking.
        /// </summary>
        public string Password = "";

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ActivationTask(Mutex mutex, Form1 mainForm, int nSavedFlashSector, string sDevPath, string sServerURL, string strUser, string strPW)
            : base(mutex, mainForm, nSavedFlashSector, sDevPath, sServerURL)
        {
            UserName = "";
            Password = "";
            // Stored without any check. A null argument stays null here, and string concatenation
            // later turns it into empty text inside the URLs.
            UserName = strUser;
            Password = strPW;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Run() {
            // Used as the denominator of every FormatProgress call in Run, whose numerators go
            // from 1 to 5.
            double nBaseStep = 5;
            try
            {
                // Blocks until the mutex is free and keeps it until ReleaseMutex at the end of
                // Run, after Disconnect. Tasks built with the same mutex therefore do their device
                // work one at a time.
                TaskMutex.WaitOne();
                // When TryConnect returns false, no stage runs and control goes straight to the
                // logout and finish steps.
                if (TryConnect())
                {
                    Login();
                    // Step numbers run from 1 to 5 against nBaseStep = 5, so FormatProgress(1, 5)
                    // is the first of five progress stages.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(21974), FormatProgress(0 + 1, nBaseStep), Color.Black, false);
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22006), LanResource.Locale.GetString(StringTable.GetString(22034)), Color.Blue, true);
                    // Joins the device address with the current tick count. Two runs on the same
                    // device therefore send different names.
                    string sTimestamp = StringTable.GetString(22072) + DeviceAddress + StringTable.GetString(22090) + DateTime.Now.Ticks.ToString();
                    // The two trailing table strings are fixed arguments and do not depend on the
                    // run.
                    bool nUploadResult = UploadFile(sTimestamp, UserName, Password, StringTable.GetString(22136), StringTable.GetString(22148));
                    if (nUploadResult == true)
                    {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22200), FormatProgress(1 + 1, nBaseStep), Color.Black, false);
                        // The success path sends one result string, and only a true reply lets the
                        // later stages run.
                        if (DongleCloudCallBack(StringTable.GetString(22232)))
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22238), FormatProgress(2 + 1, nBaseStep), Color.Black, false);
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22270), LanResource.Locale.GetString(StringTable.GetString(22298)), Color.Blue, true);
                            // A false result has already written its own red row, so Run adds
                            // nothing and goes on to logout.
                            if (DongleCloudChecking())
                            {
                                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22344), FormatProgress(3 + 1, nBaseStep), Color.Black, false);
                                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22376), LanResource.Locale.GetString(StringTable.GetString(22404)), Color.Blue, true);
                                // The return value is not used. VerifyMMCID reports success or
                                // failure through its own grid row.
                                VerifyMMCID();
                            }
                        }
                    }
                    else
                    {
                        // A failed upload still tells the server, using a different result string.
                        // That callback's return value is ignored, so the row shown is the one
                        // written here unless the callback overwrites it.
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22440), LanResource.Locale.GetString(StringTable.GetString(22468)), Color.Red, true);
                        DongleCloudCallBack(StringTable.GetString(22578));
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go both to the console and to the task's grid row. The row shows the
                // exception message after a localized prefix.
                Console.WriteLine(StringTable.GetString(22584) + ex.Message);
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22644), LanResource.Locale.GetString(StringTable.GetString(22672)) + ex.Message, Color.Red, true);
            }

            // The tool id is set only after a tool has been licensed. Logout runs only when it
            // is set, so a run that failed before licensing skips it.
            if (SessionId != null && SessionId != "")
            {
                Logout();
            }
            // Progress always ends at step 5 of 5, even after a failure or a false TryConnect, so
            // the finish page is always sent.
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22718), FormatProgress(4 + 1, nBaseStep), Color.Black, false);
            // Runs after every outcome, including a false TryConnect, because it sits outside the
            // try block.
            Disconnect();
            TaskMutex.ReleaseMutex();
        }

        /// <summary>
        /// Reports a result string to the server and returns true only for one success code. A null
        /// reply from SendCommand, either of two known failure codes, or any other code each write
        /// a red row and return false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool DongleCloudCallBack(string result)
        {
            // The URL puts SessionId, the caller's result string and Password between fixed table
            // segments, so all three go to the server in one request.
            string url = StringTable.GetString(22750) + SessionId + StringTable.GetString(22794) + result + StringTable.GetString(22820) + Password + StringTable.GetString(22840);
            string strJSON = SendCommand(url, 10);

            if (strJSON == null)
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22850), LanResource.Locale.GetString(StringTable.GetString(22878)), Color.Red, true);
                return false;
            }

            XmlDocument xmldoc = new XmlDocument();
            // With no resolver set, loading the reply fetches no external resources.
            xmldoc.XmlResolver = null;
            // A reply that is not well-formed XML throws XmlException here, and Run catches it.
            xmldoc.LoadXml(strJSON);
            // If the node or attribute is missing, this throws a NullReferenceException. Run
            // catches it and shows it as an error row.
            string return_code = xmldoc.SelectSingleNode(StringTable.GetString(22932)).Attributes[StringTable.GetString(22946)].Value;

            if (return_code == StringTable.GetString(22960))
            {
                return true;
            }
            else if (return_code == StringTable.GetString(22968))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(22994), LanResource.Locale.GetString(StringTable.GetString(23022)), Color.Red, true);
                return false;
            }
            else if (return_code == StringTable.GetString(22982))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23080), LanResource.Locale.GetString(StringTable.GetString(23108)), Color.Red, true);
                return false;
            }
            else
            {
                // An unknown code shows the whole raw reply so it can be read from the grid.
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23156), LanResource.Locale.GetString(StringTable.GetString(23184)) + strJSON, Color.Red, true);
                return false;
            }
        }

        /// <summary>
        /// Polls one server query until it returns a final code. There is no retry limit: a pending
        /// code waits 2000 ms and asks again. For example, replies of pending, pending, then OK
        /// write two black status rows, sleep about 4 seconds in total, and return true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool DongleCloudChecking()
        {
            while (true)
            {
                // The query carries Password, the packed project's name that the upload and the
                // callback used, so the device checks the same package.
                string url = StringTable.GetString(23244) + SessionId + StringTable.GetString(23272) + Password + StringTable.GetString(23308);
                // A null reply ends polling at once with false. It is not retried.
                string strJSON = SendCommand(url, 10);

                if (strJSON == null)
                {
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23318), LanResource.Locale.GetString(StringTable.GetString(23346)), Color.Red, true);
                    return false;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(strJSON);
                // The node is kept so that later branches can read several of its attributes.
                XmlNode node_return_code = xmldoc.SelectSingleNode(StringTable.GetString(23400));
                string return_code = node_return_code.Attributes[StringTable.GetString(23414)].Value;
                if (return_code == StringTable.GetString(23428))
                {
                    // The pending reply must carry the message attribute. If it is missing, the
                    // exception ends the polling through Run's catch.
                    string msg = node_return_code.Attributes[StringTable.GetString(23470)].Value;
                    // Written in black with the same trailing flag as the progress rows. Each poll
                    // overwrites the previous message in the same row.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23490), msg + StringTable.GetString(23522), Color.Black, false);
                    Thread.Sleep(2000);
                }
                else if (return_code == StringTable.GetString(23436))
                {
                    //OK !!
                    return true;
                }
                else if (return_code == StringTable.GetString(23444))
                {
                    // Reading the reason is guarded so that a denial without that attribute still
                    // writes a red row, instead of throwing out to Run like the other missing
                    // attributes do.
                    try {
                        string reason = node_return_code.Attributes[StringTable.GetString(23528)].Value;
                        if (reason == StringTable.GetString(23544))
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23562), LanResource.Locale.GetString(StringTable.GetString(23590)), Color.Red, true);
                        }
                        else if (reason == StringTable.GetString(23550))
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23646), LanResource.Locale.GetString(StringTable.GetString(23674)), Color.Red, true);
                        }
                        else if (reason == StringTable.GetString(23556))
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23728), LanResource.Locale.GetString(StringTable.GetString(23756)), Color.Red, true);
                        }
                        else
                        {
                            // An unlisted reason gets a generic denial message.
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23810), LanResource.Locale.GetString(StringTable.GetString(23838)), Color.Red, true);
                        }
                    }
                    catch {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23886), LanResource.Locale.GetString(StringTable.GetString(23914)), Color.Red, true);
                    }
                    // Every denial ends here with false, whatever the reason, so Run skips the
                    // card ID check.
                    return false;
                }
                else if (return_code == StringTable.GetString(23458))
                {
                    // This code ends polling with false, the same as a denial.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(23962), LanResource.Locale.GetString(StringTable.GetString(23990)), Color.Red, true);
                    return false;
                }
                else
                {
                    // As in DongleCloudCallBack, an unknown code shows the raw reply.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(24038), LanResource.Locale.GetString(StringTable.GetString(24066)) + strJSON, Color.Red, true);
                    return false;
                }
            }
        }

        /// <summary>
        /// Polls a final server check every 3000 ms with no retry limit. It returns true after
        /// writing a blue success row. A null reply, either of two failure codes, or an unknown
        /// code returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        bool VerifyMMCID()
        {
            while (true)
            {
                // Unlike the other two queries, this URL carries only SessionId.
                string url = StringTable.GetString(24126) + SessionId + StringTable.GetString(24154);
                string strJSON = SendCommand(url, 10);

                if (strJSON == null)
                {
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(24180), LanResource.Locale.GetString(StringTable.GetString(24208)), Color.Red, true);
                    return false;
                }

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.XmlResolver = null;

                xmldoc.LoadXml(strJSON);
                // The node and attribute must be present, the same rule as in DongleCloudCallBack.
                // A malformed reply throws out to Run.
                string return_code = xmldoc.SelectSingleNode(StringTable.GetString(24262)).Attributes[StringTable.GetString(24276)].Value;
                // The success code is tested before the waiting code. An order that never matches
                // either keeps neither looping nor succeeding and falls through to the red
                // branches.
                if (return_code == StringTable.GetString(24298))
                {
                    //OK !!
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(24332), LanResource.Locale.GetString(StringTable.GetString(24360)), Color.Blue, true);
                    return true;
                }
                else if (return_code == StringTable.GetString(24290))
                {
                    //loading
                    Thread.Sleep(3000);
                }
                else if (return_code == StringTable.GetString(24306))
                {
                    // Each failure writes a red row and returns false at once. Run ignores the
                    // value, so this row is the run's final message before the finishing steps.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(24418), LanResource.Locale.GetString(StringTable.GetString(24446)), Color.Red, true);
                    return false;
                }
                else if (return_code == StringTable.GetString(24320))
                {
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(24504), LanResource.Locale.GetString(StringTable.GetString(24532)), Color.Red, true);
                    return false;
                }
                else
                {
                    // The raw reply is appended so an unexpected code can be seen in the row.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.GetString(24580), LanResource.Locale.GetString(StringTable.GetString(24608)) + strJSON, Color.Red, true);
                    return false;
                }
            }
        }
    }
}
