/*
 * Registers the app's services through an extension method on IServiceContainer, mapping each
 * interface to one implementation type. Core logic, ticking, GUI, data, map, informers watching,
 * chest opening, player info, views, events and scenarios come first. Advertising, payments,
 * device info, authentication and revenue services follow. Payments, device info, authentication
 * and the ads provider check use Android implementations, so this set of registrations targets
 * Android.
 */
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Controllers.ChestInfo;
using Evtedor.Social;
using Evtedor.Views.Common;
using Elravan.Common;
using Evtedor.Ads;
using Elravan.Payments;
using Elravan.Payments.Android;
using Elravan.Native.DeviceInfo;
using Elravan.Native.DeviceInfo.DeviceInfoProviderFactory;
using Elravan.Auth;

public static class InitContainer {

    public static void Init(this IServiceContainer container) {
		container.RegisterType<ISharedLogic, NativeSharedLogic>();
		container.RegisterType<ITickingService, TickingService>();
		container.RegisterType<IGuiManager, Evtedor.Gui.GuiManager>();
		container.RegisterType<IDataCenter, DataCenter>();
		container.RegisterType<IMapView, MapView>();
		container.RegisterType<IInformersWatcher, InformersWatcher>();
		container.RegisterType<IOpenChestSequence, OpenChestQueue>();
		container.RegisterType<IPlayerInfoManager, PlayerInfoManager>();
		container.RegisterType<Evtedor.Gui.IViewFactory, Evtedor.Gui.ViewFactory>();
        container.RegisterType<Evtedor.Services.ModelServices.Events.IEventDispatcher, Evtedor.Services.ModelServices.Events.EventDispatcher>();
		container.RegisterType<IScenarioService,ScenarioService>();
		container.RegisterType<IAdsManager, AdsManager>();
		// Each ad provider has separate video and offerwall registrations, and test managers are
		// registered alongside them.
		container.RegisterType<IIronSourceVideoAdService, IronSourceVideoAdService>();
		container.RegisterType<IIronSourceOfferwallService, IronSourceOfferwallService>();
		container.RegisterType<IFyberOfferwallManager, FyberOfferwallManager>();
		container.RegisterType<IFyberVideoAdManager, FyberVideoAdManager>();
		container.RegisterType<ITestOfferwallManager, TestOfferwallManager>();
		container.RegisterType<ITestVideoAdManager, TestVideoAdManager>();

		container.RegisterType<IAdsProviderChecker,AndroidAdsProviderChecker>();

		container.RegisterType<IPaymentManager, AndroidPaymentManager>();
		container.RegisterType<IDeviceInfoProvider, AndroidDeviceInfoProvider>();

		container.RegisterType<IAuthManager, AndroidAuthManager>();
		container.RegisterType<IScientificRevenueService,ScientificRevenueService>();
    }
}
