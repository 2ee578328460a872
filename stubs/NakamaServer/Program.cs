// Stand-in for a Nakama game server (the game's online back end). It is a stand-in: a plain program
// keeping everything in memory while it runs, answering only the REST calls and the /ws socket that the
// game's NakamaClient makes (device/custom login, link custom, account, storage, RPCs, leaderboards,
// notifications). Settings: NAKAMA_PORT (7350), NAKAMA_SERVER_KEY (defaultkey), NAKAMA_GAME_CONFIG
// (game_config.json beside the program), NAKAMA_TOKEN_EXPIRY_SEC (604800), NAKAMA_REFRESH_TOKEN_EXPIRY_SEC (2592000).
// POST /admin/notify pushes a notification (for tests and people trying the game).
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

var port = int.TryParse(Environment.GetEnvironmentVariable("NAKAMA_PORT"), out var p) ? p : 7350;
var serverKey = Environment.GetEnvironmentVariable("NAKAMA_SERVER_KEY") ?? "defaultkey";
var configPath = Environment.GetEnvironmentVariable("NAKAMA_GAME_CONFIG") ?? Path.Combine(AppContext.BaseDirectory, "game_config.json");
var tokenExpirySec = long.TryParse(Environment.GetEnvironmentVariable("NAKAMA_TOKEN_EXPIRY_SEC"), out var te) ? te : 604800;
var refreshExpirySec = long.TryParse(Environment.GetEnvironmentVariable("NAKAMA_REFRESH_TOKEN_EXPIRY_SEC"), out var re) ? re : 2592000;

// The signing secret is drawn anew on every start, so tokens and refresh tokens issued before a
// restart no longer verify after it. The Nakama server signs sessions with encryption keys set in
// its configuration, so its sessions outlive a restart.
var state = new State(RandomNumberGenerator.GetBytes(32), tokenExpirySec, refreshExpirySec);

var builder = WebApplication.CreateBuilder(args);
// Only the loopback address is bound, so only programs on the same machine can connect. The Nakama
// server listens on all interfaces unless it is configured otherwise.
builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
var app = builder.Build();
app.UseWebSockets();

JsonSerializerOptions jsonOut = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
IResult Json(JsonNode node) => Results.Text(node.ToJsonString(jsonOut), "application/json", Encoding.UTF8);
IResult Error(int status, int code, string message) =>
    Results.Text(new JsonObject { ["error"] = message, ["code"] = code, ["message"] = message }.ToJsonString(jsonOut),
        "application/json", Encoding.UTF8, status);
async Task<JsonNode> Body(HttpRequest req)
{
    using var reader = new StreamReader(req.Body, Encoding.UTF8);
    var text = await reader.ReadToEndAsync();
    return string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
}
bool BasicOk(HttpRequest req)
{
    var h = req.Headers.Authorization.ToString();
    if (!h.StartsWith("Basic ")) return false;
    var user = Encoding.UTF8.GetString(Convert.FromBase64String(h.Substring(6))).Split(':')[0];
    return user == serverKey;
}
// The caller's user from the "Bearer <token>" header; null when missing, forged or expired.
User Caller(HttpRequest req)
{
    var h = req.Headers.Authorization.ToString();
    return h.StartsWith("Bearer ") ? state.UserFromToken(h.Substring(7)) : null;
}
string Str(JsonNode n, string name) => n?[name]?.GetValue<JsonElement>() is JsonElement e
    ? (e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? null : e.GetRawText())
    : null;
JsonObject GameConfig() => JsonNode.Parse(File.ReadAllText(configPath)).AsObject();
bool LeaderboardKnown(string id) => GameConfig()["leaderboard"].AsArray().Any(b => (string)b["id"] == id);

app.MapGet("/healthcheck", () => Json(new JsonObject()));

