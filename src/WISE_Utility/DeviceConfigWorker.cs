/*
 * Sends "getinfo" and copies the reply's model, version and name attributes into this worker's
 * grid row, all inside the callback given to RunLoggedIn, which returns true or false for success.
 */
using System.Drawing;
using System.Threading;
using System.Xml;

namespace WISE_Utility
{
    /// <summary>
    /// Reads the device's model, firmware version and name into its row (ACTION.GetDeviceInfo).
    /// </summary>
    class DeviceConfigWorker : TaskCore.ConfigTask
    {
        public DeviceConfigWorker(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword)
            : base(mutex, form, row, deviceAddress, devicePassword)
        {
        }

        public override void Run()
        {
            RunLoggedIn(() =>
            {
                XmlElement info = CommandReply("getinfo");
                // A null reply returns false before any cell is written, so the row keeps its
                // earlier values.
                if (info == null)
                {
                    return false;
                }
                // GetAttribute returns an empty string for a missing attribute, so an absent field
                // blanks its cell rather than throwing.
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalModel", info.GetAttribute("model"), Color.Black, false);
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalVersion", info.GetAttribute("version"), Color.Black, false);
                GridUpdater.step2DataGridViewUpdateRowsValue(RowIndex, "LabelLocalName", info.GetAttribute("name"), Color.Black, false);
                return true;
            });
        }
    }
}
