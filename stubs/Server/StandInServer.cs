// The servers' stand-in for the app (sign-in, store, share, object storage), on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace Server
{
    /// <summary>One account as kept in accounts.json.</summary>
    public class AccountRecord
    {
        public uint Uid { get; set; }
        public string Email { get; set; }
        public string PwdHash { get; set; }   // SHA-256 hex of the password
        public string Token { get; set; }     // "" when signed out
        public string Code { get; set; }      // the last mailed verification code, "" when none
    }

    public class AccountStore
    {
        public uint NextUid { get; set; } = 1;
        public List<AccountRecord> Accounts { get; set; } = new List<AccountRecord>();
    }

    public class StandInServer : IDisposable
    {
        static readonly JsonSerializerOptions Indented = new JsonSerializerOptions { WriteIndented = true };

        readonly object gate = new object();
        readonly HttpListener listener = new HttpListener();
        AccountStore store;
        Thread loop;

        public int Port { get; }
        public string DataDir { get; }
        /// <summary>Base address with a trailing slash, e.g. http://127.0.0.1:5080/</summary>
        public string Url => "http://127.0.0.1:" + Port + "/";
        public string AccountsPath => Path.Combine(DataDir, "accounts.json");
        public string StorageDir => Path.Combine(DataDir, "storage");
        /// <summary>Where the ready line, each request and each "mail" are written.</summary>
        public TextWriter Log { get; set; } = Console.Out;

        /// <summary>port 0 or less picks a free port on 127.0.0.1.</summary>
        public StandInServer(int port, string dataDir)
        {
            Port = port > 0 ? port : FreePort();
            DataDir = Path.GetFullPath(dataDir);
            listener.Prefixes.Add(Url);
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start()
        {
            Directory.CreateDirectory(DataDir);
            store = File.Exists(AccountsPath)
                ? JsonSerializer.Deserialize<AccountStore>(File.ReadAllText(AccountsPath)) ?? new AccountStore()
                : new AccountStore();
            listener.Start();
            loop = new Thread(Accept) { IsBackground = true, Name = "StandInServer" };
            loop.Start();
            Print("server stand-in listening on " + Url);
        }

        public void Stop()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        public void Dispose() => Stop();

        /// <summary>The verification code last mailed to this email, or null.</summary>
        public string MailedCode(string email)
        {
            lock (gate)
            {
                var acc = Find(email);
                return string.IsNullOrEmpty(acc?.Code) ? null : acc.Code;
            }
        }

        void Print(string line)
        {
            lock (Log) { Log.WriteLine(line); Log.Flush(); }
        }

        void Accept()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; } // stopped
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var res = ctx.Response;
            try
            {
                string path = req.Url.AbsolutePath;
                var q = HttpUtility.ParseQueryString(req.Url.Query);
                if (path.StartsWith("/api/"))
                {
                    q.Remove("pwd"); // a password is read from a POST body only, never from the URL
                    if (req.HttpMethod == "POST")
                        q.Add(HttpUtility.ParseQueryString(new StreamReader(req.InputStream).ReadToEnd()));
                    string reply = req.HttpMethod == "GET" || req.HttpMethod == "POST" ? Api(path.Substring(5).Trim('/'), q) : null;
                    if (reply == null) NotFound(res);
                    else SendJson(res, reply);
                }
                else if (path.StartsWith("/thumb/storebook/"))
                    Thumb(res, Uri.UnescapeDataString(path.Substring("/thumb/storebook/".Length)));
                else
                    Storage(req, res, path);
            }
            catch (ObjectDisposedException) { } // HttpListener already answered (e.g. 411)
            catch (Exception e)
            {
                Print("error: " + e.Message);
                try { res.StatusCode = 500; } catch (Exception) { }
            }
            finally
            {
                Print(req.HttpMethod + " " + req.Url.AbsolutePath + " -> " + res.StatusCode);
                try { res.Close(); } catch (Exception) { }
            }
        }

        // ---------- JSON endpoints: returns the reply text, or null for 404 ----------

        string Api(string name, NameValueCollection q)
        {
            switch (name)
            {
                case "register": return Register(q["email"], q["pwd"]);
                case "login": return Login(q["email"], q["pwd"]);
                case "logout": return Logout(q["uid"], q["token"]);
                case "forgetpwd": return ForgetPwd(q["email"]);
                case "modpwd": return ModPwd(q["email"], q["code"], q["pwd"]);
                case "listgoods": return ListGoods();
                case "downloadgoods": return DownloadGoods(q["gid"]);
                case "share": return ShareBook(q["hash"]);
                default: return null;
            }
        }

        static string Ok(object data = null) =>
            data == null ? JsonSerializer.Serialize(new { code = 0, message = "" })
                         : JsonSerializer.Serialize(new { code = 0, message = "", data });

        static string Fail(string key) => JsonSerializer.Serialize(new { code = 1, message = key });

        static bool ValidEmail(string email) => !string.IsNullOrWhiteSpace(email) && email.Contains('@');

        static string Sha256(string text) =>
            Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));

        AccountRecord Find(string email) =>
            email == null ? null
                : store.Accounts.FirstOrDefault(a => string.Equals(a.Email, email.Trim(), StringComparison.OrdinalIgnoreCase));

        void SaveAccounts() =>
            File.WriteAllText(AccountsPath, JsonSerializer.Serialize(store, Indented));

        string SignIn(AccountRecord acc)
        {
            acc.Token = RandomNumberGenerator.GetHexString(32, true);
            SaveAccounts();
            return Ok(new { uid = acc.Uid, token = acc.Token });
        }

        string Register(string email, string pwd)
        {
            lock (gate)
            {
                if (!ValidEmail(email)) return Fail("invalid email");
                if (string.IsNullOrEmpty(pwd)) return Fail("invalid password");
                if (Find(email) != null) return Fail("account exists");
                var acc = new AccountRecord { Uid = store.NextUid++, Email = email.Trim(), PwdHash = Sha256(pwd), Token = "", Code = "" };
                store.Accounts.Add(acc);
                return SignIn(acc);
            }
        }

        string Login(string email, string pwd)
        {
            lock (gate)
            {
                if (!ValidEmail(email)) return Fail("invalid email");
                var acc = Find(email);
                if (acc == null) return Fail("account not exist");
                if (acc.PwdHash != Sha256(pwd ?? "")) return Fail("wrong password");
                return SignIn(acc);
            }
        }

        string Logout(string uid, string token)
        {
            lock (gate)
            {
                var acc = store.Accounts.FirstOrDefault(a => a.Uid.ToString() == uid);
                if (acc == null || string.IsNullOrEmpty(token) || acc.Token != token) return Fail("invalid token");
                acc.Token = "";
                SaveAccounts();
                return Ok();
            }
        }

        string ForgetPwd(string email)
        {
            lock (gate)
            {
                var acc = Find(email);
                if (acc == null) return Fail("account not exist");
                acc.Code = RandomNumberGenerator.GetInt32(0, 1000000).ToString("D6");
                SaveAccounts();
                Print("mail to " + acc.Email + ": your verification code is " + acc.Code);
                return Ok();
            }
        }

        string ModPwd(string email, string code, string pwd)
        {
            lock (gate)
            {
                var acc = Find(email);
                if (acc == null) return Fail("account not exist");
                if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(acc.Code) || code != acc.Code) return Fail("wrong code");
                if (string.IsNullOrEmpty(pwd)) return Fail("invalid password");
                acc.PwdHash = Sha256(pwd);
                acc.Code = "";
                SaveAccounts();
                return Ok();
            }
        }

        string CatalogueText() => File.ReadAllText(Path.Combine(DataDir, "catalogue.json"));

        string ListGoods()
        {
            using var doc = JsonDocument.Parse(CatalogueText());
            return Ok(doc.RootElement);
        }

        Dictionary<string, object> Credentials(string bucket) => new Dictionary<string, object>
        {
            ["AccessKeyId"] = "STAND-IN-ACCESS-KEY",
            ["AccessKeySecret"] = "stand-in-secret",
            ["Expiration"] = DateTime.UtcNow.AddHours(1).ToString("yyyy-MM-ddTHH:mm:ssZ"),
            ["SecurityToken"] = "stand-in-security-token",
            ["Endpoint"] = "http://127.0.0.1:" + Port,
            ["BucketName"] = bucket,
        };

        string DownloadGoods(string gid)
        {
            using var doc = JsonDocument.Parse(CatalogueText());
            foreach (var g in doc.RootElement.GetProperty("Goods").EnumerateArray())
            {
                if (!uint.TryParse(gid, out uint id) || g.GetProperty("ID").GetUInt32() != id) continue;
                var data = Credentials("bookstore");
                data["GoodID"] = g.GetProperty("ID").GetUInt32();
                data["BookName"] = g.GetProperty("Path").GetString();
                return Ok(data);
            }
            return Fail("goods not exist");
        }

        string ShareBook(string hash)
        {
            var data = Credentials("share");
            string key = "sharebook/" + hash;
            bool exists = !string.IsNullOrEmpty(hash) && ObjectFile("share", key) is string f && File.Exists(f);
            data["URL"] = exists ? Url + "share/" + key : "";
            return Ok(data);
        }

        // ---------- files ----------

        void Thumb(HttpListenerResponse res, string name)
        {
            string file = Path.Combine(DataDir, "thumb", name);
            if (name.Length == 0 || name.Contains('/') || name.Contains('\\') || name == ".." || !File.Exists(file))
            {
                NotFound(res);
                return;
            }
            SendBytes(res, File.ReadAllBytes(file), "image/png");
        }

        /// <summary>The file behind bucket/key, or null when the key is empty or leaves the bucket.</summary>
        string ObjectFile(string bucket, string key)
        {
            var parts = (bucket + "/" + key).Split('/');
            if (parts.Length < 2 || parts.Any(p => p.Length == 0 || p == "." || p == ".." || p.Contains('\\')))
                return null;
            return Path.Combine(new[] { StorageDir }.Concat(parts).ToArray());
        }

        void Storage(HttpListenerRequest req, HttpListenerResponse res, string path)
        {
            string full = Uri.UnescapeDataString(path.TrimStart('/'));
            int slash = full.IndexOf('/');
            string file = slash <= 0 ? null : ObjectFile(full.Substring(0, slash), full.Substring(slash + 1));
            if (file == null || req.HttpMethod != "GET" && req.HttpMethod != "PUT")
                NotFound(res);
            else if (req.HttpMethod == "PUT")
            {
                lock (gate)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    using (var fs = File.Create(file)) req.InputStream.CopyTo(fs);
                }
            }
            else if (!File.Exists(file))
                NotFound(res);
            else
                SendBytes(res, File.ReadAllBytes(file), "application/octet-stream");
        }

        static void NotFound(HttpListenerResponse res)
        {
            res.StatusCode = 404;
            SendJson(res, Fail("not found"));
        }

        static void SendJson(HttpListenerResponse res, string json) =>
            SendBytes(res, Encoding.UTF8.GetBytes(json), "application/json");

        static void SendBytes(HttpListenerResponse res, byte[] body, string type)
        {
            res.ContentType = type;
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
        }
    }
}
