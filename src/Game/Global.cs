/*
 * Static helpers that find scene singletons by Unity tag and return a component from them, plus
 * control of a loading cover made of one scene object and one UI object. Each getter searches the
 * scene on every call and returns null when no active object carries the tag. Only the two loading
 * objects are cached, in static fields shared by SetLoadingProgress, ResetLoading and
 * CloseLoading. ResetLoading and CloseLoading do not check the lookup result, so they need both
 * objects to have been found already or to be active when called.
 */
using UnityEngine;

namespace Game
{
public class Global
{
    public static GameRoot GetGameRoot()
    {
        GameObject gameRoot = GameObject.FindGameObjectWithTag("GameRoot");
        if (gameRoot != null)
        {
            return gameRoot.GetComponent<GameRoot>();
        }
        return null;
    }

    public static GameObject GetUiRoot()
    {
        return GameObject.FindGameObjectWithTag("UiRoot");
    }

    public static void ClearUiRoot()
    {
        GameObject uiRoot = GetUiRoot();
        // Object.Destroy is deferred to the end of the frame, so childCount stays fixed during the
        // loop and indexing by position visits each child once. Children that carry a LongLive
        // component survive the clear. A UiRoot-tagged object must exist, because the result of
        // GetUiRoot is used without a null check.
        for (int childIndex = 0; childIndex < uiRoot.transform.childCount; ++childIndex)
        {
            var child = uiRoot.transform.GetChild(childIndex);
            var longlive = child.GetComponent<LongLive>();
            if (longlive == null)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
    }

    public static UiManager GetUiManager()
    {
        GameObject uiRoot = GetUiRoot();
        if (uiRoot != null)
        {
            return uiRoot.GetComponent<UiManager>();
        }
        return null;
    }

    public static MainUi GetMainUi()
    {
        GameObject mainUi = GameObject.FindGameObjectWithTag("MainUi");
        if (mainUi != null)
        {
            return mainUi.GetComponent<MainUi>();
        }
        return null;
    }

    public static NewbieGuide GetNewbieGuide()
    {
        GameObject newbieGuide = GameObject.FindGameObjectWithTag("NewbieGuide");
        if (newbieGuide != null)
        {
            return newbieGuide.GetComponent<NewbieGuide>();
        }
        return null;
    }

    /// <summary>
    /// Same result as GetLoadAssets.
    /// </summary>
    public static LoadAssets GetAssetLoader()
    {
        return GetLoadAssets();
    }

    /// <summary>
    /// This getter and the next two read different components (AssetBundleManager, LoadAssets,
    /// LoadAssetsSync) from the object found by the AssetBundleManager tag.
    /// </summary>
    public static AssetBundleManager GetAssetBundleManager()
    {
        GameObject configManager = GameObject.FindGameObjectWithTag("AssetBundleManager");
        if (configManager != null)
        {
            return configManager.GetComponent<AssetBundleManager>();
        }
        return null;
    }

    public static LoadAssets GetLoadAssets()
    {
        GameObject assetsManager = GameObject.FindGameObjectWithTag("AssetBundleManager");
        if (assetsManager != null)
        {
            return assetsManager.GetComponent<LoadAssets>();
        }
        return null;
    }

    public static LoadAssetsSync GetLoadAssetsSync()
    {
        GameObject assetsManager = GameObject.FindGameObjectWithTag("AssetBundleManager");
        if (assetsManager != null)
        {
            return assetsManager.GetComponent<LoadAssetsSync>();
        }
        return null;
    }

    public static BattleGround GetBattleGround()
    {
        GameObject battleGround = GameObject.FindGameObjectWithTag("BattleGround");
        if (battleGround != null)
        {
            return battleGround.GetComponent<BattleGround>();
        }
        return null;
    }

    /// <summary>
    /// These are cached after the first successful lookup because FindGameObjectWithTag returns
    /// only active objects, and CloseLoading deactivates both, so a later search would miss them.
    /// Unity's null comparison also reports a destroyed object as null, which triggers a fresh
    /// search.
    /// </summary>
    static GameObject m_LoadingDoor = null;
    static GameObject m_LoadingUi = null;

    /// <summary>
    /// Activates both objects and gives each the same progress value. For example, ("Loading",
    /// 0.5f) sets the UI text, sets UI progress to 0.5 and sets the door percent to 0.5. imedieat
    /// is passed only to LoadingUi.SetProgress. If either object is missing, an error is logged and
    /// nothing is shown. The door is searched first, so a missing door skips the UI search.
    /// </summary>
    public static void SetLoadingProgress(string notify, float progress, bool imedieat = true)
    {
        if (m_LoadingDoor == null)
        {
            m_LoadingDoor = GameObject.FindGameObjectWithTag("LoadingCoverScene");
            if (m_LoadingDoor == null)
            {
                Game.GameLogError("not find LoadingCoverScene");
                return;
            }
        }

        if (m_LoadingUi == null)
        {
            m_LoadingUi = GameObject.FindGameObjectWithTag("LoadingCoverUi");
            if (m_LoadingUi == null)
            {
                Game.GameLogError("not find m_LoadingUi");
                return;
            }
        }

        m_LoadingDoor.SetActive(true);
        m_LoadingUi.SetActive(true);

        LoadingUi lgUi = m_LoadingUi.GetComponent<LoadingUi>();
        lgUi.SetNotify(notify);
        lgUi.SetProgress(progress, imedieat);

        LoadingDoor lgDoor = m_LoadingDoor.GetComponent<LoadingDoor>();
        lgDoor.SetPercent(progress);
    }

    /// <summary>
    /// Clears the text and sets both progress displays back to 0, without changing whether the
    /// objects are active.
    /// </summary>
    public static void ResetLoading()
    {
        if (m_LoadingDoor == null)
        {
            m_LoadingDoor = GameObject.FindGameObjectWithTag("LoadingCoverScene");
        }

        if (m_LoadingUi == null)
        {
            m_LoadingUi = GameObject.FindGameObjectWithTag("LoadingCoverUi");
        }

        LoadingUi lgUi = m_LoadingUi.GetComponent<LoadingUi>();
        lgUi.SetNotify(string.Empty);
        lgUi.SetProgress(0, true);

        LoadingDoor lgDoor = m_LoadingDoor.GetComponent<LoadingDoor>();
        lgDoor.SetPercent(0);
    }

    /// <summary>
    /// Hides both objects but keeps the cached references, so a later SetLoadingProgress can
    /// reactivate them.
    /// </summary>
    public static void CloseLoading()
    {
        if (m_LoadingDoor == null)
        {
            m_LoadingDoor = GameObject.FindGameObjectWithTag("LoadingCoverScene");
        }

        if (m_LoadingUi == null)
        {
            m_LoadingUi = GameObject.FindGameObjectWithTag("LoadingCoverUi");
        }

        m_LoadingDoor.SetActive(false);
        m_LoadingUi.SetActive(false);
    }

   
}
}
