namespace ElteTra;

/// <summary>What the gateway says about a key: its models and quota.</summary>
public sealed class KeyInfo
{
    /// <summary>
    /// Get-only: callers fill this list and never replace it.
    /// </summary>
    public List<string> Models { get; } = new();
    public bool HasUsage { get; set; }
    public double Granted { get; set; }
    public double Available { get; set; }
    public bool Unlimited { get; set; }

    /// <summary>Unix seconds; 0 when the key does not expire.</summary>
    public long ExpiresAt { get; set; }

    /// <summary>
    /// Ordinal and case-sensitive, so "claude-x" counts and "Claude-x" does not.
    /// </summary>
    public bool HasClaude => Models.Any(m => m.StartsWith("claude-", StringComparison.Ordinal));
}

/// <summary>A gateway call that failed; Status 0 means the gateway was unreachable.</summary>
public sealed class GatewayException : Exception
{
    public GatewayException(int status, string message) : base(message) => Status = status;

    public int Status { get; }
}

/// <summary>What Claude Code and Codex are configured with.</summary>
public sealed class ConfigState
{
    public string? EnvKey { get; set; }
    public bool ClaudeConfigured { get; set; }
    public string? ClaudeModel { get; set; }
    public string? ClaudeKey { get; set; }
    public bool CodexConfigured { get; set; }
    public string? CodexModel { get; set; }
}

/// <summary>How a tool stands on this machine.</summary>
public enum ToolStatus
{
    Connected,
    Other,
    NotConfigured,
    Guide,
    /// <summary>
    /// Rank has no arm for NotInstalled. It, and any member added later, falls to the default and
    /// ranks 3, red.
    /// </summary>
    NotInstalled,
}

/// <summary>Exit code and the combined output of a finished process.</summary>
public sealed class RunResult
{
    public int Code { get; set; }
    public string Output { get; set; } = "";
}
