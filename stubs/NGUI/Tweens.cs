// Small working replacement for NGUI's tweens: while enabled, a tween moves its value
// from 'from' to 'to' (or back) over 'duration' seconds of game time, frame by frame,
// and disables itself at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    float factor;
    int direction = 1;

    public void PlayForward() { direction = 1; enabled = true; }

    public void PlayReverse() { direction = -1; enabled = true; }

    void Update()
    {
        factor += duration > 0 ? direction * Time.deltaTime / duration : direction;
        factor = factor < 0 ? 0 : factor > 1 ? 1 : factor;
        Sample(factor);
        if (factor == (direction > 0 ? 1 : 0)) enabled = false;
    }

    protected abstract void Sample(float f);

    // The object's tween of that kind, added the first time, played from its start.
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.factor = 0;
        tween.PlayForward();
        return tween;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localPosition = from * (1 - f) + to * f; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;

    protected override void Sample(float f) { transform.localScale = from * (1 - f) + to * f; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }
}

// Turns the local rotation through the Euler angles from 'from' to 'to'.
public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(from * (1 - f) + to * f); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        tween.from = go.transform.localRotation.eulerAngles;
        tween.to = rot.eulerAngles;
        return tween;
    }
}
