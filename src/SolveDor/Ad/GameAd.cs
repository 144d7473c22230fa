/*
 * Serializable ad list: an array of entries, each holding a name, bundle ID and image path, plus a
 * ShowAds string.
 */
using UnityEngine;

namespace SolveDor.Ad
{
    [System.Serializable]
    public struct GameAd
    {
        [System.Serializable]
        public struct AdData
        {
            public string Name;
            public string BundleID;
            public string ImagePath;
        }
        
        public AdData[] Ads;
        public string ShowAds;
    }
}
