/*
 * Applies a stored configuration to one device and reports progress in one grid row. Run holds the
 * caller's mutex for the whole task and chains the steps: connect, log in, upload the local
 * settings file, QueryImportItems, RequestConfiguration, ApplyConfiguration and WaitForCompletion.
 * It stops at the first step that returns false, and each step writes its own red message to the
 * row before returning false. QueryImportItems fills the per-item flags and certificateName,
 * RequestConfiguration reads them and stores configDocument, and ApplyConfiguration sends that
 * document, so those three must run in that order on the same instance. Every path that leaves Run
 * ends the same way: log out if a session exists, write the final row, disconnect and release the
 * mutex.
 */
using System;
using System.Text;
using WISE_Utility.LanResource;
using System.Drawing;
using WISE_Utility;
using System.IO;
using System.Threading;
using System.Xml;

namespace ConfigSync
{
    /// <summary>
    /// One instance handles one device and one grid row (RowIndex). It keeps per-run state in
    /// fields, so an instance should not run twice at once.
    /// </summary>
    class ConfigSyncTask : TaskCore.ConfigTask
    {
        
        /// <summary>
        /// Built once in the constructor from sourceRuleName. It is used for the local file path,
        /// the upload name, and the file named in the query request.
        /// </summary>
        string configFileName;
        /// <summary>
        /// Built from sourceRuleName in the same way. It is the local certificate file that
        /// QueryImportItems may upload, and it becomes certificateName after a successful upload.
        /// </summary>
        string certificateFileName;
        /// <summary>
        /// Holds sourcePassword from the constructor. It is placed verbatim into the query request
        /// string built by concatenation.
        /// </summary>
        string importParameter;
        /// <summary>
        /// Overwritten by QueryImportItems and then by RequestConfiguration. It only ever holds the
        /// most recent request sent.
        /// </summary>
        string requestXml;
        /// <summary>
        /// Set only by RequestConfiguration on success. ApplyConfiguration reads it without a null
        /// check, so it must not be called before a successful RequestConfiguration.
        /// </summary>
        XmlDocument configDocument;
       
        /// <summary>
        /// Each flag is tri-state: -1 means the device did not list the item, 0 means it was listed
        /// but its checkbox is clear, and 1 means it was listed and ticked. RequestConfiguration
        /// omits every flag still at -1.
        /// </summary>
        int selectAllFlag;
        int nameFlag;
        int networkFlag;
        int accountFlag;
        int serverFlag;
        int snmpFlag;
        int vpnFlag;
        int ddnsFlag;
        int iotstarFlag;
        /// <summary>
        /// Stays null until a certificate upload succeeds, then holds certificateFileName. Because
        /// it is a field, a later QueryImportItems call on the same instance will not upload again.
        /// </summary>
        string certificateName;
        public ConfigSyncTask(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword, string sourceRuleName, string sourcePassword) : base(mutex, form, row, deviceAddress, devicePassword)
        {
            // Every flag starts at -1 so that items the device never reports stay out of the
            // configuration request.
            selectAllFlag = -1;
            nameFlag = -1;
            networkFlag = -1;
            accountFlag = -1;
            serverFlag = -1;
            snmpFlag = -1;
            vpnFlag = -1;
            ddnsFlag = -1;
            iotstarFlag = -1;

            // The two table strings are fixed, so the file name depends only on sourceRuleName.
            configFileName = Resources2.StringTable.SawvYmGoRk(17676) + sourceRuleName + Resources2.StringTable.SawvYmGoRk(17698);
            certificateFileName = Resources2.StringTable.SawvYmGoRk(17710) + sourceRuleName + Resources2.StringTable.SawvYmGoRk(17740);
            importParameter = sourcePassword;
        }
        public override void Run()
        {
            // Total step count shared by every FormatProgress call, so the progress column
            // advances from 1 of 6 up to 6 of 6.
            double stepCount = 6;
            bool succeeded;
            try
            {
                // Taken inside the try, so every later exit reaches ReleaseMutex, either through
                // the tail at the end or through the early-return branch.
                TaskMutex.WaitOne();

                // When the connection fails, nothing is written here and control drops straight to
                // the logout and cleanup tail.
                if (TryConnect())
                {
                    Login();
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(17752), FormatProgress(1,stepCount), Color.Black, false);
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(17784), Locale.GetString(Resources2.StringTable.SawvYmGoRk(17812)), Color.Blue, true);

                    // DateTime.Now.Ticks is appended so each run builds a different upload target
                    // for the same device address.
                    string uploadTarget = Resources2.StringTable.SawvYmGoRk(17858) + DeviceAddress + Resources2.StringTable.SawvYmGoRk(17876) + DateTime.Now.Ticks.ToString();
                    // The settings file is looked up relative to the process's current directory,
                    // not the executable's folder, so it depends on where the program was started.
                    string localConfigFilePath = Environment.CurrentDirectory + Resources2.StringTable.SawvYmGoRk(17922) + configFileName;

                    // A missing local file gives a red row and then the normal tail, with no
                    // upload attempted.
                    if (File.Exists(localConfigFilePath))
                    {
                        // A failed upload takes the early-return branch below, not the shared
                        // tail.
                        succeeded = UploadFile(uploadTarget, localConfigFilePath, configFileName,Resources2.StringTable.SawvYmGoRk(17938),Resources2.StringTable.SawvYmGoRk(17950));
                        
                        if (succeeded)
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18002), FormatProgress(2, stepCount), Color.Black, false);

