/*
 * Base view for objects on the battle map. Awake picks up the ViewData, AudioData and RenderHelper
 * components and adds a RenderHelper when none exists. Init stores the definition, level and
 * effect manager and, when a health bar is given, creates a buff bar under it. Stun, freeze, burn
 * and heal effects each keep their own spawned object and switch extra materials through the
 * render helper; freeze fades out over a coroutine. Virtual hooks such as SetTarget, ApplyEffect
 * and Dead let subclasses add behaviour.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Evtedor.Fx;
using Elravan.Audio;
using Elravan.Log;
using UnityEngine;
using Evtedor.Common;
using Evtedor.Fx;
using evtedor.battle;
using Elravan.Resources;
using Evtedor.Common.Tasks;

namespace Evtedor.Battle.View
{
	public class MapItem : MonoBehaviour
	{
		private RenderHelper _renderHelper;

		/// <summary>
		/// DefenseMapItem.IsRotationLocked treats a non-null value here as frozen; ApplyEffect sets
		/// it, and only the end of Unfreeze clears it.
		/// </summary>
		protected GameObject _freeze;

		protected GameObject _damageStun;

		/// <summary>
		/// Non-null while the unfreeze fade is running; Freeze and OnDestroy use it to cancel the
		/// fade.
		/// </summary>
		private Coroutine _unfreezeCoroutine;

		private GameObject _burn;

		private GameObject _hitHeal;

		protected BattleEffectManager _effectManager;

		private HealthBar _healthBar;

		private BuffBar _buffBar;

		protected float _curHealth;

		public ViewData ViewData { get; private set; }

		public MapObjectDef Definition { get; private set; }

		public int Level { get; private set; }

		protected MaterialCopyCollection _materials = new MaterialCopyCollection();
		protected AudioData AudioData { get; private set; }

		/// <summary>
		/// Records for each Animation component whether it was playing when the stun began, so that
		/// only those animations resume afterwards.
		/// </summary>
		private Dictionary<UnityEngine.Animation, bool> _animations;

        public int ObjectId { get; set; }

		private ParticleSystem[] _freezeParticles = new ParticleSystem[0];

		protected virtual void Awake()
		{
			ViewData viewData = base.gameObject.GetComponent<ViewData>();
			if (viewData != null)
			{
				ViewData = viewData;
			}
			AudioData audioData = base.gameObject.GetComponent<AudioData>();
			if (audioData != null)
			{
				AudioData = audioData;
			}
            RenderHelper renderHelper = base.gameObject.GetComponent<RenderHelper>();
			if (renderHelper != null)
			{
				_renderHelper = renderHelper;
			}
			else
			{
                // The added helper is stored with the item's renderer, so material and highlight
                // calls work on this instance; without a renderer they are skipped.
                renderHelper = base.gameObject.AddComponent<RenderHelper>();
                Renderer itemRenderer = base.gameObject.GetComponentInChildren<Renderer>();
                if (itemRenderer != null)
                {
                    renderHelper.Init(itemRenderer, itemRenderer.sharedMaterial);
                    _renderHelper = renderHelper;
                }
			}
		}

		public void Init(MapObjectDef def, int level)
		{
			Level = level;
			Definition = def;
		}

		/// <summary>
		/// With no health bar the method returns before setting health or creating the buff bar, so
		/// SetBuffState then does nothing.
		/// </summary>
		public virtual void Init(BattleEffectManager effectManager, HealthBar healthBar, MapObjectDef def, int level, string stateId, bool battle = false)
		{
            _healthBar = healthBar;
            
            Init(def, level);
			_effectManager = effectManager;
			if (_healthBar == null)
			{
				return;
			}
			_curHealth = 1f;
			Color healthBarColor = new Color(0.39453125f, 0.453125f, 0.90234375f);
			_buffBar = ResourceStorage.Instance.Get<GameObject>("BuffBar").Asset.InstantiateInParent<BuffBar>(_healthBar.transform, false);
			_healthBar.Init(healthBarColor, healthBarColor, healthBarColor);
		}

		public virtual void SetTarget(Transform target)
		{
		}

		public void Stun(GameObject effectPrefab, Material extramaterial, bool apply)
		{
			if (apply)
			{
				if (_damageStun == null)
				{
					_damageStun = effectPrefab.InstantiateInParent<GameObject>(base.transform, false);
				}
			}
			else if (_damageStun != null)
			{
				Object.Destroy(_damageStun);
				_damageStun = null;
			}
			UnityEngine.Animation[] animations = base.GetComponentsInChildren<UnityEngine.Animation>();
			// Each apply starts a new record, so states saved by an earlier apply are dropped.
			if (apply)
			{
				_animations = new Dictionary<UnityEngine.Animation, bool>();
			}
            
			foreach (UnityEngine.Animation anim in animations)
			{
				if (apply)
				{
					_animations.Add(anim, anim.isPlaying);
					anim.Stop();
				}
				else if (_animations.ContainsKey(anim) && _animations[anim])
				{
					// Animations that were not playing at apply, or were added since, stay
					// stopped.
					anim.Play();
				}
			}
		}

		/// <summary>
		/// A new freeze during a fade cancels the fade, sets particle spawn back to 1 and turns
		/// emission back on before reapplying the effect; an unfreeze leaves all cleanup to the
		/// Unfreeze coroutine.
		/// </summary>
		public virtual void Freeze(GameObject effectPrefab, Material extraMaterial, bool freezed)
		{
			if (freezed)
			{
				Material freezeMaterial = _materials.Get(extraMaterial, null);
				if (_unfreezeCoroutine != null)
				{
					StopCoroutine(_unfreezeCoroutine);
					_unfreezeCoroutine = null;
					freezeMaterial.SetFloat("_ParticleSpawn", 1f);
					ParticleSystem[] freezeParticles = _freezeParticles;
					for (int i = 0; i < freezeParticles.Length; i++)
					{
						ParticleSystem particle = freezeParticles[i];
						ParticleSystem.EmissionModule emmision = particle.emission;
						emmision.enabled = true;
					}
				}
				this.ApplyEffect(ref _freeze, effectPrefab, freezeMaterial, true);
			}
			else
			{
				_unfreezeCoroutine = StartCoroutine(Unfreeze(effectPrefab, extraMaterial));
			}
		}

		/// <summary>
		/// Fades "_ParticleSpawn" linearly from 1 to 0 over one second, so after 0.25 s it is 0.75.
		/// It then drops the material from _materials, turns the extra material off and destroys
		/// the freeze object.
		/// </summary>
		private IEnumerator Unfreeze(GameObject effectPrefab, Material baseMaterial)
		{
			float startTime = Time.time;
			Material material = _materials.Get(baseMaterial, null);
			foreach (ParticleSystem particle in _freezeParticles)
			{
				ParticleSystem.EmissionModule emmision = particle.emission;
				emmision.enabled = false;
			}
			while (Time.time < startTime + 1f)
			{
				material.SetFloat("_ParticleSpawn", Mathf.Lerp(1f, 0f, Time.time - startTime));
				yield return null;
			}
			_materials.Remove(baseMaterial);
			// With apply false, ApplyEffect only turns off the material; the effect object is
			// destroyed explicitly below.
			this.ApplyEffect(ref _freeze, effectPrefab, material, false);
			if (_freeze != null)
			{
				Object.Destroy(_freeze);
			}
			_freezeParticles = new ParticleSystem[0];
			_freeze = null;
			_unfreezeCoroutine = null;
			yield break;
		}

		/// <summary>
		/// The burn object is spawned on the first burn and kept; later calls only start or stop
		/// its BattleEffectMesh.
		/// </summary>
		public virtual void Burn(GameObject effectPrefab, Material extraMaterial, bool burn)
		{
			this.ApplyEffect(ref _burn, effectPrefab, extraMaterial, burn);
			if (_burn != null)
			{
				BattleEffectMesh effect = _burn.GetComponent<BattleEffectMesh>();
				if (burn)
				{
					// The burn prefab must carry a BattleEffectMesh, because the result of
					// GetComponent is used without a check.
					effect.Init(null, null, null);
					effect.StartEffect();
				}
				else
				{
					effect.StopEffect();
				}
			}
		}

		public void HitHeal(GameObject effectPrefab, Material extraMaterial, bool apply)
		{
			if (_renderHelper != null && extraMaterial != null)
			{
				_renderHelper.UseExtraMaterial(extraMaterial, apply);
			}
			if (apply)
			{
				if (_hitHeal == null)
				{
					_hitHeal = effectPrefab.InstantiateInParent<GameObject>(base.transform, false);
				}
			}
			else if (_hitHeal != null)
			{
				Object.Destroy(_hitHeal);
				_hitHeal = null;
			}
		}

		public void Heal(GameObject effectPrefab, Material material, bool apply)
		{
			if (_renderHelper != null)
			{
				_renderHelper.UseExtraMaterial(material, apply);
			}
		}

		/// <summary>
		/// The prefab is instantiated only while target is null, so repeated applies reuse the
		/// object; this method never destroys it.
		/// </summary>
		protected virtual void ApplyEffect(ref GameObject target, GameObject effectPrefab, Material material, bool apply)
		{
			if (apply && target == null)
			{
                target = effectPrefab.InstantiateInParent<GameObject>(base.transform, false);
			}
			if (_renderHelper != null)
			{
				_renderHelper.UseExtraMaterial(material, apply);
			}
		}

		public virtual float Health
		{
			get
			{
				return this._curHealth;
			}
			set
			{
				this._curHealth = value;
				if (this._healthBar != null)
				{
					this._healthBar.SetCurrentValue(this._curHealth);
				}
			}
		}

		public virtual void Dead(bool playSound = true)
		{
			if (playSound && AudioData != null)
			{
				AudioData.Play(AudioLibrary.BattleObjectDestroyed, AudioPriority.Default, false);
			}
			Object.Destroy(base.gameObject);
		}

		protected virtual void OnDestroy()
		{
			if (_unfreezeCoroutine != null)
			{
				StopCoroutine(_unfreezeCoroutine);
			}
			_unfreezeCoroutine = null;
		}

		/// <summary>
		/// Both highlight methods need the render helper from Awake, which exists only when a
		/// Renderer was found; without it they log an error.
		/// </summary>
		public void Hilight()
		{
			if (_renderHelper != null)
			{
				_renderHelper.AnimateColors(new Color(0f, 0f, 0.3f, 1f), new Color(0.3f, 0.3f, 1f, 1f), 0.7f, true, null);
			}
			else
			{
				Tracer.LogError("no _renderHelper for map item: " + (base.gameObject!=null? base.gameObject.name:null), TagType.VIEW);
			}
		}

		public void Unhilight()
		{
			if (_renderHelper != null)
			{
				_renderHelper.SetDefaultMaterial();
			}
			else
			{
                Elravan.Log.Tracer.LogError("no _renderHelper for map item: " + (base.gameObject != null ? base.gameObject.name : null), TagType.VIEW);
			}
		}

		public void SetBuffState(string buffId, Texture icon, bool apply)
		{
			if (_buffBar == null)
			{
				return;
			}
			if (apply)
			{
				_buffBar.AddBuff(buffId, icon);
			}
			else
			{
				_buffBar.RemoveBuff(buffId);
			}
		}
	}
}
