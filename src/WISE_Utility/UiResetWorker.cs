/*
 * Sends the uireset command to one device through the base ConfigTask's logged-in run.
 */
using System.Threading;

namespace WISE_Utility
{
    /// <summary>
    /// Resets the device's UI project (ACTION.UI_Reset).
    /// </summary>
    class UiResetWorker : TaskCore.ConfigTask
    {
        public UiResetWorker(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword)
            : base(mutex, form, row, deviceAddress, devicePassword)
        {
        }

        public override void Run()
        {
            // The lambda returns true for any non-null reply to uireset, whatever that reply says.
            RunLoggedIn(() => CommandReply("uireset") != null);
        }
    }
}
