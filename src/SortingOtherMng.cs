/*
 * Assigns sorting orders to the renderers in a transform hierarchy, offset from a base value
 * passed to Init. Init runs two walks over the root and its active descendants. The first walk
 * counts components of each kind into shared counters, arrays are then sized from those counts,
 * and the second walk fills them while counting back down. The last step writes the orders,
 * placing each kind of renderer in its own band above the base.
 */
using UnityEngine;

public class SortingOtherMng
{
    public SortingOtherMng()
    {
        this.layerBullet = 0;
        this._meshRenderer = 0;
        this._spriteRenderer = 0;
        this._particleSystem = 0;
        this._particleRenderer = 0;
        this._trailRenderer = 0;
        this._isMainObj = false;
    }

	/// <summary>
	/// Base sorting values for different kinds of objects. Several share a value, such as 100 and
	/// 250.
	/// </summary>
	public const int ENEMY_AIR			= 50;
	public const int ENEMY_SHIP			= 100;
	public const int ENEMY_TURET		= 100;
	public const int PLAYER_BULLET		= 150;
	public const int ENEMY_BULLET		= 200;
	public const int POWERUP			= 250;
	public const int EXPLOSION			= 250;
	public const int POWERUP_EFF		= 250;

	private MeshRenderer[] meshRenderer;
	private SpriteRenderer[] spriteRenderer;
	private ParticleSystem[] particleSystem;
	private ParticleRenderer[] particleRenderer;
	private TrailRenderer[] trailRenderer;

	private int layerBullet;

	/// <summary>
	/// Offsets added to the base for each renderer kind. MESH is not read, because meshes use base
	/// plus index directly.
	/// </summary>
	private enum RENDERLAYER
	{
		MESH		= 0,
		SPRITE		= 5,
		PARTICLES	= 10,
		PARTICLER	= 15,
		TRAILR		= 20,
	}

	/// <summary>
	/// The steps must run in this order, because the arrays are sized from the counts that the
	/// first walk gathers.
	/// </summary>
	public void Init(Transform trans, int _layerBullet)
	{
		layerBullet = _layerBullet;
		CountSortingViewData(trans);
		InitSortingViewData();
		InitSortingViewData(trans);
		InitSortingView();
	}

	private void SortingMesh(MeshRenderer mesh, int sortingOther)
	{
		if (mesh)
		{
			mesh.sortingOrder = (sortingOther);
		}
	}

	private void SortingSprite(SpriteRenderer sprite, int sortingOther)
	{
		if (sprite)
		{
			sprite.sortingOrder = sortingOther;
		}
	}

	private void SortingParticle(ParticleSystem particleSystem, int sortingOther)
	{
		if (particleSystem)
		{
			particleSystem.renderer.sortingOrder = sortingOther;
		}
	}

	private void SortingParticle(ParticleRenderer particleRenderer, int sortingOther)
	{
		if (particleRenderer)
		{
			particleRenderer.sortingOrder = sortingOther;
		}
	}

	private void SortingParticle(TrailRenderer trailRenderer, int sortingOther)
	{
		if (trailRenderer)
		{
			trailRenderer.sortingOrder = sortingOther;
		}
	}

	private int _meshRenderer = 0;
	private int _spriteRenderer = 0;
	private int _particleSystem = 0;
	private int _particleRenderer = 0;
	private int _trailRenderer = 0;
	private bool _isMainObj = false;
	/// <summary>
	/// _isMainObj makes the root itself be checked only once, while recursion covers children. A
	/// child whose activeSelf is false is skipped together with its whole subtree.
	/// </summary>
	private void CountSortingViewData(Transform trans)
	{
		if (_isMainObj == false)
		{
			CheckSortingViewData(trans);
			_isMainObj = true;
		}
		
		for (int i = 0; i < trans.childCount; i++)
		{
			if (trans.GetChild(i).gameObject.activeSelf)
			{
				CheckSortingViewData(trans.GetChild(i));
				CountSortingViewData(trans.GetChild(i));
			}
		}
	}

	/// <summary>
	/// _isMainObj is reset here so that the fill walk also includes the root.
	/// </summary>
	private void InitSortingViewData()
	{
		meshRenderer = new MeshRenderer[_meshRenderer];
		spriteRenderer = new SpriteRenderer[_spriteRenderer];
		particleSystem = new ParticleSystem[_particleSystem];
		particleRenderer = new ParticleRenderer[_particleRenderer];
		trailRenderer = new TrailRenderer[_trailRenderer];
		_isMainObj = false;
	}

