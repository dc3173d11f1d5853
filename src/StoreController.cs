/// <summary>
/// The store's screen, whose tabs are screens of their own.
/// </summary>
public class StoreController : Subscreen<StoreController>
{
    // Goes to the tab where currency is bought.
    public void OnCurrencyTab()
    {
        SceneNavigationManager.Instance.GoTo(SceneRegistry.Scene.StoreAscTab);
    }
}
