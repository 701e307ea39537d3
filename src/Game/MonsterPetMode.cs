/*
 * Shows a model preview of one monster. Each call to SetCurrentMonsterPet destroys the previous
 * model and instantiates the new one, and disabling the component destroys the model.
 */
using UnityEngine;

namespace Game
{
    public class MonsterPetMode : MonoBehaviour
    {
        private string m_Mode;
        private string m_MonsterShowId;
        private GameObject m_CurrentModel;
        private SkeletonAnimation m_CurrentAnimator;


        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnEnable()
        {
        }
        void OnDisable()
        {
            if (m_CurrentModel != null)
            {
                Destroy(m_CurrentModel);
            }
        }

        public void SetCurrentMonsterPet(string MonsterShowId)
        {
            if (m_CurrentModel != null)
            {
                Destroy(m_CurrentModel);
            }
            GameObject prefab = Game.monsters.GetMonsterModelPrefab(MonsterShowId, false);
            // A missing prefab logs an error and leaves no model, since the old one was already
            // destroyed.
            m_CurrentModel = prefab != null ? Instantiate(prefab) as GameObject : null;
            if (m_CurrentModel == null)
            {
                Game.GameLogError("Can not find monster model for " + MonsterShowId);
                return;
            }
            // Fixed world position where the preview appears.
            Vector3 pos = new Vector3(-10.5f, 9.2f, 0);
            m_CurrentModel.transform.position = pos;
            // The position vector is reused as a uniform 0.9 scale.
            pos.x = 0.9f;
            pos.y = 0.9f;
            pos.z = 0.9f;
            m_CurrentModel.transform.localScale = pos;
            m_CurrentModel.gameObject.SetActive(true);
            // The prefab must carry ActorAction, whose hierarchy root has a SkeletonAnimation, and
            // ActorName. The name label and health bar are hidden for the preview.
            m_CurrentAnimator = m_CurrentModel.GetComponent<ActorAction>().m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
            ActorAction action = m_CurrentModel.GetComponent<ActorAction>();
            ActorName actorname = m_CurrentModel.GetComponent<ActorName>();
            actorname.ShowName(false);
            action.ShowHealthBar(false);            
            m_MonsterShowId = MonsterShowId;
        }
    }
}
