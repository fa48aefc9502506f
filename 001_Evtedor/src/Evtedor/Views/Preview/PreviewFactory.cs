/*
 * Builds preview views for map item models. A fixed table maps each model's exact runtime type to
 * a view component type. Create adds that component to the parent object and initialises it with
 * the shared data center and GUI manager and a damage proxy made for that model by the injected
 * delegate. It then moves the parent to the "Interactive" layer. Many models share
 * CommonItemPreview, and several ranged defence models reuse SniperTowerPreview.
 */
using Assets.Scripts.Evtedor.Views;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Models;
using Evtedor.Views.Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using Evtedor.Models.ClanBase;

namespace Evtedor.Views.Preview
{
	public class PreviewFactory : IMapItemViewFactory
	{
		private readonly IGuiManager _guiManager;
		private readonly IDataCenter _dataCenter;
	    private Func<IMapItemModel, IDamageStateProxy> _damageStateProxyCreator;

		/// <summary>
		/// Keys are exact runtime types: a subclass of a listed model does not match and makes
		/// Create throw.
		/// </summary>
		private readonly Dictionary<Type, Type> _map
			= new Dictionary<Type, Type>
          {
              {typeof(HeadquartersModel), typeof(HeadquartersPreview)},
              {typeof(OutpostModel), typeof(CommonItemPreview)},
              {typeof(ResGeneratorModel), typeof(CommonItemPreview)},
              {typeof(CommandPostModel), typeof(CommonItemPreview)},
              {typeof(ResStorageModel), typeof(CommonItemPreview)},
              {typeof(TrainingGroundModel), typeof(TrainingGroundPreview)},
              {typeof(SniperTowerModel), typeof(SniperTowerPreview)},
              {typeof(BuildersBaseModel), typeof(CommonItemPreview)},
              {typeof(HeroPlaceModel), typeof(HeroPlacePreview)},
              {typeof(MercenaryCenterModel), typeof(CommonItemPreview)},
              {typeof(AcademyModel), typeof(CommonItemPreview)},
              {typeof(ObstacleModel), typeof(ObstaclePreview)},
              {typeof(SafeBoxModel), typeof(CommonItemPreview)},
              {typeof(MineModel), typeof(MinePreview)},
              {typeof(RocketLauncherModel), typeof(SniperTowerPreview)},
              {typeof(TimeTowerModel), typeof(SniperTowerPreview)},
              {typeof(SupplyMapItemModel), typeof(CommonItemPreview)},
              {typeof(FlameGunModel), typeof(SniperTowerPreview)},
              {typeof(DockModel), typeof(CommonItemPreview)},
              {typeof(DeployTransportModel), typeof(DeployTransportPreview)},

              {typeof(ClanHeadquartersModel), typeof(CommonItemPreview)},
              {typeof(ClanFactoryModel), typeof(CommonItemPreview)},
              {typeof(ClanClubModel), typeof(CommonItemPreview)},
              
              {typeof(ClanLockedAreaModel), typeof(CommonItemPreview)},

              {typeof(AirportModel), typeof(CommonItemPreview)},
              {typeof(BlackMarketModel), typeof(CommonItemPreview)},
              {typeof(WorkshopModel), typeof(CommonItemPreview)},
              {typeof(HiddenFlameGunModel), typeof(CommonItemPreview)},
              {typeof(NeuroMachinegunModel), typeof(CommonItemPreview)},
              {typeof(GuerillaFacilityModel), typeof(CommonItemPreview)},
              {typeof(WeaponStorageModel), typeof(CommonItemPreview)},

              {typeof(StatueMapItemModel), typeof(CommonItemPreview)}
          };

		public PreviewFactory(IDataCenter dataCenter, IGuiManager guiManager, 
		    Func<IMapItemModel, IDamageStateProxy> damageStateProxyCreator)
		{
			_guiManager = guiManager;
			_dataCenter = dataCenter;
		    _damageStateProxyCreator = damageStateProxyCreator;
		}

	    public IMapItemView Create(GameObject parent, IMapItemModel model)
		{
			var modelType = model.GetType();
			if (!_map.ContainsKey(modelType))
			{
				throw new Exception(string.Format("No view type specified for {0}. Check OtherViewFactory", modelType.Name));
			}
			var viewType = _map[modelType];
			// The view is added as a component on the parent itself, so it shares the parent's
			// GameObject.
			var view = parent.AddComponent(viewType) as IMapItemView;
			// A scheduler of null and swappable false are passed; the delegate is called once per
			// view, so each view gets its own proxy.
			view.Init(model, null, _dataCenter, _guiManager, false, _damageStateProxyCreator(model));
			parent.layer = LayerMask.NameToLayer("Interactive");

			return view;
		}
	}
}
