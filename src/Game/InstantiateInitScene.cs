/*
 * Bootstraps the init scene. A coroutine loads the login loading screen, loading UI, audio manager
 * and playlist controller from the login asset bundle and instantiates them. It updates loading
 * progress as it goes, then unloads the bundles and initializes the game root. Only after that
 * coroutine completes does Start find the InitSceneManager on the main camera and call GoLogin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssetBundles;

namespace Game
{
    public class InstantiateInitScene : MonoBehaviour
    {
        #region member

        private GameObject m_LoginSceneLoading;
        private GameObject m_LoginUiLoading;

        #endregion member

        #region mono method

        /// <summary>
        /// Unity runs an IEnumerator Start as a coroutine. Yielding on the nested coroutine delays
        /// GoLogin until preloading has finished.
        /// </summary>
        private IEnumerator Start()
        {
            yield return StartCoroutine(PreLoadAndInstantiateLoginScene());
            GameObject go = Camera.main.gameObject;
            InitSceneManager initSceneManager = go.GetComponent<InitSceneManager>();
            initSceneManager.GoLogin();
        }

        private IEnumerator PreLoadAndInstantiateLoginScene()
        {
            LoadAssetsSync SyncLoader = Global.GetLoadAssetsSync();
            GameObject m_UiRoot = GameObject.FindGameObjectWithTag("UiRoot");
            List<string> allAssetBundleNames = new List<string>();
            GameObject MasterAudio = null;
            GameObject PlaylistController = null;
            string asset_bundle_name;
            GameObject prefab;
            prefab = SyncLoader.LoadAsset<GameObject>("LoginSceneLoading", "login", out asset_bundle_name);
            if (prefab != null)
            {
                m_LoginSceneLoading = Instantiate(prefab);
            }
            // The bundle name is recorded even when the prefab failed to load, so every LoadAsset
            // call leads to one unload call below.
            allAssetBundleNames.Add(asset_bundle_name);
            m_LoginSceneLoading.SetActive(true);

            prefab = SyncLoader.LoadAsset<GameObject>("LoginUiLoading", "login", out asset_bundle_name);
            if (prefab != null)
            {
                // Added as a child of the object tagged UiRoot, so it sits inside that UI
                // hierarchy.
                m_LoginUiLoading = NGUITools.AddChild(m_UiRoot, prefab);
            }
            allAssetBundleNames.Add(asset_bundle_name);
            m_LoginUiLoading.SetActive(true);

            Global.SetLoadingProgress("加载声音插件", 0.2f, true);

            prefab = SyncLoader.LoadAsset<GameObject>("MasterAudio", "login", out asset_bundle_name);
            if (prefab != null)
            {
                MasterAudio = Instantiate(prefab);
            }
            allAssetBundleNames.Add(asset_bundle_name);
            // Each short wait gives at least one frame to render the progress value just set.
            yield return new WaitForSeconds(0.1f);
     
            Global.SetLoadingProgress("加载播放列表", 0.5f, true);

            prefab = SyncLoader.LoadAsset<GameObject>("PlaylistController", "login", out asset_bundle_name);
            if (prefab != null)
            {
                PlaylistController = Instantiate(prefab);
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);

            // Runs once per recorded entry, so a bundle name returned by several loads is passed
            // to UnLoadAssetBundle several times.
            for (int i = 0; i < allAssetBundleNames.Count; i++)
            {
                SyncLoader.UnLoadAssetBundle(allAssetBundleNames[i]);
            }
            allAssetBundleNames.Clear();

            yield return new WaitForSeconds(0.1f); 

            Global.SetLoadingProgress("初始化管理器", 0.8f, true);
            // The game root is initialized only after the bundles are unloaded, at progress 0.8.
            Global.GetGameRoot().InitGameRoot();

            Global.SetLoadingProgress("初始化完成", 1.0f, true);
            yield return new WaitForSeconds(0.1f);

            yield return null;
        }

        #endregion mono method
    }
}
