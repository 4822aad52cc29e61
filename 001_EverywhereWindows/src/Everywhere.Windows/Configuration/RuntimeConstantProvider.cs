/*
 * Answers runtime constant lookups. Only the app-data folder path resolves: an "Everywhere" folder
 * under the user's ApplicationData folder, created on every read before its path is returned.
 */
using System.IO;
using Everywhere.Configuration;

namespace Everywhere.Windows.Configuration;

public class RuntimeConstantProvider : IRuntimeConstantProvider
{
    public object? this[RuntimeConstantType type]
    {
        // Any other constant type yields null.
        get => type switch
        {
            RuntimeConstantType.AppDataFolderPath =>
                EnsureDirectory(Path.Combine(
                    System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                    "Everywhere")),
            _ => null
        };
    }

    private static string EnsureDirectory(string path)
    {
        // Does nothing if the folder already exists, so repeated reads are harmless.
        Directory.CreateDirectory(path);
        return path;
    }
}
