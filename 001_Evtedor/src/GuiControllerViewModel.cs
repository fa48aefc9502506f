/*
 * View model base for GUI controllers that exposes services from its container. Each property
 * resolves its service on every access, and ModelUse gives typed access to any model service.
 */
using Evtedor.Services.ModelServices;
using Elravan.Payments;
using Evtedor.SharedLogic;
using Evtedor.Social;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Native.DeviceInfo;

public class GuiControllerViewModel : ViewModelBase {
    public IDataCenter DataCenter { get { return Use<IDataCenter>(); } }
    public ISharedLogic Logic { get { return Use<ISharedLogic>(); } }
    public IPaymentManager Payments { get { return Use<IPaymentManager>(); } }
    public IPlayerInfoManager PlayerInfoManager { get { return Use<IPlayerInfoManager>(); } }
    public IAuthManager AuthManager { get { return Use<IAuthManager>(); } }
    public IDeviceInfoProvider DeviceInfo { get { return Use<IDeviceInfoProvider>(); } }
    public GuiControllerViewModel(IViewModelFactory factory) : base(factory) {
    }
    /// <summary>
    /// Restricted to IModelService types.
    /// </summary>
    public T ModelUse<T>() where T : class, IModelService {
        return Use<T>();
    }
}
