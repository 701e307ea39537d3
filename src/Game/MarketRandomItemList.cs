/*
 * Rebuilds a grid of MarketRandomItem entries for one random market from the items and equipment
 * held by Game.randomstore. OnShowDynamic clears the grid and matches each stored entry to its
 * rule data from Game.storemgr. It then overwrites that data's display fields from the live item
 * or equipment and passes it to AddItemToList. AddItemToList instantiates the prefab, fills its
 * named child widgets by price type, class group and quality, and finally hands the data to the
 * new MarketRandomItem. Items are added before equipment, and the grid is repositioned only after
 * both loops.
 */
using UnityEngine;
using System.Collections.Generic;
using Beltefen;

namespace Game
{
	public class MarketRandomItemList : MonoBehaviour 
	{
		/// <summary>
		/// Grid whose children are the entries; it is emptied on each OnShowDynamic.
		/// </summary>
		public UIGrid							m_ListGridRoot;
		/// <summary>
		/// Prefab for each entry. It must carry MarketRandomItem and children named Token,
		/// Profession, IconBack, Name, Icon, IconFrame, Lv, Count, Thumb, ArrowUp, ArrowDonw and
		/// Price, which AddItemToList finds by name.
		/// </summary>
		public GameObject						m_ListItemPrefab;
		
		void Start ()
		{
		}
		
		void Update ()
		{
		}

		void OnDestroy()
		{
		}
		
		private void InitData()
		{
		}
		
		public void OnHide()
		{
			gameObject.SetActive( false );
		}

		/// <summary>
		/// GoldStore.OnShow calls this for the random markets.
		/// </summary>
		public void OnShowDynamic( MarketType type )
		{

			// The loop depends on each destroyed child leaving the grid at once; if childCount did
			// not drop, the loop would never end.
			while (m_ListGridRoot.transform.childCount > 0) 
			{
				NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
			}
			m_ListGridRoot.transform.DetachChildren();
			List< UnityEngine.Transform > transformList = m_ListGridRoot.GetChildList();
			transformList.Clear();

            // Entries from every market are stored together, so each one is filtered by type.
            Dictionary<ulong, ItemInMarket> itemDatas = Game.randomstore.GetItems();
			foreach(KeyValuePair<ulong, ItemInMarket> entry in itemDatas)
			{
				if(entry.Value.market_type == type)
				{
					int ruleId = entry.Value.m_Rule;
                    MarketRandomItemData itemRandom = Game.storemgr.GetRandomItemData(ruleId);
					// The rule data's display fields are overwritten with the live item's name,
					// description, icon and quality, and level and step are set to 0. A rule id
					// with no data logs an error, and that entry is skipped.
					if (itemRandom != null)
					{
						itemRandom.m_ItemName    = entry.Value.m_Item.data.name;							 
						itemRandom.m_Description = entry.Value.m_Item.data.description;
						itemRandom.m_Icon        = entry.Value.m_Item.data.icon;
						itemRandom.m_Quality     = (Beltefen.Quality)entry.Value.m_Item.data.quality;
						itemRandom.m_Level       = 0;
						itemRandom.m_Step        = 0;
						itemRandom.m_type        = type;
                        AddItemToList(entry.Value.m_Item.guid, itemRandom, null, entry.Value.m_Item);
					}
					else
                        Game.GameLogError("random store rule invalid ! the item cfgid is:" + entry.Value.m_Item.config_index + " the store rule id is:" + ruleId);
				}
			}
            Dictionary<ulong, EquipmentInMarket> equipDatas = Game.randomstore.GetEquips();
			foreach(KeyValuePair<ulong, EquipmentInMarket> entry in equipDatas)
			{
				if(entry.Value.market_type == type)
				{
                    int ruleId = entry.Value.m_Rule;
                    bool isRandom = false;
                    // Crystal, equip and arena random markets show equipment as it is, and gamble
                    // marks it random. Equipment from any other market is skipped.
                    if (type == MarketType.e_crystal_equip_market){}
                    else if (type == MarketType.e_gambel_equip_market)
                    {
                        isRandom = true;
                    }
                    else if (type == MarketType.e_equip_market || type == MarketType.e_arena_random_market){}
                    else
                        continue;

					MarketRandomItemData itemRandom = Game.storemgr.GetRandomItemData(ruleId);
					if (itemRandom != null)
					{
                        itemRandom.m_Description = entry.Value.m_Equipment.m_EquipmentData.description;
                        itemRandom.m_Random = isRandom;
                        itemRandom.m_Quality = entry.Value.m_Equipment.m_EquipmentData.quality;
						itemRandom.m_Level       = entry.Value.m_Equipment.m_EquipmentData.level;
						itemRandom.m_Step        = entry.Value.m_Equipment.m_EquipmentData.step;
						itemRandom.m_type        = type;
                        // Non-random entries show the real icon and name. Random ones get a name
                        // made from a fixed prefix and the equipment type name, the type's default
                        // sprite and normal quality, so the actual piece is not shown. Level and
                        // step are still copied.
                        if (!isRandom)
                        {
                            itemRandom.m_Icon = entry.Value.m_Equipment.m_EquipmentData.icon;
                            itemRandom.m_ItemName = entry.Value.m_Equipment.m_EquipmentData.name;
                        }
                        else
                        {
                            itemRandom.m_ItemName = "神秘"  + Game.equipmentmgr.GetEquipmentTypeName(entry.Value.m_Equipment.m_EquipmentData.equipmentType);
                            itemRandom.m_Icon = Game.equipmentmgr.GetEquipmentTypeDefaultSpriteName(entry.Value.m_Equipment.m_EquipmentData.equipmentType);
                            itemRandom.m_Quality = Quality.QUALITY_NORMAL;
                        }
						
                        AddItemToList(entry.Value.m_Equipment.guid, itemRandom, entry.Value.m_Equipment, null);
					}
					else
                        Game.GameLogError("random store rule invalid ! the item cfgid is:" + entry.Value.m_Equipment.config_index + "the store rule id is:" + ruleId);
				}
			}	
			
			// Repositioning once after both loops lays out all new entries together, and the
			// scroll view then returns to its start.
			m_ListGridRoot.Reposition();
			m_ListGridRoot.ResetScrollViewPosition();
		}

