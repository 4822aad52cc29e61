// Checks the config writers for the supported coding tools and their helpers.
using System.Globalization;
using System.Text.Json;
using ElteTra;
using Xunit;

namespace Tests;

/// A throwaway home folder; deleted on dispose.
public sealed class TempHome : IDisposable
{
    /// <summary>
    /// The folder name carries a fresh GUID in "N" format, so each instance gets its own folder and
    /// parallel tests never share files.
    /// </summary>
    public readonly string Root = Path.Combine(Path.GetTempPath(), "tools-tests-" + Guid.NewGuid().ToString("N"));
    public readonly ToolEnv Env;

    public TempHome()
    {
        Directory.CreateDirectory(Root);
        // Every config location sits under Root, and the platform is neither Windows nor Mac.
        // HasCommand answers true for any command, so each tool's command looks present. None of
        // these folders is created here; they appear only when Write or the code under test makes
        // them.
        Env = new ToolEnv
        {
            Home = Path.Combine(Root, "home"),
            AppData = Path.Combine(Root, "appdata"),
            LocalAppData = Path.Combine(Root, "local"),
            XdgConfig = Path.Combine(Root, "xdg"),
            IsWindows = false,
            IsMac = false,
            HasCommand = _ => true,
        };
    }

    /// <summary>
    /// Resolves the path against Env.Home, creates missing parent folders, overwrites any file
    /// already there, and returns the full path so tests can read the file back.
    /// </summary>
    public string Write(string relative, string text)
    {
        var path = Path.Combine(Env.Home, relative);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>
    /// A recursive delete, so everything the tools wrote under Root goes too.
    /// </summary>
    public void Dispose() => Directory.Delete(Root, true);
}

public sealed class ToolsTests
{
    private const string Key = "sk-test-key-123456";
    private const string Model = "claude-opus-5";
    private const string Stamp = "20260101000000";
    /// <summary>
    /// Differs from Stamp, so Apply and Reset are given distinct stamps.
    /// </summary>
    private const string ResetStamp = "20260101000001";

    // Tools whose config names the key through an environment variable.
    private static readonly Dictionary<string, string> KeyShownAs = new()
    {
        ["codex"] = "$" + KeyTool.EnvVar,
        ["jcode"] = "$JCODE_ELTETRA_API_KEY",
        ["hermes"] = "${OPENAI_API_KEY}",
    };

    // Tools whose config does not hold the chosen model.
    private static readonly HashSet<string> ModelNotKept = ["omp", "crush", "pi"];

    /// <summary>
    /// Model sits in the middle of Models rather than first, so a writer that kept the first listed
    /// model would fail the model checks.
    /// </summary>
    private static ToolRequest Request() => new()
    {
        Key = Key,
        Model = Model,
        Models = ["gpt-5.6-sol", "claude-sonnet-5", Model, "claude-haiku-4-5", "gpt-astra"],
        Stamp = Stamp,
    };

    /// <summary>
    /// Single throws when the id is missing or appears twice.
    /// </summary>
    private static ToolDef Tool(string id) => Tools.All().Single(t => t.Id == id);

    /// <summary>
    /// Lists only tools with a non-null Apply; the theory runs once for each such id.
    /// </summary>
    public static TheoryData<string> WritingTools()
    {
        var data = new TheoryData<string>();
        foreach (var t in Tools.All().Where(t => t.Apply != null)) data.Add(t.Id);
        return data;
    }

