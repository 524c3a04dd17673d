/*
 * Runs one configuration-import job against one device: it uploads a configuration file, checks
 * it, loads the chosen sections, applies them and then polls until the device reports the result.
 * Run is the entry point and calls CheckConfigFile, LoadConfig, ApplyConfig and WaitForApplyResult
 * strictly in that order, each only if the previous one returned true. State passes between them
 * through fields: CheckConfigFile sets the per-section import flags and the certificate name,
 * LoadConfig reads those flags and stores the returned configuration in configDocument, and
 * ApplyConfig sends that document back. Each step reports progress or an error into the form's
 * grid row given by RowIndex.
 */
using System.Runtime.CompilerServices;
using System;
using System.Drawing;
using System.Threading;
using System.Xml;
using Resources2;
using TaskCore;
using WISE_Utility;
using LanResource = WISE_Utility.LanResource;

namespace WiseInstaller.Activation
{
   /// <summary>
   /// One instance serves one grid row; every section flag starts at -1 (section not listed) and
   /// becomes 0 or 1 only in CheckConfigFile.
   /// </summary>
   internal class ActivationTask : ConfigTask
   {
      [MethodImpl(MethodImplOptions.NoInlining)]
      public ActivationTask(Mutex mutex, WISE_Utility.Form1 form, int rowIndex, string deviceAddress, string devicePassword,
          string configFilePath, string configFileName, string configType)
          : base(mutex, form, rowIndex, deviceAddress, devicePassword)
      {
         // -1 marks a section that the uploaded file does not list, so LoadConfig leaves its
         // attribute out of the request.
         importAll = -1;
         importName = -1;
         importNetwork = -1;
         importAccount = -1;
         importServer = -1;
         importSnmp = -1;
         importVpn = -1;
         importDdns = -1;
         importIotStar = -1;
         this.configFilePath = configFilePath;
         this.configFileName = configFileName;
         this.configType = configType;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override void Run()
      {
         // Total step count passed to FormatProgress, so the six grid updates below report steps 1
         // through 6 of 6.
         const double stepCount = 6;
         try
         {
            // The shared mutex lets only one task at a time talk to a device; it is released at
            // the end of Run even when a step fails or throws, because the catch blocks do not
            // rethrow.
            TaskMutex.WaitOne();
            // When the connection fails, no step runs, but the logout check, the final progress
            // update, Disconnect and the mutex release below still run.
            if (TryConnect())
            {
               Login();
               // Login's outcome is not checked here; the later commands carry SessionId, so they
               // depend on it having been set.
               GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                   StringTable.Get(13522), FormatProgress(1, stepCount), Color.Black, false);
               GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                   StringTable.Get(13554), LanResource.Locale.GetString(StringTable.Get(13582)), Color.Blue, true);
               // Appending the current tick count gives each upload a URL that differs from any
               // earlier one.
               var uploadUrl = StringTable.Get(13628) + DeviceAddress + StringTable.Get(13646) +
                   DateTime.Now.Ticks;
               // The main configuration file goes first; every later command refers to it on the
               // device by configFileName.
               if (UploadFile(uploadUrl,
                       configFilePath,
                       configFileName,
                       StringTable.Get(13692),
                       StringTable.Get(13704)))
               {
                  GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(13756),
                      FormatProgress(2, stepCount), Color.Black, false);
                  // Exceptions thrown during steps 3 to 5, such as a missing node or attribute in
                  // a device reply, are caught here and shown with the inner error text rather
                  // than reaching the outer catch.
                  try
                  {
                     // Each step returns false after writing its own red error into the row, so
                     // the chain simply stops at the first failure.
                     if (CheckConfigFile())
                     {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                            StringTable.Get(13788), FormatProgress(3, stepCount), Color.Black, false);
                        if (LoadConfig())
                        {
                           GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                               StringTable.Get(13820), FormatProgress(4, stepCount), Color.Black, false);
                           if (ApplyConfig())
                           {
                              GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                                  StringTable.Get(13852), FormatProgress(5, stepCount), Color.Black, false);
                              // The bool result is not used; WaitForApplyResult writes its own
                              // success or failure message into the row.
                              WaitForApplyResult();
                           }
                        }
                     }
                  }
                  catch (global::System.Exception ex)
                  {
                     // The exception message is appended to the localized text so the row shows
                     // the exact cause.
                     GridUpdater.step2DataGridViewUpdateRowsValue(
                         RowIndex,
                         StringTable.Get(13884),
                         LanResource.Locale.GetString(
                             StringTable.Get(13912)) +
                         ex.Message,
                         Color.Red,
                         true);
                  }
               }
               else
               {
                  // Upload failure skips all later device steps but still falls through to logout
                  // and disconnect.
                  GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(13958),
                      LanResource.Locale.GetString(
                          StringTable.Get(13986)),
                      Color.Red, true);
               }
            }
         }
         catch (global::System.Exception ex)
         {
            // Exceptions from connecting, logging in or uploading end up here and are written both
            // to the console and to the grid row.
            Console.WriteLine(StringTable.Get(14042) + ex.Message);
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(14110),
                LanResource.Locale.GetString(StringTable.Get(14138)) + ex.Message, Color.Red, true);
         }
         // Logout is sent only when a session was actually opened, so a failed connection or login
         // does not produce a logout command.
         if (SessionId != null
             && SessionId != "")
         {
            Logout();
         }
         // Step 6 is shown after every run, successful or not, marking that the task has finished
         // with this row.
         GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(14184),
             FormatProgress(6, stepCount), Color.Black, false);
         Disconnect();
         // Must stay last so that no other task uses the device until this one has disconnected.
         TaskMutex.ReleaseMutex();
      }

      /// <summary>
      /// Asks the device to validate the uploaded file, then maps each section the file reports
      /// onto the user's choices in the import form and uploads a certificate when a listed section
      /// needs one. Returns true only for the first success status; each known error status and any
      /// unknown status write a red message and return false.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private bool CheckConfigFile()
      {
         // The command embeds the session, the uploaded file name and the configuration type
         // between fixed text pieces.
         command = StringTable.Get(14216)
                     + SessionId + StringTable.Get(14256)
                     + configFileName + StringTable.Get(14276)
                     + configType + StringTable.Get(14304);
         // A null reply is treated as a failed or timed-out request.
         var response = SendCommand(command, 10);
         if (response == null)
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                StringTable.Get(14314),
                LanResource.Locale.GetString(StringTable.Get(14342)),
                Color.Red, true);
            return false;
         }
         var doc = new XmlDocument();
         // With no resolver, the parser does not fetch external DTDs or entities referenced by the
         // reply.
         doc.XmlResolver = null;
         doc.LoadXml(response);
         var node = doc.SelectSingleNode(StringTable.Get(14396));
         // A reply without the expected node or attribute throws here; Run's inner catch turns
         // that into an error row.
         var status = node.Attributes[StringTable.Get(14422)].Value;
         if (status == StringTable.Get(14436))
         {
            // importAll records the form's select-all box; LoadConfig uses it to choose between
            // importing everything and sending the per-section flags.
            if (GridUpdater.ImportForm.item_selectAll)
            {
               importAll = 1;
            }
            else
            {
               importAll = 0;
            }
            // Tracks a certificate upload within this call so that several sections needing a
            // certificate cause at most one upload.
            var certificateUploaded = false;
            // Same tick-count suffix as the main upload, built once and reused by every
            // certificate upload in the loop.
            var certificateUrl = StringTable.Get(14548)
                        + DeviceAddress + StringTable.Get(14566)
                        + DateTime.Now.Ticks;
            // The attribute holds a comma-separated list of sections present in the file;
            // unrecognized entries are ignored, and a repeated entry just sets the same flag
            // again.
            foreach (var item in node.Attributes[StringTable.Get(14612)].Value.Split(','))
            {
               // Each plain section sets its flag to 1 or 0 from the matching form checkbox;
               // sections not in the list keep -1.
               if (item == StringTable.Get(14626))
               {
                  importName = GridUpdater.ImportForm.item_name ? 1 : 0;
                  continue;
               }
               if (item == StringTable.Get(14638))
               {
                  importNetwork = GridUpdater.ImportForm.item_network
                      ? 1
                      : 0;
                  continue;
               }
               if (item == StringTable.Get(14656))
               {
                  importAccount = GridUpdater.ImportForm.item_account
                      ? 1
                      : 0;
                  continue;
               }
               if (item == StringTable.Get(14674))
               {
                  importServer = GridUpdater.ImportForm.item_server
                      ? 1
                      : 0;
                  continue;
               }
               if (item == StringTable.Get(14690))
               {
                  importSnmp = GridUpdater.ImportForm.item_snmp
                      ? 1
                      : 0;
                  continue;
               }
               if (item == StringTable.Get(14702))
               {
                  importVpn = GridUpdater.ImportForm.item_vpn ? 1 : 0;
                  continue;
               }
               if (item == StringTable.Get(14712))
               {
                  importDdns = GridUpdater.ImportForm.item_ddns
                      ? 1
                      : 0;
                  continue;
               }
               if (item == StringTable.Get(14724))
               {
                  importIotStar = GridUpdater.ImportForm.item_iotstar
                      ? 1
                      : 0;
                  continue;
               }
               // This entry ties a certificate to the server section: it matters only when that
               // section or select-all is chosen.
               if (item == StringTable.Get(14742))
               {
                  if (!GridUpdater.ImportForm.item_server &&
                      !GridUpdater.ImportForm.item_selectAll)
                  {
                     continue;
                  }
                  // When the section is chosen but no certificate is selected in the form, the
                  // whole check fails, since that section cannot be imported without one.
                  if (GridUpdater.ImportForm.item_certificates)
                  {
                     // Skips the upload when a certificate name is already known, whether from
                     // this call or already held in the field.
                     if (!string.IsNullOrEmpty(certificateFileName) ||
                         certificateUploaded)
                     {
                        continue;
                     }
                     if (UploadFile(certificateUrl,
                             GridUpdater.ImportForm.cert_fullPath,
                             GridUpdater.ImportForm.cert_fileName,
                             StringTable.Get(14798),
                             StringTable.Get(14810)))
                     {
                        // The stored name is sent to the device later by LoadConfig.
                        certificateFileName = GridUpdater.ImportForm.cert_fileName;
                        certificateUploaded = true;
                     }
                     else
                     {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(14862),
                            LanResource.Locale.GetString(
                                StringTable.Get(14890)),
                            Color.Red, true);
                        return false;
                     }
                  }
                  else
                  {
                     GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(14946),
                         LanResource.Locale.GetString(
                             StringTable.Get(14974)),
                         Color.Red, true);
                     return false;
                  }
                  continue;
               }
               // Same rule as the server-related entry, here tied to the VPN checkbox or
               // select-all.
               if (item == StringTable.Get(14770))
               {
                  if (!GridUpdater.ImportForm.item_vpn &&
                      !GridUpdater.ImportForm.item_selectAll)
                  {
                     continue;
                  }
                  if (GridUpdater.ImportForm.item_certificates)
                  {
                     if (!string.IsNullOrEmpty(certificateFileName) ||
                         certificateUploaded)
                     {
                        continue;
                     }
                     if (UploadFile(certificateUrl,
                             GridUpdater.ImportForm.cert_fullPath,
                             GridUpdater.ImportForm.cert_fileName,
                             StringTable.Get(15090),
                             StringTable.Get(15102)))
                     {
                        certificateFileName = GridUpdater.ImportForm.cert_fileName;
                        certificateUploaded = true;
                     }
                     else
                     {
                        GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15154),
                            LanResource.Locale.GetString(
                                StringTable.Get(15182)),
                            Color.Red, true);
                        return false;
                     }
                  }
                  else
                  {
                     GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15238),
                         LanResource.Locale.GetString(
                             StringTable.Get(15266)),
                         Color.Red, true);
                     return false;
                  }
                  continue;
               }
               // Unlike the two entries above, this one does not depend on any section checkbox:
               // when it is listed, a selected certificate is uploaded if not already done, and no
               // selected certificate means failure.
               if (item == StringTable.Get(14788))
               {
                  if (GridUpdater.ImportForm.item_certificates)
                  {
                     if (string.IsNullOrEmpty(certificateFileName) && !certificateUploaded)
                     {
                        if (UploadFile(certificateUrl,
                                GridUpdater.ImportForm.cert_fullPath,
                                GridUpdater.ImportForm.cert_fileName,
                                StringTable.Get(15382),
                                StringTable.Get(15394)))
                        {
                           certificateFileName = GridUpdater.ImportForm.cert_fileName;
                           certificateUploaded = true;
                        }
                        else
                        {
                           GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                               StringTable.Get(15446),
                               LanResource.Locale.GetString(StringTable.Get(15474)),
                               Color.Red, true);
                           return false;
                        }
                     }
                  }
                  else
                  {
                     GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15530),
                         LanResource.Locale.GetString(
                             StringTable.Get(15558)),
                         Color.Red, true);
                     return false;
                  }
               }
            }
            // Reached only after every listed section has been processed without a certificate
            // failure.
            return true;
         }
         // The four known error statuses below each have their own localized message; any other
         // status falls through to the generic message that includes the raw reply.
         if (status == StringTable.Get(14444))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15674),
                LanResource.Locale.GetString(
                    StringTable.Get(15702)),
                Color.Red, true);
            return false;
         }
         if (status == StringTable.Get(14458))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15758),
                LanResource.Locale.GetString(
                    StringTable.Get(15786)),
                Color.Red, true);
            return false;
         }
         if (status == StringTable.Get(14490))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15878),
                LanResource.Locale.GetString(
                    StringTable.Get(15906)),
                Color.Red, true);
            return false;
         }
         if (status == StringTable.Get(14518))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(15984),
                LanResource.Locale.GetString(
                    StringTable.Get(16012)),
                Color.Red, true);
            return false;
         }
         GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(16094),
             LanResource.Locale.GetString(StringTable.Get(16122)) + response,
             Color.Red, true);
         return false;
      }

      /// <summary>
      /// Builds the load request from the flags set in CheckConfigFile, sends it, and on success
      /// parses the configuration the device returns into configDocument for ApplyConfig. Returns
      /// false on no reply, on the known error status, or on any other status.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private bool LoadConfig()
      {
         var doc = new XmlDocument();
         // The request is a single element whose attributes carry the session, the import mode and
         // the per-section flags.
         var element = doc.CreateElement(StringTable.Get(16182));
         element.SetAttribute(StringTable.Get(16220), SessionId);
         // In select-all mode only the mode attribute is written; the per-section flags are left
         // out even when they were set.
         if (importAll == 1)
         {
            element.SetAttribute(StringTable.Get(16230),
                StringTable.Get(16240));
         }
         else
         {
            // Otherwise each section listed in the uploaded file sends 0 or 1; unlisted sections
            // (still -1) are omitted. For example, with only name and network listed and only name
            // ticked, the request carries name=1 and network=0.
            element.SetAttribute(StringTable.Get(16246),
                StringTable.Get(16256));
            if (importName != -1)
            {
               element.SetAttribute(StringTable.Get(16262), importName.ToString());
            }
            if (importNetwork != -1)
            {
               element.SetAttribute(StringTable.Get(16274), importNetwork.ToString());
            }
            if (importAccount != -1)
            {
               element.SetAttribute(StringTable.Get(16292), importAccount.ToString());
            }
            if (importServer != -1)
            {
               element.SetAttribute(StringTable.Get(16310), importServer.ToString());
            }
            if (importSnmp != -1)
            {
               element.SetAttribute(StringTable.Get(16326), importSnmp.ToString());
            }
            if (importVpn != -1)
            {
               element.SetAttribute(StringTable.Get(16338), importVpn.ToString());
            }
            if (importDdns != -1)
            {
               element.SetAttribute(StringTable.Get(16348), importDdns.ToString());
            }
            if (importIotStar != -1)
            {
               element.SetAttribute(StringTable.Get(16360), importIotStar.ToString());
            }
         }
         // When certificates are selected, this sends the certificate uploaded earlier, or an
         // empty name when no listed section needed one. CheckConfigFile returns false if the
         // upload fails, so this step is then never reached.
         if (GridUpdater.ImportForm.item_certificates)
         {
            element.SetAttribute(StringTable.Get(16378), certificateFileName ?? string.Empty);
         }
         doc.AppendChild(element);
         // XmlWriter writes the element into the StringWriter, and Flush makes sure it is complete
         // before the text is read into command.
         using (var stringWriter = new global::System.IO.StringWriter())
         {
            using (var xmlWriter = global::System.Xml.XmlWriter.Create(stringWriter))
            {
               doc.WriteTo(xmlWriter);
               xmlWriter.Flush();
               command = stringWriter.GetStringBuilder().ToString();
            }
         }
         var response = SendCommand(command, 10);
         if (response == null)
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                StringTable.Get(16406),
                LanResource.Locale.GetString(StringTable.Get(16434)),
                Color.Red, true);
            return false;
         }
         var responseDoc = new XmlDocument();
         responseDoc.XmlResolver = null;
         responseDoc.LoadXml(response);
         // A reply without the expected node or status attribute throws here, which Run reports as
         // an exception.
         var responseNode = responseDoc.SelectSingleNode(StringTable.Get(16488));
         var status = responseNode.Attributes[StringTable.Get(16526)].Value;
         if (status == StringTable.Get(16540))
         {
            // On success the configuration is read from the inner XML of the reply's last
            // top-level node and parsed again as a document of its own.
            var configXml = responseDoc.LastChild.InnerXml;
            var configDoc = new XmlDocument();
            configDoc.XmlResolver = null;
            configDoc.LoadXml(configXml);
            // Stored so ApplyConfig can send it back; nothing is stored on failure, and
            // ApplyConfig is then not called.
            configDocument = configDoc;
            return true;
         }
         if (status == StringTable.Get(16548))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex,
                StringTable.Get(16562),
                LanResource.Locale.GetString(StringTable.Get(16590)),
                Color.Red,
                true);
            return false;
         }
         GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(16646),
             LanResource.Locale.GetString(StringTable.Get(16674)) + response, Color.Red, true);
         return false;
      }

      /// <summary>
      /// Stamps the current session onto the configuration returned by LoadConfig and sends the
      /// whole document back to the device to apply it. Returns true for either of two success
      /// statuses; the rest write a red error and return false.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private bool ApplyConfig()
      {
         // The first child node must be the expected element; a document whose first node is a
         // declaration or comment takes the error branch.
         var root = configDocument.ChildNodes[0];
         if (root.Name == StringTable.Get(16734))
         {
            ((XmlElement)root).SetAttribute(StringTable.Get(16746), SessionId);
         }
         else
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(16756),
                LanResource.Locale.GetString(StringTable.Get(16784)),
                Color.Red, true);
            return false;
         }
         // The full document text, including the session attribute just set, is the command
         // itself.
         var response = SendCommand(configDocument.InnerXml, 10);
         if (response == null)
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(16840),
                LanResource.Locale.GetString(StringTable.Get(16868)),
                Color.Red, true);
            return false;
         }
         var responseDoc = new XmlDocument();
         responseDoc.XmlResolver = null;
         responseDoc.LoadXml(response);
         var responseNode = responseDoc.SelectSingleNode(StringTable.Get(16922));
         var status = responseNode.Attributes[StringTable.Get(16934)].Value;
         // Two different statuses both count as accepted; Run then goes on to poll for the
         // outcome.
         if (status == StringTable.Get(16948) || status == StringTable.Get(16966))
         {
            return true;
         }
         if (status == StringTable.Get(16974))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17000),
                LanResource.Locale.GetString(StringTable.Get(17028)),
                Color.Red, true);
            return false;
         }
         if (status == StringTable.Get(16988))
         {
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17084),
                LanResource.Locale.GetString(StringTable.Get(17112)),
                Color.Red, true);
            return false;
         }
         // Any status not handled above is reported together with the raw reply.
         GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17160),
             LanResource.Locale.GetString(StringTable.Get(17188)) + response,
             Color.Red, true);
         return false;
      }

      /// <summary>
      /// Polls the device until it reports that applying the configuration succeeded or failed. It
      /// waits 10 seconds before the first query and 5 seconds between later ones. Returns true and
      /// writes a blue message on success, and false with a red message otherwise.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      private bool WaitForApplyResult()
      {
         // Counts null replies over the whole wait and is never reset, so the 14th null reply
         // overall ends the wait: replies 1 to 13 raise retries from 0 to 13, and on the next one
         // 13 > 12 is true.
         var retries = 0;
         // Gives the device time to start applying before the first status query.
         Thread.Sleep(10000);
         string query;
         string response;
         while (true)
         {
            query = StringTable.Get(17248)
                + SessionId + StringTable.Get(17276);
            // The query is rebuilt each pass from the current SessionId.
            response = SendCommand(query, 10);
            if (response == null)
            {
               // Null replies are counted and retried because the device may not answer while it
               // applies the configuration.
               if (retries > 12)
               {
                  GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17286),
                      LanResource.Locale.GetString(
                          StringTable.Get(17314)),
                      Color.Red, true);
                  return false;
               }
               retries++;
               Thread.Sleep(5000);
               continue;
            }
            var responseDoc = new XmlDocument();
            responseDoc.XmlResolver = null;
            responseDoc.LoadXml(response);
            var responseNode = responseDoc.SelectSingleNode(StringTable.Get(17368));
            var status = responseNode.Attributes[StringTable.Get(17382)].Value;
            // This status means work is still in progress; it is polled again after 5 seconds and
            // does not add to the retry count, so this loop has no upper limit while the device
            // keeps reporting it.
            if (status == StringTable.Get(17396))
            {
               Thread.Sleep(5000);
               continue;
            }
            // The only status that leaves the loop normally and leads to the success message
            // below.
            if (status == StringTable.Get(17408))
            {
               break;
            }
            if (status == StringTable.Get(17416))
            {
               GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17512),
                   LanResource.Locale.GetString(
                       StringTable.Get(17540)),
                   Color.Red, true);
               return false;
            }
            // An unknown status stops polling and shows the raw reply.
            GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17588),
                LanResource.Locale.GetString(
                    StringTable.Get(17616)) +
                response, Color.Red, true);
            return false;
         }

         // Blue text with the flag true matches the other final messages in the row.
         GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, StringTable.Get(17428),
             LanResource.Locale.GetString(StringTable.Get(17456)),
             Color.Blue, true);
         return true;
      }

      /// <summary>
      /// Local path and device-side name of the uploaded configuration file, plus the type string
      /// sent in the check command.
      /// </summary>
      private string configFilePath;
      private string configFileName;
      private string configType;
      /// <summary>
      /// Configuration parsed from the load reply; set by LoadConfig and read by ApplyConfig.
      /// </summary>
      private XmlDocument configDocument;
      /// <summary>
      /// 1 when select-all was ticked, 0 otherwise, -1 until CheckConfigFile reaches its success
      /// branch.
      /// </summary>
      private int importAll;
      /// <summary>
      /// Each section flag is -1 when the section is not listed in the uploaded file, otherwise 0
      /// or 1 from the import form.
      /// </summary>
      private int importName;
      private int importNetwork;
      private int importAccount;
      private int importServer;
      private int importSnmp;
      private int importVpn;
      private int importDdns;
      private int importIotStar;
      /// <summary>
      /// Name of the certificate uploaded to the device; while it is non-empty CheckConfigFile does
      /// not upload another, and LoadConfig sends it when certificates are selected.
      /// </summary>
      private string certificateFileName;
   }
}
