// Stand-in for the I/O modules (devices) the program talks to, used for runs and tests.
// A Module is the whole state of one simulated device; every UDP and HTTP reply is built from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace DeviceStandIn
{
    public enum UpgradeStage { None, Started, Writing, Done, Failed }

    public sealed class Module
    {
        public Module(string name, string alias, string ip, string mac, string model)
        {
            Name = name; Alias = alias; IP = ip; Mac = mac; Model = model;
            var now = DateTime.Now;
            LogStart = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second).AddMinutes(-30);
            RuleZip = MakeZip("rule.json", new JObject(new JProperty("module", name),
                new JProperty("rule", new JObject(new JProperty("name", "rule1"), new JProperty("if", "DI0 == 1"), new JProperty("then", "DO0 = 1")))).ToString());
            DebugLogZip = MakeZip("debug.log", string.Join("\n", Enumerable.Range(0, 3).Select(i =>
                $"{Time(LogTime(i))} {name} debug line {i + 1}")) + "\n");
        }

        public string Name { get; set; }
        public string Alias { get; set; }
        public string IP { get; set; }
        public string Mask { get; set; } = "255.0.0.0";
        public string Gateway { get; set; } = "127.0.0.1";
        public string Mac { get; set; }
        public bool Dhcp { get; set; }
        public string Password { get; set; } = "admin";
        public string Model { get; set; }
        public string FirmwareVersion { get; set; } = "1.0.0";
        /// <summary>Null after a "uireset" command.</summary>
        public string UiProject { get; set; } = "default.prj";
        public byte[] RuleZip { get; set; }
        public byte[] DebugLogZip { get; set; }
        /// <summary>Time of the first log line; lines and log-table rows are 10 minutes apart.</summary>
        public DateTime LogStart { get; set; }

        /// <summary>Uploaded files by name, and the device path each was sent to.</summary>
        public Dictionary<string, byte[]> UploadedFiles { get; } = new Dictionary<string, byte[]>();
        public Dictionary<string, string> UploadTargets { get; } = new Dictionary<string, string>();
        public HashSet<string> Sessions { get; } = new HashSet<string>();

        public UpgradeStage Upgrade { get; set; }
        public string UpgradeFile { get; set; }
        public string UpgradeFrom { get; set; }
        /// <summary>Model and version read from the firmware file (null when it cannot be parsed).</summary>
        public string UpgradeModel { get; set; }
        public string UpgradeTo { get; set; }

        /// <summary>Address the module's sockets were bound to at Start (kept even if IP changes).</summary>
        public string ListenAddress { get; internal set; }
        /// <summary>Lock held while the stand-in reads or changes this module.</summary>
        public object SyncRoot { get; } = new object();

        public DateTime LogTime(int line) => LogStart.AddMinutes(10 * line);

        public static string Time(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");

        public static byte[] MakeZip(string entryName, string text)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                using (var w = new StreamWriter(zip.CreateEntry(entryName).Open(), new UTF8Encoding(false)))
                    w.Write(text);
                return ms.ToArray();
            }
        }
    }
}
