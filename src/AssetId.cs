/// <summary>
/// Names an asset by its path in the project's bundles; two ids are equal when their paths are.
/// </summary>
public struct AssetId
{
    public readonly string path;

    public AssetId(string path)
    {
        this.path = path;
    }

    public static implicit operator AssetId(string path)
    {
        return new AssetId(path);
    }

    public static bool operator ==(AssetId a, AssetId b)
    {
        return a.path == b.path;
    }

    public static bool operator !=(AssetId a, AssetId b)
    {
        return a.path != b.path;
    }

    public override bool Equals(object other)
    {
        return other is AssetId && ((AssetId)other).path == path;
    }

    public override int GetHashCode()
    {
        return path == null ? 0 : path.GetHashCode();
    }
}
