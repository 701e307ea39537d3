/*
 * Keeps one instance per UI_NAME of NGUI panels under the object tagged UiRoot. Each prefab is
 * loaded on first use from the "panels" asset group, and on close the instance is either hidden or
 * destroyed, as its UiPrefabInfo entry says. OpenPanel shows panels directly and can first close
 * every other panel. OpenNotify queues notifies hidden in m_NotifyWait, and Update shows them one
 * at a time, skipping names paused through PauseNotify. Both paths raise onPanelOpenClose. Dialog
 * and ShowNBNotify create one-off objects that are not tracked, and OnUIGoTo maps a ChoiceType to
 * an unlock check and a destination.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Awake must run before any open or close call. It finds m_UiRoot and fills m_PrefabsDynamic,
    /// and every method indexes that table by (int)UI_NAME without checking the entry for null.
    /// </summary>
    public class UiManager : MonoBehaviour
    {
        /// <summary>
        /// Raised with isOpen true when OpenPanel makes a panel visible or Update shows a queued
        /// notify. Raised with false from ClosePanel and CloseNotify. Listeners get the UI_NAME of
        /// either kind.
        /// </summary>
        public delegate void PanelOpenCloseNotify(bool isOpen, UI_NAME panelName);

        /// <summary>
        /// Parent for panels, notifies and dialogs. It is found by the UiRoot tag in Awake, so the
        /// tagged object must already be active in the scene at that point.
        /// </summary>
        private UnityEngine.GameObject m_UiRoot = null;
        public UiPrefabInfo[] m_InstantiatedPrefabs;

        /// <summary>
        /// Per-name configuration indexed by (int)UI_NAME and sized to UI_NAME_MAX. NonSerialized
        /// keeps Unity from filling it from serialized data. Each entry's m_Prefab field also
        /// serves as the cache of the loaded prefab.
        /// </summary>
        [System.NonSerialized]
        public UiPrefabInfo[] m_PrefabsDynamic = new UiPrefabInfo[(int)UI_NAME.UI_NAME_MAX];
        /// <summary>
        /// Live panel instance per UI_NAME, null until OpenPanel first instantiates it. After close
        /// it stays, inactive, for reuse, unless its entry has m_CloseDelete; then it is destroyed
        /// and the slot reset to null. Notify objects are never stored here.
        /// </summary>
        private GameObject[] m_UiObjects = new GameObject[(int)UI_NAME.UI_NAME_MAX];

        /// <summary>
        /// Depth and render queue handed to the next Dialog. Each dialog adds 2 and nothing lowers
        /// it, so a newer dialog always sorts above older ones.
        /// </summary>
        private int m_PanelDepth = 5000;
        /// <summary>
        /// Panels that OpenPanel made visible and ClosePanel has not yet hidden, in opening order.
        /// HasAnyPanelOpened and HasAnyUiOpened read it.
        /// </summary>
        List<UI_NAME> m_OpenedUi = new List<UI_NAME>();
        /// <summary>
        /// Hidden notify entries kept after CloseNotify so OpenNotify can reuse them. Reset empties
        /// the list without touching the objects.
        /// </summary>
        List<BufferedNotifyUi> m_BufferedNotify = new List<BufferedNotifyUi>();
        /// <summary>
        /// Notify currently on screen, or null. At most one notify is shown at a time, and Update
        /// only takes a new one from m_NotifyWait while this is null.
        /// </summary>
        BufferedNotifyUi m_NowOpenNotify = null;

        /// <summary>
        /// One notify instance, paired with its name and a flag saying whether it may show while
        /// its name is paused.
        /// </summary>
        public class BufferedNotifyUi
        {
            /// <summary>
            /// When true, the notify can show even while its own name, or all notifies, are paused.
            /// </summary>
            public bool ignorPause;
            public UI_NAME uiName;
            public GameObject goo;
        }
        /// <summary>
        /// Notifies created or reused by OpenNotify, kept inactive in request order. Update removes
        /// the first eligible one and shows it.
        /// </summary>
        List<BufferedNotifyUi> m_NotifyWait = new List<BufferedNotifyUi>();

        /// <summary>
        /// Configuration for one UI_NAME: the asset name and whether the instance is destroyed on
        /// close. It also holds optional sound names that replace the default panel sounds, and the
        /// loaded prefab once GetUiPrefab has fetched it.
        /// </summary>
        public class UiPrefabInfo
        {
            public string m_PrefabName;
            public UI_NAME m_UiName;
            public UnityEngine.GameObject m_Prefab;
            /// <summary>
            /// When true, closing the panel or notify destroys its instance and clears m_Prefab.
            /// The next open then loads the asset and instantiates it again.
            /// </summary>
            public bool m_CloseDelete;
            public string m_OpenSound;
            public string m_CloseSound;
        }
        /// <summary>
        /// Prefab used by Dialog. If SetDialogPrefab was never called, Dialog loads Dialog2 on
        /// first use and keeps it here.
        /// </summary>
        GameObject m_DialogPrefab;
        GameObject m_NBNotifyPrefab;

        public event PanelOpenCloseNotify onPanelOpenClose;

        void Awake()
        {
            // The root is looked up only once. Moving the tag to another object later has no
            // effect on this manager.
            m_UiRoot = GameObject.FindGameObjectWithTag("UiRoot");
            // This call fills whatever array m_PrefabsDynamic points to at that moment. A table
            // passed to SetPrefabs before Awake therefore has its entries replaced here.
            InitAllUiPrefabInfo();
        }

        /// <summary>
        /// Swaps in tables built by the caller. The dynamic table must hold a non-null entry for
        /// each index below UI_NAME_MAX, because every open, close and load path indexes it
        /// directly.
        /// </summary>
        public void SetPrefabs(UiPrefabInfo[] dynamic, UiPrefabInfo[] instantiated)
        {
            m_PrefabsDynamic = dynamic;
            m_InstantiatedPrefabs = instantiated;
        }

        /// <summary>
        /// Giving a prefab here skips Dialog's own load of Dialog2. Passing null makes the next
        /// Dialog call load it again.
        /// </summary>
        public void SetDialogPrefab(UnityEngine.GameObject goo)
        {
            m_DialogPrefab = goo;
        }
        
        /// <summary>
        /// Giving a prefab here skips ShowNBNotify's own load. Passing null makes the next call
        /// load NoneBlockNotify.
        /// </summary>
        public void SetNBNotifyPrefab(UnityEngine.GameObject goo)
        {
            m_NBNotifyPrefab = goo;
        }

        void Start()
        {
        }

        /// <summary>
        /// A pause request. The caller name identifies who asked, and a UI_NAME_MAX name stands for
        /// all notifies.
        /// </summary>
        public class UiPauseInfo
        {
            public string m_CallerName;
            public UI_NAME m_UiName;
        }
        /// <summary>
        /// Active pause requests. Duplicates are allowed, and each one needs its own matching
        /// un-pause.
        /// </summary>
        private List<UiPauseInfo> m_PausedNotify = new List<UiPauseInfo>();

        /// <summary>
        /// True when some request names this UI_NAME or is the UI_NAME_MAX wildcard. With an empty
        /// list nothing is paused.
        /// </summary>
        bool IsUiNamePaused(UI_NAME name)
        {
            foreach(var item in m_PausedNotify)
            {
                if(item.m_UiName == name || item.m_UiName == UI_NAME.UI_NAME_MAX)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the first waiting notify that may show now, or -1 if none can. A
        /// notify qualifies if it ignores pauses or its name is not paused. Example: with waiting
        /// entries [A paused, B not paused] it returns 1, so B is shown ahead of A.
        /// </summary>
        int GetCanShowNotify()
        {
            foreach (var item in m_NotifyWait)
            {
                if (item.ignorPause || !IsUiNamePaused(item.uiName))
                {
                    return m_NotifyWait.IndexOf(item);
                }
            }
             
            return -1;
        }

        /// <summary>
        /// Shows at most one notify per frame, and only when none is on screen. A shown notify
        /// stays up until CloseNotify or CloseCurrentNotify clears m_NowOpenNotify.
        /// </summary>
        void Update()
        {
            // The queue is scanned only while the slot is empty. A queue where every entry is
            // paused is rescanned each frame until an entry becomes eligible.
            if(m_NowOpenNotify == null && m_NotifyWait.Count > 0)
            {
                int nIndex = GetCanShowNotify();
                if(nIndex != -1)
                {
                    m_NowOpenNotify = m_NotifyWait[nIndex];
                    // The entry leaves the queue before it is activated, so m_NotifyWait never
                    // holds the notify that is on screen.
                    m_NotifyWait.RemoveAt(nIndex);
                    // OpenNotify left this object inactive, so activating it here is what makes it
                    // visible.
                    m_NowOpenNotify.goo.gameObject.SetActive(true);

                    if(onPanelOpenClose != null)
                    {
                        onPanelOpenClose(true, m_NowOpenNotify.uiName);
                    }
                }
            }
        }

        /// <summary>
        /// Forgets the reusable notifies, so later OpenNotify calls instantiate fresh objects. The
        /// wait queue, the current notify and all panels are left as they are.
        /// </summary>
        public void Reset()
        {
            m_BufferedNotify.Clear();
        }

        /// <summary>
        /// Calls ClosePanel for every UI_NAME except ui. With the default UI_NAME_MAX no index is
        /// skipped, because the loop stops below it; with ui = ARENA, every panel except ARENA
        /// closes. Notifies are not affected.
        /// </summary>
        public void CloseAllUi(UI_NAME ui = UI_NAME.UI_NAME_MAX)
        {
            for (int i = 0; i < (int)UI_NAME.UI_NAME_MAX; i++)
            {
                if (i == (int)ui)
                {
                    continue;
                }
                ClosePanel((UI_NAME)i);
            }
        }
        /// <summary>
        /// Returns the cached prefab for a name, loading it synchronously from the panels group on
        /// first use. A failed load leaves m_Prefab null, so the next call tries again. The error
        /// text from LoadAsset is discarded.
        /// </summary>
        GameObject GetUiPrefab(UI_NAME uiName)
        {
            // The log text says OpenPanel whichever method called this, including OpenNotify.
            if ((int)uiName >= (int)UI_NAME.UI_NAME_MAX)
            {
                Game.GameLogError("OpenPanel index out of bounds " + uiName);
                return null;
            }
            int nIndex = (int)uiName;
            // The cache lives in the shared UiPrefabInfo entry, so a panel and a notify of the
            // same name share one loaded prefab.
            if(m_PrefabsDynamic[nIndex].m_Prefab == null)
            {
                string error;
                m_PrefabsDynamic[nIndex].m_Prefab = (UnityEngine.GameObject)Global.GetLoadAssetsSync().LoadAsset<UnityEngine.GameObject>(m_PrefabsDynamic[nIndex].m_PrefabName, "panels", out error);
            }
            return m_PrefabsDynamic[nIndex].m_Prefab;
        }

        /// <summary>
        /// Makes one panel visible and returns its instance, or null for a bad name or a failed
        /// load. With exclusive set, all other panels close first, even when this one is already
        /// open. The bookkeeping (m_OpenedUi, event, GAEvent, sound) runs only when the panel goes
        /// from hidden or absent to visible. Calling this again on a visible panel just returns the
        /// instance.
        /// </summary>
        public GameObject OpenPanel(UI_NAME PanelName, bool exclusive = true)
        {
            if ((int)PanelName >= (int)UI_NAME.UI_NAME_MAX)
            {
                Game.GameLogError("OpenPanel index out of bounds " + PanelName);
                return null;
            }
            if (exclusive)
            {
                // Closing runs before this panel is instantiated, so closed panels with
                // m_CloseDelete are destroyed before the new one is created.
                CloseAllUi(PanelName);
            }

            bool isJustOpen = false;
            int uiIndex = (int)PanelName;
            // An instance that is already active needs no bookkeeping. An inactive one is reused
            // rather than instantiated again.
            if (m_UiObjects[uiIndex] != null)
            {
                if (m_UiObjects[uiIndex].gameObject.activeSelf == false)
                {
                    isJustOpen = true;
                }
            }
            else
            {
                UnityEngine.GameObject goo = GetUiPrefab(PanelName);
                if (goo != null)
                {
                    // AddChild instantiates the prefab under m_UiRoot. The instance is stored so
                    // later calls reuse it.
                    m_UiObjects[uiIndex] = NGUITools.AddChild(m_UiRoot, goo);
                    isJustOpen = true;
                }
                else
                {
                    // On a failed load nothing is recorded, but the exclusive close above has
                    // already happened.
                    Game.GameLogError("OpenPanel 未能成功 " + PanelName + "预加载失败");
                    return null;
                }
            }
            m_UiObjects[uiIndex].gameObject.SetActive(true);
            
            if (isJustOpen)
            {
                // Added only on the hidden-to-visible transition, so repeated opens of a visible
                // panel never create duplicates. ClosePanel removes the name on the reverse
                // transition.
                m_OpenedUi.Add(PanelName);
                if (onPanelOpenClose != null)
                {
                    onPanelOpenClose(true, PanelName);
                }
                // Called with "OpenUI" and the panel's enum name, once per transition to visible.
                Game.GAEvent("OpenUI", PanelName.ToString());
                // A null or empty m_OpenSound falls back to the shared UI_PanelOpen sound.
                if (string.IsNullOrEmpty(m_PrefabsDynamic[uiIndex].m_OpenSound))
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_PanelOpen");
                }
                else
                {
                    DarkTonic.MasterAudio.MasterAudio.PlaySound(m_PrefabsDynamic[uiIndex].m_OpenSound);
                }
            }
            return m_UiObjects[uiIndex];
        }

        /// <summary>
        /// Closes whichever notify is on screen, and does nothing when there is none.
        /// </summary>
        public void CloseCurrentNotify()
        {
            if(m_NowOpenNotify == null)
            {
                return;
            }
            CloseNotify(m_NowOpenNotify.goo);
        }

        /// <summary>
        /// If goo is the on-screen notify, this hides it and then destroys or buffers it according
        /// to m_CloseDelete. It then frees the slot so Update can show the next queued notify. For
        /// any other object it logs, drops that object's entries from the wait queue and destroys
        /// it. It returns at once when no notify is on screen, so in that state a queued notify
        /// cannot be cancelled here.
        /// </summary>
        public void CloseNotify(GameObject goo)
        {
            if (m_NowOpenNotify == null)
            {
                return;
            }
            if (goo == m_NowOpenNotify.goo)
            {
                if (onPanelOpenClose != null)
                {
                    // The event fires before the object is hidden.
                    onPanelOpenClose(false, m_NowOpenNotify.uiName);
                }
                goo.SetActive(false);
                
                // A closed notify not marked m_CloseDelete is kept in m_BufferedNotify so
                // OpenNotify can reuse its object instead of instantiating the prefab again.
                int nIndex = (int)m_NowOpenNotify.uiName;
                // For names marked m_CloseDelete the object is destroyed and not buffered, so a
                // later OpenNotify for that name instantiates the prefab again.
                if (m_PrefabsDynamic[nIndex].m_CloseDelete)
                {
                    NGUITools.Destroy(goo);
                    // Clearing the cached prefab makes GetUiPrefab load the asset again on the
                    // next open.
                    m_PrefabsDynamic[nIndex].m_Prefab = null;
                }
                else
                {
                    m_BufferedNotify.Add(m_NowOpenNotify);
                }
                // Clearing the slot lets Update pick the next waiting notify on a following frame.
                m_NowOpenNotify = null;
             }
             else
            {
                Game.GameLogError("m_NowOpenNotify " + m_NowOpenNotify.goo + " is not " + goo);
                // Removes every waiting entry for this object, so Update never activates an object
                // destroyed on the next line.
                m_NotifyWait.RemoveAll(item => item.goo == goo);
                NGUITools.Destroy(goo);
             }
        }

        /// <summary>
        /// Queues a notify and returns its object already inactive, so the caller can fill it in
        /// before Update shows it. A buffered instance with the same name is reused when one
        /// exists; otherwise the prefab is instantiated under m_UiRoot. A reused entry keeps the
        /// ignorPause value it was created with, so the argument only applies to new entries.
        /// Several notifies of one name can wait at once, each with its own object.
        /// </summary>
        public GameObject OpenNotify(UI_NAME PanelName, bool ignorPause = false)
        {
            if ((int)PanelName >= (int)UI_NAME.UI_NAME_MAX)
            {
                Game.GameLogError("OpenNotify index out of bounds " + PanelName);
                return null;
            }

            BufferedNotifyUi buffered = null;
            // The loop keeps the last match, so with two buffered objects for one name the one
            // added later is reused.
            foreach (BufferedNotifyUi temp in m_BufferedNotify)
            {
                if (temp.uiName == PanelName)
                {
                    buffered = temp;
                }
            }
            GameObject go = null;
            if (buffered != null)
            {
                m_BufferedNotify.Remove(buffered);
                go = buffered.goo;
            }
            else
            {
                int uiIndex = (int)PanelName;
                UnityEngine.GameObject goo = GetUiPrefab(PanelName);
                if (goo != null)
                {
                    go = NGUITools.AddChild(m_UiRoot, goo);
                }
                else
                {
                    Game.GameLogError("OpenNotify 未能成功 " + PanelName + "预加载失败");
                    return null;
                }

                buffered = new BufferedNotifyUi();
                buffered.ignorPause = ignorPause;
                buffered.uiName = PanelName;
                buffered.goo = go;
            }
            // A reused object is already inactive from CloseNotify. This call also hides a fresh
            // instance, whose prefab may be saved active.
            go.gameObject.SetActive(false);
            m_NotifyWait.Add(buffered);
            return go;
        }

        /// <summary>
        /// Returns the on-screen notify object only when it has this name. Queued notifies are not
        /// considered; GetNotifyInList searches those.
        /// </summary>
        public GameObject GetCurrentOpenedNotify(UI_NAME PanelName)
        {
            if (m_NowOpenNotify != null && m_NowOpenNotify.uiName == PanelName)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.PROBLEM, "GetCurrentOpenedNotify " + PanelName);
                return m_NowOpenNotify.goo;
            }

            return null;
        }

        /// <summary>
        /// Uses activeInHierarchy, so a panel that is active itself but sits under an inactive
        /// parent reports closed. OpenPanel and ClosePanel test activeSelf instead.
        /// </summary>
        public bool IsPanelOpen(UI_NAME PanelName)
        {
            if ((int)PanelName >= (int)UI_NAME.UI_NAME_MAX)
            {
                Game.GameLogError("IsPanelOpen index out of bounds " + PanelName);
                return false;
            }

            int uiIndex = (int)PanelName;
            // Unity's bool conversion is false for a null or destroyed object, so a panel
            // destroyed outside this class reads as closed.
            if (m_UiObjects[uiIndex])
            {
                return m_UiObjects[uiIndex].gameObject.activeInHierarchy;
            }

            return false;
        }

        /// <summary>
        /// A visible panel is hidden with the event, list removal and sound. Then, for entries with
        /// m_CloseDelete, the instance is destroyed even if it was already hidden. A name that was
        /// never opened does nothing.
        /// </summary>
        public void ClosePanel(UI_NAME PanelName)
        {
            if ((int)PanelName >= (int)UI_NAME.UI_NAME_MAX)
            {
                Game.GameLogError("ClosePanel index out of bounds " + PanelName);
                return;
            }
            int uiIndex = (int)PanelName;
            if (m_UiObjects[uiIndex])
            {
                if (m_UiObjects[uiIndex].gameObject.activeSelf)
                {
                    if (onPanelOpenClose != null)
                    {
                        // Listeners are told while the object is still active, before it is
                        // deactivated.
                        onPanelOpenClose(false, PanelName);
                    }
                    m_UiObjects[uiIndex].gameObject.SetActive(false);
                    m_OpenedUi.Remove(PanelName);
                    // A null or empty m_CloseSound falls back to UI_PanelClose.
                    if (string.IsNullOrEmpty(m_PrefabsDynamic[uiIndex].m_CloseSound))
                    {   
                        DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_PanelClose");
                    }
                    else
                    {
                        DarkTonic.MasterAudio.MasterAudio.PlaySound(m_PrefabsDynamic[uiIndex].m_CloseSound);
                    }
                }

                if (m_PrefabsDynamic[uiIndex].m_CloseDelete)
                {
                    // Object.Destroy completes at the end of the frame, but the slot is cleared
                    // now. An OpenPanel later in the same frame therefore instantiates a new copy.
                    Object.Destroy(m_UiObjects[uiIndex]);
                    m_UiObjects[uiIndex] = null;
                    // Dropping the prefab reference means the next open reloads the asset through
                    // GetUiPrefab.
                    m_PrefabsDynamic[uiIndex].m_Prefab = null;
                }
            }
        }

        /// <summary>
        /// With pause true, adds a request for toPause from callerName; with false, removes the
        /// first request matching both. Requests are counted, so a caller that paused twice must
        /// un-pause twice. Un-pausing with no matching request does nothing. The default
        /// UI_NAME_MAX pauses every notify that does not ignore pauses.
        /// </summary>
        public void PauseNotify(bool pause, string callerName, UI_NAME toPause = UI_NAME.UI_NAME_MAX)
        {
            if(pause)
            {
                UiPauseInfo item = new UiPauseInfo();
                item.m_UiName = toPause;
                item.m_CallerName = callerName;
                m_PausedNotify.Add(item);
            }
            else
            {
                // The index is found inside the loop and the removal done after it, because
                // removing during foreach would invalidate the enumerator.
                int index = -1;
                foreach (var item in m_PausedNotify)
                {
                    if(item.m_UiName == toPause && item.m_CallerName == callerName)
                    {
                        index = m_PausedNotify.IndexOf(item);
                        break;
                    }
                }
                if(index != -1)
                {
                    m_PausedNotify.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Returns the first waiting notify of this name, in queue order. The on-screen and
        /// buffered notifies are not searched.
        /// </summary>
        public GameObject GetNotifyInList(UI_NAME PanelName)
        {
            foreach(BufferedNotifyUi item in m_NotifyWait)
            {
                if(item.uiName == PanelName)
                {
                    return item.goo;
                }
            }

            return null;
        }

        /// <summary>
        /// False only when no panel is open, or when the single open panel is IgnorPanel. With two
        /// or more open it is true even if IgnorPanel is among them. Example: [BANK] with
        /// IgnorPanel BANK gives false, while [BANK, ARENA] gives true.
        /// </summary>
        public bool HasAnyPanelOpened(UI_NAME IgnorPanel)
        {
            if (m_OpenedUi.Count == 0)
            {
                return false;
            }
            if (m_OpenedUi.Count == 1)
            {
                if (m_OpenedUi[0] == IgnorPanel)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            return true;
        }
        
        /// <summary>
        /// True when any panel from OpenPanel is open, or a notify is on screen or ready to show.
        /// Dialogs and NBNotify objects are not counted.
        /// </summary>
        public bool HasAnyUiOpened()
        {
            if (m_OpenedUi.Count > 0)
            {
                return true;
            }
            return HasAnyNotifyOpened();
        }

        /// <summary>
        /// Waiting notifies that are all paused do not count, because GetCanShowNotify returns -1
        /// for them.
        /// </summary>
        public bool HasAnyNotifyOpened()
        {
            if (m_NowOpenNotify != null)
            {
                return true;
            }

            if (GetCanShowNotify() != -1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Instantiates a new dialog under m_UiRoot on every call and returns it, or null when the
        /// prefab cannot be loaded. This class keeps no reference to the dialog, so it never closes
        /// or destroys it. The two string defaults are the button labels.
        /// </summary>
        public GameObject Dialog(string caption, string message, DialogBox.Type icon, int ButtonCount = 1, DialogBox.DialoCallBack left = null, string LBTN = "确认", DialogBox.DialoCallBack right = null, string RBTN = "取消")
        {
            if (m_DialogPrefab == null)
            {
                 string error;
                m_DialogPrefab = (UnityEngine.GameObject)Global.GetLoadAssetsSync().LoadAsset<UnityEngine.GameObject>("Dialog2", "panels", out error);
                if (m_DialogPrefab == null)
                {
                    return null;
                }
            }
            GameObject go = NGUITools.AddChild(m_UiRoot, m_DialogPrefab);
            go.name = "Dialog";
            go.SetActive(true);
            
            DialogBox box = go.GetComponent<DialogBox>();
            box.setButtonCount(ButtonCount);
            box.setText(caption, message, LBTN, RBTN, icon, true);
            box.setButtonDelegate(left, right);
            
            // A child named Panel with a UIPanel component must exist. Example: the first dialog
            // gets depth and render queue 5000 and the next gets 5002, so newer dialogs draw over
            // older ones.
            GameObject panelGo = go.transform.FindChild("Panel").gameObject;
            UIPanel panel = panelGo.GetComponent<UIPanel>();
            panel.depth = m_PanelDepth;
            panel.startingRenderQueue = m_PanelDepth;
            m_PanelDepth += 2;
            return go;
        }
        
        /// <summary>
        /// Creates a non-blocking tip as a child of target rather than m_UiRoot. The
        /// NoneBlockNotify prefab is loaded once and cached. Each call makes a new object that this
        /// class keeps no reference to.
        /// </summary>
        public GameObject ShowNBNotify(string text, NoneBlockNotify.TipsPosition position, GameObject target)
        {
            if (m_NBNotifyPrefab == null)
            {string error;
                m_NBNotifyPrefab = (UnityEngine.GameObject)Global.GetLoadAssetsSync().LoadAsset<UnityEngine.GameObject>("NoneBlockNotify", "panels", out error);
            }
            GameObject go = NGUITools.AddChild(target, m_NBNotifyPrefab);
            go.name = "NBNotify";
            go.SetActive(true);
            
            NoneBlockNotify box = go.GetComponent<NoneBlockNotify>();
            box.Set(text, position, target);
            
            return go;
        }

        /// <summary>
        /// Routes a ChoiceType to a destination. Most cases first ask Game.NoticeMgr whether a
        /// module is unlocked; on failure they show the message it returns through strError, and
        /// nothing opens. Unhandled types show the default strError text. Panels open as exclusive,
        /// except HELP_TIPS, which opens over the current panels.
        /// </summary>
        public void OnUIGoTo(CommonDefine.ChoiceType type)
        {
            // Default message for the default case. The unlock checks overwrite it through their
            // out parameter.
            string strError = "尽请期待";
            switch (type)
            {
                case CommonDefine.ChoiceType.eSkill:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.SKILL, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        // Switches the main UI to its actor tab, then looks the tab up by its
                        // ActorTab tag. FindGameObjectWithTag only finds active objects, so the
                        // tab must be active by then.
                        Global.GetMainUi().SetTab("actor");
                        GameObject actorTab = GameObject.FindGameObjectWithTag("ActorTab");
                        if (actorTab != null)
                        {
                            ActorInfo actorInfo = actorTab.transform.FindChild("ActorInfoEx").GetComponent<ActorInfo>();
                            if (actorInfo != null)
                            {
                                actorInfo.OnSkillTabClicked();
                                // With UI_NAME_MAX as the argument, CloseAllUi closes every panel.
                                Global.GetUiManager().CloseAllUi(UI_NAME.UI_NAME_MAX);
                            }
                        }
                    }
                    break;
                case CommonDefine.ChoiceType.eReward:
                    OpenPanel(UI_NAME.REWARD, true);
                    break;
                case CommonDefine.ChoiceType.eHoradricEnahce:
                case CommonDefine.ChoiceType.eHoradricLGEnahce:
                case CommonDefine.ChoiceType.eHoradricEmbed:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.HORADRIC, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.HORADRIC_PANEL, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eBabel:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.HELL_GATE, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        // eBabel and eBableStore both open BABEL_INFO and differ only in which tab
                        // they select afterwards.
                        BabelInfo babel = OpenPanel(UI_NAME.BABEL_INFO, true).GetComponent<BabelInfo>();
                        babel.OnFightTabClicked();
                    }
                    break;
                case CommonDefine.ChoiceType.eArena:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.COLOSSEUM, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        Arena arena = OpenPanel(UI_NAME.ARENA, true).GetComponent<Arena>();
                        arena.OnPvpTabClicked();
                    }
                    break;
                case CommonDefine.ChoiceType.eBableStore:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.HELL_GATE, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        BabelInfo babel = OpenPanel(UI_NAME.BABEL_INFO, true).GetComponent<BabelInfo>();
                        babel.OnStoreTabClicked();
                    }
                    break;
                case CommonDefine.ChoiceType.eArenaStore:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.COLOSSEUM, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        ArenaStore arenaStore = OpenPanel(UI_NAME.ARENA_STORE, true).GetComponent<ArenaStore>();
                        arenaStore.OnShow();
                    }
                    break;
                case CommonDefine.ChoiceType.eDrawStore:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.RMB, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        DrawPanel drawPanel = OpenPanel(UI_NAME.DRAW_PANEL, true).GetComponent<DrawPanel>();
                        drawPanel.OnShow();
                    }
                    break;
                case CommonDefine.ChoiceType.eCowFarm:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.COW_FARM, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        // Cow and rainbow farms share the FarmInfo asset but are separate UI_NAME
                        // entries with separate instances. The name passed to OnShow tells the
                        // component which one it is showing.
                        GameObject farmGo = Global.GetUiManager().OpenPanel(UI_NAME.COW_FARM_INFO, true);
                        FarmInfo farmInfo = farmGo.GetComponent<FarmInfo>();
                        farmInfo.OnShow(UI_NAME.COW_FARM_INFO);
                    }
                    break;
                case CommonDefine.ChoiceType.eRainbowFarm:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.RAINBOW, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        GameObject farmGo = Global.GetUiManager().OpenPanel(UI_NAME.RAINBOW_FARM_INFO, true);
                        FarmInfo farmInfo = farmGo.GetComponent<FarmInfo>();
                        farmInfo.OnShow(UI_NAME.RAINBOW_FARM_INFO);
                    }
                    break;
                case CommonDefine.ChoiceType.eCastle:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.CASTEL, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.PALACE, true);
                    }
                    break;
                case CommonDefine.ChoiceType.ePotionMakeStore:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.PHARMCY, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.PHARMACY_VIEW, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eIronsmithStore:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.SMITHING, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.SMITHING_VIEW, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eFarmHook:
                    // Starts a map fight in the team's current fight scene, with no unlock check
                    // and no panel.
                    Game.player.GoBattle(Beltefen.BattleType.MAP_FIGHT, Game.team.m_CurrentFightScene);
                    break;
                // Three store types lead to the same GOLD_STORE panel behind the SHOP unlock.
                case CommonDefine.ChoiceType.eGambelStore:
                case CommonDefine.ChoiceType.eWihteStore:
                case CommonDefine.ChoiceType.ePotionStore:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.SHOP, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.GOLD_STORE, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eBuySecretItem:
                case CommonDefine.ChoiceType.eBuySecretEquip:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.BLACK_SHOP, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.CRYSTAL_STORE, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eGather:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.GATHERING, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.GATHERING_VIEW, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eTaskPanel:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.MONSTER_QUEST, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.QUESTING_VIEW, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eSlave:
                    {
                        if (!Game.NoticeMgr.CheckModuleUnlockByName(ModuleOpener.ModuleNameOfGame.MONSTER_PET, out strError))
                        {
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        OpenPanel(UI_NAME.MONSTER_PET_INFO, true);
                    }
                    break;
                case CommonDefine.ChoiceType.eChargeGold:
                    {
                        // The limit is the VIP ability with id 1 at the player's VIP level, plus
                        // 3. Example: an ability value of 2 gives maxTimes 5, so with BuyCoinTimes
                        // 5 the store is refused and the limit message shown.
                        int maxTimes = Game.vipmgr.GetAbilityValue(1, Game.player.VipLevel) + 3;
                        if (Game.player.BuyCoinTimes >= maxTimes)
                        {
                            strError = "今日次数已用完，明日再来！";
                            Global.GetMainUi().SendNotifyMessage(strError);
                            return;
                        }
                        GameObject storeGo = Global.GetUiManager().OpenPanel(UI_NAME.CHARGE_STORE, true);
                        ChargeStore chargeStore = storeGo.GetComponent<ChargeStore>();
                        chargeStore.OnCoinTabClicked();
                    }
                    break;
                case CommonDefine.ChoiceType.eGemGet:
                case CommonDefine.ChoiceType.eEquipGet:
                case CommonDefine.ChoiceType.eEnhanceMaterialGet:
                case CommonDefine.ChoiceType.eLegentMaterialGet:
                case CommonDefine.ChoiceType.eSkillBookGet:
                case CommonDefine.ChoiceType.eSmithingMaterialGet:
                case CommonDefine.ChoiceType.ePharmacyMaterialGet:
                case CommonDefine.ChoiceType.ePrestigeGet:
                case CommonDefine.ChoiceType.eGoldGet:
                case CommonDefine.ChoiceType.eExpGet:
                    {
                        // Passing exclusive false keeps the panel underneath open, so the help
                        // tips appear on top of it.
                        GameObject tipsGo = OpenPanel(UI_NAME.HELP_TIPS, false);
                        HelpTips helpTips = tipsGo.GetComponent<HelpTips>();
                        helpTips.OnShow(type);
                    }
                    break;
                default:
                    Global.GetMainUi().SendNotifyMessage(strError);
                    return;
            }
        }
        /// <summary>
        /// Gives every index a fresh entry, so names not listed here have no prefab name and
        /// m_CloseDelete false. It then sets asset names for the configured panels and notifies. No
        /// entry here sets a sound, so with this table every panel uses the default open and close
        /// sounds.
        /// </summary>
        private void InitAllUiPrefabInfo()
        {
            for (int i = 0; i < (int)UI_NAME.UI_NAME_MAX; i++)
            {
                m_PrefabsDynamic[i] = new UiPrefabInfo();
            }
            m_PrefabsDynamic[(int)UI_NAME.CHOOSE_FOLLOWER].m_UiName = UI_NAME.CHOOSE_FOLLOWER;
            m_PrefabsDynamic[(int)UI_NAME.CHOOSE_FOLLOWER].m_PrefabName = "ChooseFollower";
            // Marked for destroy-on-close. OFFLINE_ONHOOK_INFO and LOGIN_STORY are the only other
            // entries with this flag set to true.
            m_PrefabsDynamic[(int)UI_NAME.CHOOSE_FOLLOWER].m_CloseDelete = true;

            m_PrefabsDynamic[(int)UI_NAME.TEAM_INFO].m_UiName = UI_NAME.TEAM_INFO;
            m_PrefabsDynamic[(int)UI_NAME.TEAM_INFO].m_PrefabName = "TeamInfo";

            m_PrefabsDynamic[(int)UI_NAME.HYPER_ACTOR_INFO].m_UiName = UI_NAME.HYPER_ACTOR_INFO;
            m_PrefabsDynamic[(int)UI_NAME.HYPER_ACTOR_INFO].m_PrefabName = "HyperActorInfo";

            m_PrefabsDynamic[(int)UI_NAME.SCENE_INFO].m_UiName = UI_NAME.SCENE_INFO;
            m_PrefabsDynamic[(int)UI_NAME.SCENE_INFO].m_PrefabName = "SceneInfo";

            m_PrefabsDynamic[(int)UI_NAME.BANK].m_UiName = UI_NAME.BANK;
            m_PrefabsDynamic[(int)UI_NAME.BANK].m_PrefabName = "Bank";

            m_PrefabsDynamic[(int)UI_NAME.ARENA].m_UiName = UI_NAME.ARENA;
            m_PrefabsDynamic[(int)UI_NAME.ARENA].m_PrefabName = "Arena";

            m_PrefabsDynamic[(int)UI_NAME.MONSTER_PET_INFO].m_UiName = UI_NAME.MONSTER_PET_INFO;
            m_PrefabsDynamic[(int)UI_NAME.MONSTER_PET_INFO].m_PrefabName = "MonsterPetInfo";

            m_PrefabsDynamic[(int)UI_NAME.FIGHT_VALUE_RANK_LIST].m_UiName = UI_NAME.FIGHT_VALUE_RANK_LIST;
            m_PrefabsDynamic[(int)UI_NAME.FIGHT_VALUE_RANK_LIST].m_PrefabName = "FightValueRanklist";

            m_PrefabsDynamic[(int)UI_NAME.DIALOGUE].m_UiName = UI_NAME.DIALOGUE;
            m_PrefabsDynamic[(int)UI_NAME.DIALOGUE].m_PrefabName = "Dialogue";

            m_PrefabsDynamic[(int)UI_NAME.CHARGE_STORE].m_UiName = UI_NAME.CHARGE_STORE;
            m_PrefabsDynamic[(int)UI_NAME.CHARGE_STORE].m_PrefabName = "ChargeStore";

            m_PrefabsDynamic[(int)UI_NAME.BABEL_INFO].m_UiName = UI_NAME.BABEL_INFO;
            m_PrefabsDynamic[(int)UI_NAME.BABEL_INFO].m_PrefabName = "BabelInfo";

            m_PrefabsDynamic[(int)UI_NAME.PLAYER_INFO].m_UiName = UI_NAME.PLAYER_INFO;
            m_PrefabsDynamic[(int)UI_NAME.PLAYER_INFO].m_PrefabName = "PlayerInfo";

            m_PrefabsDynamic[(int)UI_NAME.ACTOR_SELECTOR].m_UiName = UI_NAME.ACTOR_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.ACTOR_SELECTOR].m_PrefabName = "ActorSelector";

            m_PrefabsDynamic[(int)UI_NAME.ITEM_SELECTOR].m_UiName = UI_NAME.ITEM_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.ITEM_SELECTOR].m_PrefabName = "ItemSelector";

            m_PrefabsDynamic[(int)UI_NAME.FORMATION_SELECTOR].m_UiName = UI_NAME.FORMATION_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.FORMATION_SELECTOR].m_PrefabName = "FormationUI";

            m_PrefabsDynamic[(int)UI_NAME.EQUIPMENT_SELECTOR].m_UiName = UI_NAME.EQUIPMENT_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.EQUIPMENT_SELECTOR].m_PrefabName = "EquipmentSelector";

            m_PrefabsDynamic[(int)UI_NAME.MONSTERPET_SELECTOR].m_UiName = UI_NAME.MONSTERPET_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.MONSTERPET_SELECTOR].m_PrefabName = "MonsterPetSelector";

            m_PrefabsDynamic[(int)UI_NAME.SMITHINGRECIPE_SELECTOR].m_UiName = UI_NAME.SMITHINGRECIPE_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.SMITHINGRECIPE_SELECTOR].m_PrefabName = "SmithingRecipeSelector";

            m_PrefabsDynamic[(int)UI_NAME.PHARMACYRECIPE_SELECTOR].m_UiName = UI_NAME.PHARMACYRECIPE_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.PHARMACYRECIPE_SELECTOR].m_PrefabName = "PharmacyRecipeSelector";

            m_PrefabsDynamic[(int)UI_NAME.QUEST_SELECTOR].m_UiName = UI_NAME.QUEST_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.QUEST_SELECTOR].m_PrefabName = "QuestSelector";

            m_PrefabsDynamic[(int)UI_NAME.EQUIPMENT_TIPS].m_UiName = UI_NAME.EQUIPMENT_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.EQUIPMENT_TIPS].m_PrefabName = "EquipmentTips";

            m_PrefabsDynamic[(int)UI_NAME.ITEM_TIPS].m_UiName = UI_NAME.ITEM_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.ITEM_TIPS].m_PrefabName = "ItemTips";

            m_PrefabsDynamic[(int)UI_NAME.ITEM_MAKER].m_UiName = UI_NAME.ITEM_MAKER;
            m_PrefabsDynamic[(int)UI_NAME.ITEM_MAKER].m_PrefabName = "ItemMaker";

            m_PrefabsDynamic[(int)UI_NAME.CRYSTAL_STORE].m_UiName = UI_NAME.CRYSTAL_STORE;
            m_PrefabsDynamic[(int)UI_NAME.CRYSTAL_STORE].m_PrefabName = "CrystalStore";

            m_PrefabsDynamic[(int)UI_NAME.GOLD_STORE].m_UiName = UI_NAME.GOLD_STORE;
            m_PrefabsDynamic[(int)UI_NAME.GOLD_STORE].m_PrefabName = "GoldStore";

            m_PrefabsDynamic[(int)UI_NAME.SOUL_TIPS].m_UiName = UI_NAME.SOUL_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.SOUL_TIPS].m_PrefabName = "SoulTips";

            m_PrefabsDynamic[(int)UI_NAME.OPTION].m_UiName = UI_NAME.OPTION;
            m_PrefabsDynamic[(int)UI_NAME.OPTION].m_PrefabName = "OptionNew";

            m_PrefabsDynamic[(int)UI_NAME.MAP_PANEL].m_UiName = UI_NAME.MAP_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.MAP_PANEL].m_PrefabName = "MapPanel2";

            m_PrefabsDynamic[(int)UI_NAME.MONSTER_TIPS].m_UiName = UI_NAME.MONSTER_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.MONSTER_TIPS].m_PrefabName = "MonsterTips";

            m_PrefabsDynamic[(int)UI_NAME.SKILL_TIPS].m_UiName = UI_NAME.SKILL_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.SKILL_TIPS].m_PrefabName = "SkillTips";

            m_PrefabsDynamic[(int)UI_NAME.EQUIP_SIMPLE_TIPS].m_UiName = UI_NAME.EQUIP_SIMPLE_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.EQUIP_SIMPLE_TIPS].m_PrefabName = "EquipmentSimpleTips";

            // Names meant as notifies are configured the same way as panels, because OpenPanel and
            // OpenNotify both read this table through GetUiPrefab.
            m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_ACTOR].m_UiName = UI_NAME.NOTIFY_PANEL_ACTOR ;
            m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_ACTOR].m_PrefabName = "NotifyPanelActor";

            m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_SKILL].m_UiName = UI_NAME.NOTIFY_PANEL_SKILL;
            m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_SKILL].m_PrefabName = "NotifyPanelSkill";

            m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_ITEM].m_UiName = UI_NAME.NOTIFY_PANEL_ITEM;
            m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_ITEM].m_PrefabName = "NotifyPanelItem";

			m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_MODULE].m_UiName = UI_NAME.NOTIFY_PANEL_MODULE;
			m_PrefabsDynamic[(int)UI_NAME.NOTIFY_PANEL_MODULE].m_PrefabName = "NotifyPanelModule";

            m_PrefabsDynamic[(int)UI_NAME.COW_FARM_INFO].m_UiName = UI_NAME.COW_FARM_INFO;
            m_PrefabsDynamic[(int)UI_NAME.COW_FARM_INFO].m_PrefabName = "FarmInfo";

            m_PrefabsDynamic[(int)UI_NAME.MAKE_TIPS].m_UiName = UI_NAME.MAKE_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.MAKE_TIPS].m_PrefabName = "MakeTips";

            m_PrefabsDynamic[(int)UI_NAME.CAIN_S_BOOK].m_UiName = UI_NAME.CAIN_S_BOOK;
            m_PrefabsDynamic[(int)UI_NAME.CAIN_S_BOOK].m_PrefabName = "CainsBook";

            m_PrefabsDynamic[(int)UI_NAME.QUEST_NOTIFY].m_UiName = UI_NAME.QUEST_NOTIFY;
            m_PrefabsDynamic[(int)UI_NAME.QUEST_NOTIFY].m_PrefabName = "MissionNotifyPanel";

            m_PrefabsDynamic[(int)UI_NAME.FRIEND_FRAM].m_UiName = UI_NAME.FRIEND_FRAM;
            m_PrefabsDynamic[(int)UI_NAME.FRIEND_FRAM].m_PrefabName = "FriendList";

            m_PrefabsDynamic[(int)UI_NAME.BATTEL_RESULT].m_UiName = UI_NAME.BATTEL_RESULT;
            m_PrefabsDynamic[(int)UI_NAME.BATTEL_RESULT].m_PrefabName = "BattleResult";

            m_PrefabsDynamic[(int)UI_NAME.INFO_PANEL].m_UiName = UI_NAME.INFO_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.INFO_PANEL].m_PrefabName = "Info";
            
            m_PrefabsDynamic[(int)UI_NAME.RAINBOW_FARM_INFO].m_UiName = UI_NAME.RAINBOW_FARM_INFO;
            // Same asset name as COW_FARM_INFO, but the two names keep separate cached prefab
            // references and separate instances.
            m_PrefabsDynamic[(int)UI_NAME.RAINBOW_FARM_INFO].m_PrefabName = "FarmInfo";

            m_PrefabsDynamic[(int)UI_NAME.EQUIP_COMMON_TIPS].m_UiName = UI_NAME.EQUIP_COMMON_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.EQUIP_COMMON_TIPS].m_PrefabName = "EquipmentCommonTips";

            m_PrefabsDynamic[(int)UI_NAME.OFFLINE_ONHOOK_INFO].m_UiName = UI_NAME.OFFLINE_ONHOOK_INFO;
            m_PrefabsDynamic[(int)UI_NAME.OFFLINE_ONHOOK_INFO].m_PrefabName = "OfflineOnhookInfo";
            m_PrefabsDynamic[(int)UI_NAME.OFFLINE_ONHOOK_INFO].m_CloseDelete = true;

            m_PrefabsDynamic[(int)UI_NAME.HORADRIC_PANEL].m_UiName = UI_NAME.HORADRIC_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.HORADRIC_PANEL].m_PrefabName = "Horadric";

            m_PrefabsDynamic[(int)UI_NAME.PALACE].m_UiName = UI_NAME.PALACE;
            m_PrefabsDynamic[(int)UI_NAME.PALACE].m_PrefabName = "Palace";

            m_PrefabsDynamic[(int)UI_NAME.SYSTEM_NOTICE].m_UiName = UI_NAME.SYSTEM_NOTICE;
            m_PrefabsDynamic[(int)UI_NAME.SYSTEM_NOTICE].m_PrefabName = "SystemNotice";
            // Set explicitly to false, the same as the default, so a closed SYSTEM_NOTICE object
            // is kept hidden and reused.
            m_PrefabsDynamic[(int)UI_NAME.SYSTEM_NOTICE].m_CloseDelete = false;

            m_PrefabsDynamic[(int)UI_NAME.REWARD].m_UiName = UI_NAME.REWARD;
            m_PrefabsDynamic[(int)UI_NAME.REWARD].m_PrefabName = "Reward";

            m_PrefabsDynamic[(int)UI_NAME.ACHIEVEMENT].m_UiName = UI_NAME.ACHIEVEMENT;
            m_PrefabsDynamic[(int)UI_NAME.ACHIEVEMENT].m_PrefabName = "Achievement";

            m_PrefabsDynamic[(int)UI_NAME.ACHIEVEMENT_NOTIFY].m_UiName = UI_NAME.ACHIEVEMENT_NOTIFY;
            m_PrefabsDynamic[(int)UI_NAME.ACHIEVEMENT_NOTIFY].m_PrefabName = "AchievementNotify";

            m_PrefabsDynamic[(int)UI_NAME.BUILD_LEVELUPUI].m_UiName = UI_NAME.BUILD_LEVELUPUI;
            m_PrefabsDynamic[(int)UI_NAME.BUILD_LEVELUPUI].m_PrefabName = "BuildLevelUpInfo";

            m_PrefabsDynamic[(int)UI_NAME.GLYPH_TIPS].m_UiName = UI_NAME.GLYPH_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.GLYPH_TIPS].m_PrefabName = "GlyphTips";

            m_PrefabsDynamic[(int)UI_NAME.GUIDER_LVUP_TIPS].m_UiName = UI_NAME.GUIDER_LVUP_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.GUIDER_LVUP_TIPS].m_PrefabName = "GuiderLevelUp2";

            m_PrefabsDynamic[(int)UI_NAME.CDK_EXCHANGE].m_UiName = UI_NAME.CDK_EXCHANGE;
            m_PrefabsDynamic[(int)UI_NAME.CDK_EXCHANGE].m_PrefabName = "CDKExchange";

            m_PrefabsDynamic[(int)UI_NAME.MAIL_UI].m_UiName = UI_NAME.MAIL_UI;
            m_PrefabsDynamic[(int)UI_NAME.MAIL_UI].m_PrefabName = "MailUI";

            m_PrefabsDynamic[(int)UI_NAME.SOUL_PANEL].m_UiName = UI_NAME.SOUL_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.SOUL_PANEL].m_PrefabName = "SoulPanel";

            m_PrefabsDynamic[(int)UI_NAME.SOUL_BANK].m_UiName = UI_NAME.SOUL_BANK;
            m_PrefabsDynamic[(int)UI_NAME.SOUL_BANK].m_PrefabName = "SoulBank";

            m_PrefabsDynamic[(int)UI_NAME.SOUL_SELECTOR].m_UiName = UI_NAME.SOUL_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.SOUL_SELECTOR].m_PrefabName = "SoulSelector";

            m_PrefabsDynamic[(int)UI_NAME.TALNET_INFO].m_UiName = UI_NAME.TALNET_INFO;
            m_PrefabsDynamic[(int)UI_NAME.TALNET_INFO].m_PrefabName = "Talnet";

            m_PrefabsDynamic[(int)UI_NAME.LOGIN_STORY].m_UiName = UI_NAME.LOGIN_STORY;
            m_PrefabsDynamic[(int)UI_NAME.LOGIN_STORY].m_PrefabName = "Story";
            m_PrefabsDynamic[(int)UI_NAME.LOGIN_STORY].m_CloseDelete = true;

            m_PrefabsDynamic[(int)UI_NAME.INFO_SIMPLE].m_UiName = UI_NAME.INFO_SIMPLE;
            m_PrefabsDynamic[(int)UI_NAME.INFO_SIMPLE].m_PrefabName = "InfoSimple";

            m_PrefabsDynamic[(int)UI_NAME.EQUIPMENT_COMPARE].m_UiName = UI_NAME.EQUIPMENT_COMPARE;
            m_PrefabsDynamic[(int)UI_NAME.EQUIPMENT_COMPARE].m_PrefabName = "EquipmentCompare";

            m_PrefabsDynamic[(int)UI_NAME.DATA_HISTORY].m_UiName = UI_NAME.DATA_HISTORY;
            m_PrefabsDynamic[(int)UI_NAME.DATA_HISTORY].m_PrefabName = "DataHistory";
            
            m_PrefabsDynamic[(int)UI_NAME.SMITHING_VIEW].m_UiName = UI_NAME.SMITHING_VIEW;
            m_PrefabsDynamic[(int)UI_NAME.SMITHING_VIEW].m_PrefabName = "OnSmithingUI";
            
            m_PrefabsDynamic[(int)UI_NAME.PHARMACY_VIEW].m_UiName = UI_NAME.PHARMACY_VIEW;
            m_PrefabsDynamic[(int)UI_NAME.PHARMACY_VIEW].m_PrefabName = "OnPharmacyUI";
            
            m_PrefabsDynamic[(int)UI_NAME.GATHERING_VIEW].m_UiName = UI_NAME.GATHERING_VIEW;
            m_PrefabsDynamic[(int)UI_NAME.GATHERING_VIEW].m_PrefabName = "OnGatheringUI";
            
            m_PrefabsDynamic[(int)UI_NAME.QUESTING_VIEW].m_UiName = UI_NAME.QUESTING_VIEW;
            m_PrefabsDynamic[(int)UI_NAME.QUESTING_VIEW].m_PrefabName = "OnQuestingUI";
            
            m_PrefabsDynamic[(int)UI_NAME.CHOOSE_REWARD].m_UiName = UI_NAME.CHOOSE_REWARD;
            m_PrefabsDynamic[(int)UI_NAME.CHOOSE_REWARD].m_PrefabName = "ChooseReward";

            m_PrefabsDynamic[(int)UI_NAME.TOKENREWARD_TIPS].m_UiName = UI_NAME.TOKENREWARD_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.TOKENREWARD_TIPS].m_PrefabName = "TokenTips";

            m_PrefabsDynamic[(int)UI_NAME.BUY_TIPS].m_UiName = UI_NAME.BUY_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.BUY_TIPS].m_PrefabName = "BuyTips";

            m_PrefabsDynamic[(int)UI_NAME.EXTEND_BAG_TIPS].m_UiName = UI_NAME.EXTEND_BAG_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.EXTEND_BAG_TIPS].m_PrefabName = "ExtendBagTips";

            m_PrefabsDynamic[(int)UI_NAME.SIGNREWARDTIPS_NORMAL].m_UiName = UI_NAME.SIGNREWARDTIPS_NORMAL;
            m_PrefabsDynamic[(int)UI_NAME.SIGNREWARDTIPS_NORMAL].m_PrefabName = "SignRewardTips_Normal";

            m_PrefabsDynamic[(int)UI_NAME.SIGNREWARDTIPS_RESIGN].m_UiName = UI_NAME.SIGNREWARDTIPS_RESIGN;
            m_PrefabsDynamic[(int)UI_NAME.SIGNREWARDTIPS_RESIGN].m_PrefabName = "SignRewardTips_Resign";

            m_PrefabsDynamic[(int)UI_NAME.WAITING_PANEL].m_UiName = UI_NAME.WAITING_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.WAITING_PANEL].m_PrefabName = "WaitingPanel";

            m_PrefabsDynamic[(int)UI_NAME.HELP_TIPS].m_UiName = UI_NAME.HELP_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.HELP_TIPS].m_PrefabName = "HelpTips";

            m_PrefabsDynamic[(int)UI_NAME.HELPINFOLIST].m_UiName = UI_NAME.HELPINFOLIST;
            m_PrefabsDynamic[(int)UI_NAME.HELPINFOLIST].m_PrefabName = "HelpInfo";

            m_PrefabsDynamic[(int)UI_NAME.SERVERINFO_SELECTOR].m_UiName = UI_NAME.SERVERINFO_SELECTOR;
            m_PrefabsDynamic[(int)UI_NAME.SERVERINFO_SELECTOR].m_PrefabName = "ServerInfoSelector";

            m_PrefabsDynamic[(int)UI_NAME.HANDBOOK_PANEL].m_UiName = UI_NAME.HANDBOOK_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.HANDBOOK_PANEL].m_PrefabName = "LegendPanel";

            m_PrefabsDynamic[(int)UI_NAME.ARENA_STORE].m_UiName = UI_NAME.ARENA_STORE;
            m_PrefabsDynamic[(int)UI_NAME.ARENA_STORE].m_PrefabName = "ArenaStore";

            m_PrefabsDynamic[(int)UI_NAME.BABEL_STORE].m_UiName = UI_NAME.BABEL_STORE;
            m_PrefabsDynamic[(int)UI_NAME.BABEL_STORE].m_PrefabName = "BabelStore";

            m_PrefabsDynamic[(int)UI_NAME.DRAW_PANEL].m_UiName = UI_NAME.DRAW_PANEL;
            m_PrefabsDynamic[(int)UI_NAME.DRAW_PANEL].m_PrefabName = "DrawPanel";

            m_PrefabsDynamic[(int)UI_NAME.CRYSTAL_DRAW_TIPS].m_UiName = UI_NAME.CRYSTAL_DRAW_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.CRYSTAL_DRAW_TIPS].m_PrefabName = "CrystalDrawTips";
            
            m_PrefabsDynamic[(int)UI_NAME.COMMON_DRAW_TIPS].m_UiName = UI_NAME.COMMON_DRAW_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.COMMON_DRAW_TIPS].m_PrefabName = "CommonDrawTips";

            m_PrefabsDynamic[(int)UI_NAME.SLOT_TIPS].m_UiName = UI_NAME.SLOT_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.SLOT_TIPS].m_PrefabName = "SlotTips";
            
            m_PrefabsDynamic[(int)UI_NAME.RULE_TIPS].m_UiName = UI_NAME.RULE_TIPS;
            m_PrefabsDynamic[(int)UI_NAME.RULE_TIPS].m_PrefabName = "RuleTips";
        }
    }
}
