/*
 * Turns JSON text into JsonObject, List<object?>, string, bool, JsonNumber or null values, and
 * back. Reading is a recursive descent in which each Read method shares one index by ref. Each
 * starts at its value's first character and leaves the index just past it. Errors are
 * FormatExceptions giving the offset. Writing walks the same shapes and indents each nesting level
 * by two spaces.
 */
using System.Globalization;
using System.Text;

namespace ElteTra;

/// <summary>
/// Small JSON reader/writer for the tools' config files. Objects keep their
/// key order and numbers keep their raw text, so a rewritten file stays close
/// to what the user had.
/// </summary>
public static class MiniJson
{
    /// <summary>JsonObject, List&lt;object?&gt;, string, bool, JsonNumber or null.</summary>
    public static object? Parse(string text)
    {
        int i = 0;
        var value = ReadValue(text, ref i);
        SkipSpace(text, ref i);
        // Only whitespace may follow the top value: "{} x" fails here at offset 3, while an empty
        // text already fails in ReadValue with "unexpected end at 0".
        if (i < text.Length) throw Bad(i, "unexpected text after the value");
        return value;
    }

    public static string Write(object? value)
    {
        var sb = new StringBuilder();
        WriteValue(sb, value, 0);
        return sb.ToString();
    }

    // ---------------------------------------------------------------
    // Reading.
    // ---------------------------------------------------------------

    private static FormatException Bad(int at, string what) => new("JSON: " + what + " at " + at);

    private static void SkipSpace(string s, ref int i)
    {
        while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
    }

    private static object? ReadValue(string s, ref int i)
    {
        SkipSpace(s, ref i);
        if (i >= s.Length) throw Bad(i, "unexpected end");
        switch (s[i])
        {
            case '{': return ReadObject(s, ref i);
            case '[': return ReadArray(s, ref i);
            case '"': return ReadString(s, ref i);
        }
        // Literals are matched without a word boundary, so "[truex]" reads true and then fails at
        // the x with "expected ',' or ']'"; anything else falls through to the number reader.
        if (Word(s, ref i, "true")) return true;
        if (Word(s, ref i, "false")) return false;
        if (Word(s, ref i, "null")) return null;
        return ReadNumber(s, ref i);
    }

    private static bool Word(string s, ref int i, string word)
    {
        if (string.CompareOrdinal(s, i, word, 0, word.Length) != 0) return false;
        i += word.Length;
        return true;
    }

    private static JsonObject ReadObject(string s, ref int i)
    {
        var obj = new JsonObject();
        // Callers leave i on the opening '{'; this steps past it, and ReadArray and ReadString do
        // the same with their opening character.
        i++;
        SkipSpace(s, ref i);
        if (i < s.Length && s[i] == '}') { i++; return obj; }
        while (true)
        {
            SkipSpace(s, ref i);
            // A comma must be followed by a key, so a trailing comma as in {"a":1,} fails here
            // with "expected a key".
            if (i >= s.Length || s[i] != '"') throw Bad(i, "expected a key");
            var key = ReadString(s, ref i);
            SkipSpace(s, ref i);
            if (i >= s.Length || s[i] != ':') throw Bad(i, "expected ':'");
            i++;
            // A repeated key overwrites the value but keeps its first position:
            // {"a":1,"b":2,"a":3} is written back as a: 3, then b: 2.
            obj[key] = ReadValue(s, ref i);
            SkipSpace(s, ref i);
            if (i < s.Length && s[i] == ',') { i++; continue; }
            if (i < s.Length && s[i] == '}') { i++; return obj; }
            throw Bad(i, "expected ',' or '}'");
        }
    }

    private static List<object?> ReadArray(string s, ref int i)
    {
        var list = new List<object?>();
        i++;
        SkipSpace(s, ref i);
        if (i < s.Length && s[i] == ']') { i++; return list; }
        while (true)
        {
            // An empty slot as in [1,] reaches ReadNumber with nothing to read and fails with
            // "unexpected character".
            list.Add(ReadValue(s, ref i));
            SkipSpace(s, ref i);
            if (i < s.Length && s[i] == ',') { i++; continue; }
            if (i < s.Length && s[i] == ']') { i++; return list; }
            throw Bad(i, "expected ',' or ']'");
        }
    }