async Task<IResult> Authenticate(HttpRequest req, bool device)
{
    if (!BasicOk(req)) return Error(401, 16, "Server key invalid");
    var id = Str(await Body(req), "id");
    // Any non-empty ID is accepted here. The Nakama server also rejects device IDs outside 10 to
    // 128 bytes and custom IDs outside 6 to 128 bytes.
    if (string.IsNullOrEmpty(id)) return Error(400, 3, (device ? "Device" : "Custom") + " ID is required.");
    var create = !string.Equals(req.Query["create"], "false", StringComparison.OrdinalIgnoreCase);
    string username = req.Query["username"];
    lock (state)
    {
        var user = device ? state.Users.Values.FirstOrDefault(u => u.DeviceIds.Contains(id))
                          : state.Users.Values.FirstOrDefault(u => u.CustomId == id);
        var created = false;
        if (user == null)
        {
            if (!create) return Error(404, 5, "User account not found.");
            if (!string.IsNullOrEmpty(username) && state.UsernameTaken(username, null)) return Error(409, 6, "Username is already in use.");
            user = state.NewUser(string.IsNullOrEmpty(username) ? null : username);
            if (device) user.DeviceIds.Add(id); else user.CustomId = id;
            created = true;
        }
        return Json(state.NewSession(user, created));
    }
}
app.MapPost("/v2/account/authenticate/device", (HttpRequest req) => Authenticate(req, true));
app.MapPost("/v2/account/authenticate/custom", (HttpRequest req) => Authenticate(req, false));

app.MapPost("/v2/account/session/refresh", async (HttpRequest req) =>
{
    if (!BasicOk(req)) return Error(401, 16, "Server key invalid");
    var token = Str(await Body(req), "token");
    if (string.IsNullOrEmpty(token)) return Error(400, 3, "Refresh token is required.");
    var user = state.UserFromToken(token, refresh: true);
    if (user == null) return Error(401, 16, "Refresh token invalid or expired.");
    lock (state) return Json(state.NewSession(user, false));
});

app.MapPost("/v2/account/link/custom", async (HttpRequest req) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    var id = Str(await Body(req), "id");
    // Any non-empty custom ID is linked here, while the Nakama server rejects custom IDs outside 6
    // to 128 bytes.
    if (string.IsNullOrEmpty(id)) return Error(400, 3, "Custom ID is required.");
    lock (state)
    {
        var owner = state.Users.Values.FirstOrDefault(u => u.CustomId == id);
        if (owner != null && owner != user) return Error(409, 6, "Custom ID is already in use.");
        user.CustomId = id;
        user.UpdateTime = DateTime.UtcNow;
    }
    return Json(new JsonObject());
});

app.MapGet("/v2/account", (HttpRequest req) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    lock (state)
    {
        var account = new JsonObject
        {
            ["user"] = user.ToJson(state.Sockets.ContainsKey(user.Id)),
            ["wallet"] = "{}",
            ["devices"] = new JsonArray(user.DeviceIds.Select(d => (JsonNode)new JsonObject { ["id"] = d }).ToArray()),
        };
        if (user.CustomId != null) account["custom_id"] = user.CustomId;
        return Json(account);
    }
});

app.MapPut("/v2/account", async (HttpRequest req) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    var body = await Body(req);
    lock (state)
    {
        var username = Str(body, "username");
        if (!string.IsNullOrEmpty(username))
        {
            if (username.Length > 128 || username.Any(c => char.IsWhiteSpace(c) || char.IsControl(c)))
                return Error(400, 3, "Username invalid, no spaces or control characters allowed.");
            if (state.UsernameTaken(username, user)) return Error(409, 6, "Username is already in use.");
            user.Username = username;
        }
        if (body?["display_name"] != null) user.DisplayName = Str(body, "display_name") is { Length: > 0 } dn ? dn : null;
        if (body?["lang_tag"] != null) user.LangTag = Str(body, "lang_tag");
        user.UpdateTime = DateTime.UtcNow;
    }
    return Json(new JsonObject());
});

app.MapPost("/v2/storage", async (HttpRequest req) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    var ids = (await Body(req))?["object_ids"]?.AsArray() ?? new JsonArray();
    var objects = new JsonArray();
    lock (state)
    {
        foreach (var id in ids)
        {
            var key = (Str(id, "collection"), Str(id, "key"), Str(id, "user_id") ?? "");
            if (state.Storage.TryGetValue(key, out var obj) && (obj.PermissionRead == 2 || (obj.PermissionRead == 1 && key.Item3 == user.Id)))
                objects.Add(obj.ToJson(key));
        }
    }
    return Json(new JsonObject { ["objects"] = objects });
});

