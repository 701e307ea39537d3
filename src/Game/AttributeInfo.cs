/*
 * Fills a scrolling text list with a read-only stat sheet for one actor. OnShow stores the guid,
 * activates the panel and calls OnUpdateData. In normal mode, OnUpdateData reads each property for
 * the actor's active equipment build and formats it through Game.attributemng with a numeric
 * description id, under four coloured section headers. Primary and physical damage stats get a
 * permille bonus applied, and defence and resist get a level-based reduction percentage. Legend
 * mode instead lists the legendary attribute of each equipped item's glyph gem whose skill the
 * actor has.
 */
using System;

using UnityEngine;

using Beltefen;
using AppUtils;

namespace Game
{
	public class AttributeInfo : MonoBehaviour 
	{
		public  UITextList			m_TextList;
		public  UILabel				m_Title;
		
		/// <summary>
		/// Set by OnShow and read by OnUpdateData; HideInInspector keeps this public field out of
		/// the inspector.
		/// </summary>
		[HideInInspector]
		public  ulong				m_CurActorGuid;
		
		private void Start()
		{
		}

		private void Update()
		{
		}
		
		private void OnDestroy()
		{
		}
		
		private void InitData()
		{
		}
		
		/// <summary>
		/// Clears the list when the panel is activated. In OnShow, SetActive(true) on an inactive
		/// panel runs this before OnUpdateData appends the new lines.
		/// </summary>
		private void OnEnable()
		{
			m_TextList.Clear ();
		}
		
		private void OnDisable()
		{			
		}
		
