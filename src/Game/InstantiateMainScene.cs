/*
 * Loading-screen driver for the main scene. The Start coroutine first runs
 * PreLoadAndInstantiateMainSceneSync, which clears the UI root, resets the UI manager and loads
 * nine prefabs from the "main" bundle, one per step, with a short wait and a progress update
 * between steps. Start then closes the loading screen, shows the main UI window, destroys the
 * loading camera, starts the newbie guide and tells the MainSceneManager that loading is over.
 * ProgressProgress keeps the one progress value that both coroutines advance.
 */
namespace Game {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class InstantiateMainScene : MonoBehaviour
    {
        private GameObject m_LoadingCover;
        private GameObject m_NewbieGuide;
        private GameObject m_MainUiWindow;
        /// <summary>
        /// Starts at 0.3 and grows by 0.35/5.5, about 0.0636, on each ProgressProgress call; the
        /// ten calls made during a load bring it to about 0.936.
        /// </summary>
        private float m_LoadingProgress = 0.3f;

        /// <summary>
        /// Unity runs Start as a coroutine because it returns IEnumerator. Order matters here: the
        /// main UI is shown only after the loading screen closes, and the guide and OnLoadOver run
        /// last, after every loading step has finished.
        /// </summary>
        private IEnumerator Start()
        {
            // synchronize load
            yield return StartCoroutine(PreLoadAndInstantiateMainSceneSync());

            // losd progress
            ProgressProgress("加载完成");
            // A short pause after the final progress label, before the loading screen is closed.
            yield return new WaitForSeconds(0.1f);

            // close load UI
            Global.CloseLoading();

            // done!
            m_MainUiWindow.gameObject.SetActive(true);

            GameObject loadingCamera = GameObject.FindGameObjectWithTag("LoadingCoverCamera");
            UnityEngine.Object.Destroy(loadingCamera);

            // The newbie guide object is used without a null check, so its prefab must have
            // loaded.
            NewbieGuide nnb = m_NewbieGuide.GetComponent<NewbieGuide>();
            nnb.Go();

            MainSceneManager m = Camera.main.GetComponent<MainSceneManager>();
            m.OnLoadOver();
        }

        /// <summary>
        /// Every call adds the same step, so the bar's final value depends on how many steps call
        /// it; each extra step raises the end value by about 0.0636.
        /// </summary>
        private void ProgressProgress(string label) {
            m_LoadingProgress += 0.35f / 5.5f;
            Global.SetLoadingProgress(label, m_LoadingProgress, false);
        }
    
        private IEnumerator PreLoadAndInstantiateMainSceneSync()
        {
            LoadAssetsSync SyncLoader = Global.GetLoadAssetsSync();
            // The main UI window is parented under the object tagged UiRoot further down.
            GameObject m_UiRoot = GameObject.FindGameObjectWithTag("UiRoot");
        
            Global.ClearUiRoot();
        
            Global.GetUiManager().Reset();
        
            // Collects the bundle name returned by every LoadAsset call so that all of them can be
            // unloaded together at the end; a name is added even when its prefab came back null.
            List<string> allAssetBundleNames = new List<string>();
        
            GameObject ActorShowCamera = null;
            GameObject Main_Camera = null;
            GameObject battleGround = null;
            GameObject TownCamera = null;
            GameObject FingerGestures = null;
            GameObject UiParticleCamera = null;
            GameObject Gestures = null;

            ProgressProgress("加载镜头");
            string asset_bundle_name;
            // Each step follows one pattern: load the prefab by name from "main", instantiate it
            // if it loaded, record the bundle name, then wait 0.1 s, which lets frames render
            // between steps.
            GameObject prefab = SyncLoader.LoadAsset<GameObject>("Main_Camera", "main", out asset_bundle_name);
            if (prefab != null) {
                Main_Camera = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);

            ProgressProgress("加载角色镜头");
            prefab = SyncLoader.LoadAsset<GameObject>("ActorShowCamera", "main", out asset_bundle_name);
            if (prefab != null) {
                ActorShowCamera = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
    
            ProgressProgress("加载战场");
            prefab = SyncLoader.LoadAsset<GameObject>("BattleGround", "main", out asset_bundle_name);
            if (prefab != null) {
                battleGround = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            // Base scene resources are preloaded in the same step as the battleground, before its
            // bundle name is recorded.
            Game.scenemgr.PreLoadBaseSceneResources();
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
    
            ProgressProgress("加载城镇");
            prefab = SyncLoader.LoadAsset<GameObject>("TownCamera", "main", out asset_bundle_name);
            if (prefab != null) {
                TownCamera = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
            
            ProgressProgress("加载手势处理器");
            prefab = SyncLoader.LoadAsset<GameObject>("FingerGestures", "main", out asset_bundle_name);
            if (prefab != null) {
                FingerGestures = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
    
            ProgressProgress("加载特效镜头");
            prefab = SyncLoader.LoadAsset<GameObject>("UiParticleCamera", "main", out asset_bundle_name);
            if (prefab != null) {
                UiParticleCamera = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
            
            ProgressProgress("加载手势");
            prefab = SyncLoader.LoadAsset<GameObject>("Gestures", "main", out asset_bundle_name);
            if (prefab != null) {
                Gestures = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
    
            ProgressProgress("加载主UI");
            prefab = SyncLoader.LoadAsset<GameObject>("MainUiWindow", "main", out asset_bundle_name);
            if (prefab != null) {
                // Unlike the other prefabs, the main UI window is added as a child of UiRoot and
                // kept inactive until Start activates it at the end of loading.
                m_MainUiWindow = NGUITools.AddChild(m_UiRoot, prefab);
                m_MainUiWindow.gameObject.SetActive(false);
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);
    
            ProgressProgress("加载新手指引组件");
            prefab = SyncLoader.LoadAsset<GameObject>("NewbieGuide", "main", out asset_bundle_name);
            if (prefab != null) {
                m_NewbieGuide = UnityEngine.Object.Instantiate(prefab) as GameObject;
            }
            allAssetBundleNames.Add(asset_bundle_name);
            yield return new WaitForSeconds(0.1f);

            // Links the battleground to the BattleUi found at a fixed path inside the main UI
            // window. This needs both prefabs loaded and that path present, as none of them is
            // null-checked.
            BattleGround bb = battleGround.GetComponent<BattleGround>();
            Transform t = m_MainUiWindow.transform.Find("contentBattle/Battle/BattleBaseUiPanel/Container/BattleUI");
            bb.SetReference(t.GetComponent<BattleUi>());

            // all loaded so far
            for (int i = 0; i < allAssetBundleNames.Count; i += 1)
            {
                // Unloading waits until every prefab has been loaded and instantiated.
                SyncLoader.UnLoadAssetBundle(allAssetBundleNames[i]);
            }
            allAssetBundleNames.Clear();
            yield return null;
        }

    }
}
