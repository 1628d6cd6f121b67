// Part of the game server stand-in: one HttpListener on 127.0.0.1 that serves the bundle files
// (GET /bundle/<name>) and answers the routes the client posts (POST /<route>, body a JSON object,
// reply a JSON object with "code" 200 and data, or "code" 500 and an "error" localization key).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SimpleJson;

namespace GameServer
{
    /// <summary>One player kept in memory. Profile, maids and items are the login reply's JSON and may change.</summary>
    public class Player
    {
        public string password;
        public long playerid;
        public int fpEX;
        public JsonObject guard;   // {"nSucceed", "nFailed"} of the guard NPC result, or null
        public JsonObject profile = new JsonObject();
        public JsonArray maids = new JsonArray();
        public JsonArray items = new JsonArray();
    }

    public partial class Server : IDisposable
    {
        public int Port { get; private set; }
        /// <summary>The route table: route name → handler of the request body. Mission routes go here too.</summary>
        public readonly Dictionary<string, Func<JsonObject, JsonObject>> Routes = new Dictionary<string, Func<JsonObject, JsonObject>>();
        /// <summary>Players by name.</summary>
        public readonly Dictionary<string, Player> Players = new Dictionary<string, Player>();
        /// <summary>The session: the player of the last successful login (one client at a time).</summary>
        public Player Current;
        /// <summary>The sample configuration (null when Data/Configure.json is absent).</summary>
        public StaticConfigure Configure;

        private readonly Dictionary<string, byte[]> m_bundle = new Dictionary<string, byte[]>();
        private readonly object m_lock = new object();
        private HttpListener m_listener;
        private Thread m_thread;
        private long m_nextPlayerId = 100001;

        public Server(int port, int? configureVersion = null)
        {
            Port = port;
            string root = AppContext.BaseDirectory;
            m_bundle["BundleVersion.txt"] = File.ReadAllBytes(Path.Combine(root, "Bundle", "BundleVersion.txt"));
            m_bundle["Localization.txt"] = File.ReadAllBytes(Path.Combine(root, "Bundle", "Localization.txt"));
            string confPath = Path.Combine(root, "Data", "Configure.json");
            if (File.Exists(confPath))
            {
                string json = File.ReadAllText(confPath);
                Configure = json.FromJSonString<StaticConfigure>();
                Configure.version = configureVersion ?? Configure.version;
                m_bundle["Configure.bytes"] = ConfigureBuilder.Pack(Configure);
                m_bundle["ConfigureVersion.txt"] = Encoding.UTF8.GetBytes(Configure.version.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                Console.Error.WriteLine("game server stand-in: no " + confPath + ", Configure.bytes is not served");
            }
            BundleInfo info = new BundleInfo();
            info.version = int.Parse(Encoding.UTF8.GetString(m_bundle["BundleVersion.txt"]).Trim(), CultureInfo.InvariantCulture);
            info.bundles = new List<string>(m_bundle.Keys).ToArray();
            using (MemoryStream stream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(stream, info);
                m_bundle["BundleInfo.bytes"] = stream.ToArray();
            }

            JsonObject seed = (JsonObject)SimpleJson.SimpleJson.DeserializeObject(File.ReadAllText(Path.Combine(root, "Players.json")));
            foreach (JsonObject p in (JsonArray)seed["players"])
            {
                Player player = NewPlayer(Str(p, "name"), Str(p, "password"), Int(p, "playerid"), p);
                m_nextPlayerId = Math.Max(m_nextPlayerId, player.playerid + 1);
            }

            Routes["connector.entryHandler.login"] = Login;
            Routes["area.friendHandler.getFPEX"] = GetFPEX;
            Routes["area.playerHandler.getLoginInfo"] = GetLoginInfo;
            Routes["area.playerHandler.setGuideFlag"] = SetGuideFlag;
            AddMissionRoutes();
        }

        /// <summary>A port that is free now on 127.0.0.1.</summary>
        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static int CPPNow()
        {
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        public void Start()
        {
            m_listener = new HttpListener();
            m_listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            m_listener.Start();
            m_thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
            m_thread.Start();
        }

        public void Stop()
        {
            if (m_listener == null) return;
            m_listener.Close();
            m_listener = null;
            if (m_thread != null && m_thread != Thread.CurrentThread) m_thread.Join(2000);
            m_thread = null;
        }

        public void Dispose() { Stop(); }

        private void Loop()
        {
            HttpListener listener = m_listener;
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }   // closed by Stop()
                try { Handle(ctx); }
                catch (Exception e) { Console.Error.WriteLine("game server stand-in: " + e); }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
            if (path.StartsWith("bundle/", StringComparison.Ordinal))
            {
                string name = Uri.UnescapeDataString(path.Substring("bundle/".Length));
                byte[] data;
                if (m_bundle.TryGetValue(name, out data))
                {
                    ctx.Response.ContentType = name.EndsWith(".txt") ? "text/plain; charset=utf-8" : "application/octet-stream";
                    ctx.Response.ContentLength64 = data.Length;
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    ctx.Response.StatusCode = 404;
                }
                Console.WriteLine(path + " -> " + ctx.Response.StatusCode);
                return;
            }
            string body;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            JsonObject reply = Dispatch(path, body);
            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString());
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            Console.WriteLine(path + " -> " + reply["code"] + (reply.ContainsKey("error") ? " " + reply["error"] : ""));
        }

