using System;
using System.Drawing;
using System.IO;
using System.Threading;

namespace WISE_Utility
{
    /// <summary>
    /// Saves the device's rule debug log zip into the chosen folder, fetched as DebugForm's log
    /// download does (ACTION.RuleDebug).
    /// </summary>
    class RuleDebugWorker : TaskCore.ConfigTask
    {
        readonly string folder;

        public RuleDebugWorker(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword, string folder)
            : base(mutex, form, row, deviceAddress, devicePassword)
        {
            this.folder = folder;
        }

        public override void Run()
        {
            RunLoggedIn(() =>
            {
                // Every log up to now, in DebugForm's from:to form.
                string dates = "2010-01-01 00:00:00:" + DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                byte[] data = Exchange("/cgi-bin/debug_QueryPHPLog.cgi?userID=root&userPW=" + Uri.EscapeDataString(DevicePassword ?? "")
                    + "&QueryDates=" + Uri.EscapeDataString(dates), null, 60);
                // A zip starts with "PK"; anything else is the device's JSON error.
                if (data == null || data.Length < 2 || data[0] != 0x50 || data[1] != 0x4B)
                {
                    GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalResult", LanResource.Locale.GetString("M_FailMsg")
                        + (data == null ? "" : System.Text.Encoding.UTF8.GetString(data)), Color.Red, true);
                    return false;
                }
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, "Debug_" + DeviceAddress + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".zip"), data);
                return true;
            });
        }
    }
}