app.MapPut("/v2/storage", async (HttpRequest req) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    var writes = (await Body(req))?["objects"]?.AsArray() ?? new JsonArray();
    var acks = new JsonArray();
    lock (state)
    {
        foreach (var w in writes)
        {
            var value = Str(w, "value");
            try { if (JsonNode.Parse(value ?? "") is not JsonObject) throw new JsonException(); }
            catch (JsonException) { return Error(400, 3, "Value must be a JSON object."); }
            var key = (Str(w, "collection"), Str(w, "key"), user.Id);
            var now = DateTime.UtcNow;
            // An existing object under the same collection, key and owner is always overwritten.
            // The write's "version" is never read, and the stored permission_write is never
            // checked. The Nakama server refuses a write whose given version does not match the
            // stored one.
            var obj = state.Storage.TryGetValue(key, out var old) ? old : new StorageObject { CreateTime = now };
            obj.Value = value;
            obj.Version = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
            obj.PermissionRead = int.TryParse(Str(w, "permission_read"), out var pr) ? pr : 1;
            obj.PermissionWrite = int.TryParse(Str(w, "permission_write"), out var pw) ? pw : 1;
            obj.UpdateTime = now;
            state.Storage[key] = obj;
            acks.Add(new JsonObject { ["collection"] = key.Item1, ["key"] = key.Item2, ["version"] = obj.Version, ["user_id"] = user.Id });
        }
    }
    return Json(new JsonObject { ["acks"] = acks });
});

async Task<IResult> Rpc(HttpRequest req, string id)
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    // The client sends the payload as a JSON string in the body; the payload itself is not used by these RPCs.
    await Body(req);
    string result;
    // These RPCs are answered by fixed code matched on the id. The Nakama server has no RPCs of
    // its own: each one is a function registered by its server runtime code.
    if (id.EndsWith(".timestamp")) result = new JsonObject { ["timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds() }.ToJsonString(jsonOut);
    else if (id.EndsWith(".load_game_config")) result = GameConfig().ToJsonString(jsonOut);
    else if (id == "connect.reconnect") { lock (state) result = new JsonObject { ["token"] = (string)state.NewSession(user, false)["token"] }.ToJsonString(jsonOut); }
    else return Error(404, 5, "RPC function not found");
    return Json(new JsonObject { ["id"] = id, ["payload"] = result });
}
app.MapPost("/v2/rpc/{id}", (HttpRequest req, string id) => Rpc(req, id));
app.MapGet("/v2/rpc/{id}", (HttpRequest req, string id) => Rpc(req, id));

app.MapPost("/v2/leaderboard/{id}", async (HttpRequest req, string id) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    if (!LeaderboardKnown(id)) return Error(404, 5, "Leaderboard not found.");
    var body = await Body(req);
    if (!long.TryParse(Str(body, "score") ?? "0", out var score)) return Error(400, 3, "Invalid score.");
    long.TryParse(Str(body, "subscore") ?? "0", out var subscore);
    lock (state)
    {
        // A board that is known from game_config.json is created here on its first write. In the
        // Nakama server a leaderboard must be created beforehand, with its own sort order and
        // score operator (best, set, increment or decrement). Here every board ranks the highest
        // score first, through Ranked.
        if (!state.Leaderboards.TryGetValue(id, out var board)) state.Leaderboards[id] = board = new Dictionary<string, Record>();
        var now = DateTime.UtcNow;
        if (!board.TryGetValue(user.Id, out var rec)) board[user.Id] = rec = new Record { OwnerId = user.Id, Score = score, Subscore = subscore, CreateTime = now };
        // Every board keeps the best (highest) score of each player.
        else if (score > rec.Score || (score == rec.Score && subscore > rec.Subscore)) { rec.Score = score; rec.Subscore = subscore; }
        rec.NumScore++;
        rec.Username = user.Username;
        rec.UpdateTime = now;
        var ranked = state.Ranked(id);
        return Json(rec.ToJson(id, ranked.IndexOf(rec) + 1));
    }
});

