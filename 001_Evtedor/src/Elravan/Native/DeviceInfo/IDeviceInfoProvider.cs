using JsonFx.Json;
using Elravan.Auth;
using Elravan.Common;

namespace Elravan.Native.DeviceInfo
{
      /// <summary>
      ///     Interface for one public API for unity and native logic.
      ///     In process of migration from real to mock realisation by model modificator keep dependencies with model from models. 
      /// </summary>
      public interface IDeviceInfoProvider : IOdinProvider, IModelService
      {
            /// <summary>
            /// Is the allocated space on storage is average.
            /// </summary>
            bool IsStorageAvailable();
            /// <summary>
            /// Sizes are floats in megabytes; 1536 MB would be 1.5 GB.
            /// </summary>
            float GetTotalSpaceMb();
            float GetFreeSpaceMb();
            float GetAppSpaceUsageMb();
            float GetUsedMemoryMb();
            float GetAvailableMemoryMb();
            float GetTotalMemoryMb();
            string GetAdvertisingId();
            string GetMacAddress();
            string GetDeviceId();
            string GetProxy();
            bool IsNetworkConnected();
            string GetNetworkType();
            bool IsHardwareSupported();
            /// <summary>
            /// Every member here is synchronous; each returns its value directly rather than
            /// through a callback.
            /// </summary>
            void CopyToClipboard(string str);
            string GetDeviceCountryCode();
            void SendMail(string email, string title, string message, string attachmentUri);
            /// <summary>
            /// The lower-case name is part of the contract; renaming it breaks every implementer.
            /// </summary>
            string getLauncherURI();
      }
}
