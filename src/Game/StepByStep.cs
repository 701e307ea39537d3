/*
 * Locks or unlocks a UI entry for one game module. Start registers EnableIt with the player under
 * this object's name, and OnDestroy unregisters it, so the player can switch the state at any
 * time. A locked entry shows a "Lock" child that opens an info panel with the module's description
 * and unlock condition. While locked, the collider is off and the title is grey with no gradient.
 */
using UnityEngine;

namespace Game
{
    public class StepByStep : MonoBehaviour
    {
        public ModuleOpener.ModuleNameOfGame m_Module;

        public UILabel m_ModuleTitle;

        void Start()
        {
            // Registration is keyed by module and object name, and OnDestroy uses the same pair.
            Game.player.RegisterStepByStep(m_Module, EnableIt, name);
        }

        void Update()
        {

        }

        void OnDestroy()
        {
            Game.player.UnRegisterStepByStep(m_Module, name);
        }

        private void EnableIt(bool enable)
        {
            // Only a direct child named Lock is searched; without it no lock click handler is
            // attached.
            Transform lockTransform = transform.Find("Lock");
            GameObject lockSprite = lockTransform != null ? lockTransform.gameObject : null;
            if (lockSprite != null)
            {
                lockSprite.gameObject.SetActive(!enable);
                if (!enable)
                {
                    // The click handler is attached while locked and detached again when unlocked.
                    UIEventListener.Get(lockSprite).onClick += OnLockClick;
                }
                else
                {
                    UIEventListener.Get(lockSprite).onClick -= OnLockClick;
                }
            }

            var box2d = GetComponent<BoxCollider>();
            if (box2d != null)
            {
                // Turning the collider off blocks clicks on the entry itself while it is locked.
                box2d.enabled = enable;
            }
            if (m_ModuleTitle != null)
            {
                if (enable)
                {
                    m_ModuleTitle.color = Color.white;
                    m_ModuleTitle.applyGradient = true;
                }
                else
                {
                    m_ModuleTitle.color = new Color(0.6f, 0.6f, 0.6f);
                    m_ModuleTitle.applyGradient = false;
                }
            }
        }

        private void OnLockClick(GameObject go)
        {
            string info;
            // The condition is wrapped in NGUI colour markup so it shows red, one blank line below
            // the module info.
            string condition = "[ff0000]" + Game.player.m_ModuleOpener.GetCondition(m_Module) + "[-]";
            info = Game.player.m_ModuleOpener.GetInfo(m_Module) + "\n\n" + condition;
            UiManager uiManager = Global.GetUiManager();
            GameObject go2 = uiManager.OpenPanel(UI_NAME.INFO_SIMPLE, true);
            InfoSimple script = go2.GetComponent<InfoSimple>();
            script.ShowInfo(info);
        }


    }
}
