using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed commands: what the engine's touch, keys, contacts and frames would do.
/// </summary>
public static class Commands
{
	public static void Execute(string line)
	{
		string[] p = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return;
		string rest = string.Join(" ", p.Skip(1));
		switch (p[0])
		{
			case "wait": Wait(Number(p[1])); break;
			case "tap": Act(rest, go => Touch(go, Vector2.zero, false)); break;
			case "drag": Act(string.Join(" ", p.Skip(1).Take(p.Length - 3)), go => Touch(go, new Vector2(Number(p[p.Length - 2]), Number(p[p.Length - 1])), true)); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1])); Engine.Frame(); break;
			case "mouse": Input.Mouse(Number(p[1]), Number(p[2]), p[3] == "down"); Engine.Frame(); break;
			case "trigger": Contact(p, (go, other) => go.SendMessage("OnTriggerEnter", other.GetComponent<Collider>())); break;
			case "collide": Contact(p, (go, other) => go.SendMessage("OnCollisionEnter", new Collision(other.transform))); break;
			case "show": Show(); break;
			default: Engine.Print("unknown command: " + p[0]); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>Runs the game that long at 60 frames a second.</summary>
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60) && !Application.hasQuit; i++) Engine.Frame();
	}

	/// <summary>The active object of that name, or whose path ends with it: no touch or contact
	/// reaches one that is not on screen.</summary>
	public static GameObject Find(string name)
	{
		return Engine.Objects.FirstOrDefault(go => go.activeInHierarchy && (go.name == name || Path(go).EndsWith("/" + name)));
	}

	public static string Path(GameObject go)
	{
		Transform parent = go.transform.parent;
		return parent == null ? go.name : Path(parent.gameObject) + "/" + go.name;
	}

	static void Act(string name, Action<GameObject> action)
	{
		GameObject go = Find(name);
		if (go == null) { Engine.Print(name + " is not on screen"); return; }
		if (Covered(go.transform)) { Engine.Print(name + " is covered"); return; }
		action(go);
		Engine.Frame();
	}

	/// <summary>What covers the object from a touch: a screen opened over its own, or the collider
	/// that covers the minigames while the dialogue, tutorial or loading shows.</summary>
	static bool Covered(Transform t)
	{
		ScreenManager sm = ScreenManager.Instance;
		if (t == null || sm == null) return false;
		if (sm.openScreens.Take(sm.openScreens.Count - 1).Any(s => ((Component)s).transform == t)) return true;
		return (t == sm.gameScreenGameObj.transform && sm.colliderMinigames.activeSelf) || Covered(t.parent);
	}

	/// <summary>A touch: press, then a drag by delta or a click, then release. A disabled button,
	/// or an object whose collider is disabled, takes no touch.</summary>
	static void Touch(GameObject go, Vector2 delta, bool drag)
	{
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled) { Engine.Print(go.name + " is disabled"); return; }
		Collider collider = go.GetComponent<Collider>();
		if (collider != null && !collider.enabled) { Engine.Print(go.name + " takes no touch"); return; }
		UICamera.currentTouch = new UICamera.MouseOrTouch { totalDelta = delta };
		go.SendMessage("OnPress", true);
		if (drag)
		{
			go.SendMessage("OnDragStart");
			go.SendMessage("OnDrag", delta);
			go.SendMessage("OnDragEnd");
		}
		go.SendMessage("OnPress", false);
		if (!drag) go.SendMessage("OnClick");
	}

	/// <summary>NAME and OTHER may hold spaces ("Item 3"): the first split that finds both.</summary>
	static void Contact(string[] p, Action<GameObject, GameObject> action)
	{
		for (int k = 2; k < p.Length; k++)
		{
			GameObject go = Find(string.Join(" ", p.Skip(1).Take(k - 1)));
			GameObject other = Find(string.Join(" ", p.Skip(k)));
			if (go != null && other != null) { action(go, other); Engine.Frame(); return; }
		}
		Engine.Print("no such objects");
	}

	/// <summary>The object and all under it, in the tree's order.</summary>
	static IEnumerable<GameObject> Tree(GameObject go)
	{
		return new[] { go }.Concat(go.transform.Cast<Transform>().SelectMany(t => Tree(t.gameObject)));
	}

	/// <summary>A widget's alpha times its parents', as the UI library draws it.</summary>
	static float Alpha(Transform t)
	{
		UIWidget widget = t.GetComponent<UIWidget>();
		return (widget == null ? 1 : widget.alpha) * (t.parent == null ? 1 : Alpha(t.parent));
	}

	/// <summary>The open screens, each active label's text, each sprite whose art the code set and
	/// each active button.</summary>
	public static void Show()
	{
		ScreenManager manager = ScreenManager.Instance;
		List<string> screens = manager == null ? new List<string>() : manager.openScreens.Select(s => ((Component)s).name).ToList();
		Engine.Print("screens: " + string.Join(", ", screens));
		foreach (GameObject go in Engine.Objects.Where(g => g.transform.parent == null).SelectMany(Tree).Where(g => g.activeInHierarchy))
		{
			UILabel label = go.GetComponent<UILabel>();
			if (label != null && label.enabled && Alpha(go.transform) > 0 && label.text != string.Empty)
				Engine.Print("label " + Path(go) + ": " + label.text.Replace("\n", " "));
			UISprite sprite = go.GetComponent<UISprite>();
			if (sprite != null && sprite.enabled && Alpha(go.transform) > 0 && sprite.spriteName != go.name)
				Engine.Print("sprite " + Path(go) + ": " + sprite.spriteName);
			UIButton button = go.GetComponent<UIButton>();
			if (button != null)
				Engine.Print("button " + Path(go) + (button.isEnabled ? "" : " (disabled)"));
		}
	}
}
