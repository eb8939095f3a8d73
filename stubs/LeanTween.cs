// Stand-in for the LeanTween tweening plug-in: the first tween call makes a LeanTween object whose Update
// advances the tweens each frame. Every ease is linear.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutBack,
	easeInBack
}

public class LTDescr
{
	internal GameObject target;
	internal float time, delay, passed;
	internal bool pingPong, estimatedTime, begun;
	internal Func<Vector3> from;
	internal Vector3 start, end;
	internal Action<Vector3> apply;
	internal Action onComplete;
	internal object onUpdateParam;

	/// <summary>
	/// The ease is dropped here, while LeanTween shapes the motion by it; easeOutBack, for one,
	/// overshoots the end and settles back.
	/// </summary>
	public LTDescr setEase(LeanTweenType ease) { return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	/// <summary>Runs on unscaled time, so a paused game does not stop it.</summary>
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { estimatedTime = useEstimatedTime; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdateParam(object onUpdateParam) { this.onUpdateParam = onUpdateParam; return this; }
}

public class LeanTween : MonoBehaviour
{
	static LeanTween instance;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr add(GameObject target, float time, Func<Vector3> from, Vector3 to, Action<Vector3> apply)
	{
		if (!instance)
			instance = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { target = target, time = time, from = from, end = to, apply = apply };
		instance.tweens.Add(tween);
		return tween;
	}

	/// <summary>Tweens one axis (x or y) of a position that get reads and put writes.</summary>
	static LTDescr axis(GameObject go, float to, float time, bool x, Func<Vector3> get, Action<Vector3> put)
	{
		return add(go, time, get, new Vector3(to, to, 0), v =>
		{
			Vector3 p = get();
			if (x) p.x = v.x;
			else p.y = v.y;
			put(p);
		});
	}

	public static LTDescr moveX(GameObject go, float to, float time)
	{
		return axis(go, to, time, true, () => go.transform.position, p => go.transform.position = p);
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		return axis(go, to, time, false, () => go.transform.position, p => go.transform.position = p);
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		return axis(go, to, time, true, () => go.transform.localPosition, p => go.transform.localPosition = p);
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		return axis(go, to, time, false, () => go.transform.localPosition, p => go.transform.localPosition = p);
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		return add(go, time, () => go.transform.localScale, to, v => go.transform.localScale = v);
	}

	public static LTDescr value(GameObject go, Action<float, object> callOnUpdate, float from, float to, float time)
	{
		LTDescr tween = null;
		tween = add(go, time, () => new Vector3(from, 0, 0), new Vector3(to, 0, 0), v => callOnUpdate(v.x, tween.onUpdateParam));
		return tween;
	}

	public static void cancel(GameObject go)
	{
		if (instance)
			instance.tweens.RemoveAll(tween => tween.target == go);
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween))
				continue;
			if (!tween.target)
			{
				tweens.Remove(tween);
				continue;
			}
			float dt = tween.estimatedTime ? Time.unscaledDeltaTime : Time.deltaTime;
			if (tween.delay > 0)
			{
				tween.delay -= dt;
				continue;
			}
			if (!tween.begun)
			{
				tween.begun = true;
				tween.start = tween.from();
			}
			tween.passed += dt;
			float k = tween.time > 0 ? Math.Min(tween.passed / tween.time, 1) : 1;
			tween.apply(tween.start + (tween.end - tween.start) * k);
			if (k < 1)
				continue;
			if (tween.pingPong)
			{
				Vector3 turn = tween.start;
				tween.start = tween.end;
				tween.end = turn;
				tween.passed = 0;
			}
			else
			{
				tweens.Remove(tween);
				if (tween.onComplete != null)
					tween.onComplete();
			}
		}
	}
}
