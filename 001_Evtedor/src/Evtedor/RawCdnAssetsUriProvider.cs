/*
 * Turns an asset path into a versioned download address. It looks up the asset's version in a
 * manifest map and inserts that version before the file extension. Missing assets or paths with no
 * dot give null.
 */
using System.Linq;
using System.Text;
using Elravan.Log;
using System.Collections.Generic;
using Elravan.Resources;
using Evtedor;

namespace Evtedor
{
    public class RawCdnAssetsUriProvider
    {
        private readonly Dictionary<string, int> _assetVersionMap;
        private readonly string _cdnUrl;

        public RawCdnAssetsUriProvider(string cdnUrl, Dictionary<string, int> assetVersionMap)
        {
            _cdnUrl = cdnUrl;
            _assetVersionMap = assetVersionMap;
        }

        public int GetAssetVersion(string assetPath)
        {
            if (_assetVersionMap.ContainsKey(assetPath))
                return _assetVersionMap[assetPath];
            Tracer.LogWarning(string.Format("No asset {0} in manifest", assetPath), TagType.UI);
            // -1 marks "not in manifest"; GetAssetUri relies on this value to return null.
            return -1;
        }

        public string GetAssetUri(string assetPath)
        {
            var version = GetAssetVersion(assetPath);
            if (version == -1)
                return null;

            var extIndex = -1;
            // Scans back to the last '.' anywhere in the path; extIndex points just past it.
            for (int i = assetPath.Length - 1; i >= 0; --i)
            {
                if (assetPath[i] == '.')
                {
                    extIndex = i + 1;
                    break;
                }
            }

            if (extIndex == -1)
                return null;

            // For "ui/icon.png" with version 7 this gives "ui/icon.7.png", and the result is the
            // base URL, "/", then that name.
            var fileName = assetPath.Insert(extIndex, string.Format("{0}.", version));
            var uri = new StringBuilder(_cdnUrl).Append('/').Append(fileName).ToString();

            return uri;
        }
    }
}
