/*
 * Drives an actor equipment panel: it shows one actor's stats, equipped items and 3D model for a
 * chosen equipment build, and lets the player equip, unequip, auto-equip, switch builds and toggle
 * team membership. Game events from the bag, actor and team managers set m_Dirty, and Update
 * redraws the whole panel through ShowCurrentActor at most once per frame. ShowCurrentActor chains
 * OnBuildClicked, ShowAttribute and ShowEquipment, all keyed by m_CurrentActorGuid and
 * m_CurrentBuild. Hyper mode reads actor and items from Game.hyper instead of Game.actors and the
 * bag, and it turns off editing and the better-item markers. Callers must use SetCurrentActor to
 * choose the actor before the panel shows anything.
 */
using System;
using System.Collections.Generic;
using Beltefen;
using UnityEngine;

namespace Game
{
    public class ActorEquipmentInfo : MonoBehaviour
    {
        /// <summary>
        /// Designer-assigned labels that ShowAttribute fills with the base stat value, followed by
        /// a coloured difference suffix when the viewed build is not the active one.
        /// </summary>
        [SerializeField] public UILabel m_ActorName;
        [SerializeField] public UILabel m_Level;
        [SerializeField] public UILabel m_Damage;
        [SerializeField] public UILabel m_ReduceDamage;
        [SerializeField] public UILabel m_Treat;
        [SerializeField] public UILabel m_Attack;
        [SerializeField] public UILabel m_CritRate;
        [SerializeField] public UILabel m_CritDamage;
        [SerializeField] public UILabel m_Strength;
        [SerializeField] public UILabel m_Agility;
        [SerializeField] public UILabel m_Intelligence;
        [SerializeField] public UILabel m_Spirit;
        [SerializeField] public UILabel m_HP;
        [SerializeField] public UILabel m_Defence;
        [SerializeField] public UILabel m_Resist;
        [SerializeField] public UILabel m_DodgeRate;
        [SerializeField] public UILabel m_TickRecover;
        [SerializeField] public UILabel m_HitRecover;
        [SerializeField] public UILabel m_MagicFind;
        [SerializeField] public UILabel m_MoreGold;
        [SerializeField] public UILabel m_ExpValue;
        [SerializeField] public UISprite m_ExpBar;
        [SerializeField] public UILabel m_FightPower;
        [SerializeField] public UILabel m_FightPowerIncreament;
        [SerializeField] public HUDText m_FightPowerNotify;

        /// <summary>
        /// Value currently drawn in m_FightPower while it animates toward m_TargetFightPower; it
        /// starts at 0, so the first display counts up from zero.
        /// </summary>
        private float m_NowFightPower = 0f;
        /// <summary>
        /// Fight power the label is animating toward; -1 means no animation is pending, and Update
        /// leaves the label alone.
        /// </summary>
        private int m_TargetFightPower = -1;
        /// <summary>
        /// One entry per equipment slot, indexed by the EquipmentSlot value, so it needs at least
        /// EQUIPMENT_MAX entries; an entry whose m_Guid is ulong.MaxValue is an empty slot.
        /// </summary>
        [SerializeField] public EquipmentInActorInfo[] m_Equipments;

        [SerializeField] public AttributeInfo m_AttributeInfo;

        [SerializeField] public UIToggle m_FightRelaxToogle;

        private GameObject m_ActorShowCamera;
        private ShowActor m_ActorShower;
        private EquipmentSelectList m_EquipmentSelector;
        private EquipmentTips m_EquipmentTips;
        /// <summary>
        /// Set by event handlers and by SetCurrentActor or OnBuildClicked; Update consumes it so
        /// that several changes in one frame cause a single redraw.
        /// </summary>
        private bool m_Dirty;
        /// <summary>
        /// Set by SetCurrentActor so that the next successful ShowCurrentActor plays one greeting
        /// voice for the newly chosen actor.
        /// </summary>
        private bool m_Shoot;

        private EquipmentSlot m_CurrentSlot;
        private bool m_IsHyper = false;
        private MainSceneManager m_MainScene = null;
        /// <summary>
        /// ulong.MaxValue means no actor is selected; ShowCurrentActor returns at once in that
        /// state.
        /// </summary>
        private ulong m_CurrentActorGuid = ulong.MaxValue;
        /// <summary>
        /// Build index being viewed, which can differ from the actor's active build
        /// (m_ActiveEquipBuildNum); equip, unequip and the stat comparison all use this index.
        /// </summary>
        private int m_CurrentBuild;

        /// <summary>
        /// Count of build tabs in use; loops over m_BuildNumbers stop here rather than at the array
        /// length.
        /// </summary>
        private int m_MaxBuildNumber;

        [SerializeField] public ActorEquipBuildNum[] m_BuildNumbers;
        [SerializeField] public GameObject m_ActiveButton;
        /// <summary>
        /// 0 when the build tabs are collapsed and 1 when they are expanded; OnExpandClicked flips
        /// it.
        /// </summary>
        private int m_BuildState;

        /// <summary>
        /// Seconds left before an equip voice may play again; Update lowers it every frame and
        /// OnBagEquipmentInfoChanged resets it to 10.
        /// </summary>
        float m_VoiceInterval = 0f;

        private void Awake()
        {
            // The model preview lives on a separately tagged camera; the ShowActor component on it
            // renders the actor and is used for ShowIt, HideIt and AnimateIt.
            m_ActorShowCamera = GameObject.FindGameObjectWithTag("TextureCamera");
            m_ActorShower = m_ActorShowCamera.GetComponent<ShowActor>();

            // The selection marker under that camera is hidden here because this panel shows a
            // single actor.
            GameObject selectedimage = m_ActorShowCamera.transform.Find("ChooseActor/ActorSelected").gameObject;
            selectedimage.SetActive(false);
        }

        void Start()
        {
            m_MainScene = Camera.main.GetComponent<MainSceneManager>();
        }

        public void RefreshBuildNumber(int MaxEquipBuildNum)
        {
            m_MaxBuildNumber = MaxEquipBuildNum;
        }