app.MapGet("/v2/leaderboard/{id}", (HttpRequest req, string id) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    if (!LeaderboardKnown(id)) return Error(404, 5, "Leaderboard not found.");
    // Only the first page of records is returned, since no cursor is read or sent back. The Nakama
    // server pages through records with next and previous cursors.
    var limit = int.TryParse(req.Query["limit"], out var l) && l > 0 ? Math.Min(l, 100) : 10;
    var owners = req.Query["owner_ids"].Where(o => !string.IsNullOrEmpty(o)).ToHashSet();
    lock (state)
    {
        var ranked = state.Ranked(id);
        return Json(new JsonObject
        {
            ["records"] = new JsonArray(ranked.Take(limit).Select(r => (JsonNode)r.ToJson(id, ranked.IndexOf(r) + 1)).ToArray()),
            ["owner_records"] = new JsonArray(ranked.Where(r => owners.Contains(r.OwnerId)).Select(r => (JsonNode)r.ToJson(id, ranked.IndexOf(r) + 1)).ToArray()),
            ["rank_count"] = ranked.Count.ToString(),
        });
    }
});

app.MapGet("/v2/notification", (HttpRequest req) =>
{
    var user = Caller(req);
    if (user == null) return Error(401, 16, "Auth token invalid");
    var limit = int.TryParse(req.Query["limit"], out var l) && l > 0 ? l : 100;
    long.TryParse(req.Query["cacheable_cursor"], out var after);
    lock (state)
    {
        var list = state.Notifications.Where(n => n.UserId == user.Id && n.Seq > after).Take(limit).ToList();
        var result = new JsonObject { ["notifications"] = new JsonArray(list.Select(n => (JsonNode)n.ToJson()).ToArray()) };
        result["cacheable_cursor"] = (list.Count > 0 ? list[^1].Seq : after).ToString();
        return Json(result);
    }
});

app.Map("/ws", async (HttpContext ctx) =>
{
    var user = state.UserFromToken(ctx.Request.Query["token"]);
    if (user == null) { ctx.Response.StatusCode = 401; return; }
    if (!ctx.WebSockets.IsWebSocketRequest) { ctx.Response.StatusCode = 400; return; }
    using var ws = await ctx.WebSockets.AcceptWebSocketAsync();
    var conn = new Conn(ws);
    lock (state) { if (!state.Sockets.TryGetValue(user.Id, out var list)) state.Sockets[user.Id] = list = new List<Conn>(); list.Add(conn); }
    try
    {
        var buffer = new byte[16 * 1024];
        var message = new MemoryStream();
        while (ws.State == WebSocketState.Open)
        {
            var r = await ws.ReceiveAsync(buffer, ctx.RequestAborted);
            if (r.MessageType == WebSocketMessageType.Close) { await ws.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, "", CancellationToken.None); break; }
            message.Write(buffer, 0, r.Count);
            if (!r.EndOfMessage) continue;
            var envelope = JsonNode.Parse(message.ToArray())?.AsObject();
            message.SetLength(0);
            var cid = Str(envelope, "cid");
            if (cid == null) continue;
            // Answer what the client may send on its own: a ping and a status update; anything else is unsupported here.
            JsonObject reply = envelope.ContainsKey("ping") ? new JsonObject { ["cid"] = cid, ["pong"] = new JsonObject() }
                : envelope.ContainsKey("status_update") ? new JsonObject { ["cid"] = cid }
                : new JsonObject { ["cid"] = cid, ["error"] = new JsonObject { ["code"] = 1, ["message"] = "Not supported by this server" } };
            await conn.Send(reply.ToJsonString(jsonOut));
        }
    }
    catch (Exception e) when (e is WebSocketException or OperationCanceledException) { }
    finally
    {
        lock (state) { state.Sockets[user.Id].Remove(conn); if (state.Sockets[user.Id].Count == 0) state.Sockets.Remove(user.Id); }
    }
});

