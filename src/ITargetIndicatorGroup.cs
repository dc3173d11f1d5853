/// <summary>
/// A group of target indicators that TargetIndicatorManager updates each frame and disposes with itself.
/// </summary>
public interface ITargetIndicatorGroup
{
    void UpdateIndicators();
    void Dispose();
}
