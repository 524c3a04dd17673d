// Stand-in for the I/O modules (devices) the program talks to, used for runs and tests.
// HTTP side: each module serves http://<IP>:80/ (login, logout, upload, command, download and
// debug queries); every reply is built from, or changes, the module's state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace DeviceStandIn
{
    public sealed partial class StandIn
    {
        const string XmlType = "text/xml; charset=utf-8", TextType = "text/plain; charset=utf-8",
            JsonType = "application/json; charset=utf-8", ZipType = "application/zip";
        static readonly string[] LogTables = { "analog_etl_log", "di_log", "counter_etl_log", "d2d_analog_etl_log",
            "d2d_di_log", "d2d_counter_etl_log", "event_log", "modif_log", "logcat" };
        static readonly RandomNumberGenerator Rng = RandomNumberGenerator.Create();

        void Serve(Module m, HttpListener listener)
        {
            while (running)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { if (running && listener.IsListening) continue; return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(m, ctx));
            }
        }

        void Handle(Module m, HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var res = ctx.Response;
            (int code, string type, byte[] body) reply;
            try { reply = Route(m, req); }
            catch (Exception ex) { reply = (500, TextType, Encoding.UTF8.GetBytes(ex.Message)); }
            try
            {
                res.StatusCode = reply.code;
                res.ContentType = reply.type;
                if (!req.KeepAlive) res.KeepAlive = false;
                res.ContentLength64 = reply.body.Length;
                res.OutputStream.Write(reply.body, 0, reply.body.Length);
                res.Close();
            }
            catch { try { res.Abort(); } catch { } }
        }

        (int, string, byte[]) Route(Module m, HttpListenerRequest req)
        {
            var q = req.QueryString;
            switch (req.Url.AbsolutePath.ToLowerInvariant())
            {
                case "/cgi-bin/login.cgi": return Text(XmlType, Login(m, q["userID"], q["userPW"]));
                case "/cgi-bin/logout.cgi": return Text(XmlType, Logout(m, q["session"]));
                case "/cgi-bin/upload.cgi": return Text(TextType, Upload(m, q["session"], q["target"], q["name"], ReadBody(req)));
                case "/cgi-bin/command.cgi": return Text(XmlType, Command(m, q["session"], ReadBody(req)));
                case "/cgi-bin/download.cgi": return Download(m, q["session"], q["file"]);
                case "/cgi-bin/debug_query.cgi": return Text(JsonType, DebugQuery(m, q["userID"], q["userPW"], q["table"]));
                case "/cgi-bin/debug_queryphplog.cgi":
                    lock (m.SyncRoot)
                        return IsRoot(m, q["userID"], q["userPW"])
                            ? (200, ZipType, m.DebugLogZip ?? new byte[0])
                            : Text(JsonType, "{\"success\":false,\"ErrMsg\":\"password\"}");
                default: return Text(XmlType, Ret(("status", "ok")));
            }
        }

        static (int, string, byte[]) Text(string type, string text, int code = 200) => (code, type, Encoding.UTF8.GetBytes(text));

        static byte[] ReadBody(HttpListenerRequest req)
        {
            using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); return ms.ToArray(); }
        }

        /// <summary>Builds <c>&lt;Return a="b" ... /&gt;</c>.</summary>
        static string Ret(params (string Key, string Value)[] attrs) =>
            "<Return " + string.Concat(attrs.Select(a => $"{a.Key}=\"{SecurityElement.Escape(a.Value ?? "")}\" ")) + "/>";

        static bool IsRoot(Module m, string user, string pw) => user == "root" && pw != null && pw == m.Password;
        static bool HasSession(Module m, string session) => session != null && m.Sessions.Contains(session);

        static string Login(Module m, string user, string pw)
        {
            lock (m.SyncRoot)
            {
                if (!IsRoot(m, user, pw)) return Ret(("status", "fail"), ("reason", "password"));
                var bytes = new byte[16];
                lock (Rng) Rng.GetBytes(bytes);
                string id = string.Concat(bytes.Select(b => b.ToString("x2")));
                m.Sessions.Add(id);
                return Ret(("status", "ok"), ("session", id));
            }
        }

        static string Logout(Module m, string session)
        {
            lock (m.SyncRoot)
                return session != null && m.Sessions.Remove(session) ? Ret(("status", "ok")) : Ret(("status", "fail"), ("reason", "session"));
        }

        static string Upload(Module m, string session, string target, string name, byte[] body)
        {
            lock (m.SyncRoot)
            {
                if (!HasSession(m, session) || string.IsNullOrEmpty(name)) return "Fail";
                m.UploadedFiles[name] = body;
                m.UploadTargets[name] = target;
                return "Success";
            }
        }

        static string Command(Module m, string session, byte[] body)
        {
            lock (m.SyncRoot)
            {
                if (!HasSession(m, session)) return Ret(("status", "fail"), ("reason", "session"));
                XElement cmd = null;
                try { cmd = XDocument.Parse(Encoding.UTF8.GetString(body).Trim('\uFEFF', '\0', ' ', '\r', '\n')).Root; } catch { }
                switch (cmd?.Name.LocalName == "Command" ? (string)cmd.Attribute("name") : null)
                {
                    case "getinfo": return Ret(("status", "ok"), ("model", m.Model), ("version", m.FirmwareVersion), ("name", m.Name));
                    case "upgrade": return StartUpgrade(m, (string)cmd.Attribute("event"), (string)cmd.Attribute("sender"));
                    case "getstatus": return UpgradeStatus(m);
                    case "uireset": m.UiProject = null; return Ret(("status", "ok"));
                    default: return Ret(("status", "error"), ("message", "unknown command"));
                }
            }
        }

        static string StartUpgrade(Module m, string file, string sender)
        {
            if (sender != "Success") return Ret(("status", "fail"), ("reason", "handlingerror"));
            if (string.IsNullOrEmpty(file) || !m.UploadedFiles.TryGetValue(file, out var fw) || fw == null || fw.Length == 0)
                return Ret(("status", "error"), ("message", "no firmware"));
            // Firmware file content: "<MODEL> <VERSION>" on the first line.
            var first = Encoding.UTF8.GetString(fw).TrimStart('\uFEFF').Split('\n')[0]
                .Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            m.UpgradeFile = file;
            m.UpgradeFrom = m.FirmwareVersion;
            m.UpgradeModel = first.Length >= 2 ? first[0] : null;
            m.UpgradeTo = first.Length >= 2 ? first[1] : null;
            m.Upgrade = UpgradeStage.Started;
            return Ret(("status", "ok"));
        }

        static string UpgradeStatus(Module m)
        {
            switch (m.Upgrade)
            {
                case UpgradeStage.Started:
                    m.Upgrade = UpgradeStage.Writing;
                    return Ret(("status", "ok"), ("message", "Writing firmware"));
                case UpgradeStage.Writing:
                    bool fits = m.UpgradeModel != null && m.UpgradeTo != null && m.UpgradeModel == m.Model;
                    if (fits) m.FirmwareVersion = m.UpgradeTo;
                    m.Upgrade = fits ? UpgradeStage.Done : UpgradeStage.Failed;
                    return UpgradeStatus(m);
                case UpgradeStage.Done:
                    return Ret(("status", "done"), ("from", m.UpgradeFrom), ("to", m.UpgradeTo), ("version", m.UpgradeTo));
                case UpgradeStage.Failed:
                    return Ret(("status", "fail"), ("reason", "contentinvalid"));
                default:
                    return Ret(("status", "error"), ("message", "no upgrade"));
            }
        }

        static (int, string, byte[]) Download(Module m, string session, string file)
        {
            lock (m.SyncRoot)
            {
                if (!HasSession(m, session)) return Text(TextType, "Forbidden", 403);
                if (file == "dev.json")
                    return Text(JsonType, new JObject(new JProperty("name", m.Name), new JProperty("model", m.Model),
                        new JProperty("version", m.FirmwareVersion), new JProperty("mac", m.Mac)).ToString());
                if (file == "rule.zip" && m.RuleZip != null) return (200, ZipType, m.RuleZip);
                return Text(TextType, "Not Found", 404);
            }
        }

        static string DebugQuery(Module m, string user, string pw, string table)
        {
            lock (m.SyncRoot)
            {
                if (!IsRoot(m, user, pw)) return "{\"success\":\"false\",\"ErrMsg\":\"password\"}";
                if (!LogTables.Contains(table)) return "{\"success\":\"false\",\"ErrMsg\":\"table\"}";
                int seed = m.Mac.Sum(c => c) % 100;
                var rows = new JArray(Enumerable.Range(0, 3).Select(i =>
                {
                    var row = new JObject(new JProperty("time", Module.Time(m.LogTime(i))));
                    switch (table)
                    {
                        case "event_log": row["event"] = $"{m.Name} event {i + 1}"; break;
                        case "modif_log":
                            var items = new[] { ("Alias", m.Alias), ("IP", m.IP), ("FirmwareVersion", m.FirmwareVersion) };
                            row["item"] = items[i].Item1;
                            row["value"] = items[i].Item2;
                            break;
                        case "logcat": row["line"] = $"{m.Model} {m.FirmwareVersion} log line {i + 1}"; break;
                        default:
                            row["channel"] = i;
                            row["value"] = table.Contains("di_log") ? i % 2 : seed + 10 * i;
                            break;
                    }
                    return row;
                }));
                var data = new JObject(new JProperty("table", table), new JProperty("rows", rows));
                if (table == "event_log")
                {
                    data["from_date"] = Module.Time(m.LogTime(0));
                    data["to_date"] = Module.Time(m.LogTime(2));
                }
                return new JObject(new JProperty("success", "true"), new JProperty("data", data)).ToString();
            }
        }
    }
}