	/// <summary>
	/// This walk must see the same active hierarchy as the counting walk, so that each array gets
	/// exactly as many entries as it was sized for.
	/// </summary>
	private void InitSortingViewData(Transform trans)
	{
		if (_isMainObj == false)
		{
			AddSortingViewData(trans);
			_isMainObj = true;
		}
		
		for (int i = 0; i < trans.childCount; i++)
		{
			if (trans.GetChild(i).gameObject.activeSelf)
			{
				AddSortingViewData(trans.GetChild(i));
				InitSortingViewData(trans.GetChild(i));
			}
		}
	}

	/// <summary>
	/// Only the first matching kind is counted, in the order mesh, sprite, particle system,
	/// particle renderer, trail, so an object is counted once.
	/// </summary>
	private void CheckSortingViewData(Transform trans)
	{
		if (trans.GetComponent<MeshRenderer>() != null)
		{
			_meshRenderer++;
		}
		else if (trans.GetComponent<SpriteRenderer>() != null)
		{
			_spriteRenderer++;
		}
		else if (trans.GetComponent<ParticleSystem>() != null)
		{
			_particleSystem++;
		}
		else if (trans.GetComponent<ParticleRenderer>() != null)
		{
			_particleRenderer++;
		}
		else if (trans.GetComponent<TrailRenderer>() != null)
		{
			_trailRenderer++;
		}
		else
		{
		}
	}

	/// <summary>
	/// The pre-decrement fills each array from its end, so the arrays hold objects in reverse walk
	/// order and the counters are back to 0 after a full fill.
	/// </summary>
	private void AddSortingViewData(Transform trans)
	{
		if (trans.GetComponent<MeshRenderer>() != null)
		{
			meshRenderer[--_meshRenderer] = trans.GetComponent<MeshRenderer>();
		}
		else if (trans.GetComponent<SpriteRenderer>() != null)
		{
			spriteRenderer[--_spriteRenderer] = trans.GetComponent<SpriteRenderer>();
		}
		else if (trans.GetComponent<ParticleSystem>() != null)
		{
			particleSystem[--_particleSystem] = trans.GetComponent<ParticleSystem>();
		}
		else if (trans.GetComponent<ParticleRenderer>() != null)
		{
			particleRenderer[--_particleRenderer] = trans.GetComponent<ParticleRenderer>();
		}
		else if (trans.GetComponent<TrailRenderer>() != null)
		{
			trailRenderer[--_trailRenderer] = trans.GetComponent<TrailRenderer>();
		}
		else
		{
		}
	}

	private void InitSortingView()
	{
		for (int i = 0; i < meshRenderer.Length; i++)
		{
			// Meshes get base plus index; for example, with base 150 three meshes get 150, 151 and
			// 152.
			SortingMesh(meshRenderer[i], layerBullet + i);
		}

		for (int i = 0; i < spriteRenderer.Length; i++)
		{
			// Sprites keep their existing order as an offset, so with base 150 a sprite at order 2
			// becomes 157 and sprites keep their order among themselves.
			SortingSprite(spriteRenderer[i], layerBullet + (int)RENDERLAYER.SPRITE + spriteRenderer[i].sortingOrder);
		}

		for (int i = 0; i < particleSystem.Length; i++)
		{
			// Particle systems get base plus 10 plus index, so with base 150 two systems get 160
			// and 161.
			SortingParticle(particleSystem[i], layerBullet + (int)RENDERLAYER.PARTICLES + i);
		}

		for (int i = 0; i < particleRenderer.Length; i++)
		{
			SortingParticle(particleRenderer[i], layerBullet + (int)RENDERLAYER.PARTICLER + i);
		}

		for (int i = 0; i < trailRenderer.Length; i++)
		{
			SortingParticle(trailRenderer[i], layerBullet + (int)RENDERLAYER.TRAILR + i);
		}
	}

	/// <summary>
	/// The getters return the internal arrays themselves, so changes a caller makes to them are
	/// seen by this object.
	/// </summary>
	public MeshRenderer[] GetMeshRenderer()
	{
		return meshRenderer;
	}

	public SpriteRenderer[] GetSpriteRenderer()
	{
		return spriteRenderer;
	}

	public ParticleSystem[] GetParticleSystem()
	{
		return particleSystem;
	}

	public ParticleRenderer[] GetParticleRenderer()
	{
		return particleRenderer;
	}

	public TrailRenderer[] GetTrailRenderer()
	{
		return trailRenderer;
	}
}
