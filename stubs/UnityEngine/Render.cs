// Stand-in for the Unity engine's rendering (UnityEngine): renderers, materials, sprites, GUIText and TextAsset hold their values (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		public Color color = new Color(1, 1, 1);
		public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material(string name = "Material") => this.name = name;
		public void SetColor(string property, Color c) => colors[property] = c;
		public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : color;
	}

	public class Sprite : Object {
		public static Sprite Create(string name) => new Sprite { name = name };
	}

	public class TextAsset : Object {
		public string text;
		public TextAsset(string text = "") => this.text = text;
	}

	public class Renderer : Component {
		public bool enabled = true;
		/// <summary>
		/// A plain field here, so renderers that share a Material also share its changes; Unity's
		/// getter gives each renderer its own copy.
		/// </summary>
		public Material material;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}
	public class TrailRenderer : Renderer {
		public float time = 5, startWidth = 1, endWidth = 1;
	}

	public class GUIText : Behaviour {
		public string text = "";
		public Material material = new Material("Font Material");
	}
}
