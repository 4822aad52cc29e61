// Stand-in for the Credit Portal gateway server: key check, usage and code redemption.
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Gateway;

/// <summary>What one API key may use.</summary>
public sealed class KeyAccount
{
    public List<string> Models { get; init; } = new();
    public long TotalGranted { get; init; }
    public long TotalAvailable { get; init; }
    public bool UnlimitedQuota { get; init; }
    public long ExpiresAt { get; init; }

    /// <summary>One entry of the keys file.</summary>
    public static KeyAccount FromJson(JsonNode? node) => new()
    {
        Models = node?["models"]?.AsArray().Select(m => m!.GetValue<string>()).ToList() ?? new(),
        TotalGranted = node?["total_granted"]?.GetValue<long>() ?? 0,
        TotalAvailable = node?["total_available"]?.GetValue<long>() ?? 0,
        UnlimitedQuota = node?["unlimited_quota"]?.GetValue<bool>() ?? false,
        ExpiresAt = node?["expires_at"]?.GetValue<long>() ?? 0,
    };
}

/// <summary>
/// Serves /v1/models, /api/usage/token/ and /api/redeem on 127.0.0.1.
/// Keys file: { "keys": { "sk-...": { "models": [...], "total_granted": N, "total_available": N,
/// "unlimited_quota": false, "expires_at": unix-seconds } } }.
/// </summary>
public sealed class GatewayServer : IDisposable
{
    private readonly object gate = new();
    private readonly Dictionary<string, KeyAccount> keys = new(StringComparer.Ordinal);
    private readonly Dictionary<string, KeyAccount> codes = new(StringComparer.OrdinalIgnoreCase);
    private readonly HashSet<string> redeemed = new(StringComparer.OrdinalIgnoreCase);
    private HttpListener? listener;

    public GatewayServer(string keysPath)
    {
        var root = JsonNode.Parse(File.ReadAllText(keysPath))?["keys"]?.AsObject()
            ?? throw new InvalidDataException("no \"keys\" object in " + keysPath);
        foreach (var (key, account) in root)
        {
            keys[key] = KeyAccount.FromJson(account);
        }
    }

    /// <summary>Port listened on, once started.</summary>
    public int Port { get; private set; }

    /// <summary>Like "http://127.0.0.1:PORT", once started.</summary>
    public string BaseUrl => "http://127.0.0.1:" + Port;

    /// <summary>Start listening; port 0 picks a free one. Returns the base URL.</summary>
    public string Start(int port = 0)
    {
        if (listener != null)
        {
            throw new InvalidOperationException("already started");
        }
        Port = port != 0 ? port : FreePort();
        listener = new HttpListener();
        listener.Prefixes.Add(BaseUrl + "/");
        listener.Start();
        _ = Task.Run(Loop);
        return BaseUrl;
    }

    /// <summary>Hold a redemption code worth one new key with these models and quota.</summary>
    public void AddCode(string code, IEnumerable<string> models, long quota, long expiresAt, bool unlimited = false)
    {
        var account = new KeyAccount
        {
            Models = models.ToList(),
            TotalGranted = quota,
            TotalAvailable = quota,
            UnlimitedQuota = unlimited,
            ExpiresAt = expiresAt,
        };
        lock (gate)
        {
            codes[code.Trim()] = account;
            redeemed.Remove(code.Trim());
        }
    }

    public void Dispose()
    {
        var l = listener;
        listener = null;
        l?.Close();
    }

    private static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    private async Task Loop()
    {
        while (listener is { IsListening: true } l)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = await l.GetContextAsync().ConfigureAwait(false);
            }
            catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or InvalidOperationException)
            {
                return;
            }
            _ = Task.Run(() => Handle(ctx));
        }
    }

    private void Handle(HttpListenerContext ctx)
    {
        int status;
        JsonObject body;
        try
        {
            (status, body) = Route(ctx.Request);
        }
        catch (Exception e)
        {
            (status, body) = (500, Error(e.Message));
        }
        try
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes);
            ctx.Response.Close();
        }
        catch (Exception e) when (e is HttpListenerException or ObjectDisposedException or IOException)
        {
            // client went away or the server was closed
        }
    }

    private (int, JsonObject) Route(HttpListenerRequest req)
    {
        var path = req.Url?.AbsolutePath ?? "";
        if (req.HttpMethod == "GET" && path == "/v1/models")
        {
            var account = Caller(req);
            if (account == null)
            {
                return Unauthorized();
            }
            var list = new JsonArray();
            foreach (var id in account.Models)
            {
                list.Add(new JsonObject { ["id"] = id, ["object"] = "model" });
            }
            return (200, new JsonObject { ["data"] = list });
        }
        if (req.HttpMethod == "GET" && path == "/api/usage/token/")
        {
            var account = Caller(req);
            if (account == null)
            {
                return Unauthorized();
            }
            return (200, new JsonObject
            {
                ["data"] = new JsonObject
                {
                    ["total_granted"] = account.TotalGranted,
                    ["total_available"] = account.TotalAvailable,
                    ["unlimited_quota"] = account.UnlimitedQuota,
                    ["expires_at"] = account.ExpiresAt,
                },
            });
        }
        if (req.HttpMethod == "POST" && path == "/api/redeem")
        {
            return Redeem(req);
        }
        return (404, Error("not found"));
    }

    private static (int, JsonObject) Unauthorized() => (401, Error("invalid api key"));

    private static JsonObject Error(string message) => new() { ["error"] = message };

    private static JsonObject Failed(string message) => new() { ["ok"] = false, ["error"] = message };

    private KeyAccount? Caller(HttpListenerRequest req)
    {
        var auth = req.Headers["Authorization"] ?? "";
        const string scheme = "Bearer ";
        if (!auth.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        var key = auth[scheme.Length..].Trim();
        lock (gate)
        {
            return keys.GetValueOrDefault(key);
        }
    }

    private (int, JsonObject) Redeem(HttpListenerRequest req)
    {
        string text;
        using (var reader = new StreamReader(req.InputStream, req.ContentEncoding ?? Encoding.UTF8))
        {
            text = reader.ReadToEnd();
        }
        string? code;
        try
        {
            using var doc = JsonDocument.Parse(text);
            code = doc.RootElement.ValueKind == JsonValueKind.Object
                && doc.RootElement.TryGetProperty("code", out var c)
                && c.ValueKind == JsonValueKind.String
                ? c.GetString()
                : null;
        }
        catch (JsonException)
        {
            return (400, Failed("bad json"));
        }
        if (string.IsNullOrWhiteSpace(code))
        {
            return (400, Failed("missing code"));
        }
        lock (gate)
        {
            code = code.Trim();
            if (redeemed.Contains(code))
            {
                return (409, Failed("code already redeemed"));
            }
            if (!codes.Remove(code, out var account))
            {
                return (404, Failed("unknown code"));
            }
            redeemed.Add(code);
            var key = "sk-" + Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
            keys[key] = account;
            return (200, new JsonObject { ["ok"] = true, ["key"] = key });
        }
    }
}
