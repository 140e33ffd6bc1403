// Stand-in for the NGUI library's widgets: plain components that keep what is set on them and draw
// nothing. Not NGUI.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField]
	Color mColor = Color.white;

	/// <summary>
	/// Kept in a serialized field, so a copy of the widget keeps it.
	/// </summary>
	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	/// <summary>
	/// The colour's alpha.
	/// </summary>
	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	public string text { get; set; }
}

public class UISprite : UIWidget
{
}

public class UIFilledSprite : UISprite
{
	public float fillAmount { get; set; } = 1f;
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollBar : MonoBehaviour
{
}

public class Localization : MonoBehaviour
{
}

public static class NGUITools
{
	public static void DestroyImmediate(Object obj)
	{
		Object.DestroyImmediate(obj);
	}
}
