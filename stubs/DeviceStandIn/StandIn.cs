// Stand-in for the I/O modules (devices) the program talks to, used for runs and tests.
// Loopback only: it binds 127.0.0.x addresses and sends only to 127.0.0.1:54321.
// UDP: the search socket (searchAddress:57188) answers "UDP SEARCH ..." once per module, each reply
// sent from that module's own socket (module IP:57188), which also takes "UDP ADDR mac=..." changes.
// A module keeps listening on the address it was started on (ListenAddress) for the life of the
// process, even after a configure changes its IP setting; the new settings show in search replies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DeviceStandIn
{
    public sealed partial class StandIn : IDisposable
    {
        public const int DevicePort = 57188, ProgramPort = 54321;
        static readonly IPEndPoint ReplyTo = new IPEndPoint(IPAddress.Loopback, ProgramPort);

        readonly string searchAddress;
        readonly object gate = new object();
        readonly List<Thread> threads = new List<Thread>();
        readonly Dictionary<Module, UdpClient> moduleSockets = new Dictionary<Module, UdpClient>();
        readonly List<HttpListener> listeners = new List<HttpListener>();
        UdpClient searchSocket;
        volatile bool running;

        public StandIn(string searchAddress = "127.0.0.1")
        {
            this.searchAddress = searchAddress;
            Modules = new List<Module>
            {
                new Module("NexusCore-4010", "Line1", "127.0.0.2", "00D0C9000002", "NexusCore-4010"),
                new Module("NexusCore-4020", "Line2", "127.0.0.3", "00D0C9000003", "NexusCore-4020"),
                new Module("OtherIO-100", "Other", "127.0.0.4", "00D0C9000004", "OtherIO-100"),
            };
        }

        public IList<Module> Modules { get; }
        public string SearchAddress => searchAddress;

        public void Start()
        {
            lock (gate)
            {
                if (running) return;
                var modules = Modules.ToList();
                RequireLoopback(searchAddress);
                foreach (var m in modules) RequireLoopback(m.IP);
                running = true;
                try
                {
                    searchSocket = Bind(searchAddress);
                    var search = searchSocket;
                    Run("search", () => UdpLoop(search, OnSearch));
                    foreach (var m in modules)
                    {
                        m.ListenAddress = m.IP;
                        var udp = moduleSockets[m] = Bind(m.IP);
                        Run("udp " + m.IP, () => UdpLoop(udp, text => OnConfigure(m, text)));
                        var http = new HttpListener();
                        http.Prefixes.Add($"http://{m.IP}:80/");
                        http.Start();
                        listeners.Add(http);
                        Run("http " + m.IP, () => Serve(m, http));
                    }
                }
                catch { Stop(); throw; }
            }
        }

        public void Stop()
        {
            Thread[] toJoin;
            lock (gate)
            {
                if (!running) return;
                running = false;
                foreach (var l in listeners) try { l.Close(); } catch { }
                foreach (var u in moduleSockets.Values) u.Close();
                searchSocket?.Close();
                listeners.Clear(); moduleSockets.Clear(); searchSocket = null;
                toJoin = threads.ToArray(); threads.Clear();
            }
            foreach (var t in toJoin) if (t != Thread.CurrentThread) t.Join(1000);
        }

        public void Dispose() => Stop();

        static void RequireLoopback(string address)
        {
            if (!IPAddress.TryParse(address, out var ip) || ip.AddressFamily != AddressFamily.InterNetwork
                || !ip.ToString().StartsWith("127.0.0.") || ip.ToString() == "127.0.0.0")
                throw new InvalidOperationException($"Stand-in binds only 127.0.0.x addresses, not '{address}'.");
        }

        static UdpClient Bind(string address)
        {
            var u = new UdpClient(new IPEndPoint(IPAddress.Parse(address), DevicePort));
            u.Client.ReceiveTimeout = 250; // lets the loop notice Stop()
            return u;
        }

        void Run(string name, ThreadStart body)
        {
            var t = new Thread(body) { IsBackground = true, Name = "stand-in " + name };
            threads.Add(t);
            t.Start();
        }

        void UdpLoop(UdpClient udp, Action<string> handle)
        {
            while (running)
            {
                byte[] data;
                try { var from = new IPEndPoint(IPAddress.Any, 0); data = udp.Receive(ref from); }
                catch (SocketException) { continue; }
                catch (ObjectDisposedException) { return; }
                try { handle(Encoding.ASCII.GetString(data).TrimEnd('\0', '\r', '\n', ' ')); }
                catch (Exception ex) { Console.Error.WriteLine("stand-in udp: " + ex.Message); }
            }
        }

        void Send(Module m, string text)
        {
            UdpClient u;
            lock (gate) if (!moduleSockets.TryGetValue(m, out u)) return;
            var bytes = Encoding.ASCII.GetBytes(text);
            try { lock (u) u.Send(bytes, bytes.Length, ReplyTo); } catch (ObjectDisposedException) { }
        }

        void OnSearch(string text)
        {
            if (!text.StartsWith("UDP SEARCH")) return;
            List<Module> modules;
            lock (gate) modules = Modules.Where(moduleSockets.ContainsKey).ToList();
            foreach (var m in modules)
            {
                string reply;
                lock (m.SyncRoot)
                    reply = $"Name={m.Name},Alias={m.Alias},IP={m.IP},MASK={m.Mask},Gate={m.Gateway},mac={m.Mac},DHCP:{(m.Dhcp ? "Y" : "N")}";
                Send(m, reply);
                Thread.Sleep(20);
            }
        }

        void OnConfigure(Module m, string text)
        {
            const string prefix = "UDP ADDR mac=";
            if (!text.StartsWith(prefix)) return;
            var parts = text.Substring(prefix.Length).Split(',');
            bool ok = true;
            string mac;
            lock (m.SyncRoot)
            {
                if (!string.Equals(parts[0].Trim(), m.Mac, StringComparison.OrdinalIgnoreCase)) return;
                var changes = new List<Action>();
                foreach (var part in parts.Skip(1).Select(p => p.Trim()).Where(p => p != "" && p != "*"))
                {
                    int eq = part.IndexOf('=');
                    string key = eq < 0 ? part : part.Substring(0, eq), val = eq < 0 ? null : part.Substring(eq + 1);
                    if (part == "DHCP:Y" || part == "DHCP:N") { bool on = part == "DHCP:Y"; changes.Add(() => m.Dhcp = on); }
                    else if (key == "Alias" && val != null) changes.Add(() => m.Alias = val);
                    else if (key == "IP" && IsIPv4(val)) changes.Add(() => m.IP = val);
                    else if (key == "MASK" && IsIPv4(val)) changes.Add(() => m.Mask = val);
                    else if (key == "Gate" && IsIPv4(val)) changes.Add(() => m.Gateway = val);
                    else ok = false;
                }
                if (ok) changes.ForEach(c => c());
                mac = m.Mac;
            }
            Send(m, $"Alias=Configure Back,mac={mac},Ret={(ok ? "Y" : "N")}");
        }

        static bool IsIPv4(string s)
        {
            var parts = s?.Split('.');
            return parts != null && parts.Length == 4 && parts.All(p =>
                p.Length >= 1 && p.Length <= 3 && p.All(c => c >= '0' && c <= '9') && int.Parse(p) <= 255);
        }
    }
}
