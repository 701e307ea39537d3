/*
 * Holds one pet's display and ability data, combining the server MonsterPet record with its
 * MonsterType config. The constructor copies the id and loyalty from the pet and resolves the
 * character name through Game.PetCharactermgr. Name, model, icon and the four ability levels come
 * from the type. GetAbilityLevel and GetAbilityName map a work State to the matching level and
 * label.
 */
using Beltefen;

namespace Game
{
    public class MonsterPetData
    {
        //宠物模板id
        public int m_id;
        //宠物名
        public string m_Name;
        //模型名
        public string m_ShowId;
        //头像
        public string m_HeadIcon;

        //采集等级
        public int m_GatherLevel;
        //锻造等级
        public int m_SmithLevel;
        //制药等级
        public int m_PhymacyLevel;
        //悬赏等级
        public int m_QuestLevel;

        //宠物性格
        public string m_CharacterName;
        //忠诚度
        public int m_loyalValue;

        public GatheringItemList m_GatheredItem = new GatheringItemList();
        
        public MonsterPetData(MonsterPet pet, MonsterType type)
        {
            m_id = pet.id;

            string petCharacterName = Game.PetCharactermgr.GetCharacterName(pet.character);
            // A character id with no name falls back to a fixed default name.
            if (petCharacterName == null)
            {
                petCharacterName = "沉默";
            }
            m_CharacterName = petCharacterName;
            m_loyalValue = pet.loyalvalue;

            m_Name = type.m_name;
            m_ShowId = type.m_ShowId;
            m_HeadIcon = type.m_icon;
            m_GatherLevel = type.m_GatherLevel;
            m_SmithLevel = type.m_SmithLevel;
            m_PhymacyLevel = type.m_PhymacyLevel;
            m_QuestLevel = type.m_QuestLevel;
        }

        /// <summary>
        /// Any state other than the four work states gives level 0.
        /// </summary>
        public int GetAbilityLevel(State class_)
        {
            switch (class_)
            {
                case State.QUESTING:
                    return m_QuestLevel;
                case State.GATHERING:
                    return m_GatherLevel;
                case State.PHARMACY:
                    return m_PhymacyLevel;
                case State.SMITHING:
                    return m_SmithLevel;
            }
            return 0;
        }

        /// <summary>
        /// Returns the matching label, or an empty string for any other state.
        /// </summary>
        public string GetAbilityName(State state_)
        {
            switch (state_)
            {
                case State.PHARMACY:
                    return "制药等级";
                case State.SMITHING:
                    return "锻造等级";
                case State.QUESTING:
                    return "悬赏等级";
                case State.GATHERING:
                    return "采集等级";
            }
            return string.Empty;
        }

    }
}
