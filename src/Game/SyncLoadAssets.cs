/*
 * Small data holders for bundle loading: one pairs a loaded bundle with a use count, the other
 * pairs a bundle with a finished flag.
 */
using UnityEngine;

namespace Game
{
    public class SyncLoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;
        public SyncLoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
            // A new entry counts its creator as the first user.
            m_ReferencedCount = 1;
        }
    }

    public class LoadingAssetBundle
    {
        /// <summary>
        /// 这个class的内容和GameassetBundle的内容不同，这里是用于Loading的时候的数据保存，这里的从Assetbundle class意义上来讲没用上
        /// </summary>
        public AssetBundle m_AssetBundle;
        public bool m_Finished;
    }
}
