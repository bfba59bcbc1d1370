// Stand-in for NGUI's helpers: EventDelegate, NGUITools.SetActive and Localization (the language list).
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public void Execute() => mCallback?.Invoke();

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}

	public static void Add(List<EventDelegate> list, Callback call)
	{
		if (list != null && !list.Exists(d => d.mCallback == call)) list.Add(new EventDelegate(call));
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}

public class Localization : MonoBehaviour
{
	public static Localization instance;
	public TextAsset[] languages;
	/// <summary>
	/// A plain field here; NGUI's property loads the chosen language and relocalizes the labels
	/// when set.
	/// </summary>
	public string currentLanguage;

	protected void Awake() => instance = this;

	protected void OnDestroy()
	{
		if (instance == this) instance = null;
	}
}
