// Stand-in for the LeanTween library: move(RectTransform, to, time) tweens the anchored position
// over the frames, as the library's own runner object would.
using UnityEngine;

/// <summary>
/// Only easeOutQuad, k·(2−k), exists, and as the enum's default value it also shapes tweens never
/// given setEase, unlike the library, whose default is linear.
/// </summary>
public enum LeanTweenType
{
	easeOutQuad
}

public class LTDescr
{
	internal RectTransform rect;
	internal Vector2 from;
	internal Vector2 to;
	internal float time;
	internal float passed;
	internal LeanTweenType ease;

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	System.Collections.Generic.List<LTDescr> tweens = new System.Collections.Generic.List<LTDescr>();

	public static LTDescr move(RectTransform rect, Vector3 to, float time)
	{
		if (!runner)
		{
			GameObject go = new GameObject("~LeanTween");
			DontDestroyOnLoad(go);
			runner = go.AddComponent<LeanTween>();
		}
		LTDescr tween = new LTDescr { rect = rect, from = rect.anchoredPosition, to = to, time = time };
		runner.tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (LTDescr t in tweens.ToArray())
		{
			t.passed += Time.deltaTime;
			float k = Mathf.Clamp(t.passed / t.time, 0f, 1f);
			if (t.ease == LeanTweenType.easeOutQuad) k = k * (2f - k);
			t.rect.anchoredPosition = new Vector2(t.from.x + (t.to.x - t.from.x) * k, t.from.y + (t.to.y - t.from.y) * k);
			if (k >= 1f) tweens.Remove(t);
		}
	}
}
