using System.Text;

public static class HashUtility
{
    // The bytes as lower-case hex, two digits each.
    public static string ToHex(byte[] bytes)
    {
        var hex = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes)
            hex.Append(b.ToString("x2"));
        return hex.ToString();
    }
}
