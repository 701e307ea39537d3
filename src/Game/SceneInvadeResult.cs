/*
 * Listens for invade scene info while enabled and fills a fixed set of row widgets with the top
 * entries: kill counts during the INVADE state and boss damage during DECISIVE. The reply's list
 * is sorted in place in descending order. Entries are written into rows by position with rank i +
 * 1, and leftover rows are hidden. Replies with sceneid -1 or another state leave the rows as they
 * were.
 */
using UnityEngine;
using Game;

using Beltefen;

namespace Game
{
public class SceneInvadeResult : MonoBehaviour {

    public SceneInvadeKiller[] m_LeadKillers;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnEnable()
    {
        Game.scenes.OnInvadeInfoReached += scenes_OnInvadeInfoReached;

        // Rows start hidden until a reply fills them.
        for (int i = 0; i < m_LeadKillers.Length; ++i)
        {
            m_LeadKillers[i].gameObject.SetActive(false);
        }
    }

    void OnDisable()
    {
        Game.scenes.OnInvadeInfoReached -= scenes_OnInvadeInfoReached;
    }

    /// <summary>
    /// Sorts in descending order: a larger kill_count returns -1 so it sorts first. Equal counts
    /// return 0, so their relative order after List.Sort is not fixed.
    /// </summary>
    public static int CompareByKillCount(Beltefen.KillRankList x, Beltefen.KillRankList y)
    {
        if (x.kill_count == y.kill_count)
        {
            return 0;
        }
        else if (x.kill_count < y.kill_count)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    public static int CompareByDamage(Beltefen.DamageRankList x, Beltefen.DamageRankList y)
    {
        if (x.damage_value == y.damage_value)
        {
            return 0;
        }
        else if (x.damage_value < y.damage_value)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    void scenes_OnInvadeInfoReached(Beltefen.InvadeSceneInfoReply reply)
    {
        if (reply.sceneid == -1)
        {
            return;
        }

        if (reply.state == Beltefen.SceneState.INVADE)
        {
            // The list inside the reply is reordered in place, so any handler that reads it
            // afterwards sees the sorted order.
            reply.kill_rk.Sort(CompareByKillCount);

            int i = 0;
            foreach (var data in reply.kill_rk)
            {
                if (i >= m_LeadKillers.Length)
                {
                    break;
                }
                m_LeadKillers[i].SetIt(data.player_name, i + 1, data.kill_count, data.player_guid);
                m_LeadKillers[i].gameObject.SetActive(true);
                ++i;
            }
            // Continues from where filling stopped and hides the rows past the entry count; for
            // example, 2 entries and 5 rows hide rows 3 to 5.
            for (; i < m_LeadKillers.Length; ++i)
            {
                m_LeadKillers[i].gameObject.SetActive(false);
            }
        }
        else if (reply.state == Beltefen.SceneState.DECISIVE)
        {
            reply.bossdamage_rk.Sort(CompareByDamage);

            int i = 0;
            foreach (var data in reply.bossdamage_rk)
            {
                if (i >= m_LeadKillers.Length)
                {
                    break;
                }
                m_LeadKillers[i].SetIt(data.player_name, i + 1, data.damage_value, data.player_guid);
                m_LeadKillers[i].gameObject.SetActive(true);
                ++i;
            }
            for (; i < m_LeadKillers.Length; ++i)
            {
                m_LeadKillers[i].gameObject.SetActive(false);
            }
        }
    }
}
}