        /// <summary>The reply to one posted route (also callable directly).</summary>
        public JsonObject Dispatch(string route, string body)
        {
            Func<JsonObject, JsonObject> handler;
            if (!Routes.TryGetValue(route, out handler)) return Error("ERR_UNKNOWN_ROUTE");
            JsonObject request;
            try { request = SimpleJson.SimpleJson.DeserializeObject(body) as JsonObject; }
            catch (Exception) { request = null; }
            if (request == null) return Error("ERR_BAD_REQUEST");
            lock (m_lock)
            {
                try { return handler(request); }
                catch (Exception e)
                {
                    Console.Error.WriteLine("game server stand-in: " + route + ": " + e);
                    return Error("ERR_SERVER");
                }
            }
        }

        public static JsonObject Ok()
        {
            JsonObject o = new JsonObject();
            o["code"] = JsonObjectExtension.SUCCESS_CODE;
            return o;
        }

        public static JsonObject Error(string text)
        {
            JsonObject o = new JsonObject();
            o["code"] = 500;
            o["error"] = text;
            return o;
        }

        private JsonObject Login(JsonObject req)
        {
            string name, password = null;
            bool service = req.ContainsKey("userid") && !string.IsNullOrEmpty(Str(req, "userid"));
            if (service)
            {
                name = "mobage_" + Str(req, "userid");
            }
            else
            {
                name = Str(req, "username");
                password = Str(req, "password") ?? "";
            }
            if (string.IsNullOrEmpty(name)) return Error("LOGIN_ERR_NAME");
            Player player;
            if (!Players.TryGetValue(name, out player))
            {
                player = NewPlayer(name, password, m_nextPlayerId++, null);
            }
            else if (!service && player.password != password)
            {
                return Error("LOGIN_ERR_PASSWORD");
            }
            Current = player;
            JsonObject reply = Ok();
            reply["servertime"] = CPPNow();
            JsonObject data = new JsonObject();
            data["profile"] = player.profile;
            data["maids"] = player.maids;
            data["items"] = player.items;
            reply["player"] = data;
            return reply;
        }

        private JsonObject GetFPEX(JsonObject req)
        {
            if (Current == null) return Error("ERR_NOT_SIGNED_IN");
            JsonObject reply = Ok();
            reply["fpEX"] = Current.fpEX;
            return reply;
        }

        private JsonObject GetLoginInfo(JsonObject req)
        {
            if (Current == null) return Error("ERR_NOT_SIGNED_IN");
            JsonObject reply = Ok();
            if (Current.guard != null)
            {
                JsonObject npc = new JsonObject();
                npc["nMaidID"] = Configure != null && Configure.battlenpcs.Length > 0 ? Configure.battlenpcs[0].id : 9001;
                npc["nSucceed"] = Int(Current.guard, "nSucceed");
                npc["nFailed"] = Int(Current.guard, "nFailed");
                reply["maidnpc"] = npc;
            }
            return reply;
        }