// Tests (and a person trying the game) push a notification here: {"user_id"|"device_id"|"custom_id"|"username": ...,
// "code": 1, "subject": "...", "content": "{\"args\":[]}", "persistent": false}. Without a target it goes to every
// connected user. Persistent ones are also kept for the notification list. Answers how many sockets got it.
app.MapPost("/admin/notify", async (HttpRequest req) =>
{
    var body = await Body(req) ?? new JsonObject();
    List<User> targets;
    List<Conn> conns;
    var sent = new List<Task>();
    lock (state)
    {
        string uid = Str(body, "user_id"), did = Str(body, "device_id"), cus = Str(body, "custom_id"), usn = Str(body, "username");
        targets = uid != null || did != null || cus != null || usn != null
            ? state.Users.Values.Where(u => u.Id == uid || (did != null && u.DeviceIds.Contains(did)) || (cus != null && u.CustomId == cus) || (usn != null && u.Username == usn)).ToList()
            : state.Users.Values.Where(u => state.Sockets.ContainsKey(u.Id)).ToList();
        if (targets.Count == 0) return Error(404, 5, "No such user.");
        conns = new List<Conn>();
        foreach (var u in targets)
        {
            var n = new Notification
            {
                Seq = ++state.NotificationSeq, Id = Guid.NewGuid().ToString(), UserId = u.Id,
                Code = int.TryParse(Str(body, "code"), out var c) ? c : 0,
                Subject = Str(body, "subject") ?? "", Content = Str(body, "content") ?? "{}",
                Persistent = Str(body, "persistent") == "true", CreateTime = DateTime.UtcNow,
            };
            if (n.Persistent) state.Notifications.Add(n);
            var frame = new JsonObject { ["notifications"] = new JsonObject { ["notifications"] = new JsonArray(n.ToJson()) } }.ToJsonString(jsonOut);
            if (state.Sockets.TryGetValue(u.Id, out var list))
                foreach (var conn in list) { conns.Add(conn); sent.Add(conn.Send(frame)); }
        }
    }
    await Task.WhenAll(sent);
    return Json(new JsonObject { ["users"] = new JsonArray(targets.Select(u => (JsonNode)u.Id).ToArray()), ["sockets"] = conns.Count });
});

Console.WriteLine($"Nakama stand-in listening on http://127.0.0.1:{port} (config {configPath})");
app.Run();

class User
{
    public string Id, Username, DisplayName, LangTag, CustomId;
    public List<string> DeviceIds = new();
    public DateTime CreateTime, UpdateTime;

    public JsonObject ToJson(bool online)
    {
        var o = new JsonObject { ["id"] = Id, ["username"] = Username };
        if (DisplayName != null) o["display_name"] = DisplayName;
        if (LangTag != null) o["lang_tag"] = LangTag;
        o["metadata"] = "{}";
        o["online"] = online;
        o["create_time"] = CreateTime.ToString("yyyy-MM-ddTHH:mm:ssZ");
        o["update_time"] = UpdateTime.ToString("yyyy-MM-ddTHH:mm:ssZ");
        return o;
    }
}

class StorageObject
{
    public string Value, Version;
    public int PermissionRead, PermissionWrite;
    public DateTime CreateTime, UpdateTime;

    public JsonObject ToJson((string collection, string key, string userId) k) => new()
    {
        ["collection"] = k.collection, ["key"] = k.key, ["user_id"] = k.userId, ["value"] = Value, ["version"] = Version,
        ["permission_read"] = PermissionRead, ["permission_write"] = PermissionWrite,
        ["create_time"] = CreateTime.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["update_time"] = UpdateTime.ToString("yyyy-MM-ddTHH:mm:ssZ"),
    };
}

class Record
{
    public string OwnerId, Username;
    public long Score, Subscore;
    public int NumScore;
    public DateTime CreateTime, UpdateTime;

    public JsonObject ToJson(string leaderboardId, int rank) => new()
    {
        ["leaderboard_id"] = leaderboardId, ["owner_id"] = OwnerId, ["username"] = Username,
        ["score"] = Score.ToString(), ["subscore"] = Subscore.ToString(), ["num_score"] = NumScore, ["metadata"] = "{}",
        ["create_time"] = CreateTime.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["update_time"] = UpdateTime.ToString("yyyy-MM-ddTHH:mm:ssZ"),
        ["rank"] = rank.ToString(), ["max_num_score"] = 1000000,
    };
}

