/*
 * Two helpers for organizing and reusing scene objects. GameObjectManager groups objects under one
 * container per GoType, created lazily at the origin, and can enable, look up or destroy a whole
 * group. GameObjectPool keeps instances of one named prefab. Its Get hands out a free instance or
 * makes a new one, loading the prefab asynchronously on first use and queueing callbacks until it
 * arrives. Release deactivates an instance and parks it under a shared root for reuse.
 */
using System;
using System.Collections.Generic;
using Elravan.Log;
using UnityEngine;

namespace Evtedor
{
    public class GameObjectManager : MonoBehaviour
    {
        public static GameObjectManager Instance { get; private set; }

        private Dictionary<GoType, Transform> _parents = new Dictionary<GoType, Transform>();

		void Start()
		{
		    // Instance is assigned in Start, so it is still null during other objects' Awake in
		    // the same frame.
		    Instance = this;
		}

	    private void OnDestroy()
	    {
            _parents.Clear();
	        Instance = null;
	    }

		/// <summary>
		/// The container is named after the enum value and placed at the origin; SetParent keeps
		/// the object's world position.
		/// </summary>
		public void MoveToParent(GoType goType, Transform obj)
		{
            if (_parents.ContainsKey(goType))
            {                
                obj.SetParent(_parents[goType]);
            }
            else
            {
                var parentObj = new GameObject(goType.ToString());
                parentObj.transform.position = Vector3.zero;
                _parents.Add(goType, parentObj.transform);
                obj.SetParent(_parents[goType]);
            }
		}

	    public void DestroyParent(GoType goType)
	    {
	        if (!_parents.ContainsKey(goType))
	        {
	            return;
	        }
	        var p = _parents[goType];
	        _parents.Remove(goType);
            // Destroying the container also destroys every object parented to it.
            Destroy(p.gameObject);
	    }

        public Transform GetParent(GoType goType)
        {
            if (_parents.ContainsKey(goType))
            {
                return _parents[goType];
            }

            return null;
        }

        public void SetEnabled(GoType goType, bool enabled)
	    {
	        if (_parents.ContainsKey(goType))
	        {
	            _parents[goType].gameObject.SetActive(enabled);
	        }
	    }
    }

    public class GameObjectPool
	{
		/// <summary>
		/// Shared by all pools and kept across scene loads; released instances wait here.
		/// </summary>
		static Transform _root;

		readonly string _name;
		readonly List<Action<GameObject>> _callbacks;
		readonly List<GameObject> _used;
		readonly Stack<GameObject> _free;

		Elravan.Common.Resources.IResource<GameObject> _resource;
	    GameObject _prefab;

		/// <summary>
		/// With preload, Get(null) only starts loading the prefab; no instance is created until a
		/// real request.
		/// </summary>
		public GameObjectPool(string name, bool preload)
		{
			if (_root == null)
			{
				var rootGo = new GameObject("GameObjectPool");
				GameObject.DontDestroyOnLoad(rootGo);
			    _root = rootGo.transform;
			}

			_name = name;
			_callbacks = new List<Action<GameObject>>();
			_used = new List<GameObject>();
			_free = new Stack<GameObject>();

			if (preload)
			{
				Get(null);
			}
		}

		/// <summary>
		/// The cases are tried in order: reuse a free instance, instantiate the loaded prefab,
		/// queue the callback while loading is in progress, or start loading. Reused instances are
		/// still parented under the pool root.
		/// </summary>
		public void Get(Action<GameObject> cb)
		{			
            if (_free.Count > 0)
			{
				var go = _free.Pop();
				go.SetActive(true);
				_used.Add(go);
				if (cb != null)
				{
					cb(go);
				}
                return;
			}

            if (_prefab != null)
            {
                var go = GameObject.Instantiate(_prefab);

                if (go == null)
                {
                    throw new Exception("EffectObjectPool failed to instantiate effect " + _name);
                }

                go.SetActive(true);
                _used.Add(go);
                if (cb != null)
                {
                    cb(go);
                }
                return;
            }

            if (_resource != null)
			{
				// Loading has already started, so the callback waits in _callbacks and runs from
				// OnResourceLoaded.
				if (cb != null)
				{
					_callbacks.Add(cb);
				}
				return;
			}

			if (cb != null)
			{
				_callbacks.Add(cb);
			}

            _resource = Elravan.Resources.ResourceStorage.Instance.Get<GameObject>(_name);
		    _resource.GetAsset(OnResourceLoaded);
		}

		public void Release(GameObject go)
		{
		    if (!_used.Contains(go))
			{
                Tracer.LogWarning("EffectObjectPool failed to release effect " + go.name, TagType.EVTEDOR);
				return;
			}
            _used.Remove(go);
            // A destroyed Unity object compares equal to null; it is dropped from _used but not
            // pooled.
            if (go == null)
            {
                return;
            }
            go.transform.SetParent(_root);
            go.SetActive(false);
		    _free.Push(go);
		}

        private void OnResourceLoaded(GameObject prefab)
		{
		    _prefab = prefab;		            
			// _prefab is set first, so each queued Get takes the instantiate path and the
			// callbacks run in request order.
			for (var i = 0; i < _callbacks.Count; ++i)
			{
				Get(_callbacks[i]);
			}
			_callbacks.Clear();
		}

		/// <summary>
		/// Destroys only free instances. Instances still handed out are forgotten, not destroyed,
		/// and a later Release of one logs a warning.
		/// </summary>
		public void Clear()
		{
			_callbacks.Clear();
			_used.Clear();

		    foreach (var go in _free)
		    {
                if (go!=null)
                {
                    GameObject.Destroy(go);
                }
		    }

            _free.Clear();
			_prefab = null;

			if (_resource != null)
			{
                _resource.Dispose();
			}
			_resource = null;
		}
	}
}
