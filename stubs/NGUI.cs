// Stand-in for NGUI, the 2D UI kit: a label's text, a sprite's name, a grid that lays out its
// children when asked, and an alpha tween. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

/// <summary>Lays out the children that are left in a row, one cell apart, then clears repositionNow.</summary>
public class UIGrid : MonoBehaviour
{
	public bool repositionNow;
	public float cellWidth = 1;

	void Update()
	{
		if (!repositionNow) return;
		int i = 0;
		foreach (Transform child in transform)
			if (child.gameObject.dieAt > Time.time) child.localPosition = new Vector3(cellWidth * i++, 0, 0);
		repositionNow = false;
	}
}

/// <summary>Eases alpha towards to, over duration seconds.</summary>
public class TweenAlpha : MonoBehaviour
{
	public float to;
	public float duration = 1;
	public float alpha;

	void Update()
	{
		float step = Time.deltaTime / duration;
		alpha = alpha < to ? System.Math.Min(to, alpha + step) : System.Math.Max(to, alpha - step);
	}
}
