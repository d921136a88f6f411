// Small working replacement of the iTween tween library, not iTween itself: only the calls that the
// game makes. Each tween is added to its target, waits its delay, moves the position, the scale or
// the alpha there over its time on scaled time, and then removes itself.
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EasingType { linear, easeInBack, easeOutBack, easeInOutBack }

	const float back = 1.70158f;
	string kind;
	float time, delay, elapsed;
	bool running, relative;
	EasingType easing;
	Vector3 from, to;
	Vector3[] path;

	public static void moveTo(GameObject target, float time, float delay, Vector3 value, EasingType easing = EasingType.linear)
	{
		Add(target, "move", time, delay, easing, value, null, false);
	}

	public static void moveBy(GameObject target, float time, float delay, Vector3 value, EasingType easing = EasingType.linear)
	{
		Add(target, "move", time, delay, easing, value, null, true);
	}

	public static void moveToBezier(GameObject target, float time, float delay, Vector3[] path, EasingType easing = EasingType.linear)
	{
		Add(target, "move", time, delay, easing, new Vector3(), path, false);
	}

	public static void scaleTo(GameObject target, float time, float delay, Vector3 value, EasingType easing = EasingType.linear)
	{
		Add(target, "scale", time, delay, easing, value, null, false);
	}

	public static void fadeTo(GameObject target, float time, float delay, float alpha, EasingType easing = EasingType.linear)
	{
		Add(target, "fade", time, delay, easing, new Vector3(alpha, 0), null, false);
	}

	static void Add(GameObject target, string kind, float time, float delay, EasingType easing, Vector3 to, Vector3[] path, bool relative)
	{
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.time = time;
		t.delay = delay;
		t.easing = easing;
		t.to = to;
		t.path = path;
		t.relative = relative;
		t.Run(0);
	}

	void Update()
	{
		Run(Time.deltaTime);
	}

	void Run(float dt)
	{
		elapsed += dt;
		if (elapsed < delay)
			return;
		if (!running)
			Begin();
		float p = time <= 0 ? 1 : System.Math.Min(1, (elapsed - delay) / time);
		float e = Ease(p);
		if (kind == "scale")
			transform.localScale = from + (to - from) * e;
		else if (kind == "fade")
			SetAlpha(from.x + (to.x - from.x) * e);
		else
			transform.position = path != null ? Bezier(e) : from + (to - from) * e;
		if (p >= 1)
		{
			enabled = false;
			Destroy(this);
		}
	}

	// A tween that starts stops the tweens of its kind that started earlier on its object.
	void Begin()
	{
		running = true;
		foreach (iTween t in GetComponents<iTween>())
			if (t != this && t.kind == kind && t.running)
			{
				t.enabled = false;
				Destroy(t);
			}
		if (kind == "scale")
			from = transform.localScale;
		else if (kind == "fade")
			from = new Vector3(GetComponent<SpriteRenderer>() != null ? GetComponent<SpriteRenderer>().color.a : GetComponent<Graphic>().color.a, 0);
		else
		{
			from = transform.position;
			if (relative)
				to = from + to;
		}
	}

	void SetAlpha(float a)
	{
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Graphic graphic = GetComponent<Graphic>();
		if (sprite != null)
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, a);
		if (graphic != null)
			graphic.color = new Color(graphic.color.r, graphic.color.g, graphic.color.b, a);
	}

	// De Casteljau's construction over the current position and the path's points.
	Vector3 Bezier(float e)
	{
		Vector3[] p = new Vector3[path.Length + 1];
		p[0] = from;
		path.CopyTo(p, 1);
		for (int n = p.Length - 1; n > 0; n--)
			for (int i = 0; i < n; i++)
				p[i] = p[i] + (p[i + 1] - p[i]) * e;
		return p[0];
	}

	float Ease(float p)
	{
		float s = back * 1.525f;
		switch (easing)
		{
			case EasingType.easeInBack:
				return p * p * ((back + 1) * p - back);
			case EasingType.easeOutBack:
				p -= 1;
				return p * p * ((back + 1) * p + back) + 1;
			case EasingType.easeInOutBack:
				p *= 2;
				if (p < 1)
					return p * p * ((s + 1) * p - s) / 2;
				p -= 2;
				return (p * p * ((s + 1) * p + s) + 2) / 2;
		}
		return p;
	}
}
