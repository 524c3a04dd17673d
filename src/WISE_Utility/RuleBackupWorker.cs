using System.Threading;

namespace WISE_Utility
{
    /// <summary>
    /// Writes the device's name-dev.json and name-rule.zip into the chosen folder
    /// (ACTION.RuleBackup).
    /// </summary>
    class RuleBackupWorker : TaskCore.ConfigTask
    {
        readonly string folder;

        public RuleBackupWorker(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword, string folder)
            : base(mutex, form, row, deviceAddress, devicePassword)
        {
            this.folder = folder;
        }

        public override void Run()
        {
            RunLoggedIn(() => FetchRule(folder) != null);
        }
    }
}
