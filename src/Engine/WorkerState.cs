namespace Engine
{
    using System.IO;
    using System.Threading;
    using WISE_Utility;

    /// <summary>
    /// The source device of "update rules from one device to the others": fetches its rule into
    /// rulefiles\ of the working folder, where WaitForWorkers deletes it after the copy.
    /// </summary>
    class WorkerState : TaskCore.ConfigTask
    {
        public WorkerState(Mutex mutex, Form1 form, int row, string deviceAddress, string devicePassword)
            : base(mutex, form, row, deviceAddress, devicePassword)
        {
        }

        /// <summary>
        /// Saves rulefiles\name-dev.json and rulefiles\name-rule.zip and returns name, or null
        /// when the device fails.
        /// </summary>
        public string GetRuleFileName()
        {
            string name = null;
            RunLoggedIn(() => (name = FetchRule(Path.Combine(Directory.GetCurrentDirectory(), "rulefiles"))) != null);
            return name;
        }
    }
}
