/// <summary>
/// The side of a Future that gives it its value.
/// </summary>
public class Promise<T> : Future<T>
{
    public Future<T> Succeed(T value)
    {
        result = value;
        Done();
        return this;
    }
}