		public void OnCloseClicked()
		{
			this.gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Does nothing if the guid is unknown. isLegend chooses between the full stat sheet and
		/// the legend attribute list, and the title is set to match.
		/// </summary>
		public void OnUpdateData(bool isLegend)
		{
			ActorData avatar = Game.actors.FindActor(m_CurActorGuid);
			if(avatar != null)
			{
				if (!isLegend) {
					m_Title.text = "所有属性";
					string tips = string.Empty;
				
					tips = "[ff6400]一级属性[-]";
					AddTipsToList(tips);
					
					// Every property in this method is read for the actor's active equipment
					// build, m_ActiveEquipBuildNum.
					float strength = avatar.GetProperty(PropertyType.Strength, (int)avatar.m_ActiveEquipBuildNum);
					float str_pecent = avatar.GetProperty(PropertyType.StrengthPercent, (int)avatar.m_ActiveEquipBuildNum);
					str_pecent *= 0.001f; // 乘以0.001才是真正的加成比例
					
					// Example: strength 200 with a stored percent of 150 gives 0.15 after scaling,
					// so the shown strength is 200 × 1.15 = 230. The percent line then shows
					// (int)(0.15 × 100) = 15.
					strength = strength * (1 + str_pecent);
					
					float agility = avatar.GetProperty(PropertyType.Agility, (int)avatar.m_ActiveEquipBuildNum);
					float agi_pecent = avatar.GetProperty(PropertyType.AgilityPercent, (int)avatar.m_ActiveEquipBuildNum);
					agi_pecent *= 0.001f; // 乘以0.001才是真正的加成比例
					
					agility = agility * (1 + agi_pecent);
					
					float intelligence = avatar.GetProperty(PropertyType.Intelligence, (int)avatar.m_ActiveEquipBuildNum);
					float play_pecent = avatar.GetProperty(PropertyType.IntelligencePercent, (int)avatar.m_ActiveEquipBuildNum);
					play_pecent *= 0.001f; // 乘以0.001才是真正的加成比例
					
					
					intelligence = intelligence * (1 + play_pecent);
					
					// The first argument picks the description entry in attributemng and the
					// second is the value inserted into it. Each base stat and its percent use
					// separate entries.
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(0, (int)strength) + "[-]";
					AddTipsToList(tips);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(61, (int)(str_pecent * 100)) + "[-]";
					AddTipsToList(tips);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(1, (int)agility) + "[-]";
					AddTipsToList(tips);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(62, (int)(agi_pecent * 100)) + "[-]";
					AddTipsToList(tips);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(2, (int)intelligence) + "[-]";
					AddTipsToList(tips);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(63, (int)(play_pecent * 100)) + "[-]";
					AddTipsToList(tips);
					
					tips = "[ff6400]攻击属性[-]";
					AddTipsToList(tips);
					
					// Physical damage gets the same permille bonus as the primary stats, so the
					// shown damage already includes its percent.
					float dmg = avatar.GetProperty(PropertyType.PhysicalDamage, (int)avatar.m_ActiveEquipBuildNum);
					float dmg_pecent = avatar.GetProperty(PropertyType.PhysicalDamageUpPercent, (int)avatar.m_ActiveEquipBuildNum);
					dmg_pecent *= 0.001f; // 乘以0.001才是真正的加成比例
					
					dmg = dmg * (1 + dmg_pecent);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(6, (int)dmg) + "[-]";
					AddTipsToList(tips);
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(30, (int)(dmg_pecent * 100)) + "[-]";
					AddTipsToList(tips);
					
					// From here on, most values are passed as stored, as ints, with no 0.001
					// scaling or bonus applied.
					int value = avatar.GetProperty (PropertyType.CriticalRate, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(25, (int)value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.CriticalDamageRate, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(26, (int)value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.DamageUpPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(17, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.FireDamage, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(7, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.ColdDamage, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(8, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.LightningDamage, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(9, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.PoisonDamage, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(10, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.ArcaneDamage, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(11, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.HolyDamage, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(12, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.AttackUpToBeastPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(13, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.AttackUpToUndeadPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(14, value) + "[-]";
					AddTipsToList(tips);


					value = avatar.GetProperty (PropertyType.AttackUpToDemonPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(15, value) + "[-]";
					AddTipsToList(tips);

					value = avatar.GetProperty (PropertyType.AttackUpToElietPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(16, value) + "[-]";
					AddTipsToList(tips);

					
					value = avatar.GetProperty (PropertyType.IgnorDefencePercent, ( int )avatar.m_ActiveEquipBuildNum);

					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(18, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.IgnorResistPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(19, value) + "[-]";
					AddTipsToList(tips);
					
					
					// Defence section: HP, then defence and resist with their damage-reduction
					// percentages, then raw percents, regeneration and damage reductions.
					tips = "[ff6400]防御属性[-]";
					AddTipsToList(tips);

					value = avatar.GetProperty (PropertyType.HPFinal, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(57, value) + "[-]";
					AddTipsToList(tips);


					// Both fixes stay 0 when the level table has no row, and the reduction
					// formulas below then show 0%.
					int defence_fix = 0;
					int resist_fix = 0;
					Defence_level_fix fixdata = Game.staticactormgr.GetActorDefenceFixByLevel ( (int)(avatar.level) );//第一步 取等级 对应的 参数表
					if( fixdata != null ) {
						defence_fix = (int)fixdata.defence_fix;
						resist_fix = (int)fixdata.resist_fix;
					}
	
					
					
					float defence = avatar.GetProperty(PropertyType.Defence, ( int )avatar.m_ActiveEquipBuildNum);  //先取出装备值
					// The percent is permille: 100 gives a factor of 1.1.
					float defencepecnt = 1 + avatar.GetProperty(PropertyType.DefenceUpPercent, ( int )avatar.m_ActiveEquipBuildNum) * 0.001f;
					defence = defence * defencepecnt;
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(4, ( int )defence ) + "[-]";

					// Reduction = defence / (fix + defence). Example: defence 300 after the bonus
					// with a fix of 900 gives 300 / 1200 = 0.25, shown as "25.00%". A zero fix
					// yields 0 instead of 1.
					defence = (float)defence_fix == 0 ? 0 : (float)defence/( (float)defence_fix + defence);
					string str_defence = "   [护甲减伤" +  string.Format("{0:f2}",((float)defence * 100)) + "%]";
					tips = tips + str_defence;
					
					AddTipsToList(tips);
					
					float resist = avatar.GetProperty(PropertyType.Resist, ( int )avatar.m_ActiveEquipBuildNum);  //取出抗性 值
					float resistpecent = 1 + avatar.GetProperty(PropertyType.ResistUpPercent, ( int )avatar.m_ActiveEquipBuildNum) * 0.001f;  //取出抗性 百分比 加个基数
					resist = resist * resistpecent;//计算
					
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(5, (int)resist ) + "[-]";
					
					// Same formula as defence. Example: resist 100 with a fix of 400 gives 100 /
					// 500 = 0.2, shown as "20.00%".
					resist = (float)resist_fix == 0 ? 0 : (float)resist/((float)resist_fix + resist);
					string str_resist = "   [抗性减伤" + string.Format("{0:f2}",((float)resist * 100)) + "%]";
					tips = tips + str_resist;
					
					AddTipsToList(tips);
					
					// DefenceUpPercent and ResistUpPercent are listed again here as their raw
					// stored values, separate from the scaled use above.
					value = avatar.GetProperty (PropertyType.DefenceUpPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(32, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.ResistUpPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(33, value) + "[-]";
					AddTipsToList(tips);
					
					// Dodge is read into a double and truncated to int for display.
					double dodge_value = avatar.GetProperty(PropertyType.DodgeRate, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(27, (int)dodge_value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.IdleRegenerateHp, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(41, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.HitRegenerateHp, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(42, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.IdleRegenerateHpPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(52, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.HitRegenerateHpPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(53, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.SuckBlood, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(51, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.HpUpPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(31, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.AllDamageDownPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(34, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.DamageDownFromBeastPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(20, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.DamageDownFromUndeadPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(21, value) + "[-]";
					AddTipsToList(tips);

					value = avatar.GetProperty (PropertyType.DamageDownFromDemonPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(22, value) + "[-]";
					AddTipsToList(tips);

					value = avatar.GetProperty (PropertyType.DamageDownFromElietPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(23, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.PhysicalDamageDownPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(24, value) + "[-]";
					AddTipsToList(tips);
					
					// Other section: find and gold bonuses, experience, cooldown reduction,
					// thorns, crowd-control chances and double strike, all passed as raw values.
					tips = "[ff6400]其他属性[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.MagicFind, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(37, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.MoreGold, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(36, ( value )) + "[-]";
					AddTipsToList(tips);
					
					
					value = avatar.GetProperty (PropertyType.MagicExp, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(50, ( value )) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.ReduceCD, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(29, ( value )) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.ThornPercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(35, value) + "[-]";
					AddTipsToList(tips);
					

					value = avatar.GetProperty (PropertyType.StunTarget, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(43, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.FreezeTarget, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(44, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.SilentTarget, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(45, value) + "[-]";
					AddTipsToList(tips);
					
					
					value = avatar.GetProperty (PropertyType.BlindTarget, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(46, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.DisarmTarget, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(47, value) + "[-]";
					AddTipsToList(tips);
					
					value = avatar.GetProperty (PropertyType.DoubleStrikePercent, ( int )avatar.m_ActiveEquipBuildNum);
					tips = "[00ff00]" + Game.attributemng.GetTipsAttributeDescription(38, value) + "[-]";
					AddTipsToList(tips);
				} else {
					m_Title.text = "传奇属性";
					// Walks each equipped guid. Guids that resolve to no equipment, or whose glyph
					// gem id has no item data, are skipped. The gem's extra_data_id selects the
					// legend attribute.
					for (int i = 0; i < avatar.m_EquipedEquipment.Length; i ++) {
						Equipment rst_Equipment = Game.bag.GetEquipmentAllByGuid ( avatar.m_EquipedEquipment[i] );
						
						if (rst_Equipment != null) {
							ItemData material_item = Game.itemmgr.GetItemData ( rst_Equipment.m_GlyphGemId );
							
							if(material_item == null)
							{
								continue;
							}
							
							LegendAttribute legend_att = Game.equipmentmgr.GetLegendAttrData( material_item.extra_data_id);
							//取出传奇属性 ID
							
							if (legend_att != null) {
								// An attribute is listed only if the actor knows its skill;
								// otherwise an error is logged and nothing is added. Each listed
								// entry takes four lines: name with gem level, description, and
								// two blank spacer lines.
								if(avatar.m_Skills.Contains(legend_att.m_skillid))
								{
									string tips = "[ff7900][b]" + legend_att.m_name + "[/b][-]"; //法术名字 
									tips = tips + " [等级" + rst_Equipment.m_GlyphGemLv.ToString() + "]";
									AddTipsToList(tips);

									string tips2 = Game.equipmentmgr.GetLegendAttributeDescription(material_item.extra_data_id, rst_Equipment.m_GlyphGemLv, true);  //具体属性
									AddTipsToList(tips2);
									AddTipsToList(" ");
									AddTipsToList(" ");
								}
								else
								{
									Game.GameLogError("legend skill is not in skill list "+ legend_att.m_skillid);
								}
							}
						}	
					}
				}
			}
		}
		
		/// <summary>
		/// The guid is stored before OnUpdateData runs, because OnUpdateData reads it.
		/// </summary>
		public void OnShow(ulong guid, bool isLegend)
		{
			this.gameObject.SetActive (true);
			m_CurActorGuid = guid;
			
			OnUpdateData(isLegend);
		}
		
		private void AddTipsToList(string text)
		{
			m_TextList.Add (text);
		}
	}
}
