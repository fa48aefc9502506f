using System.Collections.Generic;
using System.Text;

namespace Elravan.Evtedor.Resources.Remote
{
	/// <summary>
	/// The provider of the Awx loader type: bundles from the remote content server, loaded as from
	/// the CDN.
	/// </summary>
	public class BundleProvider : CDN.BundleProvider
	{
		public BundleProvider(string url, StringBuilder manifest, List<int> threadsCount, List<float> attemptsTime)
			: base(url, manifest, threadsCount, attemptsTime)
		{
		}
	}
}
