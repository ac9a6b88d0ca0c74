// NGUI stand-in: the tweens, which move their object from 'from' to 'to' over 'duration', and EventDelegate.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Calls a method by name on a behaviour, private ones too, as a tween's end does.
/// </summary>
public class EventDelegate
{
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate (MonoBehaviour target, string methodName, params object[] parameters)
	{
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	public void Execute ()
	{
		if (target == null)
			return;
		int count = parameters == null ? 0 : parameters.Length;
		for (System.Type type = target.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (method.Name == methodName && method.GetParameters().Length == count)
				{
					method.Invoke(target, count == 0 ? null : parameters);
					return;
				}
			}
		}
		throw new System.MissingMethodException(target.GetType().Name, methodName);
	}
}

/// <summary>
/// While enabled, moves its factor by Time.deltaTime / duration towards its end (1 forward, 0 in
/// reverse) and applies it; Once stops there, disables itself and calls onFinished, Loop starts
/// over and PingPong turns back.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor;
	bool mForward = true;

	public float tweenFactor
	{
		get { return mFactor; }
		set { mFactor = Mathf.Clamp01(value); }
	}

	protected void Update ()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		mFactor += mForward ? step : -step;
		bool finished = false;
		if (mFactor > 1f || mFactor < 0f)
		{
			if (style == Style.Loop)
				mFactor -= Mathf.Floor(mFactor);
			else if (style == Style.PingPong)
			{
				mFactor = mFactor > 1f ? 2f - mFactor : -mFactor;
				mForward = !mForward;
			}
			else
			{
				mFactor = Mathf.Clamp01(mFactor);
				finished = true;
			}
		}
		Apply(mFactor);
		if (finished)
		{
			// Disabled before the callbacks, so one that plays the tween again keeps it running.
			enabled = false;
			foreach (EventDelegate callback in new List<EventDelegate>(onFinished))
				callback.Execute();
		}
	}

	public void PlayForward ()
	{
		mForward = true;
		enabled = true;
	}

	public void PlayReverse ()
	{
		mForward = false;
		enabled = true;
	}

	/// <summary>Back to the start values ('from'), applied at once.</summary>
	public void ResetToBeginning ()
	{
		mFactor = 0f;
		Apply(mFactor);
	}

	protected abstract void Apply (float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	protected override void Apply (float factor)
	{
		Vector3 value = Vector3.Lerp(from, to, factor);
		if (worldSpace)
			transform.position = value;
		else
			transform.localPosition = value;
	}

	/// <summary>
	/// Moves go from where it is to pos, with its first TweenPosition (added when it has none).
	/// </summary>
	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition comp = go.GetComponent<TweenPosition>();
		if (comp == null)
			comp = go.AddComponent<TweenPosition>();
		comp.worldSpace = worldSpace;
		comp.from = worldSpace ? go.transform.position : go.transform.localPosition;
		comp.to = pos;
		comp.duration = duration;
		comp.style = Style.Once;
		comp.ResetToBeginning();
		comp.PlayForward();
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Apply (float factor)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply (float factor)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>
/// Fades the widget (or panel) on its object; without one it keeps the value itself.
/// </summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mAlpha = 1f;

	public float alpha
	{
		get
		{
			UIRect rect = GetComponent<UIRect>();
			return rect != null ? rect.alpha : mAlpha;
		}
		set
		{
			mAlpha = value;
			UIRect rect = GetComponent<UIRect>();
			if (rect != null)
				rect.alpha = value;
		}
	}

	protected override void Apply (float factor)
	{
		alpha = Mathf.Lerp(from, to, factor);
	}
}

/// <summary>
/// Tints the widget on its object.
/// </summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Apply (float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = Color.Lerp(from, to, factor);
	}
}
