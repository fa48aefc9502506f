/*
 * Loads a hero prefab under a given transform. While the asset loads, a placeholder preload object
 * sits at the spot; when the asset arrives, the placeholder is destroyed, the hero is instantiated
 * and placed, and Complete reports it. Asking for the same hero while a load is pending does
 * nothing, and a different id first removes current children and any pending load. RemoveHero
 * unhooks each hero's animators from the camera's low switch before destroying the hero.
 */
using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using evtedor.battle;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor;
using UnityEngine;
using Evtedor.Views.Behaviours;

using Object = UnityEngine.Object;

namespace Evtedor.Views
{
    public class HeroLoader
    {
        public event Action<GameObject> Complete;

        public void RemoveHero()
        {
            StopLoadingHero();

            // Children are copied first, because reparenting inside the transform loop would
            // change the set being enumerated.
            var heroes = new List<Transform>();

            foreach(Transform hero in _heroPlace)
            {
                if(hero != null)
                    heroes.Add(hero);
            }

            foreach(var hero in heroes)
            {
                var animators = hero.GetComponentsInChildren<AnimatorBase>();
                foreach(var animator in animators)
                {
                    _camera.SwithToLow -= animator.SwitchToLow;
                }

                hero.SetParent(null);
                Object.Destroy(hero.gameObject);
            }

            heroes.Clear();
        }

        public void LoadHero(string heroDefId)
        {
            if(_heroPlace == null)
            {
                return;
            }

            // Only a changed id clears the spot, so repeated calls for the same hero keep it.
            var placeChanged = heroDefId != _currentHeroDefId;

    		if(placeChanged)
    		{
                RemoveHero();
            }

            _currentHeroDefId = heroDefId;

            // A null id leaves the spot empty after clearing it.
            if(_currentHeroDefId == null)
            {
                return;
            }

            if(_currentHeroLoader != null)
            {
                return;
            }

            // With checkChild set, any existing child, including an earlier hero, stops a new
            // load.
            if(_checkChild && _heroPlace.childCount > 0)
            {
                return;
            }

            CreatePreload();

            // The prefab id comes from the hero defs. The handle is kept so StopLoadingHero can
            // dispose it and so LoadHero skips while it is set.
            _currentHeroLoader = ResourceStorage.Instance.Get<GameObject>(_dataCenter.Defs.heroes[_currentHeroDefId].prefabId);

            _currentHeroLoader.GetAsset(Evtedor_OnHeroPrefabLoaded);
        }

        private void Evtedor_OnHeroPrefabLoaded(GameObject prefab)
        {
            // Clearing the handle first lets a later LoadHero start another load.
            _currentHeroLoader = null;
            DestroyPreload();
            
            var hero = Object.Instantiate(prefab);
            UnitPlacement.PrepareAndPlaceUnit(hero, _camera, _heroPlace);

            if (Complete != null)
            {
                Complete(hero);
            }
        }

        private void CreatePreload()
        {
            var preloadId = _dataCenter.Defs.mapItems["heroPlace"].preloadPrefabId;
            var preloadRes = ResourceStorage.Instance.Get<GameObject>(preloadId);
            if(preloadRes == null)
            {
                throw new Exception("HeroLoader preload res is null for " + preloadId);
            }
          
            var preload = preloadRes.Asset;
            _preloadedHero = Object.Instantiate(preload);
            // The placeholder is parented to the hero spot and zeroed locally, so it sits exactly
            // at that point.
            _preloadedHero.transform.parent = _heroPlace;
            _preloadedHero.transform.localPosition = Vector3.zero;
            _preloadedHero.transform.localRotation = Quaternion.identity;
        }
  
        private void DestroyPreload()
        {
            if(_preloadedHero != null)
            {
                Object.Destroy(_preloadedHero);
            }
            _preloadedHero = null;
        }

        public void StopLoadingHero()
        {
            if(_currentHeroLoader != null)
            {
                _currentHeroLoader.Dispose();
                _currentHeroLoader = null;
            }

            DestroyPreload();
        }

        private string _currentHeroDefId;
        private Transform _heroPlace;
        private IResource<GameObject> _currentHeroLoader;
        private IDataCenter _dataCenter;
        private bool _checkChild;
        private GameObject _preloadedHero;
        private GameCamera _camera;

        public HeroLoader(IDataCenter dc, Transform point, bool checkChild = false)
        {
            _dataCenter = dc;
            _checkChild = checkChild;
            _heroPlace = point;
            // The camera is taken once here; heroes are placed with it, and RemoveHero
            // unsubscribes their animators from it.
            _camera = CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland);
        }
    }
}
