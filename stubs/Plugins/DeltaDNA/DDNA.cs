// Stand-in for the DeltaDNA SDK (DeltaDNA: DDNA, GameEvent, Params, Product, Configuration): once
// started with an environment key, events are recorded and nothing is sent; without a key the SDK
// does not start and records nothing. Upload hands the recorded events to no collect server and
// drops them. This machine has no push service: registering for push notifications fails, so no
// registration id comes and no notification arrives.
using System;
using System.Collections.Generic;
using Plugins;

namespace DeltaDNA
{
    public class Singleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get { return _instance ?? (_instance = new T()); }
        }
    }

    public class DDNA : Singleton<DDNA>
    {
        private readonly List<GameEvent> _recorded = new List<GameEvent>();
        private bool _started;

        public DDNA()
        {
            AndroidNotifications = new AndroidNotifications();
        }

        public string UserID { get; private set; }

        public string AndroidRegistrationID { get; private set; }

        public AndroidNotifications AndroidNotifications { get; private set; }

        /// <summary>The events recorded since the last upload.</summary>
        internal List<GameEvent> Recorded
        {
            get { return _recorded; }
        }

        public void StartSDK(Configuration configuration, string userID)
        {
            _started = !string.IsNullOrEmpty(configuration.environmentKeyDev);
            UserID = userID;
        }

        public void RecordEvent(GameEvent gameEvent)
        {
            if (_started)
                _recorded.Add(gameEvent);
        }

        public void Upload()
        {
            _recorded.Clear();
        }
    }

    public class AndroidNotifications
    {
        public event Action<string> OnDidRegisterForPushNotifications;
        public event Action<string> OnDidFailToRegisterForPushNotifications;
        public event Action<string> OnDidLaunchWithPushNotification;
        public event Action<string> OnDidReceivePushNotification;

        public void RegisterForPushNotifications(bool secondary)
        {
            PluginCallbacks.Post(() =>
            {
                if (OnDidFailToRegisterForPushNotifications != null)
                    OnDidFailToRegisterForPushNotifications("No push service on this device");
            });
        }
    }

    public class Configuration
    {
        public string clientVersion;
        public int environmentKey;
        public string environmentKeyDev;
        public string collectUrl;
        public string engageUrl;
        public bool useApplicationVersion;
    }

    public class Params
    {
        private readonly Dictionary<string, object> _params = new Dictionary<string, object>();

        public Params AddParam(string key, object value)
        {
            _params[key] = value;
            return this;
        }
    }

    public class GameEvent
    {
        public GameEvent(string name)
        {
            Name = name;
            Parameters = new Params();
        }

        public string Name { get; private set; }

        public Params Parameters { get; private set; }

        public GameEvent AddParam(string key, object value)
        {
            Parameters.AddParam(key, value);
            return this;
        }
    }

    /// <summary>
    /// What a reward or purchase holds: items and virtual currencies, each with name, type and
    /// amount.
    /// </summary>
    public class Product : Params
    {
        private readonly List<Params> _items = new List<Params>();
        private readonly List<Params> _virtualCurrencies = new List<Params>();

        public Product()
        {
            AddParam("items", _items);
            AddParam("virtualCurrencies", _virtualCurrencies);
        }

        public Product AddItem(string name, string type, int amount)
        {
            _items.Add(new Params().AddParam("itemName", name).AddParam("itemType", type).AddParam("itemAmount", amount));
            return this;
        }

        public Product AddVirtualCurrency(string name, string type, int amount)
        {
            _virtualCurrencies.Add(new Params().AddParam("virtualCurrencyName", name).AddParam("virtualCurrencyType", type).AddParam("virtualCurrencyAmount", amount));
            return this;
        }
    }
}
