/*
 * Plain holders for mail rewards: ItemReward pairs an item id with a count, and MailRewardData
 * groups a reward id, money, crystal, experience and a list of ItemReward.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
public class ItemReward
{
    public int itemid;
    public int itemcount;
    public ItemReward(int id, int count)
    {
        itemid = id;
        itemcount = count;
    }
}

public class MailRewardData {

    public int rewardid;
    public int money;
    public int crystal;
    public int exp;
    public List<ItemReward> itemreward = new List<ItemReward>();

    public MailRewardData(Dictionary<string, string> data)
    {

    }
    

}
}
