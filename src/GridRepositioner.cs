/*
 * Lets any script ask, through a static call, for a UI grid to re-lay out its children after 0.3
 * seconds. The request is ignored when no instance exists.
 */
using UnityEngine;

public class GridRepositioner : MonoBehaviour {
	public static GridRepositioner instance;
	public UIGrid grid;

	void Awake() {
		instance = this;
	}

	public static void RepositionGrid() {
		if(instance) {
			instance._RepositionGrid();
		}
	}
	
	void _RepositionGrid() {
		Invoke("_RepositionStart", 0.3f);
	}

	void _RepositionStart() {
		grid.repositionNow = true;
		grid.Reposition();
	}
}
