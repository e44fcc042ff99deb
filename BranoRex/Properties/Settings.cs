namespace BranoRex.Properties;

/// <summary>
/// The program's settings, kept as <c>Name=Value</c> lines in a text file under the user's
/// application-data folder.
/// </summary>
internal sealed class Settings
{
    private static readonly string FilePath = Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "BranoRex", "settings.txt");

    private readonly Dictionary<string, string> _values = new();

    public static Settings Default { get; } = new Settings();

    private Settings()
    {
        if (!File.Exists(FilePath))
            return;
        foreach (var line in File.ReadAllLines(FilePath))
        {
            int i = line.IndexOf('=');
            if (i > 0)
                _values[line.Substring(0, i)] = line.Substring(i + 1);
        }
    }

    /// <summary>The tester's serial port name (e.g. COM9).</summary>
    public string Port
    {
        get => _values.TryGetValue(nameof(Port), out var value) ? value : "";
        set => _values[nameof(Port)] = value;
    }

    /// <summary>
    /// Where the network search for testers sends its UDP request: the broadcast address, unless
    /// the file names another (127.0.0.1 in runs and tests).
    /// </summary>
    public string DiscoveryAddress
    {
        get => _values.TryGetValue(nameof(DiscoveryAddress), out var value) ? value : "255.255.255.255";
        set => _values[nameof(DiscoveryAddress)] = value;
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllLines(FilePath, _values.Select(kv => $"{kv.Key}={kv.Value}"));
    }
}
