/*
 * Describes the build target. Create maps a BuildType value to one private nested subclass, and
 * each subclass reports its own id and the platform it runs on. Several build types share a
 * platform, such as Ios and IosInt, and differ only in their id and default locale. DefaultLocale
 * is English unless a subclass overrides it.
 */
using System.ComponentModel;

namespace Evtedor.Configuration
{
	public abstract class Build
	{
		public enum BuildType
		{
			Android,
			AndroidInt,
			Develop,
			Ios,
			IosInt,
			Web,
			Amazon,
		}

		/// <summary>
		/// The constructor is protected, so a Build can only come from Create or from a derived
		/// class.
		/// </summary>
		protected Build() { }
		
		public static Build Create(BuildType type)
		{
			switch (type)
			{
				case BuildType.Develop:   return new DevelopBuild();
				case BuildType.Ios:       return new IosBuild();
				case BuildType.IosInt:    return new IosIntBuild();
				case BuildType.Android:   return new AndroidBuild();
				case BuildType.AndroidInt:return new AndroidIntBuild();
				case BuildType.Web:       return new WebBuild();
				case BuildType.Amazon:    return new AmazonBuild();
			}
			// Reached for any value without a case, such as an integer cast to BuildType that
			// matches none of the declared members.
			throw new InvalidEnumArgumentException("Unknown BuildType value: " + type);
		}

		public abstract BuildType Id { get; }
		public abstract PlatformType PlatformType { get; }

		/// <summary>
		/// Only IosBuild and AndroidBuild override this, with "ru"; the Int variants of those
		/// platforms keep "en".
		/// </summary>
		public virtual string DefaultLocale { get { return "en"; } }

		private class DevelopBuild : Build
		{
			public override BuildType Id { get { return BuildType.Develop; } }
			/// <summary>
			/// The enum type is fully qualified with global:: so that it is not resolved to the
			/// PlatformType property declared in this class.
			/// </summary>
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Develop; } }
		}

		private class IosBuild : Build
		{
			public override BuildType Id { get { return BuildType.Ios; } }
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Ios; } }
			public override string DefaultLocale { get { return "ru"; } }
		}

		private class IosIntBuild : Build
		{
			public override BuildType Id { get { return BuildType.IosInt; } }
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Ios; } }
		}

		private class AndroidBuild : Build
		{
			public override BuildType Id { get { return BuildType.Android; } }
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Android; } }
			public override string DefaultLocale { get { return "ru"; } }
		}

		private class AndroidIntBuild : Build
		{
			public override BuildType Id { get { return BuildType.AndroidInt; } }
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Android; } }
		}

		private class WebBuild : Build
		{
			public override BuildType Id { get { return BuildType.Web; } }
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Web; } }
		}

		private class AmazonBuild : Build
		{
			public override BuildType Id { get { return BuildType.Amazon; } }
			public override PlatformType PlatformType { get { return global::Evtedor.Configuration.PlatformType.Amazon; } }
		}
	}
}
