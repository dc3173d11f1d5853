using TaltaDor.Gacha;
using TaltaDor.Profile;
using UnityEngine;

/// <summary>
/// One page of the book that reveals a gacha's rewards. The book gives the page its reward and tells it
/// when it has flipped into view; it turns past the page once the page allows it to continue.
/// </summary>
public class RevealSubcontroller : MonoBehaviour
{
    public bool allowContinue;

    public virtual void Reset()
    {
        allowContinue = false;
    }

    public virtual void SetReward(GachaRewards allRewards, Reward reward, bool onscreen)
    {
    }

    // A page in view is ready to continue.
    public virtual void OnPageFlipComplete()
    {
        OnReadyToContinue();
    }

    public virtual void OnReadyToContinue()
    {
        allowContinue = true;
    }
}
