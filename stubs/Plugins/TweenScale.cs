// Stand-in for the NGUI tween, not NGUI: it moves an object's scale to a target over a duration,
// eased in and out.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseInOut }
	public enum Style { Once }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	protected float debut;
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>() ?? go.AddComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.debut = Time.time;
		tween.enabled = true;
		return tween;
	}

	void Update()
	{
		float t = duration <= 0 ? 1 : Mathf.Abs(Time.time - debut) / duration;
		if (t > 1) t = 1;
		if (method == Method.EaseInOut) t = t * t * (3 - 2 * t);
		transform.localScale = from + (to - from) * t;
		if (t >= 1) enabled = false;
	}
}
