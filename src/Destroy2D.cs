using UnityEngine;

/// <summary>
/// On the ground root: its material goes to the renderers below it, its physics material to the
/// colliders below it, and it keeps the ground's colour mask texture.
/// </summary>
public class Destroy2D : MonoBehaviour {

	private Material groundMaterial;
	private PhysicsMaterial2D groundPhysicsMaterial;
	private Texture2D maskTexture;

	public Material material {
		get { return groundMaterial; }
		set {
			groundMaterial = value;
			foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
				r.sharedMaterial = value;
			}
		}
	}

	public PhysicsMaterial2D pysicsMat {
		get { return groundPhysicsMaterial; }
		set {
			groundPhysicsMaterial = value;
			foreach (Collider2D c in GetComponentsInChildren<Collider2D>()) {
				c.sharedMaterial = value;
			}
		}
	}

	public Texture2D getMaskTexture() {
		return maskTexture;
	}

	public void setMaskTexture(Texture2D tex) {
		maskTexture = tex;
	}
}
