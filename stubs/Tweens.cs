// Stand-in for the UI tween package's TweenPosition and TweenScale, which can't be had here: the
// members that PlayTween calls, doing the tween for real.
using System;
using UnityEngine;

/// <summary>
/// After PlayForward, runs from `from` to `to` over `duration` seconds of game time once `delay` has
/// passed, shaped by animationCurve, then calls onFinished.
/// </summary>
public abstract class Tween : MonoBehaviour
{
    public Vector3 from, to;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
    public float duration = 1f;
    public float delay;
    public Action onFinished;

    float elapsed;
    bool playing;

    public void PlayForward()
    {
        elapsed = 0f;
        playing = true;
    }

    void Update()
    {
        if (!playing) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        float factor = duration > 0f ? Math.Min((elapsed - delay) / duration, 1f) : 1f;
        Apply(from + (to - from) * animationCurve.Evaluate(factor));
        if (factor < 1f) return;
        playing = false;
        if (onFinished != null) onFinished();
    }

    protected abstract void Apply(Vector3 value);
}

public class TweenPosition : Tween
{
    protected override void Apply(Vector3 value) { transform.position = value; }
}

public class TweenScale : Tween
{
    protected override void Apply(Vector3 value) { transform.localScale = value; }
}
