// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture, UI2DSprite), UIGrid and UIPopupList: plain state, no drawing.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Material material;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f, cellHeight = 200f;
	public int maxPerLine;
	public bool repositionNow;

	protected void Start() => Reposition();

	protected void Update()
	{
		if (repositionNow) Reposition();
	}

	/// <summary>
	/// Lays children out in rows in child order, with no sorting, unlike NGUI's UIGrid, which can
	/// also arrange vertically and sort by name.
	/// </summary>
	public void Reposition()
	{
		repositionNow = false;
		int i = 0;
		for (int c = 0; c < transform.childCount; c++) {
			Transform t = transform.GetChild(c);
			if (!t.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? i % maxPerLine : i, y = maxPerLine > 0 ? i / maxPerLine : 0;
			t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
			i++;
		}
	}
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue;

	public string value {
		get => mValue;
		set {
			if (mValue == value) return;
			mValue = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}
}
