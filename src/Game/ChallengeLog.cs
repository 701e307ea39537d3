/*
 * Challenge list that rebuilds its grid. ChallengeInfoUpdate empties the grid. It then calls
 * AddChallengeToList to add one prefab row for each of the first ten challenge ids that the
 * player's challenge manager does not report as done, and repositions the grid.
 */
namespace Game
{
    using UnityEngine;

    public class ChallengeLog : MonoBehaviour
    {
        public GameObject m_ListItemPrefab;
        public UIGrid m_ListGridRoot;

        void Start()
        {

        }

        void Update()
        {
        }

        void OnEnable()
        {
        }

        void ChallengeInfoUpdate()
        {
            // The loop always takes child 0 and repeats until childCount reaches zero, so each
            // destroy must take its child off this transform.
            while (m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            m_ListGridRoot.transform.DetachChildren();
            // The grid's cached child list is cleared as well, so it no longer holds the destroyed
            // rows.
            System.Collections.Generic.List<Transform> l = m_ListGridRoot.GetChildList();
            l.Clear();

            int step_count = 10;
            for (int i = 0; i < step_count; ++i)
            {
                if (Game.player.m_ChallengeManager.IsDone((Challenges)i))
                {
                    continue;
                }

                AddChallengeToList(i);
            }
            if (step_count > 0)
                m_ListGridRoot.Reposition();
        }

        void AddChallengeToList(int step)
        {
            GameObject c = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            // Row names take the form C_<id>; for example, challenge 3 gives C_3.
            c.name = "C_" + step;

            ChallengeLogChallenge cc = c.GetComponent<ChallengeLogChallenge>();
                cc.Set((Challenges)step);
        }

    }
}
