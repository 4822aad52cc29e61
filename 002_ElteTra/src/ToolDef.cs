using System;
using System.Collections.Generic;
using System.IO;

namespace ElteTra;

/// Where a tool looks for its files on this machine.
public sealed class ToolEnv
{
    public string Home = null!;
    public string? AppData;
    public string? LocalAppData;
    public bool IsWindows;
    public bool IsMac;
    public string? XdgConfig;

    public string ConfigHome => !string.IsNullOrEmpty(XdgConfig) ? XdgConfig : Path.Combine(Home, ".config");

    public Func<string, bool> HasCommand = _ => false;
}

/// What a tool is currently configured with.
public sealed class ToolCurrent
{
    public string? BaseUrl;
    public string? Key;
    public string? Model;
    public List<KeyValuePair<string, string>> Extra = [];
}

/// The values to write into a tool's configuration.
public sealed class ToolRequest
{
    public string? OpusModel;
    public string? SonnetModel;
    public string? HaikuModel;
    public string? Key;
    public string? Model;
    public string? Stamp;
    public List<string> Models = [];

    public string OpenAiBase => KeyTool.Gateway + "/v1";
    public string AnthropicBase => KeyTool.Gateway;
    public string ClaudeModel => Model ?? KeyTool.Pick(Models, KeyTool.ClaudePrefs);
}

/// One supported coding tool: how to detect it, configure it, reset it and read it back.
public sealed class ToolDef
{
    public string Id = null!;
    public string Name = null!;
    public string? Icon;
    public bool IsGuide;
    public bool NeedsClaude;
    public Func<ToolEnv, bool>? Installed;
    public Func<ToolEnv, ToolRequest, List<string>>? Apply;
    public Func<ToolEnv, string, bool>? Reset;
    public string? GuideKey;
    public string? Npm;
    public string[] Commands = [];
    public Func<ToolEnv, string[]> Files = _ => [];
    public Func<ToolEnv, bool> Configured = _ => false;
    public Func<ToolEnv, ToolCurrent?> Current = _ => null;
    public Func<ToolRequest, string> Endpoint = r => r.OpenAiBase;
}
