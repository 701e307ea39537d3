/*
 * Shows or hides the whole object for one game module. Start registers EnableIt with the player
 * under this object's name, and OnDestroy unregisters it, so the object stays inactive while the
 * module is locked.
 */
using UnityEngine;

namespace Game
{
    public class StepByStepHide : MonoBehaviour
    {
        public ModuleOpener.ModuleNameOfGame m_Module;

        void Start()
        {
            Game.player.RegisterStepByStep(m_Module, EnableIt, name);
        }

        void OnDestroy()
        {
            Game.player.UnRegisterStepByStep(m_Module, name);
        }

        void Update()
        {
        }

        public void EnableIt(bool enable)
        {
            gameObject.SetActive(enable);
        }


    }
}
