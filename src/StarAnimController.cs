using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// One star of a rarity row; its sequence pops the star in from nothing.
/// </summary>
public class StarAnimController : MonoBehaviour
{
    [SerializeField] private float _duration = 0.25f;

    public Sequence Sequence()
    {
        var sequence = new Sequence();
        sequence.Insert(0, HOTween.From(transform, _duration, new TweenParms().Prop("localScale", Vector3.zero)));
        return sequence;
    }
}
