/// <summary>
/// The screens' navigation: a Handler shows its screen when the navigation reaches it.
/// </summary>
public class NavStack
{
    // How the navigation reached the screen.
    public enum Situation
    {
        Push,
        Pop
    }

    public abstract class Handler
    {
        public abstract void Show(Situation situation);
    }
}
