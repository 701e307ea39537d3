/*
 * Answers lookups by id for mail config and mail reward data held in two dictionaries, returning
 * null for an absent id rather than throwing.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
public class MailStaticDataManager : IManager
{
    private Dictionary<int, MailStaticData> m_MailDatas;
    private Dictionary<int, MailRewardData> m_MailReward;
    public MailStaticDataManager()
    {
    }

	//=============IManager===============
	public void PostInit()
	{

	}
	public void Reset()
	{

	}
	//====================================
    public void Init()
    {

    }

    public MailStaticData GetMailStaticData(int id)
    {
        if (m_MailDatas.ContainsKey(id))
            return m_MailDatas[id];
        else
            return null;
    }

    /// <summary>
    /// Shares its name with the MailRewardData type but is a method; it reads m_MailReward the same
    /// way GetMailStaticData reads m_MailDatas.
    /// </summary>
    public MailRewardData MailRewardData(int id)
    {
        if (m_MailReward.ContainsKey(id))
            return m_MailReward[id];
        else
            return null;
    }
}
}
