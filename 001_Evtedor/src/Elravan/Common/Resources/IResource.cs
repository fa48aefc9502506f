using System;

namespace Elravan.Common.Resources
{
	/// <summary>
	/// A named asset that may still be loading; GetAsset calls back once it is there.
	/// </summary>
	public interface IResource<T> : IDisposable where T : UnityEngine.Object
	{
		string ResourceName { get; }
		/// <summary>
		/// Null until loaded.
		/// </summary>
		T Asset { get; }
		void GetAsset(Action<T> callback);
	}

	/// <summary>
	/// Gives assets by name.
	/// </summary>
	public interface IResourceStorage
	{
		IResource<T> Get<T>(string name) where T : UnityEngine.Object;
	}

	/// <summary>
	/// Index of a button in the callback list of a spend-card tooltip.
	/// </summary>
	public enum ButtonCallbackEntryType
	{
		Spend,
		Get,
		GoTo
	}
}
