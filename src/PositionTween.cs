/*
 * Builds a HOTween tweener that moves this object from a start marker Transform to an end marker,
 * in local or world space, using the configured easing and duration. The upgrade popup inserts the
 * result into a Sequence.
 */
using UnityEngine;
using Holoville.HOTween;

public class PositionTween : MonoBehaviour
{
    [SerializeField]
    private Transform _startPosition;

    [SerializeField]
    private Transform _endPosition;

    [SerializeField]
    private EaseType _easeType;

    [SerializeField] 
    private float _duration;
    
    [SerializeField]
    private bool _inLocalSpace = true;
	
    
    public Tweener Tween()
    {
        string tweenPos;
        Vector3 endPos;
                    
        if (_inLocalSpace)
        {
            tweenPos = "localPosition";
            endPos = _endPosition.localPosition;
            
            // The object snaps to the start marker as soon as the tween is built, even if the
            // sequence has not started playing yet.
            transform.localPosition = _startPosition.localPosition;
        }
        else
        {
            tweenPos = "position";
            endPos = _endPosition.position;
            
            transform.position = _startPosition.position;
        }

		// The property name string must match the Transform property that was read above, whether
		// localPosition or position.
		return HOTween.To(transform, _duration, new TweenParms().Prop(tweenPos, endPos).Ease(_easeType));
    }
}
