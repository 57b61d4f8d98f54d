// Stand-in for the UI library: widgets, sprites, labels, buttons with their click delegates, the
// progress bar, sprite animation, drag and drop, the touch camera, NGUITools and Localization
// (read from Resources/Localization.csv). Nothing is drawn: the start prints what is on screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100, height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	/// <summary>Sizes the widget to its art; the stand-in has no art, so the size stays.</summary>
	public void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
	public float fillAmount = 1;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UITexture : UIWidget { }

public class UIAtlas : MonoBehaviour { }

/// <summary>A scene's wiring of a button to a handler: the target and its method's name.</summary>
public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute() { Engine.Call(target, methodName, null); }
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
	public bool isEnabled = true;

	void OnClick()
	{
		if (isEnabled)
			foreach (EventDelegate d in onClick.ToArray()) d.Execute();
	}
}

public class UIProgressBar : MonoBehaviour
{
	public float value = 1;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = string.Empty;
	public int framesPerSecond = 30;
	public bool isPlaying { get; private set; }

	/// <summary>Collects the atlas' frames; the stand-in's atlases hold no art.</summary>
	public void RebuildSpriteList() { }

	public void Play() { isPlaying = true; }
}

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 totalDelta;
	}

	public static MouseOrTouch currentTouch;
}

/// <summary>Follows a touch that presses it, drags it and lets it go.</summary>
public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }

	public Restriction restriction = Restriction.None;
	public bool interactable = true;

	protected Transform mTrans;
	protected Collider mCollider;
	protected Collider2D mCollider2D;
	protected UICamera.MouseOrTouch mTouch;
	protected bool mDragging;

	protected virtual void Awake()
	{
		mTrans = transform;
		mCollider = GetComponent<Collider>();
		mCollider2D = GetComponent<Collider2D>();
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (isPressed) mTouch = UICamera.currentTouch;
	}

	protected virtual void OnDragStart()
	{
		if (interactable && enabled && mTouch == UICamera.currentTouch) StartDragging();
	}

	protected virtual void StartDragging() { mDragging = true; }

	protected virtual void OnDrag(Vector2 delta)
	{
		if (mDragging) mTrans.localPosition += (Vector3)delta;
	}

	protected virtual void OnDragEnd() { mDragging = false; }
}

public static class NGUITools
{
	public static float soundVolume = 1;
}

/// <summary>The game's texts: Resources/Localization.csv, KEY,English,Portuguese.</summary>
public static class Localization
{
	public static string language = "English";
	static Dictionary<string, string[]> texts;

	/// <summary>The text of the key in the current language; an unknown key reads as itself.</summary>
	public static string Get(string key)
	{
		if (texts == null) texts = Load(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
		string[] row;
		if (!texts.TryGetValue(key, out row)) return key;
		return language == "Portuguese" ? row[2] : row[1];
	}

	static Dictionary<string, string[]> Load(string file)
	{
		Dictionary<string, string[]> result = new Dictionary<string, string[]>();
		foreach (string line in File.ReadAllLines(file))
		{
			List<string> cells = Split(line);
			if (cells.Count >= 3) result[cells[0]] = cells.ToArray();
		}
		return result;
	}

	/// <summary>Splits a CSV line; a quoted cell may hold commas, and "" stands for a quote.
	/// \n in a cell stands for a new line.</summary>
	static List<string> Split(string line)
	{
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
			else if (c == '"') quoted = !quoted;
			else if (c == ',' && !quoted) { cells.Add(cell.ToString().Replace("\\n", "\n")); cell.Clear(); }
			else cell.Append(c);
		}
		cells.Add(cell.ToString().Replace("\\n", "\n"));
		return cells;
	}
}
