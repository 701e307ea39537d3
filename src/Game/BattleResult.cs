/*
 * Drives the end-of-battle result panel. SetResult stores the battle type, outcome and scene and
 * arms a flag, and the next Update turns that into a single ShowResult call. ShowResult plays the
 * win or lose animations and sound, fills the tips list, and lays out labels and buttons per
 * battle type. The button handlers then close the panel and either re-enter a battle, open a
 * follow-up panel, or send a start or default battle message. For a won boss challenge, the panel
 * looks for a first-kill reward box in the bag; the flag that search sets decides what clicking
 * the label does.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;
namespace Game
{
    public class BattleResult : MonoBehaviour
    {
        public UISprite m_Box;
        public UILabel m_TitleLabel;
        public UILabel m_CommonLabel;
        public UILabel m_ClickLable;
        public TipsList m_TipList;
        public UISprite[] m_RewardIcon;
        public UISprite[] m_RewardBackground;
        public UIButton m_ContinueButton;
        public UIButton m_CancelButton;
        public UIButton m_OkButton;
        /// <summary>
        /// Battle type and outcome as stored by SetResult. Both ShowResult and the continue and
        /// cancel handlers read them to choose their behaviour.
        /// </summary>
        BattleType m_Type;
        bool m_Win;
        /// <summary>
        /// Guids behind the four item slots. OnItemClick returns early while this is null.
        /// </summary>
        List<ulong> m_ItemList = null;

        public UIAtlas m_SkillAtlas;
        public UIAtlas m_ItemAtlas;

        /// <summary>
        /// The entries are numbered implicitly from 0, so eMaxLable evaluates to 6.
        /// </summary>
        public enum eLableType
        {
            eExpLabel = 0,
            eGoldLabel,
            eRankLabel,
            eRepLabel,
            eCowKillLabel,
            eItemLabel,
            eMaxLable
        }
        /// <summary>
        /// One looping and one one-shot animation for each outcome. ShowResult enables the pair for
        /// the current outcome and disables the other pair.
        /// </summary>
        public Animation m_LoseLoop;
        public Animation m_LoseOnece;
        public Animation m_WinLoop;
        public Animation m_WinOnece;

        /// <summary>
        /// A value of -1 means no scene is known, and both box searches skip all lookups in that
        /// case.
        /// </summary>
        int m_SceneId = -1;
        int m_LastBabelFloor;
        int m_LastBabelDifficult;

        void Start()
        {
        }
        /// <summary>
        /// Each time the panel is enabled, it returns to the layout with the continue and cancel
        /// buttons showing, and the OK button, click label and box hidden. ShowResult then changes
        /// this per battle type.
        /// </summary>
        void OnEnable()
        {
            m_TipList.OnTipsButtonClick += onTipsButtonClick;
            m_ClickLable.gameObject.SetActive(false);
            m_CancelButton.gameObject.SetActive(true);
            m_ContinueButton.gameObject.SetActive(true);
            m_OkButton.gameObject.SetActive(false);
            m_Box.gameObject.SetActive(false);
        }
        /// <summary>
        /// Removes the handler added in OnEnable so repeated enable cycles do not stack
        /// subscriptions.
        /// </summary>
        void OnDisable()
        {
            m_TipList.OnTipsButtonClick -= onTipsButtonClick;
        }
        /// <summary>
        /// Any choice in the tips list, whatever its type, closes the panel through the normal
        /// close path.
        /// </summary>
        public void onTipsButtonClick(CommonDefine.ChoiceType type)
        {
            OnCloseClicked();
        }
        /// <summary>
        /// Set by SetResult and cleared after one use, so ShowResult runs once per result, on the
        /// next Update while the component is active.
        /// </summary>
        bool m_Shoot = false;
        void Update()
        {
            if (m_Shoot)
            {
                ShowResult();
                m_Shoot = false;
            }
        }

        /// <summary>
        /// Only closes the panel. No battle message is sent.
        /// </summary>
        public void OnOkClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.CloseNotify(gameObject);
        }

        /// <summary>
        /// Each block tests m_Type on its own, so at most one follow-up action runs for a given
        /// type. The panel is closed at the end in every case.
        /// </summary>
        public void OnContinueClicked()
        {
            if (m_Type == BattleType.BOSS_CHALLENGE)
            {
                if (m_Win == true)
                {
                    // For example, with HasDefeatedBossLevel at 4, a win goes to a map fight at
                    // level 5 and a loss retries the boss challenge at level 5.
                    Game.player.GoBattle(BattleType.MAP_FIGHT, Game.player.HasDefeatedBossLevel + 1);
                }
                else
                {
                    Game.player.GoBattle(BattleType.BOSS_CHALLENGE, Game.player.HasDefeatedBossLevel + 1);
                }

            }

            if (m_Type == BattleType.BABEL_FIGHT)
            {
                if (m_Win == true)
                {
                    // A won tower fight opens the tower info panel on its fight tab. A loss
                    // re-enters at the floor and difficulty stored on the player.
                    GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.BABEL_INFO, true);
                    BabelInfo info = go.GetComponent<BabelInfo>();
                    info.OnFightTabClicked();
                }
                else
                {
                    Game.player.GoBabel(Game.player.m_ClientBabelFloor, Game.player.m_ClientBabelDifficult);
                }

            }
            UiManager ui = Global.GetUiManager();
            if (m_Type == BattleType.HOURS_PEOPLE_VS_PEOPLE)
            {
                GameObject go = ui.OpenPanel(UI_NAME.ARENA, true);
                Arena arena = go.GetComponent<Arena>();
                arena.OnHoursPvpTabClicked();
            }
            else if (m_Type == BattleType.PEOPLE_VS_PEOPLE)
            {
                GameObject go = ui.OpenPanel(UI_NAME.ARENA, true);
                Arena arena = go.GetComponent<Arena>();
                arena.OnPvpTabClicked();
            }

            if (m_Type == BattleType.COW_FARM)
            {
                GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.COW_FARM_INFO, true);
                FarmInfo cow = go.GetComponent<FarmInfo>();
                cow.OnShow(UI_NAME.COW_FARM_INFO);
            }
            if (m_Type == BattleType.RAIN_BOW_FARM)
            {
                GameObject go = Global.GetUiManager().OpenPanel(UI_NAME.RAINBOW_FARM_INFO, true);
                FarmInfo cow = go.GetComponent<FarmInfo>();
                cow.OnShow(UI_NAME.RAINBOW_FARM_INFO);
            }
            // For solo fights, scene resources are preloaded first. The challenge request is sent
            // only from the completion callback, after this method has already closed the panel.
            if (m_Type == BattleType.PLAYER_SOLO_PLAYER)
            {
                Game.scenemgr.PreLoadSceneRelatedResources(BattleType.PLAYER_SOLO_PLAYER, Game.player.m_SoloPlayerGuid, ResourcesFinishedGoSolo);
            }



            ui.CloseNotify(gameObject);
        }
        /// <summary>
        /// Preload callback for solo fights. It sends the challenge for the stored opponent guid,
        /// then switches the main UI to the battle tab.
        /// </summary>
        public void ResourcesFinishedGoSolo()
        {
            ChallengePlayerSolo cp = new ChallengePlayerSolo();
            cp.player_guid = Game.player.m_SoloPlayerGuid;
            Game.network.Send(cp);

            Global.GetMainUi().SetTab("battle");
        }
        /// <summary>
        /// Index is the slot number 0 to 3 from the four click handlers, and slots past the end of
        /// the list are ignored. The guid type decides between the soul tips panel and the regular
        /// item tips. The soul tips panel opens even when the bag holds no item with that guid; it
        /// just gets no content.
        /// </summary>
        void OnItemClick(int index)
        {
            if (m_ItemList == null)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "invalid item list!!!");
                return;

            }
            if (index >= m_ItemList.Count) return;

            UiManager uiManager = Global.GetUiManager();

            if (Game.player.CheckGUIDType(GUIDType.SOUL_SERIAL, m_ItemList[index]))
            {
                GameObject go = uiManager.OpenPanel(UI_NAME.SOUL_TIPS, true);
                SoulTips tips = go.GetComponent<SoulTips>();
                Item item = Game.bag.GetItemByGuid(m_ItemList[index]);
                if (item != null)
                    tips.ShowTips(item.data, item.guid, true);
            }
            else if (Game.player.CheckGUIDType(GUIDType.ITEM_SERIAL, m_ItemList[index]))
            {
                Game.bag.OnShowItemTips(m_ItemList[index], false, -1);
            }
        }

        /// <summary>
        /// Fixed entry points, one per reward slot, for the UI buttons.
        /// </summary>
        public void OnItem1Click()
        {
            OnItemClick(0);
        }

        public void OnItem2Click()
        {
            OnItemClick(1);
        }

        public void OnItem3Click()
        {
            OnItemClick(2);
        }

        public void OnItem4Click()
        {
            OnItemClick(3);
        }

        /// <summary>
        /// The label leads to the reward box only when the last box search found one. Otherwise it
        /// closes the panel like the close button.
        /// </summary>
        public void OnClickLabel()
        {
			if (m_hasBox) {
				OnBoxClick ();
			} else {
				OnCloseClicked ();
			}

        }
        /// <summary>
        /// Closes the panel and clears the box flag, so a later result starts without a stale box.
        /// A GoStartBattle is sent only when the main UI is on the battle tab and the scene trigger
        /// manager reports that a fight follows this panel.
        /// </summary>
        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.CloseNotify(gameObject);
			m_hasBox = false;
            if (Global.GetMainUi().GetTab() == "battle" && Game.player.m_SceneTriggerManager.WillGoFightAfterBattleResultClosed())
            {
                GoStartBattle msg = new GoStartBattle();
                Game.network.Send(msg);
            }
        }
        /// <summary>
        /// Cancel closes the panel and sends GoStartBattle after a boss challenge, and
        /// GoDefaultBattle for every other battle type.
        /// </summary>
        public void OnCancelClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.CloseNotify(gameObject);
            if (m_Type == BattleType.BOSS_CHALLENGE)
            {
                GoStartBattle msg = new GoStartBattle();
                Game.network.Send(msg);
            }
            else
            {
                GoDefaultBattle msg = new GoDefaultBattle();
                Game.network.Send(msg);
            }


        }

		/// <summary>
		/// Searches the first-kill drops of the first boss in the result scene for an item of type
		/// box that the bag currently holds. Finding one sets m_hasBox and returns true. The search
		/// returns false when the scene id is -1, the scene or monster type is missing, or no box
		/// is found, and it never sets the flag back to false itself.
		/// </summary>
		public bool CheckBoxItem()
		{	
			
			if (m_SceneId != -1) {
   				Scene scene = Game.scenemgr.GetScene (m_SceneId);
				if (scene != null) {
					// Only the first entry of the boss pool is examined.
					int bossid = scene.m_BossIdPool [0];
					MonsterType mt = Game.MonsterTypemgr.GetMonsterType (bossid);
					if (mt != null) {
						for (int i = 0; i < mt.m_FirstKillDropItem.Count; i++) {
							ItemData item = Game.itemmgr.GetItemData (mt.m_FirstKillDropItem [i]);
							if (item == null) {
								continue;
							}
							if (item.type != "box") {
								continue;
							}
							ulong ulID = Game.bag.GetItemGuidByID (item.id);
							// The shown code treats ulong.MaxValue from GetItemGuidByID as no such
							// item in the bag.
							if (ulID != ulong.MaxValue) {
								m_hasBox = true;
								return true;
							}
						}
					}
				}

			}
			return false;
		}
		/// <summary>
		/// Repeats the CheckBoxItem search and uses the first box found. If nothing matches, the
		/// method does nothing and the panel stays open.
		/// </summary>
		public void OnBoxClick()
		{
		
			if (m_SceneId != -1) {
				Scene scene = Game.scenemgr.GetScene (m_SceneId);
				if (scene != null) {
					int bossid = scene.m_BossIdPool [0];
					MonsterType mt = Game.MonsterTypemgr.GetMonsterType (bossid);
					if (mt != null) {
						for (int i = 0; i < mt.m_FirstKillDropItem.Count; i++) {
							ItemData item = Game.itemmgr.GetItemData (mt.m_FirstKillDropItem [i]);
							if (item == null) {
								continue;
							}
							if (item.type != "box") {
								continue;
							}

							ulong ulID = Game.bag.GetItemGuidByID (item.id);
							if (ulID != ulong.MaxValue) {
								// The panel is closed, which also clears m_hasBox, before the use
								// request is built and sent.
								OnCloseClicked ();
								UseItemRequest uir = new UseItemRequest ();
								Item it = Game.bag.GetItemByGuid (ulID);
								uir.cfgindex = it.config_index;
								uir.src_guid = it.guid;
								// The request names the box by config index and guid, with
								// user_data set to 1, and a waiting panel is opened once it is
								// sent.
								uir.user_data = 1;
								Game.network.Send (uir);
								UiManager manager = Global.GetUiManager ();
								manager.OpenPanel (UI_NAME.WAITING_PANEL, false);
								return;
							}

						}
					}

				
				}

			}

				
		}

        /// <summary>
        /// Builds the boss challenge layout. A win hides both buttons and shows the click label,
        /// whose text and box visibility depend on CheckBoxItem; that call also sets the flag
        /// OnClickLabel reads. A loss keeps both buttons, sets their captions and moves cancel to x
        /// = 75.
        /// </summary>
        void ChallengeBossInfo(bool isWin)
        {
            UILabel continuelable = m_ContinueButton.transform.Find("Label").GetComponent<UILabel>();
            UILabel cancellable = m_CancelButton.transform.Find("Label").GetComponent<UILabel>();

            if (isWin == true)
            {
                m_CommonLabel.gameObject.SetActive(false);
              
                m_ContinueButton.gameObject.SetActive(false);
                m_CancelButton.gameObject.SetActive(false);


                m_CommonLabel.gameObject.SetActive(true);
                m_ClickLable.gameObject.SetActive(true);

                if (CheckBoxItem())
                {
                    m_CommonLabel.text = "[b]获得奖励![/b]";
                    m_Box.gameObject.SetActive(true);
                    m_ClickLable.text = "[b]点击领取奖励[/b]";
                }
                else
                {
                    m_CommonLabel.text = "[b]挑战成功![/b]";
                    m_Box.gameObject.SetActive(false);
                    m_ClickLable.text = "[b]点击关闭[/b]";
                }

            }
            else
            {


                m_CommonLabel.gameObject.SetActive(true);

                Scene scene = Game.scenemgr.GetScene(Game.player.HasDefeatedBossLevel + 1);
                string str = "[b]如下方法可以提高战斗力:[/b]";
                m_CommonLabel.text = str;

                continuelable.text = "[b]继续挑战[/b]";
                cancellable.text = "[b]先攒装备[/b]";

                Vector3 v = m_CancelButton.gameObject.transform.localPosition;
                v.x = 75;
                m_CancelButton.gameObject.transform.localPosition = v;

            }
        }

        /// <summary>
        /// Tower fight layout. Both buttons stay, cancel sits at x = 75, and the win and loss cases
        /// differ only in the captions and the label text.
        /// </summary>
        void ChallengeBabelInfo(bool isWin)
        {
            UILabel continuelable = m_ContinueButton.transform.Find("Label").GetComponent<UILabel>();
            UILabel cancellable = m_CancelButton.transform.Find("Label").GetComponent<UILabel>();

            Vector3 v = m_CancelButton.gameObject.transform.localPosition;
            v.x = 75;
            m_CancelButton.gameObject.transform.localPosition = v;
            if (isWin == true)
            {
                m_CommonLabel.gameObject.SetActive(false);
               
                continuelable.text = "[b]选择关卡[/b]";
                cancellable.text = "[b]回去挂机[/b]";
                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]通关成功![/b]";


            }
            else
            {

                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]如下方法可以提高战斗力![/b]";
                continuelable.text = "[b]继续挑战[/b]";
                cancellable.text = "[b]回去挂机[/b]";
            }

        }

        /// <summary>
        /// World boss invasion layout. The continue button is hidden and cancel is centred at x = 0
        /// as the single confirm button, whatever the outcome.
        /// </summary>
        void InvadeBossInfo(bool isWin)
        {
            UILabel continuelable = m_ContinueButton.transform.Find("Label").GetComponent<UILabel>();
            UILabel cancellable = m_CancelButton.transform.Find("Label").GetComponent<UILabel>();

            if (isWin == true)
            {
                m_CommonLabel.gameObject.SetActive(true);


                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]boss战胜利，可以在这块场景上挂机了![/b]";

            }
            else
            {
                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]战斗失败，英雄们请重新来过![/b]";
            }
            m_ContinueButton.gameObject.SetActive(false);
            cancellable.text = "[b]确定[/b]";
            Vector3 v = m_CancelButton.gameObject.transform.localPosition;
            v.x = 0;
            m_CancelButton.gameObject.transform.localPosition = v;
        }

        /// <summary>
        /// Arena layout for both PvP types. On a loss the common label is hidden, leaving only the
        /// tips and the two buttons.
        /// </summary>
        void PvpInfo(bool isWin)
        {
            UILabel continuelable = m_ContinueButton.transform.Find("Label").GetComponent<UILabel>();
            UILabel cancellable = m_CancelButton.transform.Find("Label").GetComponent<UILabel>();
            Vector3 v = m_CancelButton.gameObject.transform.localPosition;
            v.x = 75;
            m_CancelButton.gameObject.transform.localPosition = v;
            if (isWin == true)
            {

                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]挑战成功![/b]";
                 
                continuelable.text = "[b]继续挑战[/b]";
                cancellable.text = "[b]回去挂机[/b]";
            }
            else
            {
                m_CommonLabel.gameObject.SetActive(false);
                continuelable.text = "[b]继续尝试[/b]";
                cancellable.text = "[b]回去挂机[/b]";

            }
        }

        /// <summary>
        /// Solo duel layout, following the same pattern as PvpInfo.
        /// </summary>
        void SoloInfo(bool isWin)
        {
            UILabel continuelable = m_ContinueButton.transform.Find("Label").GetComponent<UILabel>();
            UILabel cancellable = m_CancelButton.transform.Find("Label").GetComponent<UILabel>();
            Vector3 v = m_CancelButton.gameObject.transform.localPosition;
            v.x = 75;
            m_CancelButton.gameObject.transform.localPosition = v;
            if (isWin == true)
            {

                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]挑战成功![/b]";
               


                continuelable.text = "[b]继续挑战[/b]";
                cancellable.text = "[b]回去挂机[/b]";
            }
            else
            {
         
               
                m_CommonLabel.gameObject.SetActive(false);
                continuelable.text = "[b]继续尝试[/b]";
                cancellable.text = "[b]回去挂机[/b]";

            }
        }

        /// <summary>
        /// Farm activity layout shared by the cow and rainbow farms. The continue caption is chosen
        /// by type. Any other type leaves the caption it already had.
        /// </summary>
        void ActivityFarmInfo(bool isWin,BattleType type)
        {
            UILabel continuelable = m_ContinueButton.transform.Find("Label").GetComponent<UILabel>();
            UILabel cancellable = m_CancelButton.transform.Find("Label").GetComponent<UILabel>();

            Vector3 v = m_CancelButton.gameObject.transform.localPosition;
            v.x = 75;
            m_CancelButton.gameObject.transform.localPosition = v;

			if (isWin == true)
            {
                m_CommonLabel.gameObject.SetActive(false);

                if (type == BattleType.COW_FARM )
                {
                    continuelable.text = "[b]继续屠牛[/b]";
                }
                else if (type == BattleType.RAIN_BOW_FARM)
                {
                    continuelable.text = "[b]继续刷熊[/b]";
                }
                cancellable.text = "[b]原场景挂机[/b]";


                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]通关成功![/b]";

            }
            else
            {

                m_CommonLabel.gameObject.SetActive(true);
                m_CommonLabel.text = "[b]挑战失败不消耗挑战次数，如下方法可以提高战斗力![/b]";


                if (type == BattleType.COW_FARM)
                {
                    continuelable.text = "[b]继续屠牛[/b]";
                }
                else if (type == BattleType.RAIN_BOW_FARM)
                {
                    continuelable.text = "[b]继续刷熊[/b]";
                }
                cancellable.text = "[b]原场景挂机[/b]";

            }
        }

        /// <summary>
        /// Plays the outcome animations and sound, then builds the per-type layout. Battle types
        /// without a case keep the layout left by OnEnable.
        /// </summary>
        void ShowResult()
        {
            if (m_Win == true)
            {
                m_LoseLoop.gameObject.SetActive(false);
                m_LoseOnece.gameObject.SetActive(false);

                m_WinLoop.gameObject.SetActive(true);
                m_WinOnece.gameObject.SetActive(true);
                // Rewind and Sample apply the clip's first frame at once, and Stop then Play
                // restarts it from that pose. The lose branch below uses the same sequence.
                m_WinOnece.Rewind("WinOnece");
                m_WinOnece.Play("WinOnece");

                m_WinOnece.Sample();
                m_WinOnece.Stop("WinOnece");
                m_WinOnece.Play("WinOnece");

                	// 战斗胜利
				DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_BattleWin");
            }
            else
            {
                m_LoseLoop.gameObject.SetActive(true);
                m_LoseOnece.gameObject.SetActive(true);
                m_WinLoop.gameObject.SetActive(false);
                m_WinOnece.gameObject.SetActive(false);

                m_LoseOnece.Rewind("LoseOnece");
                m_LoseOnece.Play("LoseOnece");
                m_LoseOnece.Sample();
                m_LoseOnece.Stop("LoseOnece");
                m_LoseOnece.Play("LoseOnece");

                 	// 战斗失败
		        DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_BattleLose");
            }

            // The tips list gets the battle type, outcome, player level and scene, and it runs
            // before the type-specific layout.
            m_TipList.OnShow(m_Type, m_Win, Game.player.Level, m_SceneId);
            switch (m_Type)
            {
                case BattleType.BOSS_CHALLENGE:
                    ChallengeBossInfo(m_Win);
                    break;
                case BattleType.BABEL_FIGHT:
                    ChallengeBabelInfo(m_Win);
                    break;

                case BattleType.PEOPLE_VS_PEOPLE:
                case BattleType.HOURS_PEOPLE_VS_PEOPLE:
                    PvpInfo(m_Win);
                    break;
                case BattleType.COW_FARM:
                case BattleType.RAIN_BOW_FARM:
                    ActivityFarmInfo(m_Win, m_Type);
                    break;

                case BattleType.PLAYER_SOLO_PLAYER:
                    SoloInfo(m_Win);
                    break;

                case BattleType.MAP_FIGHTWORLDBOSS:
                    InvadeBossInfo(m_Win);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Stores the result and arms m_Shoot for every type, so ShowResult runs on the next Update
        /// even when this returns false. True is returned only for boss, tower, both PvP, both farm
        /// and solo battles. Any other type, including MAP_FIGHTWORLDBOSS which ShowResult does lay
        /// out, returns false.
        /// </summary>
        public bool SetResult(BattleType type, bool win, int sceneid)
        {
            m_SceneId = sceneid;
            m_Type = type;
            m_Win = win;
            m_Shoot = true;
            switch (type)
            {
                case BattleType.BOSS_CHALLENGE:
                    return true;
                case BattleType.BABEL_FIGHT:
                    return true;

                case BattleType.PEOPLE_VS_PEOPLE:
                case BattleType.HOURS_PEOPLE_VS_PEOPLE:
                    return true;
                case BattleType.COW_FARM:
                case BattleType.RAIN_BOW_FARM:
                    return true;
                case BattleType.PLAYER_SOLO_PLAYER:
                    return true;

                default:
                    return false;
            }
        }
		/// <summary>
		/// True only after CheckBoxItem finds a reward box. It is cleared by OnCloseClicked.
		/// </summary>
		bool m_hasBox = false;
    }
}