        /// <summary>
        /// Scans slots in EquipmentSlot order and returns the first one for which the actor has a
        /// better item in the bag, or null if no slot qualifies or the actor is missing. The out
        /// flag tells whether that slot already holds an item. For example, if only slot 2 has a
        /// better item and slot 2 is empty, it returns m_Equipments[2] with the flag false.
        /// </summary>
        public EquipmentInActorInfo GetFirstHasBetterSlot(out bool hasEquipmentOnSlot)
        {
            hasEquipmentOnSlot = false;

            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
            if (actor != null)
            {
                for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
                {
                    if (actor.ActorHasBetterEquipmentInBag((EquipmentSlot)i))
                    {
                        if (m_Equipments[i].m_Guid == ulong.MaxValue)
                        {
                            hasEquipmentOnSlot = false;
                        }
                        else
                        {
                            hasEquipmentOnSlot = true;
                        }
                        return m_Equipments[i];
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search over the slot entries by item guid; passing ulong.MaxValue matches the
        /// first empty slot, because empty entries hold that value.
        /// </summary>
        public EquipmentInActorInfo GetByGuid(ulong guid)
        {
            for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
            {
                if (m_Equipments[i].m_Guid == guid)
                {
                    return m_Equipments[i];
                }
            }

            return null;
        }

        public EquipmentInActorInfo GetBySlot(EquipmentSlot slot)
        {
            // Slots at or past EQUIPMENT_MAX return null instead of indexing past the slot array.
            if ((int)slot < (int)(EquipmentSlot.EQUIPMENT_MAX))
            {
                return m_Equipments[(int)slot];
            }

            return null;
        }

        void Update()
        {
			
			m_VoiceInterval -= Time.deltaTime;

            // ShowCurrentActor sets m_Dirty again through OnBuildClicked, so the flag is cleared
            // after the call; clearing it first would trigger a redraw on every frame.
            if (m_Dirty)
            {
                ShowCurrentActor();
                m_Dirty = false;
            }

            // The better-item plus markers are recomputed every frame from the bag, and they are
            // shown only when the config option for the red dot is on. Hyper actors never get
            // them.
            if (!m_IsHyper)
            {
                ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
                if (actor != null)
                {
                    for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
                    {
                        if (actor.ActorHasBetterEquipmentInBag((EquipmentSlot)i) && Game.configFile.m_ShowEquipmentRedDot)
                        {
                            m_Equipments[i].ShowPlus(true);
                        }
                        else
                        {
                            m_Equipments[i].ShowPlus(false);
                        }
                    }
                }
            }

            // Eases the fight power label toward the target. Once the gap is under 5 it snaps to
            // the target and ends the animation. For example, going from 1000 to 1350, SmoothDamp
            // closes part of the gap each frame until the value is within 5 of 1350, and then the
            // label shows exactly 1350.
            if (m_TargetFightPower != -1)
            {
                float currentVelo = 0f;
                if (Mathf.Abs(m_TargetFightPower - m_NowFightPower) < 5.0f)
                {
                    m_NowFightPower = m_TargetFightPower;
                    m_TargetFightPower = -1;
                }
                else
                {
                    m_NowFightPower = Mathf.SmoothDamp(m_NowFightPower, m_TargetFightPower, ref currentVelo, 0.05f);
                }
                // The label text is wrapped in NGUI bold markup, with [-] closing the tag.
                m_FightPower.text = "[b]" + ((int)m_NowFightPower).ToString() + "[-]";
            }

        }

        /// <summary>
        /// Subscriptions are paired with the unsubscriptions in OnDisable, so a hidden panel
        /// receives no bag, actor or team events. The panel then redraws right away and syncs the
        /// team toggle with the current team.
        /// </summary>
        void OnEnable()
        {
            Game.bag.onBagEquipmentUpdate += this.OnBagEquipmentInfoChanged;
            Game.actors.OnActorDataChange += actors_OnActorDataChange;
            Game.team.onTeamMemberChanged += team_onTeamMemberChanged;

            ShowCurrentActor();

            refreshFightRelax();
            Game.player.SendSkillRequest();
        }

        /// <summary>
        /// Handles actor changes raised by the actor manager. A build switch for this actor only
        /// marks the panel dirty. A fight value change shows a floating delta: for example, old
        /// 1200 and new 1350 shows a green "+150" and plays the scale tween. A zero or negative
        /// delta shows in red without the tween.
        /// </summary>
        void actors_OnActorDataChange(ulong guid, ActorManager.ACTOR_DATA_CHANGE_TYPE type, int value, int oldValue)
        {
            if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.EQUIP_BUILD)
            {
                if (guid == m_CurrentActorGuid)
                {
                    m_Dirty = true;
                }
            }

            // Fight-value changes are filtered by actor guid, like EQUIP_BUILD, so only this
            // actor's change animates this label.
            if (type == ActorManager.ACTOR_DATA_CHANGE_TYPE.FIGHT_VALUE && guid == m_CurrentActorGuid)
            {
                int delta = value - oldValue;
                if (delta > 0)
                {
                    TweenScale ts = m_FightPower.GetComponent<TweenScale>();
                    ts.ResetToBeginning();
                    ts.PlayForward();
                    m_FightPowerNotify.Add("+" + delta, Color.green, 1.0f, 0.0f);
                }
                else
                {
                    m_FightPowerNotify.Add(delta, Color.red, 1.0f, 0.0f);
                }
                // Update then animates the label from its current value toward the new one.
                m_TargetFightPower = value;
            }
        }

        void OnDisable()
        {
            Game.bag.onBagEquipmentUpdate -= this.OnBagEquipmentInfoChanged;
            Game.actors.OnActorDataChange -= actors_OnActorDataChange;
            Game.team.onTeamMemberChanged -= team_onTeamMemberChanged;
            // Hides the model preview, then re-runs the better-equipment check for the actor's
            // active build, since OnBuildClicked may have run it for another build while the panel
            // was open.
            m_ActorShower.HideIt();

            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
            if (actor != null)
            {
                actor.CheckBetterEquipment(false, actor.m_ActiveEquipBuildNum);
            }
        }

        void team_onTeamMemberChanged()
        {
            // Closes the waiting panel that OnFightRelaxClicked opened once the server's team
            // change arrives, and then re-syncs the toggle.
            Global.GetUiManager().ClosePanel(UI_NAME.WAITING_PANEL);
            refreshFightRelax();
        }

        /// <summary>
        /// Runs after the toggle has already changed value. Toggling on adds the actor, and
        /// toggling off removes it. If the team is already in the requested state, nothing is sent.
        /// Removing the last member is refused: a notice is shown and the toggle is turned back on.
        /// Otherwise the full member list is saved to the server, the formation is requested again,
        /// and a waiting panel stays open until onTeamMemberChanged fires.
        /// </summary>
        public void OnFightRelaxClicked()
        {
            // set & save current team members
            List<ulong> team = Game.team.GetTeamMember();
            if (m_FightRelaxToogle.value == true)
            {
                if (team.Contains(m_CurrentActorGuid))
                {
                    return;
                }
                else
                {
                    team.Add(m_CurrentActorGuid);
                }
            }
            else
            {
                if (team.Count == 1)
                {                    
                    Global.GetMainUi().SendNotifyMessage("队伍中至少要有一名队员");
                    SetFightRelax(true);
                    return;
                }

                if (!team.Contains(m_CurrentActorGuid))
                {
                    return;
                }
                else
                {
                    team.Remove(m_CurrentActorGuid);
                }
            }


            // The whole team list is sent, not just the change, so the server receives the
            // complete new formation.
            SaveCommonFormation msg = new SaveCommonFormation();
            foreach (ulong guid in team)
            {
                msg.commonactors.Add(guid);
            }
            Game.network.Send(msg);

            FormationRequest request = new FormationRequest();
            Game.network.Send(request);

            // display waiting UI
            Global.GetMainUi().SendNotifyMessage("阵容改变将在遇到下一波小怪的时候生效");
            Global.GetUiManager().OpenPanel(UI_NAME.WAITING_PANEL, true);
        }

        /// <summary>
        /// Sets the toggle to on when the current actor is in the team and to off otherwise.
        /// </summary>
        void refreshFightRelax()
        {
            // get toggle info
            List<ulong> team = Game.team.GetTeamMember();

            // whether has actor guid in team
            if (team.Contains(m_CurrentActorGuid))
            {
                SetFightRelax(true);
            }
            else
            {
                SetFightRelax(false);
            }
        }

        /// <summary>
        /// Sets the toggle without going through OnFightRelaxClicked's checks, and sets its child
        /// "Label" text to the deployed or not-deployed wording. It does nothing when no toggle is
        /// assigned.
        /// </summary>
        void SetFightRelax(bool fight)
        {
            if(m_FightRelaxToogle == null)
            {
                return;
            }
            m_FightRelaxToogle.value = fight;

            UILabel label = m_FightRelaxToogle.transform.Find("Label").GetComponent<UILabel>();
            if (label != null)
            {
                if (fight)
                {
                    label.text = "已出战";
                }
                else
                {
                    label.text = "未出战";
                }
            }
        }

        #region UI Clicked Event
        /// <summary>
        /// Opens the attribute detail panel for the current actor; the second argument is false
        /// here and true in OnLegendAttribute. Both do nothing in hyper mode.
        /// </summary>
        public void OnAllAttribute()
        {
            if(m_IsHyper)
            {
                return;
            }
            m_AttributeInfo.OnShow(m_CurrentActorGuid, false);
        }

        public void OnLegendAttribute()
        {
            if(m_IsHyper)
            {
                return;
            }
            m_AttributeInfo.OnShow(m_CurrentActorGuid, true);
        }

        #endregion

        /// <summary>
        /// Reacts only to equip, unequip and equipment update replies. Equip and update replies
        /// play voice 4 or 5 (Random.Range excludes its upper int bound), at most once every 10
        /// seconds. On an update, the slot holding that item gets its enhancement text: level 3
        /// shows "+3", and level 0 clears the text and hides it. Every handled reply marks the
        /// panel dirty.
        /// </summary>
        void OnBagEquipmentInfoChanged(Equipment e, BagManager.BAG_CHANGE_TYPE type, ItemAddType addType, ItemOpType optType, int p)
        {
            if (type == BagManager.BAG_CHANGE_TYPE.EQUIP_REPLY
                || type == BagManager.BAG_CHANGE_TYPE.UNEQUIP_REPLY
                || type == BagManager.BAG_CHANGE_TYPE.EQUIP_UPDATE
                )
            {
					
				if (type != BagManager.BAG_CHANGE_TYPE.UNEQUIP_REPLY && m_VoiceInterval <= 0f)
				{
					// The voice comes from the model that the preview camera currently shows.
					ActorSound actorSound = m_ActorShower.m_CurrentModel.GetComponent<ActorSound>();
					if (actorSound != null)
					{
						int soundIndex = UnityEngine.Random.Range(4, 6);
						actorSound.playVoice(soundIndex);
					}
					m_VoiceInterval = 10.0f;
				}
				
                if (type == BagManager.BAG_CHANGE_TYPE.EQUIP_UPDATE)
                {
                    for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
                    {
                        if (m_Equipments[i].m_Guid == e.guid)
                        {
                            if (e.m_EnhanceLevel > 0)
                            {
                                m_Equipments[i].m_Step.text = "+" + e.m_EnhanceLevel.ToString();
                            }
                            else
                            {
                                m_Equipments[i].m_Step.text = string.Empty;
                                m_Equipments[i].m_Step.gameObject.SetActive(false);
                            }
                        }

                    }
                }

                m_Dirty = true;
            }

        }

        /// <summary>
        /// Marks which build tab is the active one. An index at or above m_MaxBuildNumber is
        /// ignored, and all tabs are cleared first so exactly one stays marked.
        /// </summary>
        public void SetActivedBuild(int buildId)
        {
            if (buildId >= m_MaxBuildNumber)
            {
                return;
            }
            for (int i = 0; i < m_MaxBuildNumber; ++i)
            {
                m_BuildNumbers[i].SetActivated(false);
            }

            m_BuildNumbers[buildId].SetActivated(true);
        }
        /// <summary>
        /// Computes each stat twice: index 0 for the actor's active build and index 1 for the
        /// viewed build (m_CurrentBuild). In hyper mode both use build -1. Labels show the index 0
        /// values, and when the viewed build differs, each gets a suffix with the change that
        /// switching would bring.
        /// </summary>
        void ShowAttribute(ActorData actor)
        {
            m_ActorName.text = actor.name;
            // Clamps the level into the range 1 to MAX_ACTOR_LEVEL and writes the clamped value
            // back to the actor; for example, 0 becomes 1.
            actor.level = actor.level <= 0 ? 1 : (actor.level > FightFactorManager.MAX_ACTOR_LEVEL ? FightFactorManager.MAX_ACTOR_LEVEL : actor.level);
            m_Level.text = actor.level.ToString();

            int[] attack = new int[2];
            double[] critRate = new double[2];
            double[] critDamage = new double[2];
            int[] hp = new int[2];
            int[] defence = new int[2];
            int[] resist = new int[2];
            double[] dodgeRate = new double[2];
            int[] fightvalue = new int[2];
            int[] tickRecover = new int[2];
            int[] hitRecover = new int[2];
            int[] magicFind = new int[2];
            int[] moreGold = new int[2];
            int[] strength = new int[2];
            int[] agility = new int[2];
            int[] intelligence = new int[2];
            int[] spirit = new int[2];
            float[] damage = new float[2];
            int[] reduceDamage = new int[2];
            int[] treat = new int[2];

            int useBuild = -1;
            int fightingBuild = -1;

            if (m_IsHyper)
            {
                useBuild = -1;
                fightingBuild = -1;
            }
            else
            {
                useBuild = actor.m_ActiveEquipBuildNum;
                fightingBuild = m_CurrentBuild;
            }

            attack[0] = actor.GetProperty(PropertyType.PhysicalDamage, useBuild);
            attack[1] = actor.GetProperty(PropertyType.PhysicalDamage, fightingBuild);
            strength[0] = actor.GetProperty(PropertyType.Strength, useBuild);
            strength[1] = actor.GetProperty(PropertyType.Strength, fightingBuild);
            agility[0] = actor.GetProperty(PropertyType.Agility, useBuild);
            agility[1] = actor.GetProperty(PropertyType.Agility, fightingBuild);
            intelligence[0] = actor.GetProperty(PropertyType.Intelligence, useBuild);
            intelligence[1] = actor.GetProperty(PropertyType.Intelligence, fightingBuild);
            spirit[0] = actor.GetProperty(PropertyType.Spirit, useBuild);
            spirit[1] = actor.GetProperty(PropertyType.Spirit, fightingBuild);

            critRate[0] = actor.GetCriticalRate(useBuild);
            critRate[1] = actor.GetCriticalRate(fightingBuild);
            critDamage[0] = actor.GetCriticalDamage(useBuild);
            critDamage[1] = actor.GetCriticalDamage(fightingBuild);
            hp[0] = actor.GetProperty(PropertyType.HPFinal, useBuild);
            hp[1] = actor.GetProperty(PropertyType.HPFinal, fightingBuild);
            defence[0] = actor.GetProperty(PropertyType.Defence, useBuild);
            defence[1] = actor.GetProperty(PropertyType.Defence, fightingBuild);
            resist[0] = actor.GetProperty(PropertyType.Resist, useBuild);
            resist[1] = actor.GetProperty(PropertyType.Resist, fightingBuild);
            dodgeRate[0] = actor.GetDodgeRate(useBuild);
            dodgeRate[1] = actor.GetDodgeRate(fightingBuild);
            tickRecover[0] = actor.GetProperty(PropertyType.IdleRegenerateHpPercent, useBuild);
            tickRecover[1] = actor.GetProperty(PropertyType.IdleRegenerateHpPercent, fightingBuild);
            hitRecover[0] = actor.GetProperty(PropertyType.HitRegenerateHpPercent, useBuild);
            hitRecover[1] = actor.GetProperty(PropertyType.HitRegenerateHpPercent, fightingBuild);
            magicFind[0] = actor.GetProperty(PropertyType.MagicFind, useBuild);    
            magicFind[1] = actor.GetProperty(PropertyType.MagicFind, fightingBuild);
            moreGold[0] = actor.GetProperty(PropertyType.MoreGold, useBuild);
            moreGold[1] = actor.GetProperty(PropertyType.MoreGold, fightingBuild);

            // The active value is the actor's stored fight_value, while the viewed build's value
            // is rebuilt as attack plus defence plus cure for that build.
            fightvalue[0] = actor.fight_value;
            fightvalue[1] = actor.CalculateAttack(fightingBuild) + actor.CalculateDefence(fightingBuild) + actor.CalculateCure(fightingBuild);

            damage[0] = actor.GetDamage(useBuild);
            damage[1] = actor.GetDamage(fightingBuild);
            reduceDamage[0] = actor.CalculateDefence(useBuild);
            reduceDamage[1] = actor.CalculateDefence(fightingBuild);
            treat[0] = actor.GetCure(useBuild);
            treat[1] = actor.GetCure(fightingBuild);

            string temp;
            // Damage is shown with one decimal, for example 123.456 becomes "123.5".
            temp = string.Format("{0:f1}", damage[0]);
            m_Damage.text = temp;
            m_ReduceDamage.text = reduceDamage[0].ToString();
            m_Treat.text = treat[0].ToString();

            m_Attack.text = attack[0].ToString();
            // Rates are fractions shown as percentages with two decimals, for example 0.1534
            // becomes "15.34%".
            temp = string.Format("{0:f2}", critRate[0] * 100);
            m_CritRate.text = temp + "%";
            // Crit damage is shown as (value + 100) / 100 with two decimals; for example 50 is
            // shown as "1.50%".
            temp = string.Format("{0:f2}", (critDamage[0] + 100.0f) / 100.0f);
            m_CritDamage.text = temp + "%";
            temp = string.Format("{0:f2}", dodgeRate[0] * 100);
            m_DodgeRate.text = temp + "%";
            m_HP.text = hp[0].ToString();
            m_Defence.text = defence[0].ToString();
            m_Resist.text = resist[0].ToString();

            // Setting the target along with the text means Update keeps the label at this value,
            // easing toward it from m_NowFightPower.
            m_TargetFightPower = fightvalue[0];
            m_FightPower.text = "[b]" + (fightvalue[0]).ToString() + "[-]";
            if (m_FightPowerIncreament != null)
            {
                m_FightPowerIncreament.text = string.Empty;
            }

            m_TickRecover.text = tickRecover[0].ToString();
            m_HitRecover.text = hitRecover[0].ToString();
            m_MagicFind.text = magicFind[0].ToString();
            m_MoreGold.text = moreGold[0].ToString();

            m_Strength.text = strength[0].ToString();
            m_Agility.text = agility[0].ToString();
            m_Intelligence.text = intelligence[0].ToString();
            m_Spirit.text = spirit[0].ToString();

            // Suffixes are added only when the viewed build is not the active build. Otherwise the
            // labels show plain values and the increment label stays empty.
            if (m_CurrentBuild != actor.m_ActiveEquipBuildNum)
            {
                // Every comparison below passes this flag, so each suffix is the signed numeric
                // difference rather than an arrow.
                bool Shorrt = false;
                m_Attack.text += getSufixString(Shorrt, attack[0], attack[1]);
                // The rate suffixes are scaled by 100 to match the percentages shown above, and
                // the crit damage suffix is divided by 100 like its base value.
                m_CritRate.text += getSufixString(Shorrt, critRate[0] * 100, critRate[1] * 100);
                m_CritDamage.text += getSufixString(Shorrt, critDamage[0] / 100, critDamage[1] / 100);
                m_DodgeRate.text += getSufixString(Shorrt, dodgeRate[0] * 100, dodgeRate[1] * 100);
                m_HP.text += getSufixString(Shorrt, hp[0], hp[1]);
                m_Defence.text += getSufixString(Shorrt, defence[0], defence[1]);
                m_Resist.text += getSufixString(Shorrt, resist[0], resist[1]);
                m_TickRecover.text += getSufixString(Shorrt, tickRecover[0], tickRecover[1]);
                m_HitRecover.text += getSufixString(Shorrt, hitRecover[0], hitRecover[1]);
                m_MagicFind.text += getSufixString(Shorrt, magicFind[0], magicFind[1]);
                m_MoreGold.text += getSufixString(Shorrt, moreGold[0], moreGold[1]);

                m_FightPowerIncreament.text = getSufixString(Shorrt, fightvalue[0], fightvalue[1]);

                // The suffix is appended to the base value written above. The same applies to the
                // damage, reduce damage and treat labels below.
                m_Strength.text += getSufixString(Shorrt, strength[0], strength[1]);
                m_Agility.text += getSufixString(Shorrt, agility[0], agility[1]);
                m_Intelligence.text += getSufixString(Shorrt, intelligence[0], intelligence[1]);
                m_Spirit.text += getSufixString(Shorrt, spirit[0], spirit[1]);

                m_Damage.text += getSufixString(Shorrt, damage[0], damage[1]);
                m_ReduceDamage.text += getSufixString(Shorrt, reduceDamage[0], reduceDamage[1]);
                m_Treat.text += getSufixString(Shorrt, treat[0], treat[1]);
            }
        }

        /// <summary>
        /// Builds the NGUI colour suffix for a change from i1 to i2. No change gives an empty
        /// string. A gain is green with a plus sign, for example 10 to 12.5 gives "+2.50", and a
        /// loss is red, where F2 supplies the minus sign. In short mode an arrow replaces the
        /// number: filled above a 50% relative change, hollow above 20%, and a caret otherwise.
        /// Float arguments such as damage also use this overload.
        /// </summary>
        string getSufixString(bool shorrt, double i1, double i2)
        {
            string s;
            double def = i2 - i1;
            double eis;
            if (def == 0)
            {
                return string.Empty;
            }
            else if (def > 0)
            {
                if (shorrt)
                {
                    // With i1 equal to 0 the ratio is positive infinity, so the filled arrow is
                    // chosen.
                    eis = def/i1;
                    if (eis > 0.5)
                    {
                        s = string.Format(" [00ff00]▲[-]");
                    }
                    else if (eis > 0.2)
                    {
                        s = string.Format(" [00ff00]△[-]");
                    }
                    else
                    {
                        s = string.Format(" [00ff00]∧[-]");
                    }
                }
                else
                {
                    s = string.Format(" [00ff00]+{0:F2}[-]", def);
                }

            }
            else
            {
                if (shorrt)
                {
                    // The magnitude of the relative drop is graded with the same thresholds used
                    // for gains; for example, 10 to 4 is 0.6, which gives the filled down arrow.
                    eis = Mathf.Abs((float)(def / i1));
                    if (eis > 0.5)
                    {
                        s = string.Format(" [ff0000]▼[-]");
                    }
                    else if (eis > 0.2)
                    {
                        s = string.Format(" [ff0000]▽[-]");
                    }
                    else
                    {
                        s = string.Format(" [ff0000]∨[-]");
                    }
                }
                else
                {
                    s = string.Format(" [ff0000]{0:F2}[-]", def);
                }
            }
            return s;

        }


        /// <summary>
        /// Integer form of the suffix. The non-short text uses D formatting, so 100 to 130 gives "
        /// [00ff00]+30[-]" and 100 to 70 gives " [ff0000]-30[-]".
        /// </summary>
        string getSufixString(bool shorrt, int i1, int i2)
        {
            string s;
            int def = i2 - i1;
            double eis;
            if (def == 0)
            {
                return string.Empty;
            }
            else if (def > 0)
            {
                if (shorrt)
                {
                    // Casting to double before dividing keeps the fraction; for example, 30/100
                    // gives 0.3, which lands in the hollow arrow band, where integer division
                    // would give 0.
                    eis = (double)def / (double)i1;
                    if (eis > 0.5)
                    {
                        s = string.Format(" [00ff00]▲[-]");
                    }
                    else if (eis > 0.2)
                    {
                        s = string.Format(" [00ff00]△[-]");
                    }
                    else
                    {
                        s = string.Format(" [00ff00]∧[-]");
                    }
                }
                else
                {
                    s = string.Format(" [00ff00]+{0:D}[-]", def);
                }
            }
            else
            {
                if (shorrt)
                {
                    eis = Mathf.Abs((float)def/(float)i1);
                    if (eis > 0.5)
                    {
                        s = string.Format(" [ff0000]▼[-]");
                    }
                    else if (eis > 0.2)
                    {
                        s = string.Format(" [ff0000]▽[-]");
                    }
                    else
                    {
                        s = string.Format(" [ff0000]∨[-]");
                    }
                }
                else
                {
                    s = string.Format(" [ff0000]{0:D}[-]", def);
                }
            }
            return s;

        }


        /// <summary>
        /// Resets each slot, then fills it with the item named by the guid array, looked up in
        /// hyper data or the bag. A guid that cannot be found is logged and the slot is shown
        /// empty. Item ids are gathered per slot, with -1 for empty, and passed to the preview so
        /// the model wears the same items. The hyper and normal ShowIt calls differ only in their
        /// fourth argument.
        /// </summary>
        void ShowEquipment(ActorData actor, ulong[] equipmentsGuid)
        {
            int[] equipmentId = new int[(int)EquipmentSlot.EQUIPMENT_MAX];

            for (int i = 0; i < (int)EquipmentSlot.EQUIPMENT_MAX; ++i)
            {
                m_Equipments[i].ClearEquipment();

                int shownId = -1;
                ulong shownGuid = ulong.MaxValue;

                if (equipmentsGuid[i] != ulong.MaxValue)
                {
                    Equipment equipment;
                    if(m_IsHyper)
                    {
                        equipment = Game.hyper.GetEquipment(equipmentsGuid[i]);
                    }
                    else
                    {
                        equipment = Game.bag.GetEquipmentAllByGuid(equipmentsGuid[i]);
                    }

                    if (equipment == null)
                    {
                        Game.GameLogError("can not find equipment " + equipmentsGuid[i] + " for build " + m_CurrentBuild + " for slot " + i);
                    }
                    else
                    {
                        shownId = (int)equipment.m_EquipmentData.id;
                        shownGuid = equipmentsGuid[i];
                    }
                }
                m_Equipments[i].SetEquipment(shownGuid, this, (EquipmentSlot)i, m_IsHyper);
                equipmentId[i] = shownId;
            }

            if (m_IsHyper)
            {
                m_ActorShower.ShowIt(actor.profession, equipmentId, -1.54f, 0.8f, true);
            }
            else
            {
                m_ActorShower.ShowIt(actor.profession, equipmentId, -1.54f, 1f, true);
            }
        }

        /// <summary>
        /// Reusable per-slot guid buffer, sized to EQUIPMENT_MAX and filled by ShowCurrentActor
        /// before each ShowEquipment call.
        /// </summary>
        [SerializeField]
        private ulong[] m_TempEquipmentGuid = new ulong[(int)EquipmentSlot.EQUIPMENT_MAX];
        /// <summary>
        /// Full redraw. It reads the actor from hyper data or the actor manager, syncs the build
        /// tabs, selects m_CurrentBuild through OnBuildClicked, then fills stats, slots, model and
        /// team toggle. If the actor is missing, the error is logged and the method returns before
        /// the greeting voice, so m_Shoot stays set for a later try.
        /// </summary>
        void ShowCurrentActor()
        {
            if (m_CurrentActorGuid == ulong.MaxValue)
            {
                return;
            }

            ActorData actor;
            if (m_IsHyper)
            {
                actor = Game.hyper.GetActor(m_CurrentActorGuid);
            }
            else
            {
                actor = Game.actors.FindActor(m_CurrentActorGuid);
            }

            if (actor != null)
            {
                SetActivedBuild(actor.m_ActiveEquipBuildNum);
                RefreshBuildNumber(actor.m_MaxEquipBuildNum);

                // Besides selecting the tab, this sets m_Dirty again and re-runs the
                // better-equipment check for the viewed build.
                OnBuildClicked(m_CurrentBuild);

                //ShowAttribute
                ShowAttribute(actor);
                //ShowEquipment
                for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
                {
                    m_TempEquipmentGuid[i] = actor.GetEquipmentOnSlot((EquipmentSlot)i, m_CurrentBuild);
                }

                ShowEquipment(actor, m_TempEquipmentGuid);
                refreshFightRelax();
            }
            else
            {
                Game.GameLogError("Can not find actor: " + m_CurrentActorGuid);
                return;
            }

            if (m_Shoot)
            {
                ActorSound actorSound = m_ActorShower.m_CurrentModel.GetComponent<ActorSound>();

                // The greeting uses voices 1 to 3, separate from the 4 and 5 used on equip.
                int soundIndex = UnityEngine.Random.Range(1, 4);
                if (actorSound != null)
                {
                    actorSound.playVoice(soundIndex);
                }

                m_Shoot = false;
            }
        }

        /// <summary>
        /// Selects the actor to display and activates the panel; OnEnable runs inside SetActive
        /// when the panel was inactive. The build is set afterwards, to the actor's active build
        /// for a normal actor or 0 for a hyper actor. m_Dirty stays set, so the next Update redraws
        /// with that build. If a normal actor cannot be found, the previous build index is kept.
        /// </summary>
        public void SetCurrentActor(ulong guid, bool isHyper)
        {
            m_CurrentActorGuid = guid;
            m_IsHyper = isHyper;
            m_Dirty = true;
            m_Shoot = true;

            this.gameObject.SetActive(true);

            if (!isHyper)
            {
                ActorData actor = Game.actors.FindActor(guid);
                if (actor == null)
                {
                    return;
                }
                m_CurrentBuild = actor.m_ActiveEquipBuildNum;
            }
            else
            {
                m_CurrentBuild = 0;
            }
        }

        /// <summary>
        /// Plays a random preview animation: a roll from 1 to 100 above 70 plays "skill1", which is
        /// 30 of the 100 values, and every other roll plays "skill2".
        /// </summary>
        public void OnActorTaped()
        {
            // Random skill UI play
            int skill = UnityEngine.Random.Range(1, 101);
            string anim = string.Empty;
            if (skill > 70)
            {
                anim = "skill1";
            }
            else if (skill > 30)
            {
                anim = "skill2";
            }
            else
            {
                anim = "skill2";
            }

            m_ActorShower.AnimateIt(anim, false);
        }

        /// <summary>
        /// Opens the equipment selector for an empty slot, filtered to the actor's profession and
        /// the item type of that slot, under a prompt built from the actor's name and the type
        /// name. The slot is remembered in m_CurrentSlot for onSelectedItemClicked, and the slot's
        /// better-item flag is cleared. Hyper mode ignores the click.
        /// </summary>
        public void OnEmptyEquipmentSlotClicked(EquipmentSlot slot)
        {
            if(m_IsHyper)
            {
                return;
            }
            m_CurrentSlot = slot;
            m_EquipmentSelector = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_SELECTOR, false).GetComponent<EquipmentSelectList>();
            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
            actor.ClearBatterEquipmentFlag(slot);
            EquipmentType requestType = Game.equipmentmgr.GetEquipmentTypeBySlot(slot);
            FilterHelper helper = new FilterHelper();

            helper.m_class = actor.profession;
            helper.m_type = requestType;

            m_EquipmentSelector.SetFilter(helper, EquipmentSelectList.SourceType.e_Equip,
                "给" + actor.name + "挑选合适的" + Game.equipmentmgr.GetEquipmentTypeName(requestType) + "吧",
                "single", slot, actor.guid, m_CurrentBuild, ulong.MaxValue, true, -1);

            m_EquipmentSelector.OnSelectItemClieked += onSelectedItemClicked;
        }

        /// <summary>
        /// Opens the tips panel for an equipped item. Hyper items get HYPER_ACTOR_INFO as the panel
        /// type and no operation buttons. Normal items get operations bound to the current actor,
        /// slot and viewed build.
        /// </summary>
        public void OnEquipmentInActorInfoClicked(ulong guid, EquipmentSlot slot)
        {
            m_CurrentSlot = slot;
            m_EquipmentTips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS, false).GetComponent<EquipmentTips>();

            UI_NAME type = UI_NAME.UI_NAME_MAX;
            Equipment e;
            if(m_IsHyper)
            {
                e = Game.hyper.GetEquipment(guid);
                type = UI_NAME.HYPER_ACTOR_INFO;
            }
            else
            {
                e = Game.bag.GetEquipmentAllByGuid(guid);
            }

            if (e != null)
            {
                m_EquipmentTips.ShowTips(e, !m_IsHyper, false, false, false, type);

                if (!m_IsHyper)
                {
                    m_EquipmentTips.ShowOperation(e, m_CurrentActorGuid, slot, m_CurrentBuild);
                }
            }
        }

        /// <summary>
        /// Equips the chosen item into the slot stored when the selector opened, on the viewed
        /// build. It then unsubscribes, so a later selection does not equip twice, and closes the
        /// selector. The panel refreshes when the bag's equip reply arrives.
        /// </summary>
        void onSelectedItemClicked(ulong guid, int slot)
        {
            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
            Game.bag.Equip(m_CurrentActorGuid, guid, m_CurrentSlot, m_CurrentBuild);

            m_EquipmentSelector.OnSelectItemClieked -= onSelectedItemClicked;

            Global.GetUiManager().ClosePanel(UI_NAME.EQUIPMENT_SELECTOR);
        }

        void onIconClicked(ulong guid, int slot)
        {
            // Shows item tips from the bag, with the selector named as the panel to return to.
            Game.bag.OnShowItemTips(guid, false, -1, UI_NAME.EQUIPMENT_SELECTOR);
        }

        /// <summary>
        /// Unequips every slot of the current build. The slot check reads the slots of that same
        /// build.
        /// </summary>
        public void OneKeyNothing()
        {           
            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
            for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
            {
                ulong equipmentID = actor.GetEquipmentOnSlot((EquipmentSlot)i, m_CurrentBuild);
                if (equipmentID != ulong.MaxValue)
                {
                    // One unequip request per occupied slot; each reply arrives as a bag event
                    // that marks the panel dirty.
                    Game.bag.Unequip(m_CurrentActorGuid, (EquipmentSlot)i, m_CurrentBuild);
                }
            }
        }

        /// <summary>
        /// Chooses, per slot, the bag item with the largest positive sum of the three fight value
        /// changes, measured against the viewed build. Items are skipped when their profession
        /// matches neither the actor nor InvalidProfession, or when their level exceeds the actor's
        /// by more than 5. Best scores start at 0, so an item whose sum is zero or negative is
        /// never chosen, and the chosen items are then equipped slot by slot.
        /// </summary>
        public void OneKeyBest()
        {
            int[] fightvalue = new int[(int)EquipmentSlot.EQUIPMENT_MAX];
            ulong[] eguid = new ulong[(int)EquipmentSlot.EQUIPMENT_MAX];

            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);

            for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
            {
                eguid[i] = ulong.MaxValue;
                fightvalue[i] = 0;
            }

            List<Equipment> eList = Game.bag.GetAllEquipmentInBag();
            foreach (Equipment bItem in eList)
            {
                //filter
                if (bItem.m_EquipmentData.profession != actor.profession
                    && bItem.m_EquipmentData.profession != Class.InvalidProfession)
                {
                    continue;
                }

                if (bItem.m_EquipmentData.level > actor.level + 5)
                {
                    continue;
                }
                //filter end

                if (bItem.m_EquipmentData.equipmentType == EquipmentType.EQUIPMENT_TYPE_RING)
                {
                    int damageLevel, physicalLevel, spellLevel;
                    actor.FightValueChangedAfterEquipThisEquipment(EquipmentSlot.EQUIPMENT_LEFT_RING, bItem, out damageLevel, out physicalLevel, out spellLevel, m_CurrentBuild);

                    if (damageLevel + physicalLevel + spellLevel > fightvalue[(int)EquipmentSlot.EQUIPMENT_LEFT_RING])
                    {
                        if (fightvalue[(int)EquipmentSlot.EQUIPMENT_LEFT_RING] > fightvalue[(int)EquipmentSlot.EQUIPMENT_RIGHT_RING])
                        {
                            fightvalue[(int)EquipmentSlot.EQUIPMENT_RIGHT_RING] = damageLevel + physicalLevel + spellLevel;
                            eguid[(int)EquipmentSlot.EQUIPMENT_RIGHT_RING] = bItem.guid;
                        }
                        else
                        {
                            fightvalue[(int)EquipmentSlot.EQUIPMENT_LEFT_RING] = damageLevel + physicalLevel + spellLevel;
                            eguid[(int)EquipmentSlot.EQUIPMENT_LEFT_RING] = bItem.guid;
                        }
                    }
                    else
                    {
                        int damageLevel2, physicalLevel2, spellLevel2;
                        actor.FightValueChangedAfterEquipThisEquipment(EquipmentSlot.EQUIPMENT_RIGHT_RING, bItem, out damageLevel2, out physicalLevel2, out spellLevel2, m_CurrentBuild);
                        if (damageLevel2 + physicalLevel2 + spellLevel2 > fightvalue[(int)EquipmentSlot.EQUIPMENT_RIGHT_RING])
                        {
                            fightvalue[(int)EquipmentSlot.EQUIPMENT_RIGHT_RING] = damageLevel2 + physicalLevel2 + spellLevel2;
                            eguid[(int)EquipmentSlot.EQUIPMENT_RIGHT_RING] = bItem.guid;
                        }
                    }
                }
                else
                {
                    // Other item types map to a single slot through the equipment manager, and the
                    // item with the higher score replaces the current pick.
                    EquipmentSlot slot = Game.equipmentmgr.GetEquipmentSlotByType(bItem.m_EquipmentData.equipmentType, m_CurrentActorGuid);
                    int damageLevel, physicalLevel, spellLevel;
                    actor.FightValueChangedAfterEquipThisEquipment(slot, bItem, out damageLevel, out physicalLevel, out spellLevel, m_CurrentBuild);
                    if (damageLevel + physicalLevel + spellLevel > fightvalue[(int)slot])
                    {
                        Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, bItem.m_EquipmentData.name + " is better " + (damageLevel + physicalLevel + spellLevel) + " > " + fightvalue[(int)slot]);
                        fightvalue[(int)slot] = damageLevel + physicalLevel + spellLevel;
                        eguid[(int)slot] = bItem.guid;
                    }
                }
            }

