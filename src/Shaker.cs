/*
 * Shakes a target transform by a random offset each frame, shrinking the range linearly from
 * magnitude toward zero over durationSeconds after ShakeIt. For example, magnitude 0.5 over 0.25 s
 * decays at 2 units per second. Each frame's offset is removed before the next one is applied, and
 * the last one is removed when the shake ends, so the shake leaves no net displacement.
 */
using UnityEngine;

public class Shaker : MonoBehaviour
{
	public Transform target;
	public float durationSeconds = 0;
	public float magnitude = 0;
	float _currentMag = 0;
	float _decayRate = 0;
	float _elapsed = 0;
	Vector3 _shakeOffset = Vector3.zero;
	
	void Update()
	{
		if (_elapsed < durationSeconds)
		{
			_elapsed += Time.deltaTime;
			
			// decay
			_currentMag = _currentMag - Time.deltaTime * _decayRate;
			
			// undo previous offset
			target.position = target.position - _shakeOffset;
			
			_shakeOffset = new Vector3(Random.Range(-_currentMag, _currentMag),
				Random.Range(-_currentMag, _currentMag), 
				Random.Range(-_currentMag, _currentMag));
			
			// apply the shake
			target.position = target.position + _shakeOffset;
		}
		else if (_shakeOffset != Vector3.zero)
		{
			// undo the last offset once the shake is over
			target.position = target.position - _shakeOffset;
			_shakeOffset = Vector3.zero;
		}
	}
	
	public void ShakeIt()
	{
		_currentMag = magnitude;
		_decayRate = magnitude / durationSeconds;
		_elapsed = 0.0f;
	}
}
