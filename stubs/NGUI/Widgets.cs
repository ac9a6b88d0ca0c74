// NGUI stand-in: the widgets, panel, button, progress bar and the scene-only components the scripts use.
using UnityEngine;

/// <summary>
/// What a widget and a panel share: an alpha that TweenAlpha can drive.
/// </summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>
/// A drawn rectangle: colour (alpha kept as set, not clamped), depth and a size in pixels that can
/// follow one side by the current aspect.
/// </summary>
public class UIWidget : UIRect
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight,
	}

	public Color color = Color.white;
	public int depth;
	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	int mWidth = 100;
	int mHeight = 100;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	/// <summary>With BasedOnWidth, the height follows by the current aspect.</summary>
	public int width
	{
		get { return mWidth; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth && mWidth != 0)
				mHeight = Mathf.RoundToInt(value * (float)mHeight / mWidth);
			mWidth = value;
		}
	}

	/// <summary>With BasedOnHeight, the width follows by the current aspect.</summary>
	public int height
	{
		get { return mHeight; }
		set
		{
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight && mHeight != 0)
				mWidth = Mathf.RoundToInt(value * (float)mWidth / mHeight);
			mHeight = value;
		}
	}

	public virtual Texture mainTexture
	{
		get { return null; }
		set { throw new System.NotSupportedException(GetType().Name + " has no texture of its own"); }
	}

	/// <summary>Takes the size of the texture shown; without one nothing changes.</summary>
	public void MakePixelPerfect ()
	{
		Texture tex = mainTexture;
		if (tex == null)
			return;
		mWidth = tex.width;
		mHeight = tex.height;
	}
}

/// <summary>
/// A widget showing a texture, its own or its material's, filled from 0 to 1.
/// </summary>
public class UITexture : UIWidget
{
	public Material material;
	Texture mTexture;
	float mFillAmount = 1f;

	public override Texture mainTexture
	{
		get
		{
			if (mTexture != null)
				return mTexture;
			return material != null ? material.mainTexture : null;
		}
		set { mTexture = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

/// <summary>
/// A widget showing a sprite, filled from 0 to 1.
/// </summary>
public class UI2DSprite : UIWidget
{
	float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

/// <summary>
/// A button takes touches through its collider: disabling it switches the collider off.
/// </summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			return enabled && (col == null || col.enabled);
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null)
				col.enabled = value;
			else
				enabled = value;
		}
	}
}

public class UIProgressBar : MonoBehaviour
{
	float mValue;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

/// <summary>
/// A panel without clipping covers the screen, so its size is the screen's.
/// </summary>
public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}

	public float width
	{
		get { return Screen.width; }
	}

	public float height
	{
		get { return Screen.height; }
	}
}

// Components that the scripts only switch on and off; their work is the scene's.
public class UIDragObject : MonoBehaviour
{
	// NGUI's drag moves the object while this is enabled.
	void OnDrag (Vector2 delta)
	{
		if (enabled)
			transform.localPosition += (Vector3)delta;
	}
}

public class UICenterOnChild : MonoBehaviour
{
}

public class UIWrapContent : MonoBehaviour
{
}

public class UI2DSpriteAnimation : MonoBehaviour
{
}
