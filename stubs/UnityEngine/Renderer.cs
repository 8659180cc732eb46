// Stand-in for UnityEngine.Renderer and its kinds (MeshRenderer, SpriteRenderer, TrailRenderer, ParticleRenderer)
// (engine not available): plain components that keep their values; nothing is drawn. Renderer.material gives the
// renderer its own copy of the shared material on first use, as the engine does.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material shared;
		bool ownMaterial;

		public bool enabled = true;
		public int sortingOrder;

		public Material sharedMaterial
		{
			get { return shared; }
			set
			{
				shared = value;
				ownMaterial = false;
			}
		}

		public Material material
		{
			get
			{
				if (!ownMaterial && shared != null)
				{
					Material own = new Material(shared);
					own.name = shared.name + " (Instance)";
					shared = own;
					ownMaterial = true;
				}
				return shared;
			}
			set { sharedMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class TrailRenderer : Renderer
	{
	}

	public class ParticleRenderer : Renderer
	{
	}
}