            // Only slots that got a pick are sent; others keep their current items.
            for (int i = 0; i < (int)(EquipmentSlot.EQUIPMENT_MAX); ++i)
            {
                if (eguid[i] != ulong.MaxValue)
                {
                    Game.bag.Equip(m_CurrentActorGuid, eguid[i], (EquipmentSlot)(i), m_CurrentBuild);
                    Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN, "try equip " + eguid[i]);
                }
            }
        }

        /// <summary>
        /// Selects the build tab to view. An index at or above m_MaxBuildNumber is ignored.
        /// Otherwise the tab is highlighted, the viewed build is stored and the panel marked dirty,
        /// and the better-item check is re-run for that build. The activate button is hidden when
        /// the viewed build is already active, and otherwise placed under the selected tab at local
        /// y -32.
        /// </summary>
        public void OnBuildClicked(int buildId)
        {
            if (buildId >= m_MaxBuildNumber)
            {
                return;
            }
            for (int i = 0; i < m_MaxBuildNumber; ++i)
            {
                m_BuildNumbers[i].SetSelected(false);
            }

            m_BuildNumbers[buildId].SetSelected(true);

            m_CurrentBuild = buildId;
            m_Dirty = true;

            ActorData actor = Game.actors.FindActor(m_CurrentActorGuid);
            if (actor != null)
            {
                actor.CheckBetterEquipment(false, buildId);
                if (actor.m_ActiveEquipBuildNum == m_CurrentBuild)
                {
                    m_ActiveButton.SetActive(false);
                }
                else
                {
                    Vector3 p = m_BuildNumbers[m_CurrentBuild].gameObject.transform.localPosition;
                    p.y = -32f;
                    m_ActiveButton.SetActive(true);
                    m_ActiveButton.transform.localPosition = p;
                }
            }
        }

        /// <summary>
        /// Asks the server to make the viewed build active; the resulting EQUIP_BUILD change for
        /// this actor marks the panel dirty.
        /// </summary>
        public void OnActiveClicked()
        {
            ActiveEquipBuild activeBuild = new ActiveEquipBuild();
            activeBuild.actor_guid =  m_CurrentActorGuid;
            activeBuild.buildnum = m_CurrentBuild;
            Game.network.Send(activeBuild);
        }

        /// <summary>
        /// Toggles the build tab strip. Expanding shows every tab in use and clears their
        /// highlights. Collapsing hides them along with the activate button. Any other state value
        /// leaves everything unchanged.
        /// </summary>
        public void OnExpandClicked()
        {
            if (m_BuildState == 0)
            {
                for (int i = 0; i < m_MaxBuildNumber; ++i)
                {
                    m_BuildNumbers[i].gameObject.SetActive(true);
                    m_BuildNumbers[i].SetSelected(false);
                }
                m_BuildState = 1;
            }
            else if (m_BuildState == 1)
            {
                for (int i = 0; i < m_MaxBuildNumber; ++i)
                {
                    m_BuildNumbers[i].gameObject.SetActive(false);
                }
                m_BuildState = 0;
                m_ActiveButton.SetActive(false);
            }
            else
            {
                return;
            }
        }
    }
}
