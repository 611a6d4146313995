// Small working replacement for NGUI's tweens: while enabled, a tween moves its value
// from 'from' to 'to' (or back) over 'duration' seconds of game time, frame by frame,
// and disables itself at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public Vector3 from, to;
    float factor;
    int direction = 1;

    protected abstract Vector3 value { get; set; }

    public void PlayForward() { direction = 1; enabled = true; }

    public void PlayReverse() { direction = -1; enabled = true; }

    void Update()
    {
        factor += duration > 0 ? direction * Time.deltaTime / duration : direction;
        factor = factor < 0 ? 0 : factor > 1 ? 1 : factor;
        value = from * (1 - factor) + to * factor;
        if (factor == (direction > 0 ? 1 : 0)) enabled = false;
    }

    // The object's tween of that kind, added the first time, played from the current value.
    protected static T Begin<T>(GameObject go, float duration, Vector3 to) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>();
        if (tween == null) tween = go.AddComponent<T>();
        tween.duration = duration;
        tween.from = tween.value;
        tween.to = to;
        tween.factor = 0;
        tween.PlayForward();
        return tween;
    }
}

public class TweenPosition : UITweener
{
    protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }
}

public class TweenScale : UITweener
{
    public TweenScale() { from = to = Vector3.one; }

    protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }
}

// Turns the local rotation through the Euler angles from 'from' to 'to'.
public class TweenRotation : UITweener
{
    protected override Vector3 value { get { return transform.localRotation.eulerAngles; } set { transform.localRotation = Quaternion.Euler(value); } }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) { return Begin<TweenRotation>(go, duration, rot.eulerAngles); }
}
