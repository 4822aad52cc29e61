// Checks KeyTool against the stand-in for the Credit Portal gateway server.
using System.Net;
using System.Net.Sockets;
using ElteTra;
using Gateway;
using Xunit;

namespace Tests;

public sealed class GatewayTests : IDisposable
{
    private const string HeldKey = "sk-test-claude-0123456789";
    private const long Expiry = 1924992000;

    private readonly string dir = Path.Combine(Path.GetTempPath(), "gateway-tests-" + Guid.NewGuid().ToString("N"));
    private readonly GatewayServer server;
    private readonly string baseUrl;

    public GatewayTests()
    {
        Directory.CreateDirectory(dir);
        var keysPath = Path.Combine(dir, "keys.json");
        File.WriteAllText(keysPath, $$"""
            {
              "keys": {
                "{{HeldKey}}": {
                  "models": ["claude-opus-5", "claude-fable-5-1"],
                  "total_granted": 3000000,
                  "total_available": 2500000,
                  "unlimited_quota": false,
                  "expires_at": {{Expiry}}
                }
              }
            }
            """);
        server = new GatewayServer(keysPath);
        baseUrl = server.Start();
    }

    public void Dispose()
    {
        server.Dispose();
        Directory.Delete(dir, true);
    }

    [Fact]
    public async Task HeldKeyGivesModelsAndUsage()
    {
        var info = await KeyTool.CheckKeyAsync(baseUrl, HeldKey);

        Assert.Equal(new[] { "claude-opus-5", "claude-fable-5-1" }, info.Models);
        Assert.True(info.HasUsage);
        Assert.Equal(3000000, info.Granted);
        Assert.Equal(2500000, info.Available);
        Assert.Equal(Expiry, info.ExpiresAt);
    }

    [Fact]
    public async Task UnknownKeyIsRejectedWith401()
    {
        var ex = await Assert.ThrowsAsync<GatewayException>(() => KeyTool.CheckKeyAsync(baseUrl, "sk-not-held-000000"));

        Assert.Equal(401, ex.Status);
    }

    [Fact]
    public async Task ClosedPortGivesStatus0()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        var ex = await Assert.ThrowsAsync<GatewayException>(() => KeyTool.CheckKeyAsync("http://127.0.0.1:" + port, HeldKey));

        Assert.Equal(0, ex.Status);
    }

    [Fact]
    public async Task GivenCodeRedeemsToAWorkingKey()
    {
        server.AddCode("TSL-TEST-4821", new[] { "gpt-astra" }, 1000, Expiry);

        var key = await KeyTool.RedeemAsync(baseUrl, "TSL-TEST-4821");
        var info = await KeyTool.CheckKeyAsync(baseUrl, key);

        Assert.StartsWith("sk-", key);
        Assert.Equal(new[] { "gpt-astra" }, info.Models);
        Assert.Equal(1000, info.Available);
    }

    [Fact]
    public async Task CodeRedeemsOnlyOnce()
    {
        server.AddCode("TSL-TEST-7315", new[] { "gpt-astra" }, 1000, Expiry);
        await KeyTool.RedeemAsync(baseUrl, "TSL-TEST-7315");

        var ex = await Assert.ThrowsAsync<GatewayException>(() => KeyTool.RedeemAsync(baseUrl, "TSL-TEST-7315"));

        Assert.InRange(ex.Status, 400, 499);
    }
}
