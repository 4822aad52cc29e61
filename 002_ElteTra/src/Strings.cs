/*
 * Supplies the UI's localized text and font choices. The translation table is parsed from the
 * embedded resource the first time it is needed and then kept in data. T looks keys up in the
 * language set in Lang. Detect maps a culture to one of the supported codes, and FontFor builds a
 * font fallback list for a language.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace ElteTra;

/// Localized UI text, read once from the embedded i18n.json.
internal static class Strings
{
    static JsonObject? data;

    static JsonObject Data
    {
        get
        {
            // Once the table has been parsed, later calls reuse it and do not read the resource
            // again.
            if (data != null) return data;
            using var stream = typeof(Strings).Assembly.GetManifestResourceStream("i18n.json");
            using var reader = new StreamReader(stream!, Encoding.UTF8);
            // The cast expects the root of the JSON to be an object of keys, each mapping language
            // codes to text.
            data = (JsonObject)MiniJson.Parse(reader.ReadToEnd());
            return data;
        }
    }

    /// <summary>
    /// Codes, Names and Flags are parallel arrays: entry i of each describes the same language.
    /// </summary>
    public static readonly string[] Codes = ["vi", "en", "zh", "zh-TW", "ja", "fr", "ru"];
    public static readonly string[] Names = ["Tiếng Việt", "English", "简体中文", "繁體中文", "日本語", "Français", "Русский"];
    public static readonly string[] Flags = ["vn", "gb", "cn", "tw", "jp", "fr", "ru"];
    public static string Lang = "en";

    /// Picks the UI language from a culture; anything unsupported falls back to English.
    public static string Detect(CultureInfo culture)
    {
        string name = culture.Name;
        if (name.StartsWith("vi", StringComparison.OrdinalIgnoreCase)) return "vi";
        if (name.StartsWith("zh", StringComparison.OrdinalIgnoreCase))
        {
            // "zh-TW" and "zh-Hant-HK" count as traditional and give "zh-TW". "zh-CN" gives "zh".
            bool traditional = name.IndexOf("Hant", StringComparison.OrdinalIgnoreCase) >= 0
                || name.EndsWith("TW", StringComparison.OrdinalIgnoreCase)
                || name.EndsWith("HK", StringComparison.OrdinalIgnoreCase)
                || name.EndsWith("MO", StringComparison.OrdinalIgnoreCase);
            return traditional ? "zh-TW" : "zh";
        }
        // Only the start of the name is compared, so "fr-CA" gives "fr" and "ru-RU" gives "ru".
        foreach (string code in new[] { "ja", "fr", "ru" })
            if (name.StartsWith(code, StringComparison.OrdinalIgnoreCase)) return code;
        return "en";
    }

    public static string FontFor(string lang)
    {
        // The platform's system font comes first in the list. CJK languages then add their own
        // fallbacks, and Arial is always last.
        string system = OperatingSystem.IsWindows() ? "Segoe UI"
            : OperatingSystem.IsMacOS() ? "Helvetica Neue"
            : "Noto Sans, DejaVu Sans";
        return lang switch
        {
            "zh" => system + ", Microsoft YaHei UI, PingFang SC, Noto Sans CJK SC, Arial",
            "zh-TW" => system + ", Microsoft JhengHei UI, PingFang TC, Noto Sans CJK TC, Arial",
            "ja" => system + ", Yu Gothic UI, Meiryo UI, Hiragino Sans, Noto Sans CJK JP, Arial",
            _ => system + ", Arial",
        };
    }

    /// Text for a key in the current language, then English, then the key itself.
    public static string T(string key, params object[] args)
    {
        var entry = Data[key] as JsonObject;
        // If the key is missing, the key itself is returned. If the current language has no text,
        // the English text is used, and failing that the key.
        string text = entry != null ? (entry[Lang] as string ?? entry["en"] as string ?? key) : key;
        // Without arguments the text is returned as is, so literal braces are kept. With
        // arguments, placeholders such as {0} are filled in by string.Format.
        return args.Length == 0 ? text : string.Format(text, args);
    }
}
