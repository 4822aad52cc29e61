using Avalonia.Input;
using Everywhere.Configuration;
using Everywhere.Windows.Configuration;
using Everywhere.Windows.Extensions;
using Windows.Win32.UI.Input.KeyboardAndMouse;
using Xunit;

namespace Tests;

public class EverywhereWindowsTests
{
    [Theory]
    [InlineData(Key.D0, 0x30)]
    [InlineData(Key.D9, 0x39)]
    [InlineData(Key.A, 0x41)]
    [InlineData(Key.Z, 0x5A)]
    [InlineData(Key.NumPad0, 0x60)]
    [InlineData(Key.NumPad9, 0x69)]
    [InlineData(Key.F1, 0x70)]
    [InlineData(Key.F24, 0x87)]
    public void RangeEndsConvertBothWays(Key key, ushort code)
    {
        Assert.Equal((VIRTUAL_KEY)code, key.ToVirtualKey());
        Assert.Equal(key, ((VIRTUAL_KEY)code).ToAvaloniaKey());
    }

    [Fact]
    public void UnmappedKeysConvertToNoneAndDefault()
    {
        Assert.Equal(Key.None, ((VIRTUAL_KEY)0x07).ToAvaloniaKey());
        Assert.Equal(default, Key.DeadCharProcessed.ToVirtualKey());
    }

    [Theory]
    [InlineData(0xA1, KeyModifiers.Shift)]
    [InlineData(0xA2, KeyModifiers.Control)]
    [InlineData(0x12, KeyModifiers.Alt)]
    [InlineData(0x5C, KeyModifiers.Meta)]
    [InlineData(0x41, KeyModifiers.None)]
    public void ToKeyModifiersMapsModifierKeys(ushort code, KeyModifiers expected)
    {
        Assert.Equal(expected, ((VIRTUAL_KEY)code).ToKeyModifiers());
    }

    [Fact]
    public void AppDataFolderPathIsCreatedUnderApplicationData()
    {
        var home = Environment.GetEnvironmentVariable("HOME");
        var config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        var temp = Directory.CreateTempSubdirectory().FullName;
        try
        {
            Environment.SetEnvironmentVariable("HOME", temp);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", temp);
            var expected = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Everywhere");
            Assert.False(Directory.Exists(expected));

            var path = new RuntimeConstantProvider()[RuntimeConstantType.AppDataFolderPath];

            Assert.Equal(expected, path);
            Assert.True(Directory.Exists(expected));
        }
        finally
        {
            Environment.SetEnvironmentVariable("HOME", home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Directory.Delete(temp, true);
        }
    }
}
