using UnityEngine;

/// <summary>
/// A badge on a button, shown while what it marks holds; UpdateBadge decides.
/// </summary>
public abstract class BadgeController : MonoBehaviour
{
    [SerializeField] private GameObject _badge;

    protected bool isValid
    {
        set { _badge.SetActive(value); }
    }

    protected abstract void UpdateBadge();

    protected virtual void Start()
    {
        UpdateBadge();
    }

    protected virtual void OnDestroy()
    {
    }
}
