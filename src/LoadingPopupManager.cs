/// <summary>
/// Keeps the one loading popup.
/// </summary>
public static class LoadingPopupManager
{
    private static LoadingPopupController registered;

    // False when another loading popup is already registered.
    public static bool RegisterLoadingPopupController(LoadingPopupController controller)
    {
        if (registered != null && registered != controller)
            return false;
        registered = controller;
        return true;
    }
}
