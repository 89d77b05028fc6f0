/*
 * Restarts any TweenPosition and TweenScale on this object each time it is enabled. For each one
 * found, it snaps the transform to the tween's start value and copies from, to, curve, duration,
 * delay and onFinished onto a newly added component. It then plays the new tween forward and
 * destroys the old one.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayTween : MonoBehaviour
{

    void OnEnable(){
		if (GetComponent<TweenPosition> ()) {
			GetComponent<Image> ().enabled = false;
			TweenPosition oldTween =  GetComponent<TweenPosition>();
			transform.position = oldTween.from;
			GetComponent<Image>().enabled = true;
			TweenPosition newTween = gameObject.AddComponent<TweenPosition>();
			newTween.from = oldTween.from;
			newTween.to = oldTween.to;
			newTween.animationCurve = oldTween.animationCurve;
			newTween.duration = oldTween.duration;
			newTween.delay = oldTween.delay;
			newTween.onFinished = oldTween.onFinished;
			newTween.PlayForward();
			// Destroy takes effect at the end of the frame, so the old and new tweens exist side
			// by side until then.
			GameObject.Destroy(oldTween);
		}

		if (GetComponent<TweenScale> ()) {
			GetComponent<Image> ().enabled = false;
			TweenScale oldTween =  GetComponent<TweenScale>();
			transform.localScale = oldTween.from;
			GetComponent<Image>().enabled = true;
			TweenScale newTween = gameObject.AddComponent<TweenScale>();
			newTween.from = oldTween.from;
			newTween.to = oldTween.to;
			newTween.animationCurve = oldTween.animationCurve;
			newTween.duration = oldTween.duration;
			newTween.delay = oldTween.delay;
			newTween.onFinished = oldTween.onFinished;
			newTween.PlayForward();
			GameObject.Destroy(oldTween);
		}

	}


	// Use this for initialization
	void Start ()
	{
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	
	}
}
