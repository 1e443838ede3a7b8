using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fractions of the screen, 0 to 1, turned into world coordinates and moved by multiples of a
/// sprite's own size: the rule that VibrateScript and CannonMoveScript write out by hand.
/// </summary>
public static class Extensions
{
	public static float ToScreenSizeX(this float x0To1, SpriteRenderer sr, float addMyWidthAmount)
	{
		float x = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * x0To1, 0, 0)).x;
		return x + sr.bounds.size.x * addMyWidthAmount;
	}

	public static float ToScreenSizeY(this float y0To1, SpriteRenderer sr, float addMyHeightAmount)
	{
		float y = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height * y0To1, 0)).y;
		return y + sr.bounds.size.y * addMyHeightAmount;
	}

	public static void SetPosition(this SpriteRenderer sr, float x0To1, float y0To1, float addMyWidthAmount, float addMyHeightAmount)
	{
		sr.transform.position = new Vector3(x0To1.ToScreenSizeX(sr, addMyWidthAmount), y0To1.ToScreenSizeY(sr, addMyHeightAmount), 0);
	}

	public static void SetTransparency(this Image image, float alpha)
	{
		Color c = image.color;
		c.a = alpha;
		image.color = c;
	}
}