        /// <summary>
        /// Requires e when the rule's class group is equip, because the profession icon, the random
        /// parameter count and the upgrade check read it. Item entries pass e as null.
        /// </summary>
        private void AddItemToList(ulong guid, MarketRandomItemData itemData , Equipment e , Item i)
        {
            GameObject entry = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            // Named from the rule id, so entries that share a rule get the same name.
            entry.name = "I_" + itemData.m_Id;

            MarketRandomItem marketItem = entry.transform.GetComponent< MarketRandomItem >();			

            // Only these four price types change the token sprite; any other keeps the prefab's
            // sprite.
            if ( itemData.m_PriceType == "coin")
            {   
                entry.transform.FindChild("Token").GetComponent<UISprite>().spriteName="coin";
            }
            else if (itemData.m_PriceType == "crystal")
            {
                entry.transform.FindChild("Token").GetComponent<UISprite>().spriteName="crystal";
            }
            else if (itemData.m_PriceType == "brave")
            {
                entry.transform.FindChild("Token").GetComponent<UISprite>().spriteName="brave";
            }
            else if (itemData.m_PriceType == "honor")
            {
                entry.transform.FindChild("Token").GetComponent<UISprite>().spriteName="honor";
            }
            
            if( itemData.m_ClassGroup == "equip" )
            {
                entry.transform.FindChild("Profession").GetComponent< UISprite >().spriteName = EquipmentManager.GetProIconName(e.m_EquipmentData.profession);
                entry.transform.FindChild("IconBack").GetComponent< UISprite >().spriteName = Game.equipmentmgr.GetBackgroundByQuality(itemData.m_Quality);
                entry.transform.FindChild("Name").GetComponent< UILabel >().text = itemData.m_ItemName;
                entry.transform.FindChild("Name").GetComponent< UILabel >().color = Game.equipmentmgr.GetColorForQuality(itemData.m_Quality);
                UISprite iconSprite = entry.transform.FindChild("Icon").GetComponent< UISprite >();
                iconSprite.atlas = marketItem.m_Items;
                iconSprite.spriteName = itemData.m_Icon;
                entry.transform.FindChild("IconFrame").GetComponent< UISprite >().spriteName = Game.equipmentmgr.GetFrameByQuality(itemData.m_Quality);
                // The Lv label shows the step number with a suffix, not the level.
                entry.transform.FindChild("Lv").GetComponent< UILabel >().text = itemData.m_Step.ToString()+"阶";

                entry.transform.FindChild("Lv").gameObject.SetActive(true);
                entry.transform.FindChild("Count").gameObject.SetActive(false);
                
                // Random entries show the thumb marker; real ones hide it.
                if (itemData.m_Random)
                {
                    entry.transform.FindChild("Thumb").gameObject.SetActive(true);                       
                    entry.transform.FindChild("IconBack").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality(itemData.m_Quality); 
                    entry.transform.FindChild("Name").GetComponent<UILabel>().color = Game.equipmentmgr.GetColorForQuality(itemData.m_Quality);
                }
                else
                {
                    int paraCount = e.random.Count;
                    entry.transform.FindChild("Thumb").gameObject.SetActive(false);
                    
                    entry.transform.FindChild("Name").GetComponent<UILabel>().color = Game.equipmentmgr.GetColorForQuality(itemData.m_Quality);
                }
                
                // Gamble entries hide both arrows and the profession icon.
                if( itemData.m_type == MarketType.e_gambel_equip_market )
                {
                    entry.transform.FindChild("ArrowUp").gameObject.SetActive(false);
                    entry.transform.FindChild("ArrowDonw").gameObject.SetActive(false);
                    entry.transform.FindChild("Profession").gameObject.SetActive(false);
                }
                else
                {
                    bool show_arrow_up = false;					
                    var actorIdList = Game.player.GetActors();	
                    // Equipment with the invalid profession is compared against every actor;
                    // otherwise only actors of its profession count. The first actor for which it
                    // is better shows the up arrow, and with none the down arrow shows. Missing
                    // actor data is skipped.
                    if(e.m_EquipmentData.profession == Class.InvalidProfession)
                    {
                        // The loop bound is Game.player.ActorCount, so the list from GetActors
                        // must hold at least that many ids.
                        for( int k = 0; k < Game.player.ActorCount; k++ )
                        {
                            ActorData actorData = Game.actors.FindActor(actorIdList[k]);
                            if( actorData == null ) continue;
                            show_arrow_up = Game.bag.IsBetterEquipment(actorData, e);
                            if( show_arrow_up )
                                break;
                        }
                    }
                    else
                    {
                        for( int k = 0; k < Game.player.ActorCount; k++ )
                        {
                            ActorData actorData = Game.actors.FindActor(actorIdList[k]);
                            if( actorData == null ) continue;
                            if(actorData.profession!=e.m_EquipmentData.profession)continue;
                                show_arrow_up = Game.bag.IsBetterEquipment(actorData, e);
                            if( show_arrow_up )
                                break;
                        }
                    }

                    if( show_arrow_up )
                    {
                        entry.transform.FindChild("ArrowUp").gameObject.SetActive(true);
                        entry.transform.FindChild("ArrowDonw").gameObject.SetActive(false);
                    }
                    else
                    {
                        entry.transform.FindChild("ArrowUp").gameObject.SetActive(false);
                        entry.transform.FindChild("ArrowDonw").gameObject.SetActive(true);
                    }
                }		
            }
            else
            {
                entry.transform.FindChild("Profession").gameObject.SetActive(false);
                entry.transform.FindChild("ArrowUp").gameObject.SetActive(false);
                entry.transform.FindChild("ArrowDonw").gameObject.SetActive(false);
                // Soul entries take their icon from the heads atlas; all other non-equip entries
                // use the items atlas.
                if (itemData.m_ClassGroup == "soul")
                {
                    entry.transform.FindChild("IconBack").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality(itemData.m_Quality);

                    entry.transform.FindChild("Name").GetComponent<UILabel>().text = itemData.m_ItemName;
                    entry.transform.FindChild("Name").GetComponent<UILabel>().color = Game.equipmentmgr.GetColorForQuality(itemData.m_Quality);
                    UISprite iconSprite = entry.transform.FindChild("Icon").GetComponent<UISprite>();
                    iconSprite.atlas = marketItem.m_Heads;
                    iconSprite.spriteName = itemData.m_Icon;
                    entry.transform.FindChild("IconFrame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality(itemData.m_Quality);
                }
                else
                {
                    entry.transform.FindChild("IconBack").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetBackgroundByQuality(itemData.m_Quality);

                    entry.transform.FindChild("Name").GetComponent<UILabel>().text = itemData.m_ItemName;
                    entry.transform.FindChild("Name").GetComponent<UILabel>().color = Game.equipmentmgr.GetColorForQuality(itemData.m_Quality);
                    UISprite iconSprite = entry.transform.FindChild("Icon").GetComponent<UISprite>();
                    iconSprite.atlas = marketItem.m_Items;
                    iconSprite.spriteName = itemData.m_Icon;
                    entry.transform.FindChild("IconFrame").GetComponent<UISprite>().spriteName = Game.equipmentmgr.GetFrameByQuality(itemData.m_Quality);
                }
                entry.transform.FindChild("Thumb").gameObject.SetActive(false);

                entry.transform.FindChild("Lv").gameObject.SetActive(false);
                entry.transform.FindChild("Count").gameObject.SetActive(true);
                // Non-equip entries show a count such as x5, taken from m_EffectCount, in place of
                // the level.
                entry.transform.FindChild("Count").GetComponent< UILabel >().text = "x"+itemData.m_EffectCount.ToString();
            }

            entry.transform.FindChild("Price").GetComponent< UILabel >().text = itemData.m_PriceValue.ToString();
            // Fields are set before OnItemAdded, which reads the rule data and equipment.
            marketItem.m_Guid = guid;
            marketItem.m_Parent = this;
            marketItem.m_RandomItemData = itemData;
            marketItem.m_e = e;
            marketItem.m_i = i;
            marketItem.OnItemAdded();
        }
	}
}
