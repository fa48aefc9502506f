using UnityEngine;

namespace Elravan.ScriptableObjectUtility
{
    /// <summary>
    /// A ScriptableObject with one instance: loaded from Resources under the type's name, or made
    /// on first use and set up by OnCreate.
    /// </summary>
    public abstract class ScriptableSingleton<T> : ScriptableObject where T : ScriptableSingleton<T>
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = UnityEngine.Resources.Load<T>(typeof(T).Name);
                    if (_instance == null)
                    {
                        _instance = CreateInstance<T>();
                        _instance.OnCreate();
                    }
                }
                return _instance;
            }
        }

        protected virtual void OnCreate()
        {
        }
    }
}
