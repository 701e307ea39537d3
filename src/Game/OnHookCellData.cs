/*
 * Plain containers for pets' idle-work jobs, with one cell type each for smithing, pharmacy,
 * questing and gathering. Each cell holds its plan or item collections and a list of dispatched
 * pet ids; the first three also hold the job currently running. OnHookCellData describes one
 * running job and uses -1 as its no-job id.
 */
using System;
using System.Collections.Generic;
using Beltefen;




//社交中的悬赏关注记录封装
namespace Game
{
    public class QuestingListData
    {
        public int id;
    }

    public class PharmacyRecipeListData
    {
        public int id;
        public int times;
    }

    //存放挂机选项内容
    public class OnHookCellData
    {
        public int m_OnHookID;
        public UInt64 m_Starttime;
        public int m_LeftPoint;

        public OnHookCellData()
        {
            Clear();
        }

        /// <summary>
        /// Puts the job back into the empty state the constructor also starts from: id -1, start
        /// time 0 and no points left.
        /// </summary>
        public void Clear()
        {
            m_OnHookID = -1;
            m_Starttime = 0;
            m_LeftPoint = 0;
        }
    }

    //存放锻造内容
    public class SmithingCell
    {
        //锻造计划列表
        public List<int> m_SmithingRecipelist = new List<int>();
        //派遣的宠物列表
        public List<int> m_SmithingPetlist = new List<int>();
        //当前挂机的锻造计划
        public OnHookCellData m_CurSmithing = new OnHookCellData();
    }
    //存放制药内容
    public class PharmacyCell
    {
        //制药计划列表
        public List<PharmacyRecipeListData> m_PharmacyRecipelist = new List<PharmacyRecipeListData>();
        //派遣的宠物列表
        public List<int> m_PharmacyPetlist = new List<int>();
        //当前挂机的制药计划
        public OnHookCellData m_CurPharmacy = new OnHookCellData();
    }
    //存储悬赏数据
    public class QuestingCell
    {
        //悬赏ID
        public List<QuestingListData> m_QuestingIDlist = new List<QuestingListData>();
        //派遣的宠物列表
        public List<int> m_QuestingPetlist = new List<int>();
        //当前挂机的悬赏
        public OnHookCellData m_CurQuesting = new OnHookCellData();
    }
    //存储采集数据
    public class GatheringCell
    {
        //当前挂机的采集
        public int m_LeftTime;
        //派遣的宠物列表
        public List<int> m_GatheringPetlist = new List<int>();
        
        //捐赠内容
        public Dictionary<int, int> m_ItemsDonated = new Dictionary<int, int>();

        //采集内容
        public Dictionary<int, int> m_GatheringItems = new Dictionary<int, int>();

        /// <summary>
        /// A new gathering cell starts with no time left and with empty pet and item collections.
        /// </summary>
        public GatheringCell()
        {
            m_LeftTime = 0;
        }
    }
}