                            // This inner try catches exceptions from the four chained steps,
                            // including a NullReferenceException when a reply lacks the expected
                            // node. The error is shown in the row and Run still reaches the tail.
                            try
                            {
                                // The nested ifs stop at the first false, and the row keeps the
                                // last progress value written. If ApplyConfiguration fails, for
                                // example, the row stays at 4 of 6 plus the step's red message.
                                succeeded = QueryImportItems();
                                if (succeeded)
                                {
                                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18034), FormatProgress(3, stepCount), Color.Black, false);
                                    succeeded = RequestConfiguration();
                                    if (succeeded)
                                    {
                                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18066), FormatProgress(4, stepCount), Color.Black, false);
                                        succeeded = ApplyConfiguration();
                                        if (succeeded)
                                        {
                                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18098), FormatProgress(5, stepCount), Color.Black, false);
                                            succeeded = WaitForCompletion();

                                        }
                                    }
                                }
                                
                            }
                            catch (System.Exception ex)
                            {
                                // The exception message is appended to the localized text so the
                                // row shows the underlying cause.
                                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18130), Locale.GetString(Resources2.StringTable.SawvYmGoRk(18158)) + ex.Message, Color.Red, true);
                            }
                            
                        }
                        else
                        {
                            // The return below skips the shared tail, so it repeats the tail's
                            // cleanup in the same order: the conditional Logout call, the final
                            // grid row, Disconnect, then ReleaseMutex. Keep the two copies in step.
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18204), Locale.GetString(Resources2.StringTable.SawvYmGoRk(18232)), Color.Red, true);

                            if (SessionId!= "")
                            {
                                
                                Logout();
                                
                            }
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18288), FormatProgress(6, stepCount), Color.Black, false);
                            Disconnect();
                            TaskMutex.ReleaseMutex();
                            return;
                        }
                    }
                    else
                    {
                        // Reached when the settings file for sourceRuleName is absent from the
                        // current directory.
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18320), Locale.GetString(Resources2.StringTable.SawvYmGoRk(18348)), Color.Red, true);
                    }
                }
            }
            catch (System.Exception ex_)
            {
                // Exceptions from connect, login, upload or path building land here. The message
                // goes to the console and to the row, then the tail still runs.
                Console.WriteLine(Resources2.StringTable.SawvYmGoRk(18404) + ex_.Message);
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18474), Locale.GetString(Resources2.StringTable.SawvYmGoRk(18502)) + ex_.Message, Color.Red, true);
            }
 
            // Both null and empty mean no session, so Logout is only called when Login set an ID.
            if (SessionId != null && SessionId != "")
            {
               
                Logout();
                
            }
            // Written with fixed text, whatever the value of succeeded. Per-step outcomes are
            // shown only by the earlier messages.
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18548), Resources2.StringTable.SawvYmGoRk(18580), Color.Black, false);
            Disconnect();
            // Released on the same thread that took it in WaitOne, which a Mutex requires.
            TaskMutex.ReleaseMutex();
        }

        /// <summary>
        /// Reports which items the uploaded file holds, maps each one to its checkbox on the import
        /// form, and uploads the certificate when a certificate item needs it. It returns false
        /// after writing its own red row, and true only after the whole list is processed.
        /// </summary>
        bool QueryImportItems()
        {
            // Built by string concatenation, so SessionId, configFileName and importParameter go
            // into the request unescaped.
            requestXml = Resources2.StringTable.SawvYmGoRk(18594) + SessionId + Resources2.StringTable.SawvYmGoRk(18634) + configFileName + Resources2.StringTable.SawvYmGoRk(18654) + importParameter + Resources2.StringTable.SawvYmGoRk(18682);
            // A null reply is treated as no answer. The second argument is the same 10 used by
            // every SendCommand call in this class.
            string reply = SendCommand(requestXml, 10);
            if (reply == null)
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(18692), Locale.GetString(Resources2.StringTable.SawvYmGoRk(18720)), Color.Red, true);
                return false;
            }
            XmlDocument xmlDoc = new XmlDocument();
            // A null resolver stops the parser from fetching external resources named in the
            // device's reply.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(reply);

            // If the reply lacks this node, xnResponse is null and the next line throws. Run's
            // inner catch then reports it.
            XmlNode xnResponse = xmlDoc.SelectSingleNode(Resources2.StringTable.SawvYmGoRk(18774));
            string responseStatus = xnResponse.Attributes[Resources2.StringTable.SawvYmGoRk(18800)].Value;

            // Only this status value leads to item processing. Four other known values and any
            // unknown value each write a red row and return false.
            if (responseStatus == Resources2.StringTable.SawvYmGoRk(18814))
            {
                // Read once per query. RequestConfiguration checks this flag before any per-item
                // flag.
                if (GridUpdater.ImportForm.item_selectAll)
                {
                    selectAllFlag = 1;
                }
                else
                {
                    selectAllFlag = 0;
                }

                // Local guard used together with certificateName, so at most one certificate
                // upload happens per call even when several certificate items are listed.
                bool imported = false;
                string _filePath = Environment.CurrentDirectory + Resources2.StringTable.SawvYmGoRk(18926) + certificateFileName;
                // Computed once before the loop, so every certificate upload in this call shares
                // one target name.
                string uniqueName = Resources2.StringTable.SawvYmGoRk(18942) + DeviceAddress + Resources2.StringTable.SawvYmGoRk(18960) + DateTime.Now.Ticks.ToString();
                // Items are comma-separated with no trimming, so a value with a stray space
                // matches no branch and is skipped. A duplicate item just writes the same flag
                // value again.
                foreach (string _part in xnResponse.Attributes[Resources2.StringTable.SawvYmGoRk(19006)].Value.Split(','))
                {
                    // Each plain item copies its checkbox into the matching flag: a ticked box
                    // gives 1 and a clear box gives 0. For example, a list with two items, where
                    // only the first is ticked, leaves those two flags at 1 and 0 and every other
                    // flag at -1.
                    if (_part == Resources2.StringTable.SawvYmGoRk(19020))
                    {
                        if (GridUpdater.ImportForm.item_name)
                        {
                            nameFlag = 1;
                        }
                        else
                        {
                            nameFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19032))
                    {
                        if (GridUpdater.ImportForm.item_network)
                        {
                            networkFlag = 1;
                        }
                        else
                        {
                            networkFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19050))
                    {
                        if (GridUpdater.ImportForm.item_account)
                        {
                            accountFlag = 1;
                        }
                        else
                        {
                            accountFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19068))
                    {
                        if (GridUpdater.ImportForm.item_server)
                        {
                            serverFlag = 1;
                        }
                        else
                        {
                            serverFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19084))
                    {
                        if (GridUpdater.ImportForm.item_snmp)
                        {
                            snmpFlag = 1;
                        }
                        else
                        {
                            snmpFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19096))
                    {
                        if (GridUpdater.ImportForm.item_vpn)
                        {
                            vpnFlag = 1;
                        }
                        else
                        {
                            vpnFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19106))
                    {
                        if (GridUpdater.ImportForm.item_ddns)
                        {
                            ddnsFlag = 1;
                        }
                        else
                        {
                            ddnsFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19118))
                    {
                        if (GridUpdater.ImportForm.item_iotstar)
                        {
                            iotstarFlag = 1;
                        }
                        else
                        {
                            iotstarFlag = 0;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19136))
                    {
                        // This certificate item is skipped when neither its own item checkbox nor
                        // select-all is ticked, so the file is not required in that case.
                        if (!GridUpdater.ImportForm.item_server && !GridUpdater.ImportForm.item_selectAll)
                        {
                            continue;
                        }

                        // If the item is needed but the local certificate file is missing, the
                        // whole query fails, even when a certificate was already uploaded earlier
                        // in this call.
                        if (File.Exists(_filePath))
                        {
                            // Once a certificate is uploaded, later certificate items pass this
                            // check without uploading again.
                            if (string.IsNullOrEmpty(certificateName) && !imported)
                            {
                                // An upload failure returns false immediately, and the remaining
                                // items in the list are not processed.
                                bool result = UploadFile(uniqueName, _filePath, certificateFileName, Resources2.StringTable.SawvYmGoRk(19192), Resources2.StringTable.SawvYmGoRk(19204));
                                if (result)
                                {
                                    certificateName = certificateFileName;
                                    imported = true;
                                }
                                else
                                {
                                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19256), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19284)), Color.Red, true);
                                    return false;
                                }
                            }

                        }
                        else
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19340), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19368)), Color.Red, true);
                            return false;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19164))
                    {
                        if (!GridUpdater.ImportForm.item_vpn && !GridUpdater.ImportForm.item_selectAll)
                        {
                            continue;
                        }

                        if (File.Exists(_filePath))
                        {
                            if (string.IsNullOrEmpty(certificateName) && !imported)
                            {
                                bool result = UploadFile(uniqueName, _filePath, certificateFileName, Resources2.StringTable.SawvYmGoRk(19424), Resources2.StringTable.SawvYmGoRk(19436));
                                if (result)
                                {
                                    certificateName = certificateFileName;
                                    imported = true;
                                }
                                else
                                {
                                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19488), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19516)), Color.Red, true);
                                    return false;
                                }
                            }

                        }
                        else
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19572), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19600)), Color.Red, true);
                            return false;
                        }
                    }
                    else if (_part == Resources2.StringTable.SawvYmGoRk(19182))
                    {
                        // Unlike the two branches above, this certificate item has no checkbox
                        // gate. Whenever it is listed, the local certificate file must exist.
                        if (File.Exists(_filePath))
                        {
                            if (string.IsNullOrEmpty(certificateName) && !imported)
                            {
                                bool result = UploadFile(uniqueName, _filePath, certificateFileName, Resources2.StringTable.SawvYmGoRk(19656), Resources2.StringTable.SawvYmGoRk(19668));
                                if (result)
                                {
                                    certificateName = certificateFileName;
                                    imported = true;
                                }
                                else
                                {
                                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19720), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19748)), Color.Red, true);
                                    return false;
                                }
                            }

                        }
                        else
                        {
                            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19804), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19832)), Color.Red, true);
                            return false;
                        }
                    }
                }
                // Reached only after every listed item has been handled. Items the list never
                // names keep their -1 flags.
                return true;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(18822))
            {
                // Each known non-success status writes its own localized message. None of them
                // appends the reply text.
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19888), Locale.GetString(Resources2.StringTable.SawvYmGoRk(19916)), Color.Red, true);
                return false;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(18836))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(19972), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20000)), Color.Red, true);
                return false;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(18868))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20092), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20120)), Color.Red, true);
                return false;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(18896))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20198), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20226)), Color.Red, true);
                return false;
            }
            else
            {
                // For an unrecognized status, the whole reply is appended so the row shows what
                // the device sent.
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20308), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20336)) + reply, Color.Red, true);
                return false;
            }
        }
    
        /// <summary>
        /// Builds the configuration request from the flags set by QueryImportItems and sends it. On
        /// success it parses the returned settings into configDocument for ApplyConfiguration.
        /// </summary>
        bool RequestConfiguration()
        {
            XmlDocument doc = new XmlDocument();

            XmlElement ele = doc.CreateElement(Resources2.StringTable.SawvYmGoRk(20396));
            ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20434), SessionId);
            // When select-all is on, the individual flags are left out entirely. Otherwise a
            // different attribute is written, followed by only the flags the device reported.
            if (selectAllFlag == 1)
            {
                ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20444), Resources2.StringTable.SawvYmGoRk(20454));
            }
            else
            {
                ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20460), Resources2.StringTable.SawvYmGoRk(20470));
                // Each reported flag is written as the string "0" or "1" through int.ToString. A
                // -1 flag adds no attribute.
                if (nameFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20476), nameFlag.ToString());
                }

                if (networkFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20488), networkFlag.ToString());
                }

                if (accountFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20506), accountFlag.ToString());
                }

                if (serverFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20524), serverFlag.ToString());
                }

                if (snmpFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20540), snmpFlag.ToString());
                }

                if (vpnFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20552), vpnFlag.ToString());
                }

                if (ddnsFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20562), ddnsFlag.ToString());
                }

                if (iotstarFlag != -1)
                {
                    ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20574), iotstarFlag.ToString());
                }
            }
            
            if (GridUpdater.ImportForm.item_certificates)
            {
                // Added only when the certificates checkbox is ticked. It is empty when
                // QueryImportItems uploaded no certificate in this run.
                ele.SetAttribute(Resources2.StringTable.SawvYmGoRk(20592), certificateName ?? string.Empty);
            }
            // The element is built with the DOM, not by concatenation, so attribute values are
            // escaped when the document is written.
            doc.AppendChild(ele);
            
            // The XmlWriter buffers its output, so Flush must come before the StringWriter's text
            // is read into requestXml.
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter xmlTextWriter = XmlWriter.Create(sw))
                {

                    doc.WriteTo(xmlTextWriter);
                    xmlTextWriter.Flush();
                    requestXml = sw.GetStringBuilder().ToString();
                }
            }
            
            // requestXml now holds this request, replacing the query string from QueryImportItems.
            string reply = SendCommand(requestXml, 10);
            if (reply == null)
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20620), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20648)), Color.Red, true);
                return false;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(reply);

            XmlNode xnResponse = xmlDoc.SelectSingleNode(Resources2.StringTable.SawvYmGoRk(20702));
            string responseStatus = xnResponse.Attributes[Resources2.StringTable.SawvYmGoRk(20740)].Value;
            
            if (responseStatus == Resources2.StringTable.SawvYmGoRk(20754))
            {
                // The returned settings are taken from the inner markup of the reply's last
                // top-level node. LoadXml then needs that markup to have exactly one root element,
                // or it throws into Run's catch.
                string vtPacket_data = xmlDoc.LastChild.InnerXml;
                XmlDocument xmlDoc_data = new XmlDocument();
                xmlDoc_data.XmlResolver = null;
                xmlDoc_data.LoadXml(vtPacket_data);
                // Stored only on success. Both failure branches leave any earlier document in
                // place.
                configDocument = xmlDoc_data;
                return true;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(20762))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20776), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20804)), Color.Red, true);
                return false;
            }
            else
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20860), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20888)) + reply, Color.Red, true);
                return false;
            }
        }

        /// <summary>
        /// Stamps the current SessionId onto the root of configDocument and sends the whole
        /// document back to the device. It relies on RequestConfiguration having stored
        /// configDocument.
        /// </summary>
        bool ApplyConfiguration()
        {
            // ChildNodes[0] is the first top-level node. A leading XML declaration or comment
            // would be that node, and it would take the failure branch below.
            XmlNode xmlNode = configDocument.ChildNodes[0];
            // Any other root name writes a red row and returns false without sending anything.
            if (xmlNode.Name == Resources2.StringTable.SawvYmGoRk(20948))
            {
                ((XmlElement)xmlNode).SetAttribute(Resources2.StringTable.SawvYmGoRk(20960),SessionId);

            }
            else
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(20970), Locale.GetString(Resources2.StringTable.SawvYmGoRk(20998)), Color.Red, true);
                return false;
            }
            // InnerXml of the document gives the full markup, including the SessionId just set.
            string reply = SendCommand(configDocument.InnerXml, 10);
            if (reply == null)
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21054), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21082)), Color.Red, true);
                return false;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(reply);

            XmlNode xnResponse = xmlDoc.SelectSingleNode(Resources2.StringTable.SawvYmGoRk(21136));
            string responseStatus = xnResponse.Attributes[Resources2.StringTable.SawvYmGoRk(21148)].Value;


            // Two status values count as success. The second also writes a blue informational
            // message before returning true.
            if (responseStatus == Resources2.StringTable.SawvYmGoRk(21162))
            {
                return true;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(21180))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21214), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21242)), Color.Blue, true);
                return true;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(21188))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21298), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21326)), Color.Red, true);
                return false;
            }
            else if (responseStatus == Resources2.StringTable.SawvYmGoRk(21202))
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21382), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21410)), Color.Red, true);
                return false;
            }
            else
            {
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21458), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21486)) + reply, Color.Red, true);
                return false;
            }
           
        }

        /// <summary>
        /// Polls the device until it reports a final status. No-reply responses are retried up to a
        /// limit, while one status keeps the loop going with no count.
        /// </summary>
        bool WaitForCompletion()
        {
            // Counts replies that came back null across the whole wait. It is never reset when a
            // later reply arrives.
            int retries = 0;
            // A fixed 10-second pause comes before the first status request.
            Thread.Sleep(10000);
            
            while (true)
            {
                string statusRequest = Resources2.StringTable.SawvYmGoRk(21546) + SessionId + Resources2.StringTable.SawvYmGoRk(21574);

                string reply = SendCommand(statusRequest, 10);
                if (reply == null)
                {
                    // The test is "greater than 12", so 13 null replies are each followed by a
                    // 5-second wait, and the 14th fails. That adds 65 seconds of sleeps on top of
                    // the send timeouts.
                    if (retries > 12)
                    {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21584), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21612)), Color.Red, true);
                        return false;
                    }
                    else
                    {
                        retries++;
                        Thread.Sleep(5000);
                        continue;
                    }
                }
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(reply);

                XmlNode xnResponse = xmlDoc.SelectSingleNode(Resources2.StringTable.SawvYmGoRk(21666));
                string responseStatus = xnResponse.Attributes[Resources2.StringTable.SawvYmGoRk(21680)].Value;

                // This status sleeps 5 seconds and polls again. It does not touch retries, so the
                // loop continues for as long as the device keeps returning it.
                if (responseStatus == Resources2.StringTable.SawvYmGoRk(21694))
                {
                    Thread.Sleep(5000);
                    continue;
                }
                else if (responseStatus == Resources2.StringTable.SawvYmGoRk(21706))
                {
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21726), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21754)), Color.Blue, true);
                    return true;
                }
                else if (responseStatus == Resources2.StringTable.SawvYmGoRk(21714))
                {
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21810), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21838)), Color.Red, true);
                    return false;
                }
                else
                {
                    // An unrecognized status ends the wait with failure and appends the raw reply
                    // to the row.
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, Resources2.StringTable.SawvYmGoRk(21886), Locale.GetString(Resources2.StringTable.SawvYmGoRk(21914)) + reply, Color.Red, true);
                    return false;
                }

            }
        }
    }
}