        /// <summary>Keeps the tutorial flags (guideFlag) that the client sends in the player's profile.</summary>
        private JsonObject SetGuideFlag(JsonObject req)
        {
            if (Current == null) return Error("ERR_NOT_SIGNED_IN");
            Current.profile["guideFlag"] = Int(req, "guideFlag");
            return Ok();
        }

        /// <summary>Makes and registers a player; seed (a Players.json entry) may be null for a new one.</summary>
        private Player NewPlayer(string name, string password, long playerid, JsonObject seed)
        {
            Player p = new Player { password = password, playerid = playerid };
            int now = CPPNow();
            int[] maidIds = Configure != null && Configure.maids.Length > 0
                ? Array.ConvertAll(Configure.maids, m => m.id) : new int[] { 3001, 3012 };
            JsonArray maids = seed != null && seed.ContainsKey("maids") ? (JsonArray)seed["maids"] : new JsonArray { new JsonObject() };
            long[] formation = new long[12];
            for (int i = 0; i < maids.Count; i++)
            {
                JsonObject s = (JsonObject)maids[i];
                JsonObject m = new JsonObject();
                m["id"] = playerid * 100 + i + 1;
                m["configid"] = s.ContainsKey("configid") ? Int(s, "configid") : maidIds[i % maidIds.Length];
                foreach (string key in new[] { "lv", "form", "SGCount", "exp", "SCCount" })
                    m[key] = s.ContainsKey(key) ? Int(s, key) : (key == "lv" ? 1 : 0);
                p.maids.Add(m);
                if (i < formation.Length) formation[i] = (long)m["id"];
            }
            JsonArray items = seed != null && seed.ContainsKey("items") ? (JsonArray)seed["items"] : new JsonArray();
            for (int i = 0; i < items.Count; i++)
            {
                JsonObject s = (JsonObject)items[i];
                if (!s.ContainsKey("configid") && (Configure == null || i >= Configure.items.Length)) continue;
                JsonObject it = new JsonObject();
                it["configid"] = s.ContainsKey("configid") ? Int(s, "configid") : (int)Configure.items[i].ItemId;
                it["amount"] = Int(s, "amount");
                p.items.Add(it);
            }
            MissionConfigure first = Configure != null && Configure.missions.Length > 0 ? Configure.missions[0] : null;
            JsonObject pr = p.profile;
            pr["name"] = name;
            foreach (string key in new[] { "lv", "AP", "BP", "CP", "FP", "SP", "exp", "Aexp", "money", "gold", "gachaticket",
                                           "missionState", "career", "pkWin", "pkLose", "guideFlag", "vip", "monthly", "sweepPoint", "lastSCTime" })
                pr[key] = 0;
            pr["lv"] = 1; pr["AP"] = 10; pr["BP"] = 3; pr["SP"] = 3; pr["money"] = 1000;
            pr["useAPTime"] = now; pr["useBPTime"] = now; pr["useSPTime"] = now; pr["lastSweepTime"] = now;
            pr["formation"] = formation;
            pr["captain"] = formation[0];
            pr["itemformation"] = new int[4];
            pr["alchemyformation"] = new long[12];
            pr["collection"] = new uint[0];
            pr["missionId"] = first != null ? first.id : 0;
            pr["missionChapter"] = first != null ? first.chapter : 0;
            pr["missionState"] = 1;
            if (seed != null)
            {
                if (seed.ContainsKey("profile"))
                    foreach (KeyValuePair<string, object> kv in (JsonObject)seed["profile"]) pr[kv.Key] = kv.Value;
                if (seed.ContainsKey("monthlyDays")) pr["monthly"] = now + Int(seed, "monthlyDays") * 86400;
                p.fpEX = seed.ContainsKey("fpEX") ? Int(seed, "fpEX") : 0;
                p.guard = seed.ContainsKey("guard") ? (JsonObject)seed["guard"] : null;
            }
            Players[name] = p;
            return p;
        }

        private static string Str(JsonObject o, string key)
        {
            object v;
            return o.TryGetValue(key, out v) && v != null ? Convert.ToString(v, CultureInfo.InvariantCulture) : null;
        }

        private static int Int(JsonObject o, string key)
        {
            object v;
            return o.TryGetValue(key, out v) && v != null ? Convert.ToInt32(v, CultureInfo.InvariantCulture) : 0;
        }
    }
}
