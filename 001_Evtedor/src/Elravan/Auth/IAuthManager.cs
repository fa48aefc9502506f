using System;
using Elravan.Common;
using Elravan.Native.DeviceInfo;
using Elravan.Network;
using Elravan.Social;
using Evtedor.Auth;

namespace Elravan.Auth
{
	/// <summary>
	/// Signs the player in with the stored account or a new one registered for this device, and
	/// links the account to the social platforms the player signs in to.
	/// </summary>
	public interface IAuthManager : IModelService
	{
		event Action<AuthData> InitialAuthComplete;
		/// <summary>
		/// Parameter: the link code of the platform just linked.
		/// </summary>
		event Action<string> AccountLinked;
		event Action AuthDataSaved;
		event Action Error;
		event Action<LoaderErrorCode> NetworkError;

		AuthData AuthData { get; }

		/// <summary>
		/// sendRegisteredEvent gets the reason type and subtype of a new registration.
		/// </summary>
		void Init(ISocialManager socialManager, IDeviceInfoProvider deviceInfo, ILinkConflictResolverFactory uiFactory,
			IAppReloader appReloader, bool isTester, Action<string, string> sendRegisteredEvent);

		void InitialAuth();
		/// <summary>
		/// Links the account to every platform the player is signed in to; allowUi lets the player
		/// choose when the platform already belongs to another account.
		/// </summary>
		void Auth(bool allowUi);
		bool IsLinkable(SocialPlatform platform);
		void Clear();
	}
}
