/*
 * Shows a weapon storage building with a mutator sign naming the unit of the building's mutator.
 * The sign is removed when the model state expires or when removal of the expiring item is
 * confirmed.
 */
using UnityEngine;
using Elravan.Common;
using Evtedor.Fx;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using Evtedor.Models;
using Assets.Scripts.Evtedor.Views;
using Evtedor.Extension;

namespace Evtedor.Views
{
	public class WeaponStorageView : MapItemView<WeaponStorageModel>
	{
		private UnitSignEffect _unitSignEffect;

		public override void Init(
			IMapItemModel model, 
			ITickScheduler tickScheduler, 
			IDataCenter dataCenter, 
			IGuiManager guiManager, 
			bool swappable, 
			IDamageStateProxy damageProxy)
		{
			base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

			_model.StateChanged += OnModelStateChanged;
			InitSign();
		}

		private void OnModelStateChanged(int itemId)
		{
			if (_model.State.IsExpired())
			{
				DestroySignEffect();
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			if (_model != null)
			{
				_model.StateChanged -= OnModelStateChanged;
			}
		}

		protected override void OnRemoveExpiringItemConfirmed()
		{
			DestroySignEffect();
			base.OnRemoveExpiringItemConfirmed();
		}

		private void DestroySignEffect()
		{
			if (_unitSignEffect == null)
			{
				return;
			}

			// The effect is disposed before its GameObject is destroyed, but the field keeps the
			// reference afterwards.
			_unitSignEffect.Dispose();
			Destroy(_unitSignEffect.gameObject);
		}

		private void InitSign()
		{
			CreateEffect(EffectType.Mutator, (GameObject fx) =>
			{
				_unitSignEffect = fx.GetComponent<UnitSignEffect>();

				// The effect is created asynchronously, so the state may already have expired when
				// it arrives; in that case it is destroyed at once.
				if (_model.State.IsExpired())
				{
					DestroySignEffect();
					return;
				}

				// Looks up the mutator def by the storage def's unitMutatorId and shows that
				// mutator's unit id on the sign.
				_unitSignEffect.SetActive(_dataCenter.Defs.unitMutators[_model.Def.unitMutatorId].unitId);
			});
		}
	}
}