    private static string ReadString(string s, ref int i)
    {
        var sb = new StringBuilder();
        i++;
        while (i < s.Length)
        {
            // Characters other than the quote and backslash are copied as they stand, line breaks
            // included.
            char c = s[i++];
            if (c == '"') return sb.ToString();
            if (c != '\\') { sb.Append(c); continue; }
            // A backslash as the last character ends the loop and leads to "unterminated string".
            if (i >= s.Length) break;
            char e = s[i++];
            switch (e)
            {
                case '"': case '\\': case '/': sb.Append(e); break;
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'u':
                    // Exactly four hex digits give one UTF-16 unit, so a character outside the
                    // basic plane arrives as two escapes appended in turn.
                    if (i + 4 > s.Length || !ushort.TryParse(s.AsSpan(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var code))
                        throw Bad(i, "bad \\u escape");
                    sb.Append((char)code);
                    i += 4;
                    break;
                default: throw Bad(i - 1, "bad escape");
            }
        }
        throw Bad(i, "unterminated string");
    }

    /// <summary>
    /// Takes the longest run of signs, digits, dots and exponent letters and keeps it if
    /// double.TryParse accepts it. So "-2.5E+3" is kept as that text, while "1-2" fails at its
    /// start.
    /// </summary>
    private static JsonNumber ReadNumber(string s, ref int i)
    {
        int start = i;
        while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
        var raw = s[start..i];
        if (raw.Length == 0 || !double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            throw Bad(start, "unexpected character");
        return new JsonNumber(raw);
    }

    // ---------------------------------------------------------------
    // Writing (two-space indent).
    // ---------------------------------------------------------------

    private static void WriteValue(StringBuilder sb, object? value, int depth)
    {
        // Any list of a reference type matches IEnumerable<object?> by covariance, so a
        // List<string> is written as an array. A List<int>, an int or a double throws; numbers
        // must be wrapped in JsonNumber.
        switch (value)
        {
            case null: sb.Append("null"); break;
            case bool b: sb.Append(b ? "true" : "false"); break;
            case string str: WriteString(sb, str); break;
            case JsonNumber n: sb.Append(n.Raw); break;
            case JsonObject obj:
                if (obj.Count == 0) { sb.Append("{}"); break; }
                sb.Append('{');
                bool first = true;
                foreach (var key in obj.Keys)
                {
                    // Each member starts on its own line, indented two spaces per level, and the
                    // closing brace returns to the parent's level. {"a":1} at depth 0 becomes
                    // three lines: "{", then "a": 1 indented by two spaces, then "}".
                    sb.Append(first ? "\n" : ",\n").Append(' ', (depth + 1) * 2);
                    WriteString(sb, key);
                    sb.Append(": ");
                    WriteValue(sb, obj[key], depth + 1);
                    first = false;
                }
                sb.Append('\n').Append(' ', depth * 2).Append('}');
                break;
            case IEnumerable<object?> list:
                var items = list.ToList();
                if (items.Count == 0) { sb.Append("[]"); break; }
                sb.Append('[');
                for (int k = 0; k < items.Count; k++)
                {
                    sb.Append(k == 0 ? "\n" : ",\n").Append(' ', (depth + 1) * 2);
                    WriteValue(sb, items[k], depth + 1);
                }
                sb.Append('\n').Append(' ', depth * 2).Append(']');
                break;
            default: throw new ArgumentException("JSON: cannot write " + value.GetType().Name);
        }
    }

    private static void WriteString(StringBuilder sb, string s)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                    else sb.Append(c);
                    break;
            }
        }
        sb.Append('"');
    }
}

/// <summary>A JSON object: string keys in insertion order.</summary>
public sealed class JsonObject
{
    /// <summary>
    /// order and values always hold the same keys; order gives the write sequence and values serves
    /// lookups.
    /// </summary>
    private readonly List<string> order = new();
    private readonly Dictionary<string, object?> values = new();

    /// <summary>The value of a key, or null when it is missing.</summary>
    public object? this[string key]
    {
        // A missing key and a key holding null both give null; ContainsKey tells them apart.
        get => values.TryGetValue(key, out var v) ? v : null;
        set
        {
            if (!values.ContainsKey(key)) order.Add(key);
            values[key] = value;
        }
    }

    public int Count => order.Count;

    public IReadOnlyList<string> Keys => order;

    public bool ContainsKey(string key) => values.ContainsKey(key);

    public bool Remove(string key)
    {
        if (!values.Remove(key)) return false;
        order.Remove(key);
        return true;
    }
}

/// <summary>A JSON number kept as its raw text.</summary>
public sealed class JsonNumber
{
    /// <summary>
    /// The text is not checked here, so whatever is passed is written out verbatim by WriteValue.
    /// </summary>
    public JsonNumber(string raw) => Raw = raw;

    public string Raw { get; }
}
