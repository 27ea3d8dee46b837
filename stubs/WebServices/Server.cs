// Stand-in for the game's web services: the PHP scripts that the URLs in src/ name, served as a
// small HTTP server on 127.0.0.1. Each script is found by its file name and answers in the reply
// format that its caller parses: a leading space, ';' between fields, and the same error codes.
// Users, coins, diamonds, euros, settings, shop items, owned and worn items and ranking rows come
// from data.json beside this file (the setting WEBSERVICES_DATA names another) and change only in
// memory. It also answers avatar requests (/avatar/<md5>) with a blank placeholder image.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace WebServices
{
    public class Item { public int id { get; set; } public int selected { get; set; } }

    public class User
    {
        public string name { get; set; }
        public int coins { get; set; }
        public int diamonds { get; set; }
        public double euros { get; set; }
        public string email { get; set; } = "";
        public int joinTournaments { get; set; }
        public int onlineForBuddies { get; set; }
        public int facebook { get; set; }
        public string lastLogin { get; set; }
        public List<Item> items { get; set; } = new List<Item>();
    }

    public class ShopItem { public int id { get; set; } public string name { get; set; } public int price { get; set; } public string category { get; set; } }

    public class Data
    {
        public Dictionary<string, string> hashes { get; set; } = new Dictionary<string, string>();
        public List<User> users { get; set; } = new List<User>();
        public List<ShopItem> shop { get; set; } = new List<ShopItem>();
        public Dictionary<string, string> rankings { get; set; } = new Dictionary<string, string>();
    }

    public class Server : IDisposable
    {
        // A blank 1x1 PNG.
        static readonly byte[] placeholderImage = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGP4////fwAJ+wP9KobjigAAAABJRU5ErkJggg==");

        readonly HttpListener listener = new HttpListener();
        public Data data { get; }
        public string BaseAddress { get; }

        public Server(string dataFile = null)
        {
            dataFile = dataFile ?? Environment.GetEnvironmentVariable("WEBSERVICES_DATA") ?? Path.Combine(AppContext.BaseDirectory, "WebServices", "data.json");
            data = JsonSerializer.Deserialize<Data>(File.ReadAllText(dataFile));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseAddress = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseAddress + "/");
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                byte[] body;
                lock (data) body = Answer(context.Request, context.Response);
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        byte[] Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath;
            if (path.StartsWith("/avatar/"))
            {
                response.ContentType = "image/png";
                return placeholderImage;
            }
            var form = new Dictionary<string, string>();
            using (var reader = new StreamReader(request.InputStream))
                foreach (string pair in reader.ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split('=');
                    form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
                }
            string reply = Reply(path.Substring(path.LastIndexOf('/') + 1), form);
            if (reply == null) response.StatusCode = 404;
            return Encoding.UTF8.GetBytes(reply ?? "Not Found");
        }

        string Reply(string script, Dictionary<string, string> form)
        {
            if (data.rankings.TryGetValue(script, out string rows)) return " " + rows;
            if (!data.hashes.TryGetValue(script, out string hash)) return null;
            bool hashOk = form.TryGetValue("hash", out string sent) && sent == hash;
            User user = data.users.FirstOrDefault(u => form.TryGetValue("user", out string name) && u.name == name);
            int.TryParse(form.GetValueOrDefault("id"), out int id);
            ShopItem shopItem = data.shop.FirstOrDefault(s => s.id == id);
            switch (script)
            {
                case "get_diamonds_kkirj.php":
                case "get_euro_dazam.php":
                case "get_coins_pqzun.php":
                    if (!hashOk) return " 1A";
                    if (user == null) return " 0A";
                    return " " + (script.StartsWith("get_diamonds") ? user.diamonds.ToString() : script.StartsWith("get_coins") ? user.coins.ToString() : user.euros.ToString(CultureInfo.InvariantCulture));
                case "get_shop_items_kjeiu.php":
                    if (!hashOk) return " 0";
                    return " " + string.Join(";", data.shop.Select(s => s.id + ";" + s.name + ";" + s.price + ";" + s.category));
            }
            if (!hashOk) return " 0";
            if (user == null) return script == "get_user_items_rraus.php" || script == "check_item_ownership_kiek.php" ? " " : " 1";
            switch (script)
            {
                case "update_last_login_9983i.php":
                    user.lastLogin = DateTime.UtcNow.ToString("s");
                    return " 3";
                case "getsettings.php":
                    return " " + user.email + ";" + user.joinTournaments + ";" + user.onlineForBuddies + ";" + user.facebook;
                case "updatesettings.php":
                    user.email = form.GetValueOrDefault("email", "");
                    user.joinTournaments = int.Parse(form.GetValueOrDefault("joinT", "0"));
                    user.onlineForBuddies = int.Parse(form.GetValueOrDefault("online", "0"));
                    user.facebook = int.Parse(form.GetValueOrDefault("fb", "0"));
                    return " 3";
                case "get_user_items_rraus.php":
                    return " " + string.Join(";", user.items.Select(i => (i, s: data.shop.FirstOrDefault(s => s.id == i.id))).Where(p => p.s != null)
                        .Select(p => p.i.id + ";" + p.s.name + ";" + p.s.category + ";" + p.i.selected));
                case "check_item_ownership_kiek.php":
                    return user.items.Any(i => i.id == id) ? " 1" : " 2";
                case "purchase_item_gkeid.php":
                    if (shopItem == null || user.coins < shopItem.price || user.items.Any(i => i.id == id)) return " 1";
                    user.coins -= shopItem.price;
                    user.items.Add(new Item { id = id });
                    return " 2";
                case "update_selected_inventory_kklo.php":
                    foreach (Item item in user.items)
                    {
                        if (item.id.ToString() == form.GetValueOrDefault("old")) item.selected = 0;
                        if (item.id.ToString() == form.GetValueOrDefault("new")) item.selected = 1;
                    }
                    return " 2";
            }
            return null;
        }

        public void Dispose() => listener.Close();
    }
}
