/*
 * A comparable, equatable value type for a device firmware version: three numbers, each in 0 to
 * 1000, plus a bootloader flag. Values come from the constructor or from Parse and TryParse on
 * dotted text, and ToString writes them back in the device's text form. Ordering goes by major,
 * then minor, then patch, and when all three match a bootloader version sorts before a normal one.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace AT5600ControlLibrary;

public readonly struct FirmwareVersion :
    IComparable<FirmwareVersion>,
    IEquatable<FirmwareVersion>
{
    public bool IsBootloader { get; }

    public int Major { get; }
    public int Minor { get; }
    public int Patch { get; }

    /// <summary>
    /// Each part must lie in 0..1000 inclusive, or an ArgumentOutOfRangeException names the part
    /// that failed.
    /// </summary>
    public FirmwareVersion(int major, int minor, int patch, bool isBootloader = false)
    {
        if (major > 1000 || major < 0)
            throw new ArgumentOutOfRangeException(nameof(major));

        if (minor > 1000 || minor < 0)
            throw new ArgumentOutOfRangeException(nameof(minor));

        if (patch > 1000 || patch < 0)
            throw new ArgumentOutOfRangeException(nameof(patch));

        Major = major;
        Minor = minor;
        Patch = patch;
        IsBootloader = isBootloader;
    }

    public int CompareTo(FirmwareVersion other)
    {
        // The difference serves as the sign of the result; with every part held to 0..1000 it
        // cannot overflow.
        if (Major != other.Major)
            return Major - other.Major;

        if (Minor != other.Minor)
            return Minor - other.Minor;

        if (Patch != other.Patch)
            return Patch - other.Patch;

        // Here the numbers are equal, so only the flag decides: bootloader 2.3.0 compares lower
        // than normal 2.3.0.
        if (IsBootloader && !other.IsBootloader)
            return -1;

        if (!IsBootloader && other.IsBootloader)
            return 1;

        return 0;
    }

    public bool Equals(FirmwareVersion other)
    {
        return IsBootloader == other.IsBootloader &&
            Major == other.Major &&
            Minor == other.Minor &&
            Patch == other.Patch;
    }

    public override bool Equals(object? obj)
    {
        return obj is FirmwareVersion other && Equals(other);
    }

    public override int GetHashCode()
    {
        // Example: normal 2.3.4 hashes to 2003004, and bootloader 2.3.0 hashes to -2003000.
        return (Major * 1000000 + Minor * 1000 + Patch) * (IsBootloader ? -1 : 1);
    }

    public static bool operator ==(FirmwareVersion left, FirmwareVersion right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(FirmwareVersion left, FirmwareVersion right)
    {
        return !(left == right);
    }

    public static bool operator <(FirmwareVersion left, FirmwareVersion right)
    {
        return left.CompareTo(right) < 0;
    }

    public static bool operator <=(FirmwareVersion left, FirmwareVersion right)
    {
        return left.CompareTo(right) <= 0;
    }

    public static bool operator >(FirmwareVersion left, FirmwareVersion right)
    {
        return left.CompareTo(right) > 0;
    }

    public static bool operator >=(FirmwareVersion left, FirmwareVersion right)
    {
        return left.CompareTo(right) >= 0;
    }

    public static FirmwareVersion Parse(string firmwareVersion)
    {
        // Every failure is rethrown as a FormatException, including null input, fewer than three
        // parts, a non-numeric part or an out-of-range value.
        try
        {
            if (firmwareVersion == "BOOTLOADER")
                return new FirmwareVersion(1, 0, 0, true);

            string[] incomingControllerVersionParts = firmwareVersion.Split('.');

            int major = int.Parse(incomingControllerVersionParts[0], NumberStyles.Integer);
            int minor = int.Parse(incomingControllerVersionParts[1], NumberStyles.Integer);

            // Any third part that contains BOOT gives a bootloader version with patch 0, e.g.
            // "2.003.BOOT" gives bootloader 2.3.0.
            if (!incomingControllerVersionParts[2].Contains("BOOT"))
            {
                int patch = int.Parse(incomingControllerVersionParts[2], NumberStyles.Integer);
                return new FirmwareVersion(major, minor, patch);
            }

            return new FirmwareVersion(major, minor, 0, true);
        }
        catch (Exception e)
        {
            throw new FormatException("The firmware version was not properly formatted.", e);
        }
    }

    /// <summary>
    ///     Returns this firmware version formatted the exactly same way
    ///     as the indicators do when it is requested.
    /// </summary>
    public override string ToString()
    {
        // Bootloader 1.0.0 maps back to the bare text that Parse and TryParse map to it.
        if (IsBootloader && Major == 1 && Minor == 0 && Patch == 0)
            return "BOOTLOADER";

        // Only minor and patch are zero-padded, e.g. 2.3.4 prints "2.003.004" and bootloader 2.3.0
        // prints "2.003.BOOT".
        if (IsBootloader)
            return $"{Major}.{Minor:000}.BOOT";

        return $"{Major}.{Minor:000}.{Patch:000}";
    }

    /// <inheritdoc cref="Parse(string)"/>
    public static FirmwareVersion Parse(string s, IFormatProvider? provider)
    {
        // The provider is ignored.
        return Parse(s);
    }

    public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out FirmwareVersion result)
    {
        // The bare BOOTLOADER text is the device's form of bootloader 1.0.0.
        if (s == "BOOTLOADER")
        {
            result = new FirmwareVersion(1, 0, 0, isBootloader: true);
            return true;
        }

        if (string.IsNullOrWhiteSpace(s))
        {
            result = default;
            return false;
        }

        string[] parts = s.Split('.');
        // Unlike Parse, this method needs exactly three parts and returns false instead of
        // throwing.
        if (parts.Length != 3)
        {
            result = default;
            return false;
        }

        // The same range as the constructor is checked first, so the constructor calls below
        // cannot throw.
        if (!int.TryParse(parts[0], CultureInfo.InvariantCulture, out int major) || major is < 0 or > 1000)
        {
            result = default;
            return false;
        }

        if (!int.TryParse(parts[1], CultureInfo.InvariantCulture, out int minor) || minor is < 0 or > 1000)
        {
            result = default;
            return false;
        }

        // Only the exact text BOOT marks a bootloader here, whereas Parse accepts any third part
        // that contains it.
        if (parts[2] == "BOOT")
        {
            result = new FirmwareVersion(major, minor, 0, isBootloader: true);
            return true;
        }

        if (!int.TryParse(parts[2], CultureInfo.InvariantCulture, out int patch) || patch is < 0 or > 1000)
        {
            result = default;
            return false;
        }

        result = new FirmwareVersion(major, minor, patch, isBootloader: false);
        return true;
    }
}
