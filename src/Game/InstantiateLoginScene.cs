/*
 * Builds the login scene at startup behind the loading screen. Start runs
 * PreLoadAndInstantiateLoginSceneSync as a nested coroutine, then closes the loading screen, shows
 * the two created objects and tells the object tagged LoginUiManager to begin the login flow. The
 * preload loads the cover and UI panel prefabs from the login bundle and requests the four
 * profession models. It then hands the panel's DataLoader, the cover and the loading door to
 * LoginSceneManager and unloads the bundles it used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
	//加载登陆场景
    public class InstantiateLoginScene : MonoBehaviour
    {
        GameObject m_LoginSceneCover;
        GameObject m_LoginUiPanel;
        IEnumerator Start()
        {
            Global.ResetLoading();
            // Yielding on StartCoroutine makes Start wait until the whole preload has finished.
            yield return StartCoroutine(PreLoadAndInstantiateLoginSceneSync());
            Global.CloseLoading();
            m_LoginSceneCover.SetActive(true);
            m_LoginUiPanel.SetActive(true);

            GameObject go = GameObject.FindGameObjectWithTag("LoginUiManager");
            go.GetComponent<LoginSceneManager>().LoginSceneGo();
        }

        IEnumerator PreLoadAndInstantiateLoginSceneSync()
        {
            LoadAssetsSync SyncLoader = Global.GetLoadAssetsSync();
            GameObject m_UiRoot = GameObject.FindGameObjectWithTag("UiRoot");
            Global.ClearUiRoot();
            List<string> allAssetBundleNames = new List<string>();
            Global.SetLoadingProgress("加载登录场景", 0.2f);
            string asset_bundle_name;
            GameObject prefab = SyncLoader.LoadAsset<GameObject>("LoginSceneCover","login",out asset_bundle_name);
            if (prefab != null)
            {
                // The cover is instantiated at the top of the hierarchy, while the panel below is
                // parented to the UiRoot object found above.
                m_LoginSceneCover = (GameObject)GameObject.Instantiate(prefab);
            }
			allAssetBundleNames.Add(asset_bundle_name);

            // Each short wait leaves frames for the new progress caption and value to appear.
            yield return new WaitForSeconds(0.1f);
			
			
			Global.SetLoadingProgress("加载登录界面", 0.5f);
            prefab = SyncLoader.LoadAsset<GameObject>("LoginUiPanel","login",out asset_bundle_name);
            if (prefab != null)
            {
                m_LoginUiPanel = NGUITools.AddChild(m_UiRoot, prefab);
            }
			allAssetBundleNames.Add(asset_bundle_name);

            yield return new WaitForSeconds(0.1f);
			
			
			Global.SetLoadingProgress("加载英雄资源", 0.8f);
			
            // The returned models are not used here.
            Game.staticactormgr.GetActorModelByProfession(Beltefen.Class.Barbarian);
            Game.staticactormgr.GetActorModelByProfession(Beltefen.Class.Sorceress);
            Game.staticactormgr.GetActorModelByProfession(Beltefen.Class.Monk);
            Game.staticactormgr.GetActorModelByProfession(Beltefen.Class.Hunter);
			
            yield return new WaitForSeconds(0.1f);
            GameObject LoginUiLoading = GameObject.FindGameObjectWithTag("LoadingCoverUi");
            GameObject LoginSceneLoading = GameObject.FindGameObjectWithTag("LoadingCoverScene");

            LoginSceneManager m = m_LoginUiPanel.GetComponent<LoginSceneManager>();
            DataLoader d = this.m_LoginUiPanel.GetComponent<DataLoader>();
            
            LoadingDoor door = LoginSceneLoading.GetComponent<LoadingDoor>();
            LoadingUi ui = LoginUiLoading.GetComponent<LoadingUi>();

            m.SetRefrence(d, m_LoginSceneCover,door.gameObject);
            // The bundles are unloaded after the instances have been created, using the names
            // collected while loading.
            for (int i = 0; i < allAssetBundleNames.Count; i++)
            {
                SyncLoader.UnLoadAssetBundle(allAssetBundleNames[i]);
            }
            allAssetBundleNames.Clear();
            Global.SetLoadingProgress("加载完成", 1f);
            yield return new WaitForSeconds(0.1f);
            
           }
    }
}