class Notification
{
    public long Seq;
    public string Id, UserId, Subject, Content;
    public int Code;
    public bool Persistent;
    public DateTime CreateTime;

    public JsonObject ToJson() => new()
    {
        ["id"] = Id, ["subject"] = Subject, ["content"] = Content, ["code"] = Code, ["sender_id"] = "",
        ["create_time"] = CreateTime.ToString("yyyy-MM-ddTHH:mm:ssZ"), ["persistent"] = Persistent,
    };
}

class Conn(WebSocket ws)
{
    private readonly SemaphoreSlim _gate = new(1, 1);

    public async Task Send(string text)
    {
        await _gate.WaitAsync();
        try { if (ws.State == WebSocketState.Open) await ws.SendAsync(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text, true, CancellationToken.None); }
        catch (WebSocketException) { }
        finally { _gate.Release(); }
    }
}

// Everything the server knows; callers lock on it.
class State(byte[] secret, long tokenExpirySec, long refreshExpirySec)
{
    public readonly Dictionary<string, User> Users = new();
    public readonly Dictionary<(string, string, string), StorageObject> Storage = new();
    public readonly Dictionary<string, Dictionary<string, Record>> Leaderboards = new();
    public readonly List<Notification> Notifications = new();
    public long NotificationSeq;
    public readonly Dictionary<string, List<Conn>> Sockets = new();

    public bool UsernameTaken(string username, User except) =>
        Users.Values.Any(u => u != except && string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase));

    public User NewUser(string username)
    {
        const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
        while (username == null || UsernameTaken(username, null))
            username = new string(Enumerable.Range(0, 10).Select(_ => letters[Random.Shared.Next(letters.Length)]).ToArray());
        var now = DateTime.UtcNow;
        var user = new User { Id = Guid.NewGuid().ToString(), Username = username, CreateTime = now, UpdateTime = now };
        Users[user.Id] = user;
        return user;
    }

    public List<Record> Ranked(string leaderboardId) =>
        Leaderboards.TryGetValue(leaderboardId, out var board)
            ? board.Values.OrderByDescending(r => r.Score).ThenByDescending(r => r.Subscore).ThenBy(r => r.UpdateTime).ToList()
            : new List<Record>();

    public JsonObject NewSession(User user, bool created)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        return new JsonObject
        {
            ["created"] = created,
            ["token"] = Sign(user, now, now + tokenExpirySec, false),
            ["refresh_token"] = Sign(user, now, now + refreshExpirySec, true),
        };
    }

    // JWT shape header.payload.signature (HS256, base64url), payload carrying tid, uid, usn, vrs, exp, iat as the client reads them.
    private string Sign(User user, long iat, long exp, bool refresh)
    {
        var header = B64(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
        var payload = new JsonObject
        {
            ["tid"] = Guid.NewGuid().ToString(), ["uid"] = user.Id, ["usn"] = user.Username, ["vrs"] = new JsonObject(),
            ["exp"] = exp, ["iat"] = iat,
        };
        if (refresh) payload["rfs"] = true;
        var body = header + "." + B64(Encoding.UTF8.GetBytes(payload.ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })));
        return body + "." + B64(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(body)));
    }

    public User UserFromToken(string token, bool refresh = false)
    {
        var parts = token?.Split('.');
        if (parts == null || parts.Length != 3) return null;
        var expected = B64(HMACSHA256.HashData(secret, Encoding.UTF8.GetBytes(parts[0] + "." + parts[1])));
        if (!CryptographicOperations.FixedTimeEquals(Encoding.ASCII.GetBytes(expected), Encoding.ASCII.GetBytes(parts[2]))) return null;
        var payload = JsonNode.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(
            parts[1].Replace('-', '+').Replace('_', '/').PadRight((parts[1].Length + 3) / 4 * 4, '='))));
        if (((bool?)payload["rfs"] ?? false) != refresh) return null;
        if ((long)payload["exp"] < DateTimeOffset.UtcNow.ToUnixTimeSeconds()) return null;
        lock (this) return Users.TryGetValue((string)payload["uid"], out var user) ? user : null;
    }

    private static string B64(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
}
