/*
 * Holds the build slot widgets and remembers the build number last passed to OnSelectBuid,
 * alongside save and activate click handlers.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class ActorEquipBuildOpt : MonoBehaviour
    {
        public ActorEquipBuildNum[] m_EquipBuilds;

        private int m_selectbuildnum;

        public void OnSelectBuid(int num)
        {
            m_selectbuildnum = num;
            
        }

        public void OnSaveClicked()
        {

        }

        public void OnActiveClicked()
        {

        }
    }
}
