/*
 * Builds the bundle provider chosen by the configured resource loader type and wraps it in a
 * ResourceStorage. The provider is created by reflection through its first constructor. Its
 * arguments are filled by position with the CDN URL, the manifest from the manifest task, the
 * thread count and the attempt time, up to as many as the constructor takes. If creating the
 * storage throws, it records a diagnostic message and raises Error. On success it hooks bundle
 * load errors and completes.
 */
using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Resources;
using Evtedor.Configuration;
using System.Text;
using Elravan.Evtedor.Resources;

namespace Evtedor.Initialization.Tasks
{
	public class InitResourcesTask : ILoadingTask
	{
		private readonly LoadManifestTask _manifest;
		/// <summary>
		/// Maps each loader type to its provider class. A configured type missing here makes the
		/// dictionary lookup in Start throw.
		/// </summary>
		private readonly Dictionary<ResourceLoaderType, Type> _resLoaderTypes;

		public InitResourcesTask(LoadManifestTask manifest)
		{
			_resLoaderTypes = new Dictionary<ResourceLoaderType, Type>
			{
				{ ResourceLoaderType.CDN, typeof(Elravan.Evtedor.Resources.CDN.BundleProvider) },
				{ ResourceLoaderType.Awx, typeof(Elravan.Evtedor.Resources.Remote.BundleProvider) }
			};
			_manifest = manifest;
		}

		#region ILoadingTask implementation
		public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }

		public int Weight {
			get { return 0;}
		}

		public float Progress {
			get { return -1;}
		}

		public string LoadingText {
			get { return null; }
		}

		public bool SendLoadingEvent {
			get;
			private set;
		}

		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "IRT"; } }

		#endregion

		public ResourceStorage ResourceStorage { get; private set; }

		public void Start()
		{
			// Arguments are filled by position. For example, a constructor with two parameters
			// receives only the CDN URL and the manifest.
			var ctor = _resLoaderTypes[Config.Instance.ResourceLoaderType].GetConstructors()[0];
			var parameters = new object[ctor.GetParameters().Length];
			if(parameters.Length > 0)
				parameters[0] = Config.Instance.GetUrl(UrlType.CDN);
			if(parameters.Length > 1)
				parameters[1] = _manifest.Manifest;
			if(parameters.Length > 2)
				parameters[2] = Config.Instance.BundleThreadsCount;
			if(parameters.Length > 3)
				parameters[3] = Config.Instance.BundleAttemptsTime;

			// The as cast yields null when the created object is not a BundleProvider.
			var resourceProvider = ctor.Invoke(parameters) as BundleProvider;

			try
			{
				ResourceStorage = new ResourceStorage(resourceProvider);
			}
			catch (Exception ex)
			{
				ErrorMsg =
					string.Format("Cant create resource storage. Exception occured with parameters: {0}UrlType : {1}{0}Manifest : {2}{0}BundleThreadsCount : {3}{0}BundleAttemptsTime : {4}{0}Exception : {5}", 
						Environment.NewLine, parameters.Length > 0 ? parameters[0] : "empty", parameters.Length > 1 ? parameters[1] : "empty",
						parameters.Length > 2 ? TryStringifyCollection(parameters[2]) : "empty", parameters.Length > 3 ? TryStringifyCollection(parameters[3]) : 
						"empty", ex);
				
				if (Error != null)
					Error(this);

				return;
			}

			Elravan.Resources.ResourceStorage.Instance.BundleLoadError += GameStateManager.OnBundleLoadingError;

			Elravan.Log.Tracer.Log("Main systems initialized "+Config.Instance.ResourceLoaderType, Elravan.Log.TagType.Resources);
			
			if (Complete != null)
				Complete(this);
		}

		/// <summary>
		/// Joins the items of an enumerable argument as a, b, with a trailing separator for the
		/// error text, and uses ToString for any other value.
		/// </summary>
		private string TryStringifyCollection(object target)
		{
			var collect = target as System.Collections.IEnumerable;
			if(collect == null)
				return target.ToString();

			var sb = new StringBuilder();

			foreach(var o in collect)
				sb.AppendFormat(o + ", ");

			return sb.ToString();
		}

		public void Stop()
		{
		}
	}
}
