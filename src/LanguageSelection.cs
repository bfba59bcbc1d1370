using UnityEngine;

/// <summary>
/// Very simple example of how a language selection drop-down list can be made. Attach this script to the game object with UIPopupList.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
 	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		// Set the initial labels
		if (Localization.instance != null && Localization.instance.languages != null && Localization.instance.languages.Length > 0)
		{
			// With no languages loaded, the list keeps its existing items.
			mList.items.Clear();

			// Populate the list with language names
			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset ta = Localization.instance.languages[i];
				// Null assets are skipped, so list positions may not match the languages array;
				// selection goes by name.
				if (ta != null) mList.items.Add(ta.name);
			}

			// Set the starting language
			mList.value = Localization.instance.currentLanguage;
		}
		// Notify this script when the selection changes
		EventDelegate.Add(mList.onChange, OnChange);
	}
	

	void OnChange ()
	{
		// UIPopupList.current is the list raising this event.
		if (Localization.instance != null)
			Localization.instance.currentLanguage = UIPopupList.current.value;
	}
}