    [Fact]
    public void JsonRoundTripKeepsOrderNumbersAndEscapes()
    {
        // Covers trailing zeros, exponents, negative zero, all three literals, nested and empty
        // objects, and escapes including \/, a control character, a BMP character and a surrogate
        // pair.
        const string text = """
            {"zeta": 1.50, "alpha": [1e3, -0, 2E-7, true, false, null],
             "mid": {"b": "q\"b\\s\/n\nt\tc\u0001u\u00e9\u4e2d\ud83d\ude00", "a": {}}}
            """;
        var once = MiniJson.Write(MiniJson.Parse(text));
        var again = (JsonObject)MiniJson.Parse(once)!;

        // Compares the second write with the first, not with the input: the input spells a slash
        // as \/ while the expected string holds a plain slash.
        Assert.Equal(once, MiniJson.Write(again));
        Assert.Equal(["zeta", "alpha", "mid"], again.Keys);
        Assert.Equal(["b", "a"], ((JsonObject)again["mid"]!).Keys);
        // Raw must keep the source spelling, so 1.50 is not normalised to 1.5.
        Assert.Equal("1.50", ((JsonNumber)again["zeta"]!).Raw);
        var list = (List<object?>)again["alpha"]!;
        Assert.Equal(["1e3", "-0", "2E-7"], list.Take(3).Select(n => ((JsonNumber)n!).Raw));
        Assert.Equal(new object?[] { true, false, null }, list.Skip(3));

        const string s = "q\"b\\s/n\nt\tc\u0001u\u00e9\u4e2d\ud83d\ude00";
        Assert.Equal(s, ((JsonObject)again["mid"]!)["b"]);
        // The written text is strict JSON that another reader agrees with.
        using var doc = JsonDocument.Parse(once);
        Assert.Equal(s, doc.RootElement.GetProperty("mid").GetProperty("b").GetString());
        // GetRawText shows that the written number still reads 1.50 to System.Text.Json.
        Assert.Equal("1.50", doc.RootElement.GetProperty("zeta").GetRawText());
    }

    /// <summary>
    /// Each input is malformed: a missing value, an unfinished array, trailing text, a missing
    /// colon, an unclosed string, an unknown escape and a cut-off literal.
    /// </summary>
    [Theory]
    [InlineData("{\"a\":}")]
    [InlineData("[1,")]
    [InlineData("{\"a\":1} x")]
    [InlineData("{\"a\" 1}")]
    [InlineData("\"abc")]
    [InlineData("\"\\x\"")]
    [InlineData("tru")]
    public void JsonRejectsBadText(string text)
    {
        Assert.Throws<FormatException>(() => MiniJson.Parse(text));
    }

    [Theory]
    [MemberData(nameof(WritingTools))]
    public void ApplyConnectsAndResetDisconnects(string id)
    {
        using var h = new TempHome();
        var t = Tool(id);
        // Even with HasCommand true and nothing written, cowork must report NotInstalled.
        if (id == "cowork") Assert.Equal(ToolStatus.NotInstalled, Tools.StatusOf(t, h.Env));

        var written = t.Apply!(h.Env, Request());

        Assert.NotEmpty(written);
        Assert.All(written, p => Assert.True(File.Exists(p), p));
        Assert.Equal(ToolStatus.Connected, Tools.StatusOf(t, h.Env));
        var cur = Tools.SafeCurrent(t, h.Env);
        Assert.NotNull(cur);
        Assert.StartsWith(KeyTool.Gateway, cur.BaseUrl);
        // Tools not listed in KeyShownAs must hold the literal key.
        Assert.Equal(KeyShownAs.GetValueOrDefault(id, Key), cur.Key);
        if (!ModelNotKept.Contains(id)) Assert.Equal(Model, cur.Model);
        // OpenCode reads its config from the XDG config folder.
        if (id == "opencode") Assert.StartsWith(h.Env.XdgConfig!, written[0]);
        // Cline reads the model of each mode under its own name.
        if (id == "cline")
            Assert.Equal(Model, JsonDocument.Parse(File.ReadAllText(written[0])).RootElement.GetProperty("actModeOpenAiModelId").GetString());

        Assert.True(t.Reset!(h.Env, ResetStamp));
        // The test only requires that the status is no longer Connected after a reset.
        Assert.NotEqual(ToolStatus.Connected, Tools.StatusOf(t, h.Env));
    }

