/*
 * Prints the app data folder path, then maps each argument that names an Avalonia Key to its
 * virtual-key code and prints the code, the key it maps back to and its modifiers.
 */
using System;
using Avalonia.Input;
using Everywhere.Configuration;
using Everywhere.Windows.Configuration;
using Everywhere.Windows.Extensions;

IRuntimeConstantProvider provider = new RuntimeConstantProvider();
Console.WriteLine($"AppDataFolderPath: {provider[RuntimeConstantType.AppDataFolderPath]}");

foreach (var name in args)
{
    // IsDefined with a string matches names only, so an argument like "5", which TryParse alone
    // would accept, is reported as not a key.
    if (!Enum.IsDefined(typeof(Key), name) || !Enum.TryParse<Key>(name, out var key))
    {
        Console.WriteLine($"{name}: not an Avalonia key");
        continue;
    }

    var virtualKey = key.ToVirtualKey();
    Console.WriteLine($"{key}: 0x{(ushort)virtualKey:X2} ({virtualKey}) -> {virtualKey.ToAvaloniaKey()}, modifiers {virtualKey.ToKeyModifiers()}");
}
