// Stand-in for the LeanTween plug-in: a small working replacement. It moves, scales and fades an
// LTRect over time with the chosen ease and calls the completion callback, advanced once a frame
// by the host's frame loop (Host.Tick) on scaled time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// This stub offers only these three eases, while the real LeanTween has many more, such as
/// easeInQuad and easeOutElastic.
/// </summary>
public enum LeanTweenType { linear, easeOutQuad, easeInOutQuad }

public class LTRect
{
	public Rect rect;
	public float alpha = 1;
	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}

public class LTDescr
{
	internal LTRect target;
	internal Vector3 from, to;
	internal Action<LTRect, Vector3> apply;
	internal float time, passed;
	internal LeanTweenType ease;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LeanTween() { Host.Tick += Update; }

	public static LTDescr move(LTRect ltRect, Vector2 to, float time)
	{
		return Add(ltRect, new Vector3(ltRect.rect.x, ltRect.rect.y, 0), new Vector3(to.x, to.y, 0), time, (r, v) => { r.rect.x = v.x; r.rect.y = v.y; });
	}

	public static LTDescr scale(LTRect ltRect, Vector2 to, float time)
	{
		return Add(ltRect, new Vector3(ltRect.rect.width, ltRect.rect.height, 0), new Vector3(to.x, to.y, 0), time, (r, v) => { r.rect.width = v.x; r.rect.height = v.y; });
	}

	public static LTDescr alpha(LTRect ltRect, float to, float time)
	{
		return Add(ltRect, new Vector3(ltRect.alpha, 0, 0), new Vector3(to, 0, 0), time, (r, v) => r.alpha = v.x);
	}

	static LTDescr Add(LTRect target, Vector3 from, Vector3 to, float time, Action<LTRect, Vector3> apply)
	{
		var d = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	static void Update()
	{
		foreach (LTDescr d in tweens.ToList())
		{
			d.passed += Time.deltaTime;
			float t = Mathf.Clamp01(d.passed / d.time);
			float k = d.ease == LeanTweenType.easeOutQuad ? t * (2 - t)
				: d.ease == LeanTweenType.easeInOutQuad ? (t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t))
				: t;
			d.apply(d.target, Vector3.Lerp(d.from, d.to, k));
			if (t < 1) continue;
			tweens.Remove(d);
			try { d.onComplete?.Invoke(); }
			catch (Exception e) { Debug.LogError("exception in LeanTween onComplete: " + e.GetType().Name + ": " + e.Message); }
		}
	}
}