    [Fact]
    public void ResetRestoresPreviousSettings()
    {
        using var h = new TempHome();

        // The existing config uses both double and single quotes, and after reset TomlGetTop must
        // return both values without their quotes.
        var codex = h.Write(".codex/config.toml", "model = \"o3\"\nmodel_provider = 'openai'\n");
        Tool("codex").Apply!(h.Env, Request());
        Assert.True(Tool("codex").Reset!(h.Env, ResetStamp));
        var toml = File.ReadAllText(codex);
        Assert.Equal("o3", Tools.TomlGetTop(toml, "model"));
        Assert.Equal("openai", Tools.TomlGetTop(toml, "model_provider"));

        // Checks restoring a key that sits inside a table rather than at the top level.
        var grok = h.Write(".grok/config.toml", "[models]\ndefault = \"grok-4\"\n");
        Tool("grok-build").Apply!(h.Env, Request());
        Assert.True(Tool("grok-build").Reset!(h.Env, ResetStamp));
        Assert.Equal("grok-4", Tools.TomlGetIn(File.ReadAllText(grok), "models", "default"));

        var hermes = Tool("hermes");
        // The YAML has a blank line inside the model block. Apply runs twice, so the reset must
        // bring back the state from before the first Apply, not the one after it.
        h.Write(".hermes/config.yaml", "model:\n  default: \"gpt-4o\"\n\n  provider: \"openrouter\"\n");
        var envFile = h.Write(".hermes/.env", "OPENAI_API_KEY=sk-old-1\n");
        hermes.Apply!(h.Env, Request());
        hermes.Apply!(h.Env, Request());
        Assert.True(hermes.Reset!(h.Env, ResetStamp));
        var cur = Tools.SafeCurrent(hermes, h.Env);
        Assert.Equal("gpt-4o", cur?.Model);
        // For hermes the test expects the provider value to come back in BaseUrl.
        Assert.Equal("openrouter", cur?.BaseUrl);
        // The old .env must come back byte for byte.
        Assert.Equal("OPENAI_API_KEY=sk-old-1\n", File.ReadAllText(envFile));
    }

    [Fact]
    public void PreviewShowsFilesWithoutWritingHome()
    {
        using var h = new TempHome();

        var files = Tools.Preview(Tool("hermes"), h.Env, Request());

        // Keys are ~-prefixed display paths, with the YAML first and the .env second.
        Assert.Equal(["~/.hermes/config.yaml", "~/.hermes/.env"], files.Select(f => f.Key));
        Assert.Contains("base_url: \"" + KeyTool.Gateway + "/v1\"", files[0].Value);
        Assert.Contains("OPENAI_API_KEY=" + Key, files[1].Value);
        // TempHome creates Root itself, so an empty Root means Preview created nothing, not even
        // the home folder.
        Assert.Empty(Directory.EnumerateFileSystemEntries(h.Root));
    }

    [Fact]
    public void RcKeyIsWrittenReplacedAndRemoved()
    {
        using var h = new TempHome();
        var home = h.Env.Home;
        var bashrc = h.Write(".bashrc", "alias ll='ls -l'\n");

        // The key is written twice, and each rc file must then hold exactly one line naming the
        // variable.
        KeyTool.WriteRcKey(home, "sk-first-1");
        Assert.Equal("sk-first-1", KeyTool.ReadRcKey(home));
        KeyTool.WriteRcKey(home, Key);
        Assert.Equal(Key, KeyTool.ReadRcKey(home));
        foreach (var rc in KeyTool.ShellRcFiles(home))
            Assert.Single(File.ReadAllLines(rc), l => l.Contains(KeyTool.EnvVar));

        Assert.True(KeyTool.RemoveRcKey(home));
        Assert.Null(KeyTool.ReadRcKey(home));
        // Removal must leave the user's own line exactly as it was, trailing newline included.
        Assert.Equal("alias ll='ls -l'\n", File.ReadAllText(bashrc));
        // A second removal finds nothing and returns false.
        Assert.False(KeyTool.RemoveRcKey(home));

        // A key holding a quote and shell text is refused; ReadRcKey then returning null shows
        // nothing reached the rc files.
        Assert.Throws<ArgumentException>(() => KeyTool.WriteRcKey(home, "sk-x\"; rm -rf $HOME"));
        Assert.Null(KeyTool.ReadRcKey(home));
    }

    /// <summary>
    /// Traditional Chinese cultures (zh-TW, zh-HK, zh-Hant) map to zh-TW and zh-CN maps to zh.
    /// Other cultures map to their language, and an unsupported one such as de-DE falls back to en.
    /// </summary>
    [Theory]
    [InlineData("vi-VN", "vi")]
    [InlineData("zh-CN", "zh")]
    [InlineData("zh-TW", "zh-TW")]
    [InlineData("zh-HK", "zh-TW")]
    [InlineData("zh-Hant", "zh-TW")]
    [InlineData("ja-JP", "ja")]
    [InlineData("fr-CA", "fr")]
    [InlineData("ru-RU", "ru")]
    [InlineData("de-DE", "en")]
    public void DetectPicksLanguage(string culture, string expected)
    {
        Assert.Equal(expected, Strings.Detect(new CultureInfo(culture)));
    }
}
