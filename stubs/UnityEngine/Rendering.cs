// Stands in for part of the Unity engine: renderers, sprites, textures, meshes, materials, Animator, Gizmos, GUI, QualitySettings (they hold values and draw nothing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material material { get; set; }
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		public Color startColor { get; set; } = Color.white;
		public Color endColor { get; set; } = Color.white;
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public class Mesh : Object { }

	public class Material : Object
	{
		Material() { }
	}

	// Blank: a placeholder from Resources.Load, or made at a size nobody reads back.
	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
		Texture2D() { }
	}

	public class Sprite : Object
	{
		Sprite() { }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { rect = rect, name = texture != null ? texture.name : "" };
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed { get; set; } = 1f;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetTrigger(string name) { parameters[name] = true; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	// Immediate-mode GUI: nothing is drawn; a button is clicked when the mouse is let go over its
	// rectangle (GUI coordinates run from the top left of the screen).
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			Vector3 mouse = Input.mousePosition;
			return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}
}
