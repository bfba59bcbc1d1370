/*
 * Deletes all stored preferences and reloads the game scene.
 */
using UnityEngine;

public class ResetAll : MonoBehaviour {

	void OnClick()
	{
		Debug.Log("RESET ALL");
		CryptoPlayerPrefs.DeleteAll();
		Application.LoadLevel("SceneGame");
	}
}
