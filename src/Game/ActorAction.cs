/*
 * Drives one battle actor's presentation on a Spine skeleton. Skill, hit, death and revive
 * notifications go through a small state machine (normal, casting, being hit, dead), which picks
 * animations, sounds, floating damage text and health-bar updates. Skills arrive through
 * SkillAction, are built by type name from the skill table, and run as ISkillBase objects in
 * m_SkillRunning; Update ticks them each frame and HandleEvent feeds them Spine animation events.
 * OnHitPoint stores a pending hit and raises BEHIT at once, but a lethal hit only queues DIE in
 * m_listBufferedEvent, so the death is handled on the next Update. Awake caches the skeleton and
 * sibling components that the other methods rely on.
 */
using UnityEngine;
using Spine;
using System;
using System.Collections.Generic;
using DarkTonic.MasterAudio;

namespace Game
{
    public class ActorAction : MonoBehaviour
    {
        /// <summary>
        /// Inputs to StateMachine. If the current state's handler has no case for an event, the
        /// event is dropped, for example DIE_END outside DEAD.
        /// </summary>
        private enum EVENT
        {
            DIE,
            BEHIT,
            BEHIT_END,
            TIME_OUT,
            SKILL_START,
            SKILL_END,
            HITPOINT,
            DIE_END,
            REVIVE
        }

        /// <summary>
        /// Current phase, kept in m_State. Only EnterState changes it, except StartWithDeadFace,
        /// which sets DEAD directly.
        /// </summary>
        private enum STATE
        {
            NORMAL,	//常态
            DEAD,	//死亡
            CASTING,	//施法
            MOVING,	//移动
            BEHITING,	//被攻击
        }

        // Spine track of a skill animation, as passed to PlayAnimation (the skills that pass a
        // number use 3).
        public static class LAYER { public const int SKILL = 3; }
        public static class LayerType { public const int SPEAK = 3; }

        /// <summary>
        /// Bits of the damage flag word passed to OnHitPoint, OnDamage and OnBeDamaged. Several can
        /// be set at once: 2 | 64 = 66 is a critical hit that is also a multi-attack.
        /// </summary>
        const int FLAG_DODGED = 1;
        const int FLAG_CRIT = 2;
        const int FLAG_DEADLY = 8;
        const int FLAG_MULTI_ATTACK = 64;
        const int FLAG_REFLECT = 128;
        const int FLAG_SHIELD = 256;
        const int FLAG_REFLECT_BACK = 512;

        /// <summary>
        /// Stays -1 until assigned. It tags log lines and is passed to onDamageShowed subscribers.
        /// </summary>
        [HideInInspector]
        public int m_BattleIndex = -1;

        [HideInInspector]
        public int m_BattleSn = -1;

        /// <summary>
        /// OnHandleActionEvent gets every Spine event after the running skills and the built-in
        /// sound cues have seen it. onDamageShowed fires in each TakeDamage call, after the health
        /// bar is refreshed. Reset drops all onDamageShowed subscribers but leaves
        /// OnHandleActionEvent alone.
        /// </summary>
        public delegate void ActionHandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e);
        public delegate void ShowDamageEvent(int hpNow, int battleIndex);
        public event ShowDamageEvent onDamageShowed;
        public event ActionHandleEvent OnHandleActionEvent;

        /// <summary>
        /// Events queued here run at the next Update, in queue order. This lets a death decided
        /// inside a state handler be processed after that handler has returned.
        /// </summary>
        List<EVENT> m_listBufferedEvent = new List<EVENT>();

        STATE m_State = STATE.NORMAL;
        /// <summary>
        /// Cached in Awake and rebound by SetSkeletonAnimation whenever the skeleton object is
        /// swapped.
        /// </summary>
        SkeletonAnimation m_Animation;
        ActorMove m_Move;
        ActorSound m_Sound;
        ActorBubble m_Bubble;
        ActorName m_ActorName;
        ActorHealthBar m_HealthBar;

        /// <summary>
        /// Skills that have been started and have not yet finished or been displaced. m_SkillToRun
        /// holds a skill that SkillAction has accepted, until StartSkill moves it into this list
        /// and sets it back to null.
        /// </summary>
        public List<ISkillBase> m_SkillRunning = new List<ISkillBase>();
        ISkillBase m_SkillToRun = null;

        /// <summary>
        /// The skeleton object currently in use. ChangeTo can replace it; the original is kept in
        /// m_OriginObjectHierarcyRoot so that Reset can restore it.
        /// </summary>
        public GameObject m_ObjectHierarcyRoot;
        GameObject m_OriginObjectHierarcyRoot = null;

        public GameObject damageText;
        public GameObject damageTextCrit;
        HUDText mText;
        HUDText mTextCrit;

        /// <summary>
        /// m_HitPosition must carry a BoneFollower. m_ElementPiont and each m_CastPiont entry need
        /// one on their parent, because SetSkeletonAnimation rebinds all of them to the new
        /// skeleton.
        /// </summary>
        public GameObject m_Center = null;
        public GameObject m_HitPosition = null;
        public GameObject m_ElementPiont = null;
        GameObject m_ElementParticle = null;

        public GameObject[] m_CastPiont;
        [HideInInspector]
        public bool m_CanKick = true;

        [HideInInspector]
        public BattleGround m_BattleGround = null;

        public GameObject m_LevelUpParticle = null;
        public GameObject m_UsePotionParticle = null;
        public GameObject m_DestroyParticle = null;
        public GameObject m_AttributeParticle = null;

		/// <summary>
		/// Reset destroys each non-null entry but does not empty the list.
		/// </summary>
		public List<GameObject> m_DeadDestroyParticle;

        /// <summary>
        /// m_HealthNow over m_HealthMax gives the health-bar fraction in SetHealthBar, and the
        /// dying-bubble check in TakeDamage uses the same ratio.
        /// </summary>
        [UnityEngine.HideInInspector]
        public int m_HealthMax = 0;

        [UnityEngine.HideInInspector]
        public int m_HealthNow = 0;

        /// <summary>
        /// m_fTimer is the number of seconds left before TIME_OUT; 0 means no timer is running.
        /// m_fDeleteTimer is a Time.time deadline, and Update destroys the actor once it has
        /// passed, but only while the value is above 0.
        /// </summary>
        float m_fTimer = 0f;
        float m_fDeleteTimer = 0f;

        /// <summary>
        /// A REVIVE that arrives while the actor is not dead sets m_bReviveFlag and copies
        /// m_DeathSn into m_ReviveSn. SetDead increments m_DeathSn. On entering DEAD, the revive is
        /// replayed only if the two numbers still match, so a SetDead in between cancels it.
        /// </summary>
        bool m_bReviveFlag = false;

        int m_DeathSn = 0;
        int m_ReviveSn = 0;

        /// <summary>
        /// m_Kick is set by a lethal hit from a kicking skill and acted on when the actor enters
        /// DEAD. While m_NoShowDeath is true, a lethal hit neither zeroes health nor queues DIE;
        /// only ActorRevive and Reset clear it. The last field holds whether any skill was casting
        /// in the previous Update.
        /// </summary>
        bool m_Kick = false;
        bool m_NoShowDeath = false;
        bool m_hasAtLeastOneSkillIsCasting = false;

        public string m_SkillAction;
        public string m_DieName;

        /// <summary>
        /// OnHitPoint copies the pending hit into these fields, and the BEHIT cases of the state
        /// handlers read them. OnBeDamaged also uses m_WeaponType and m_BeDamagedSkillSn.
        /// </summary>
        int m_Damage;
        int m_Flag;
        int m_BehitSkillId;
        string m_WeaponType;
        int m_BeDamagedSkillSn;

        GameObject m_Attacker;

        /// <summary>
        /// False while the actor is in DEAD; SkillAction refuses new skills until it is true again.
        /// </summary>
        bool m_Enabledd = true;

        /// <summary>
        /// Returns the actor to a fresh battle state so it can be reused: it empties the event
        /// queue and running skills, clears the timers, revive bookkeeping and flags, and restores
        /// the scale captured in Awake. It also puts back the original skeleton, returns to NORMAL
        /// without playing idle, and destroys the element effect and death particles.
        /// </summary>
        public void Reset()
        {
            m_listBufferedEvent.Clear();

            Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "Reset " + m_BattleIndex);
            m_SkillRunning.Clear();
            m_SkillToRun = null;

            m_fTimer = 0;
            m_fDeleteTimer = 0;

            m_bReviveFlag = false;

            m_DeathSn = 0;
            m_ReviveSn = 0;

            m_Kick = false;
            m_NoShowDeath = false;
            m_hasAtLeastOneSkillIsCasting = false;

            transform.localScale = m_InitialLocalScale;

            onDamageShowed = null;

            // If ChangeTo swapped in another skeleton, that one is destroyed and the original is
            // rebound first. The animation reset and the handler subscriptions that follow then
            // apply to the original skeleton.
            if (m_ObjectHierarcyRoot != m_OriginObjectHierarcyRoot)
            {
                Destroy(m_ObjectHierarcyRoot);
                SetSkeletonAnimation(m_OriginObjectHierarcyRoot);
            }

            m_Animation.Reset();
            // Subscribes HandleEvent and HandleAnimationEnd to the animation state after its
            // reset.
            m_Animation.state.Event += HandleEvent;
            m_Animation.state.End += HandleAnimationEnd;

            m_Move.Reset();

            m_Kick = false;

            m_State = STATE.NORMAL;

            m_Enabledd = true;

            if (null != m_ElementParticle)
            {
                Destroy(m_ElementParticle);
            }

			foreach (GameObject go in m_DeadDestroyParticle) {
				if(null != go) {
					Destroy(go);
				}
			}
        }

        void Start()
        {
            // Start runs after Awake, so m_Animation is already cached here. ResetEvent is called
            // before the two handlers are subscribed.
            m_Animation.state.ResetEvent();

            m_Animation.state.Event += HandleEvent;
            m_Animation.state.End += HandleAnimationEnd;
        }

        /// <summary>
        /// Filled in Awake from the object's scale and written back by Reset.
        /// </summary>
        Vector3 m_InitialLocalScale = new Vector3();

        void Awake()
        {
            m_Animation = m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>() as SkeletonAnimation;
            m_OriginObjectHierarcyRoot = m_ObjectHierarcyRoot;

            m_Move = GetComponent<ActorMove>() as ActorMove;
            m_Sound = GetComponent<ActorSound>() as ActorSound;
            m_Bubble = GetComponent<ActorBubble>() as ActorBubble;
            m_HealthBar = GetComponent<ActorHealthBar>() as ActorHealthBar;
            m_ActorName = GetComponent<ActorName>() as ActorName;

            m_InitialLocalScale.x = gameObject.transform.localScale.x;
            m_InitialLocalScale.y = gameObject.transform.localScale.y;
            m_InitialLocalScale.z = gameObject.transform.localScale.z;

            //damage for crit...
            GameObject go = NGUITools.AddChild(HUDRoot.go, damageText);
            mText = go.GetComponentInChildren<HUDText>() as HUDText;
            go.AddComponent<UIFollowTarget>();

            GameObject go1 = NGUITools.AddChild(HUDRoot.go, damageTextCrit);
            mTextCrit = go1.GetComponentInChildren<HUDText>() as HUDText;
            go1.AddComponent<UIFollowTarget>();
        }

        void OnDestroy()
        {
            // The HUD texts live under HUDRoot, so destroying the actor does not remove them; they
            // are destroyed explicitly here.
            if (null != mText)
            {
                Destroy(mText.gameObject);
            }
            if (null != mTextCrit)
            {
                Destroy(mTextCrit.gameObject);
            }
        }

        /// <summary>
        /// Keeps at most one element effect: any earlier one is destroyed first. The new one is
        /// spawned only when an element point exists, and it faces right when m_Move faces right.
        /// </summary>
        public void AddElementEffect(string effectname)
        {
            if (null != m_ElementParticle)
            {
                Destroy(m_ElementParticle);
            }
            if (null != m_ElementPiont)
            {
                m_ElementParticle = SpawnEffectFollowCarrier(effectname, m_ElementPiont, m_Move.m_eDirection == ActorMove.Direction.Right);
            }
        }

        /// <summary>
        /// Points both damage texts at this actor. The offset comes from a child named "name",
        /// scaled by its lossy scale: localPosition (0.2, 2) with lossyScale 0.5 gives offset (0.1,
        /// 0.7), since (2 - 0.6) × 0.5 = 0.7. Without that child the offset is zero.
        /// </summary>
        public void SetHudText()
        {
            UIFollowTarget followTarget = mText.GetComponent<UIFollowTarget>();
            followTarget.target = transform;
            UIFollowTarget followTargetCrit = mTextCrit.GetComponent<UIFollowTarget>();
            followTargetCrit.target = transform;

            Transform name = transform.Find("name");
            if (null != name)
            {
                followTarget.offset.x = name.localPosition.x * name.lossyScale.x;
                followTarget.offset.y = (name.localPosition.y - 0.6f) * name.lossyScale.y;

                followTargetCrit.offset.x = name.localPosition.x * name.lossyScale.x;
                followTargetCrit.offset.y = (name.localPosition.y - 0.6f) * name.lossyScale.y;
            }
            else
            {
                followTarget.offset = new Vector2(0f, 0f);
                followTargetCrit.offset = new Vector2(0f, 0f);
            }
        }

        /// <summary>
        /// Both HUD-text methods do nothing when the config hides damage or the text object is
        /// missing.
        /// </summary>
        public void ShowHUDText(string strText, Color c)
        {
            if (null == mText || !Game.configFile.m_ShowDamage)
            {
                return;
            }
            mText.Add(strText, c, 0);
        }

        public void ShowHUDTextCrit(string strText, Color c)
        {
            if (null == mTextCrit || !Game.configFile.m_ShowDamage)
            {
                return;
            }
            mTextCrit.Add(strText, c, 0);
        }

        public void SkillCharge(GameObject Target, int SkillId)
        {
        }

        /// <summary>
        /// If the skeleton has no animation with this name, "skill1" plays on the same track
        /// instead. Any exception is logged and null is returned, so callers must handle a null
        /// TrackEntry.
        /// </summary>
        public TrackEntry PlayAnimation(int layer, string name, bool loop)
        {
            try
            {
                if (m_Animation.state.HasAnimation(name))
                {
                    return m_Animation.state.SetAnimation(layer, name, loop, gameObject.name);
                }
                else
                {
                    return m_Animation.state.SetAnimation(layer, "skill1", loop, gameObject.name);
                }
            }
            catch (Exception e)
            {
                Game.GameLogError("can not play animation " + name + " for " + e.ToString());
                return null;
            }
        }

        public void ClearTrack(int layer)
        {
            m_Animation.state.ClearTrack(layer);
        }

        /// <summary>
        /// Entry point for casting a skill. The bubble pops even for skills whose client logic is
        /// "NULL", which stop right after it. Otherwise the actor faces the first target and the
        /// logic class is created from the skill table's type name. The skill is then set up and
        /// checked by itself and by every running skill before it is staged.
        /// </summary>
        public void SkillAction(List<GameObject> Target, int SkillId, int Sn, bool IsHome, List<int> TargetIndex)
        {
            if (!m_Enabledd)
            {
                return;
            }

            Skill skill = Game.skillmgr.GetSkill(SkillId);
            if (skill == null)
            {
                return;
            }

            if (null != m_Bubble)
            {
                m_Bubble.TryPopBubble("useskill", skill.m_BubbleText, 0, skill.m_BubbleRage, false);
            }

            if (skill.m_ClientLogic == "NULL")
            {
                return;
            }

            if (Target.Count > 0)
            {
                //face the target
                m_Move.SetDefaultFaceTarget(Target[0]);
            }

            // A null assembly name makes Activator look the type up in the currently executing
            // assembly.
            System.Runtime.Remoting.ObjectHandle obj = System.Activator.CreateInstance(null, skill.m_ClientLogic);
            if (obj == null)
            {
                Game.GameLogError("no skill logic " + SkillId + " logic " + skill.m_ClientLogic);
                return;
            }

            ISkillBase skillBase = (ISkillBase)obj.Unwrap();
            if (skillBase == null)
            {
                Game.GameLogError("can not find skill logic for " + skill.m_ClientLogic);
                return;
            }

            skillBase.Setup(gameObject, Target, SkillId, Sn, IsHome, TargetIndex, 3f);

            // A rejected skill, whether by its own CanStart or by any running skill, is told its
            // hit point was reached and then discarded. It never enters m_SkillRunning.
            if (false == skillBase.CanStart())
            {
                skillBase.HitPointReach(true);
                skillBase = null;
                return;
            }

            foreach (ISkillBase i in m_SkillRunning)
            {
                if (false == i.CanNewSkillCanStart(SkillId))
                {
                    skillBase.HitPointReach(true);
                    skillBase = null;
                    return;
                }
            }

            m_SkillToRun = skillBase;

            // In DEAD the SKILL_START event is ignored. Every other state starts the skill and
            // enters CASTING.
            StateMachine(EVENT.SKILL_START);
        }

        /// <summary>
        /// Looks only at the running skills' own states, not at the actor's state.
        /// </summary>
        public bool HasSkillCasting()
        {
            foreach (ISkillBase item in m_SkillRunning)
            {
                if (item.m_State == SkillState.CASTING)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// In DEAD this returns the actor to NORMAL at once. In any other state the revive is
        /// remembered and replayed at the next death (see m_ReviveSn). The sound plays in both
        /// cases.
        /// </summary>
        public void ActorRevive()
        {
            // A revived actor's next lethal hit shows its death again.
            m_NoShowDeath = false;
            StateMachine(EVENT.REVIVE);

            MasterAudio.PlaySound ("Battle_Resurrection");
        }

        public void MoveTo(Vector2 Position)
        {
        }

        /// <summary>
        /// Sets health to zero without refreshing the bar. Bumping m_DeathSn cancels any revive
        /// remembered before this call.
        /// </summary>
        public void SetDead()
        {
            SetHealthNumber(0);
            m_DeathSn++;
        }

        public void NoShowDeath()
        {
            m_NoShowDeath = true;
        }

        /// <summary>
        /// Puts the actor straight into DEAD without EnterState, so there is no die sound, bubble,
        /// timer or EndAllSkill. Each of tracks 1 to 3 jumps 0.9 seconds into "dead" so the actor
        /// appears already fallen; the bar is set to 0.
        /// </summary>
        public void StartWithDeadFace()
        {
            SetHealthNow(0);
            m_State = STATE.DEAD;
            m_Move.SetEnable(false);

            m_Enabledd = false;

            TrackEntry te;

            te = m_Animation.state.SetAnimation(3, "dead", false, gameObject.name);
            te.Time = 0.9f;

            te = m_Animation.state.SetAnimation(2, "dead", false, gameObject.name);
            te.Time = 0.9f;

            te = m_Animation.state.SetAnimation(1, "dead", false, gameObject.name);
            te.Time = 0.9f;
        }

        public void DeleteIt()
        {
        }

        /// <summary>
        /// Leaves m_HealthNow as it is. Only the bar fraction changes.
        /// </summary>
        public void SetHealthMax(int max)
        {
            m_HealthMax = max;

            SetHealthBar(false);
        }

        /// <summary>
        /// instance is handed to the health bar unchanged. SetHealthNumber, below, updates the
        /// number without touching the bar.
        /// </summary>
        public void SetHealthNow(int now, bool instance = false)
        {
            m_HealthNow = now;

            SetHealthBar(instance);
        }

        public void SetHealthNumber(int now)
        {
            m_HealthNow = now;
        }

        /// <summary>
        /// 30 health out of 120 gives 0.25. A max of 0 gives 0 instead of dividing by zero.
        /// </summary>
        void SetHealthBar(bool instance)
        {
            if (null == m_HealthBar)
            {
                return;
            }

            float percentage;
            if (m_HealthMax == 0)
            {
                percentage = 0;
            }
            else
            {
                percentage = (float)m_HealthNow / (float)m_HealthMax;
            }
            Game.GameLog(Game.DEBUG_LOG_MODULE.HEALTH_BAR, "set health bar " + percentage + " absolute number " + m_HealthNow);

            m_HealthBar.SetHealthBar(percentage, instance);
        }

        public void ShowHealthBar(bool show)
        {
            if (null == m_HealthBar)
            {
                return;
            }

            m_HealthBar.ShowHealthBar(show);
        }

        public void ReachTarget()
        {
        }

        /// <summary>
        /// Makes go the active skeleton. It is parented under the actor at local origin with unit
        /// scale and activated. Then the hit-position, element-point and cast-point BoneFollowers
        /// are rebound to it, both animation handlers are subscribed, and ActorMove plus any
        /// ActorAppearance or ActorEquipmentEffect are asked to rebind.
        /// </summary>
        void SetSkeletonAnimation(GameObject go)
        {
            go.transform.parent = transform.gameObject.transform;

            Vector3 pos = Vector3.zero;
            go.transform.localPosition = pos;
            Vector3 defaultScale = Vector3.one;
            go.transform.localScale = defaultScale;

            m_ObjectHierarcyRoot = go;
            m_ObjectHierarcyRoot.SetActive(true);

            m_Animation = m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>() as SkeletonAnimation;
            if (null != m_HitPosition)
            {
                m_HitPosition.GetComponent<BoneFollower>().skeletonRenderer = m_Animation;
                m_HitPosition.GetComponent<BoneFollower>().Reset();
            }
            if (null != m_ElementPiont)
            {
                m_ElementPiont.transform.parent.GetComponent<BoneFollower>().skeletonRenderer = m_Animation;
                m_ElementPiont.transform.parent.GetComponent<BoneFollower>().Reset();
            }
            for (int i = 0; i < m_CastPiont.Length; ++i)
            {
                m_CastPiont[i].transform.parent.GetComponent<BoneFollower>().skeletonRenderer = m_Animation;
                m_CastPiont[i].transform.parent.GetComponent<BoneFollower>().Reset();
            }
            m_Animation.state.Event += HandleEvent;
            m_Animation.state.End += HandleAnimationEnd;

            // ActorMove is used without a null check; the other two components are optional.
            this.GetComponent<ActorMove>().ResetSkeletonAnimation();

            ActorAppearance appear = this.GetComponent<ActorAppearance>();
            if (appear)
            {
                appear.ResetSkeletonAnimation();
            }

            ActorEquipmentEffect effect = this.GetComponent<ActorEquipmentEffect>();
            if (effect)
            {
                effect.ResetSkeletonAnimation();
            }
        }

        /// <summary>
        /// Loads a prefab by Resources path; a path that does not load does nothing. The original
        /// skeleton is only hidden, so Reset can show it again.
        /// </summary>
        public void ChangeTo(string newSkeletonAnimation)
        {
            GameObject go = Resources.Load(newSkeletonAnimation) as GameObject;
            if (null == go)
            {
                return;
            }

            GameObject gonew = Instantiate(go) as GameObject;
            SetSkeletonAnimation(gonew);

            m_OriginObjectHierarcyRoot.SetActive(false);
        }

        /// <summary>
        /// Called on the attacker. The damage goes to the first running skill with the same id and
        /// serial, which decides when to show it. If no such skill remains, the target takes the
        /// damage at once without a hit animation, using the target's ActorSound weapon type, or an
        /// empty string when it has none.
        /// </summary>
        public void OnDamage(GameObject Target, int SkillId, int Damage, int SkillSn, int DamageFlag, int destBattleIndex)
        {
            bool found = false;
            foreach (ISkillBase i in m_SkillRunning)
            {
                if (SkillId != i.m_SkillId || SkillSn != i.m_Sn)
                {
                    continue;
                }

                var ev = new DamageInfo(Target, Damage, SkillId, SkillSn, DamageFlag);
                i.SetDamage(ev);
                Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[" + destBattleIndex + "]damage set to " + i.ToString());
                found = true;
                break;
            }

            if (!found)
            {
                if (Target != null)
                {
                    ActorAction targetAction = Target.GetComponent<ActorAction>() as ActorAction;
                    Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "OnDamage no skill from " + m_BattleIndex + " for " + destBattleIndex);

                    ActorSound sound = Target.GetComponent<ActorSound>() as ActorSound;
                    if (sound != null)
                    {
                        targetAction.TakeDamage(Damage, DamageFlag, false, SkillId, sound.weaponType);
                    }
                    else
                    {
                        targetAction.TakeDamage(Damage, DamageFlag, false, SkillId, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Reflected-back damage is applied at once with a hit animation. Deadly damage is applied
        /// only when its serial is not later than the one stored by the last OnHitPoint: after a
        /// hit point with serial 7, deadly damage from serial 8 is ignored and from serial 7 is
        /// applied. Other flag combinations do nothing here.
        /// </summary>
        public void OnBeDamaged(GameObject Source, int SkillId, int Damage, int SkillSn, int DamageFlag, int sourceBattleIndex)
        {
            if ((DamageFlag & FLAG_REFLECT_BACK) != 0)
            {
                TakeDamage(Damage, DamageFlag, true, SkillId, m_WeaponType);
                return;
            }

            if ((DamageFlag & FLAG_DEADLY) != 0)
            {
                if (SkillSn > m_BeDamagedSkillSn)
                {
                    return;
                }
                TakeDamage(Damage, DamageFlag, true, SkillId, m_WeaponType);
            }
        }

        /// <summary>
        /// The state handlers read the hit from fields, not from parameters, so the fields must be
        /// stored before BEHIT is raised.
        /// </summary>
        public void OnHitPoint(int damage, int flag, int skillId, int skillSn, string weapon)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[" + m_BattleIndex + "][OnHitPoint] flag: " + flag + " skillId: " + skillId + " skillSn: " + skillSn + " damage: " + damage);
            m_Damage = damage;
            m_Flag = flag;
            m_BehitSkillId = skillId;
            m_WeaponType = weapon;
            m_BeDamagedSkillSn = skillSn;

            StateMachine(EVENT.BEHIT);
        }

        /// <summary>
        /// An unknown particle name is ignored. The Vector2 position leaves local z at 0.
        /// </summary>
        public void SpawnHitParticle(string ParticleName, Vector2 Position)
        {
            GameObject go = Game.staticactormgr.GetParticleByName(ParticleName);

            if (null == go)
            {
                return;
            }

            go.transform.parent = transform.gameObject.transform;
            go.transform.localPosition = Position;
        }

        /// <summary>
        /// With inFrontOf, local z drops by 0.2, so (1, 2, 0) becomes (1, 2, -0.2). When facing
        /// left, the effect is turned 180 degrees about y. Returns null if no particle has this
        /// name.
        /// </summary>
        public GameObject SpawnEffect(string EffectName, Vector3 Position, bool DirectionRight, bool inFrontOf = true)
        {
            GameObject go = Game.staticactormgr.GetParticleByName(EffectName);

            if (null == go)
            {
                Game.GameLogError("no particle " + EffectName);
                return null;
            }

            go.transform.parent = transform.gameObject.transform;
            if (inFrontOf)
            {
                Position.z -= 0.2f;
            }

            if (!DirectionRight)
            {
                go.transform.Rotate(new Vector3(0f, 180f, 0f));
            }

            go.transform.localPosition = Position;

            return go;
        }

        /// <summary>
        /// May return null. A found effect is parented under the actor and, if it has a
        /// FollowCarrier, tracks carrier with an offset of -0.1.
        /// </summary>
        public GameObject SpawnEffectFollowCarrier(string EffectName, GameObject carrier, bool DirectionRight)
        {
            GameObject go = Game.staticactormgr.GetParticleByName(EffectName);

            if (null != go)
            {
                go.transform.parent = transform.gameObject.transform;
                FollowCarrier follow = go.GetComponent<FollowCarrier>() as FollowCarrier;
                if (null != follow)
                {
                    follow.SetCarrier(carrier, -0.1f);
                }
            }
            return go;
        }

        public Vector3 GetLocalPosition(Vector3 worldPosition)
        {
            return transform.InverseTransformPoint(worldPosition);
        }

        /// <summary>
        /// A fresh instance is placed at m_Center's local position at twice its normal playback
        /// speed.
        /// </summary>
        public void LevelUpParticle()
        {
            GameObject go = Instantiate(m_LevelUpParticle) as GameObject;
            ParticleSystem ps = go.GetComponent<ParticleSystem>() as ParticleSystem;

			ps.playbackSpeed = ps.playbackSpeed * 2f;

			go.transform.parent = transform.gameObject.transform;

            var pos = m_Center.transform.localPosition;
			//把levelup特效往前摆一点，挡住人物
            pos.z -= 5f;
            go.transform.localPosition = pos;

            ps.Play(true);
        }

        /// <summary>
        /// Same placement as the level-up effect, at a fixed playback speed of 5, with no explicit
        /// Play call.
        /// </summary>
        public void UsePotionParticle()
        {
            GameObject go = Instantiate(m_UsePotionParticle) as GameObject;
            ParticleSystem ps = go.GetComponent<ParticleSystem>() as ParticleSystem;
            ps.playbackSpeed = 5;

            go.transform.parent = transform.gameObject.transform;

            var pos = m_Center.transform.localPosition;
            pos.z -= 5f;
            go.transform.localPosition = pos;
        }

        /// <summary>
        /// Placed in world space at the actor's position, 0.5 lower in z, and not parented. The
        /// particle's start color is set to c.
        /// </summary>
        public void DestroyParticle(Color c)
        {
            GameObject go = Game.staticactormgr.GetParticleByName("TedDestroy");

            var pos = gameObject.transform.position;
            pos.z -= 0.5f;
            go.transform.position = pos;

            ParticleSystem ps = go.GetComponent<ParticleSystem>() as ParticleSystem;
            ps.startColor = c;
        }

        /// <summary>
        /// Update counts this down and raises TIME_OUT once, when it crosses zero.
        /// </summary>
        void SetTimer(float RemindMeAfterThisTimePassedBy)
        {
            m_fTimer = RemindMeAfterThisTimePassedBy;
        }

        void ClearTimer()
        {
            m_fTimer = 0;
        }

        /// <summary>
        /// Needs m_SkillToRun to be set. Each running skill is asked whether the new skill
        /// displaces it; displaced skills are collected first and removed afterwards, because
        /// removing during the foreach would break the enumeration. Each one is then ended and
        /// stopped before the new skill starts and joins the list.
        /// </summary>
        void StartSkill()
        {
            List<ISkillBase> stopskill = new List<ISkillBase>();
            foreach (ISkillBase skill in m_SkillRunning)
            {
                if (true == skill.NewSkillWillStart(m_SkillToRun))
                {
                    stopskill.Add(skill);
                }
            }

            foreach (ISkillBase skill in stopskill)
            {
                m_SkillRunning.Remove(skill);
                skill.CastingOver();
                skill.Stop();

                Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "kick remove skill " + skill.m_SkillId + " sn " + skill.m_Sn + " target " + m_SkillToRun.GetTargetIndexListString());
            }

            stopskill.Clear();

            m_SkillToRun.Start();
            Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "start skill " + m_SkillToRun.m_SkillId + " sn " + m_SkillToRun.m_Sn + " target " + m_SkillToRun.GetTargetIndexListString());

            m_SkillRunning.Add(m_SkillToRun);
            m_SkillToRun = null;
        }

        /// <summary>
        /// Used on entering DEAD: every running skill is ended and stopped, then the list is
        /// emptied.
        /// </summary>
        void EndAllSkill()
        {
            foreach (ISkillBase skill in m_SkillRunning)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "End Skill " + skill.m_SkillId + " sn " + skill.m_Sn + " target " + skill.GetTargetIndexListString());
                skill.CastingOver();
                skill.Stop();
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "EndAllSkill " + m_BattleIndex);
            m_SkillRunning.Clear();
        }

        /// <summary>
        /// Shows and applies one hit. The value is negated for display, so 35 shows as "-35". The
        /// multi-attack, reflect and shield bits each append a label, and a critical hit appends
        /// one and uses the crit text. A dodge shows its own label and, when the damage is 0, no
        /// number.
        /// </summary>
        void TakeDamage(int damage, int flag, bool playAnimation, int skillID, string weapon)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.HIT_N_SOUND, "[" + m_BattleIndex + "][TakeDamage] damage: " + damage + " flag:" + flag + " skillId: " + skillID);

            damage = -damage;

            bool dodge = ((flag & FLAG_DODGED) != 0);
            if (dodge)
            {
                ShowHUDText("闪避", Color.white);
            }

            string showString = damage.ToString();
            bool isMulti = ((flag & FLAG_MULTI_ATTACK) != 0);
            if (isMulti)
            {
                showString += " 连击";
            }

            bool isReflect = ((flag & FLAG_REFLECT) != 0);
            if (isReflect)
            {
                showString += " 反伤";
            }

            bool isShield = ((flag & FLAG_SHIELD) != 0);
            if (isShield)
            {
                showString += " 护盾";
            }

            if (damage == 0 && dodge == true)
            {
            }
            else
            {
                if ((flag & FLAG_CRIT) != 0)	//暴击
                {
                    showString += " 暴击";
                    ShowHUDTextCrit(showString, Game.skillmgr.GetSkillColor(skillID));
                }
                else
                {
                    ShowHUDText(showString, Game.skillmgr.GetSkillColor(skillID));
                }
            }


            // Only undodged hits play sounds or the optional "behit" animation on track 3. The
            // screech is skipped for deadly hits.
            if (!dodge)
            {
                if (playAnimation)
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "TakeDamage    play animation " + m_BattleIndex);
                    m_Animation.state.SetAnimation(3, "behit", false, gameObject.name);
                }
                else
                {
                    Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "TakeDamage no play animation " + m_BattleIndex);
                }

                if ((flag & FLAG_DEADLY) == 0)
                {
                    m_Sound.playBeHitScreech();
                }
                m_Sound.playBeHitFresh(weapon);
            }

            // A lethal hit sets health to 0 and marks a kick if the skill kicks and m_CanKick
            // allows it. DIE is queued rather than handled here, because TakeDamage usually runs
            // inside a state handler.
            if ((flag & FLAG_DEADLY) != 0 && !m_NoShowDeath)
            {
                SetHealthNow(0);
                Skill skill = Game.skillmgr.GetSkill(skillID);
                if (skill != null && skill.m_SkillKick == 1 && m_CanKick)
                {
                    m_Kick = true;
                }
                m_listBufferedEvent.Add(EVENT.DIE);
                Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[" + m_BattleIndex + "][ActorAction] add event die ");
                m_NoShowDeath = false;
            }

            Game.GameLog(Game.DEBUG_LOG_MODULE.HEALTH_BAR, "damage set health bar show ");
            SetHealthBar(false);

            if (null != onDamageShowed)
            {
                onDamageShowed(m_HealthNow, m_BattleIndex);
            }

            if ((float)damage / (float)m_HealthMax > 0.25f && null != m_Bubble)
            {
                m_Bubble.TryPopBubble("hurt", string.Empty, 0, 0, false);
            }

            // The dying bubble is tried when health falls below 30 percent, for example 20 out of
            // 100 = 0.2.
            float now = (float)m_HealthNow / (float)m_HealthMax;

            if (now < 0.3f && null != m_Bubble)
            {
                m_Bubble.TryPopBubble("dying", string.Empty, 0, 0, false);
            }
        }

        // 添加这个方法是因为动画播放到一半的时候才设置Skeleton位置的，重置。
        public void ResetSkeletonPos()
        {
            m_Animation.skeleton.SetBoneChildSlotsToSetupPose("skill1");
            m_Animation.skeleton.SetBoneChildSlotsToSetupPose("skill2");
            m_Animation.skeleton.SetBoneChildSlotsToSetupPose("skill3");
        }

        /// <summary>
        /// Runs the exit step of the old state, then the entry step of the new one. Re-entering the
        /// same state runs both, so CASTING to CASTING calls SkillEnd and then SkillStart. Leaving
        /// DEAD re-enables the actor and movement, clears the facing target and stops the timer.
        /// </summary>
        void EnterState(STATE s)
        {
            switch (m_State)
            {
            case STATE.BEHITING:
                ClearTimer();
                break;
            case STATE.CASTING:
                m_Move.SkillEnd();
                break;
            case STATE.DEAD:
                m_Enabledd = true;

                m_Move.SetEnable(true);
                m_Move.SetDefaultFaceTarget(null);
                ClearTimer();
                break;
            case STATE.NORMAL:
                break;
            case STATE.MOVING:
                break;
            }

            m_State = s;

            switch (m_State)
            {
            case STATE.BEHITING:
                SetTimer(2f);
                break;
            case STATE.CASTING:
                m_Move.SkillStart();
                break;
            // Entering DEAD hides the name and bar, plays the die sound and an optional kick, and
            // plays "dead" on tracks 3, 2 and 1. It also starts a 2-second timer, replays a
            // remembered revive if no SetDead came in between, and ends all skills.
            case STATE.DEAD:
                ResetSkeletonPos();

                m_Enabledd = false;

                m_Move.SetEnable(false);

                m_ActorName.ShowName(false);
                ShowHealthBar(false);

                m_Sound.playDie();

                Game.GameLog(Game.DEBUG_LOG_MODULE.DAMAGE_N_DIE, "[" + m_BattleIndex + "][ActorAction] enter die state");

                if (m_Kick)
                {
                    m_Move.KickAway();
                }

                m_Animation.state.SetAnimation(3, "dead", false, gameObject.name);
                m_Animation.state.SetAnimation(2, "dead", false, gameObject.name); //DIE
                m_Animation.state.SetAnimation(1, "dead", false, gameObject.name); //DIE

                if (null != m_Bubble)
                {
                    m_Bubble.TryPopBubble("die", string.Empty, 0, 0, false);
                }

                SetTimer(2f);

                if (m_bReviveFlag)
                {
                    if (m_DeathSn == m_ReviveSn)
                    {
                        // Queued, not handled directly, so the revive runs after this entry has
                        // finished, on a later Update.
                        m_listBufferedEvent.Add(EVENT.REVIVE);
                    }
                    m_bReviveFlag = false;
                }

                EndAllSkill();
                break;
            case STATE.NORMAL:
                // Only NORMAL loops "idle", and only on track 1.
                m_Animation.state.SetAnimation(1, "idle", true, gameObject.name);
                break;
            case STATE.MOVING:
                break;
            }
        }

        /// <summary>
        /// In NORMAL, a hit plays its animation and moves to BEHITING with a 2-second timer. A
        /// revive is only remembered.
        /// </summary>
        void StateNormalHandler(EVENT eVent)
        {
            switch (eVent)
            {
            case EVENT.SKILL_START:
                StartSkill();
                EnterState(STATE.CASTING);
                break;
            case EVENT.SKILL_END:
                break;
            case EVENT.HITPOINT:
                break;
            case EVENT.BEHIT:
                TakeDamage(m_Damage, m_Flag, true, m_BehitSkillId, m_WeaponType);
                EnterState(STATE.BEHITING);
                break;
            case EVENT.BEHIT_END:
                break;
            case EVENT.TIME_OUT:
                break;
            case EVENT.DIE:
                EnterState(STATE.DEAD);
                break;
            case EVENT.REVIVE:
                m_bReviveFlag = true;
                m_ReviveSn = m_DeathSn;
                break;
            }
        }

        /// <summary>
        /// While casting, a hit is shown without a hit animation and the skill carries on.
        /// SKILL_END, raised by Update when the last casting skill stops, returns the actor to
        /// NORMAL.
        /// </summary>
        void StateCastingHandler(EVENT eVent)
        {
            switch (eVent)
            {
            case EVENT.SKILL_START:
                StartSkill();
                EnterState(STATE.CASTING);
                break;
            case EVENT.SKILL_END:
                EnterState(STATE.NORMAL);
                break;
            case EVENT.HITPOINT:
                break;
            case EVENT.BEHIT:
                TakeDamage(m_Damage, m_Flag, false, m_BehitSkillId, m_WeaponType);
                break;
            case EVENT.BEHIT_END:
                break;
            case EVENT.TIME_OUT:
                break;
            case EVENT.DIE:
                EnterState(STATE.DEAD);
                break;
            case EVENT.REVIVE:
                m_bReviveFlag = true;
                m_ReviveSn = m_DeathSn;
                break;
            }
        }

        /// <summary>
        /// Each new hit replays the hit animation and restarts the 2-second timer. BEHIT_END, from
        /// the animation ending or a "behit_end" event, returns the actor to NORMAL, and so does
        /// TIME_OUT.
        /// </summary>
        void StateBehitingHandler(EVENT eVent)
        {
            switch (eVent)
            {
            case EVENT.SKILL_START:
                StartSkill();
                EnterState(STATE.CASTING);
                break;
            case EVENT.SKILL_END:
                break;
            case EVENT.HITPOINT:
                break;
            case EVENT.BEHIT:
                TakeDamage(m_Damage, m_Flag, true, m_BehitSkillId, m_WeaponType);
                SetTimer(2f);
                break;
            case EVENT.BEHIT_END:
                EnterState(STATE.NORMAL);
                break;
            case EVENT.TIME_OUT:
                /*maybe animation stop suddenly*/
                EnterState(STATE.NORMAL);
                break;
            case EVENT.DIE:
                EnterState(STATE.DEAD);
                break;
            case EVENT.REVIVE:
                m_bReviveFlag = true;
                m_ReviveSn = m_DeathSn;
                break;
            }
        }

        /// <summary>
        /// A dead actor still shows damage numbers, without animation. Only REVIVE leaves this
        /// state, and DIE_END just stops the 2-second timer.
        /// </summary>
        void StateDeadHandler(EVENT eVent)
        {
            switch (eVent)
            {
            case EVENT.SKILL_START:
                break;
            case EVENT.SKILL_END:
                break;
            case EVENT.HITPOINT:
                break;
            case EVENT.BEHIT:
                Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "StateDeadHandler call take damage");
                TakeDamage(m_Damage, m_Flag, false, m_BehitSkillId, m_WeaponType);
                break;
            case EVENT.BEHIT_END:
                break;
            case EVENT.TIME_OUT:
                break;
            case EVENT.DIE:
                break;
            case EVENT.DIE_END:
                ClearTimer();
                break;
            case EVENT.REVIVE:
                EnterState(STATE.NORMAL);
                ClearTimer();
                break;
            }
        }


        /// <summary>
        /// Hands the event to the handler for the current state. MOVING has no handler, so events
        /// raised in it are dropped.
        /// </summary>
        void StateMachine(EVENT eVent)
        {
            Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_STATE_MACHINE, "[" + m_BattleIndex + "]" + m_ActorName.m_ActorName.text + " StateMachine STATE: " + m_State + ", EVENT: " + eVent);

            switch (m_State)
            {
            case STATE.NORMAL:
                StateNormalHandler(eVent);
                break;
            case STATE.CASTING:
                StateCastingHandler(eVent);
                break;
            case STATE.BEHITING:
                StateBehitingHandler(eVent);
                break;
            case STATE.DEAD:
                StateDeadHandler(eVent);
                break;
            }
        }

        /// <summary>
        /// Each frame runs, in order: the TIME_OUT countdown, ticking skills, the SKILL_END edge,
        /// the queued events, and the delete deadline.
        /// </summary>
        void Update()
        {
            if (m_fTimer > 0)
            {
                m_fTimer -= Time.deltaTime;
                if (m_fTimer <= 0)
                {
                    StateMachine(EVENT.TIME_OUT);
                }
            }

            List<ISkillBase> listdelete = new List<ISkillBase>();
            bool isSkillCasting = false;

            foreach (ISkillBase skill in m_SkillRunning)
            {
                // A skill's Update returning true means it has finished. Finished skills are
                // collected and removed after the loop, not during it.
                if (skill.Update())
                {
                    listdelete.Add(skill);
                }
                else
                {
                    if (skill.m_State == SkillState.CASTING)
                    {
                        isSkillCasting = true;
                    }
                }
            }

            foreach (ISkillBase skill in listdelete)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "Update End Skill " + skill.m_SkillId + " sn " + skill.m_Sn + " target " + skill.GetTargetIndexListString());
                skill.CastingOver();
                skill.Stop();
                m_SkillRunning.Remove(skill);
            }

            listdelete.Clear();

            // SKILL_END fires once, on the frame where casting goes from some skill to none. If
            // the previous frame had a casting skill and this frame has none, the event fires and
            // the flag becomes false.
            if (m_hasAtLeastOneSkillIsCasting && !isSkillCasting)
            {
                StateMachine(EVENT.SKILL_END);
            }
            m_hasAtLeastOneSkillIsCasting = isSkillCasting;

            // The count is taken before dispatch, so events queued during dispatch wait for the
            // next frame. Removing exactly count items from the front keeps them. For example, DIE
            // enters DEAD, which queues REVIVE: the list [DIE, REVIVE] loses only DIE, and REVIVE
            // runs next frame.
            int count = m_listBufferedEvent.Count;

            for (int i = 0; i < count; ++i)
            {
                StateMachine(m_listBufferedEvent[i]);
            }

            for (int i = 0; i < count; ++i)
            {
                try
                {
                    m_listBufferedEvent.RemoveAt(0);
                }
                catch (Exception e)
                {
                    Debug.LogError(e + " actor update buffered event");
                }
            }

            if (m_fDeleteTimer > 0 && Time.time > m_fDeleteTimer)
            {
                Destroy(gameObject);
                m_fDeleteTimer = -1;
                return;
            }
        }

        void BufferEvent()
        {
        }

        /// <summary>
        /// "behit" ending on any track raises BEHIT_END. "dead" plays on three tracks, and only
        /// track 3 raises DIE_END, so one death gives one DIE_END.
        /// </summary>
        private void HandleAnimationEnd(Spine.AnimationState state, int trackIndex)
        {
            if (state.GetCurrent(trackIndex).Animation.Name == "behit")
            {
                StateMachine(EVENT.BEHIT_END);
            }
            else if (state.GetCurrent(trackIndex).Animation.Name == "dead" && trackIndex == 3)
            {
                StateMachine(EVENT.DIE_END);
            }
        }

        /// <summary>
        /// Every running skill sees the event first. A skill that throws is logged and dropped from
        /// the list without CastingOver or Stop. Then "behit_end" and the sound cues are handled by
        /// name, and external subscribers are notified last.
        /// </summary>
        private void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            List<ISkillBase> deleteSkill = new List<ISkillBase>();
            foreach (ISkillBase skill in m_SkillRunning)
            {
                try
                {
                    skill.OnAnimationEvent(state, trackIndex, e);
                }
                catch (Exception exx)
                {
                    Game.GameLogError("skill exception: " + exx + " for skill " + skill.m_SkillId);
                    deleteSkill.Add(skill);
                }
            }

            foreach (ISkillBase skill in deleteSkill)
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.SKILL_CLEAR, "HandleEvent delete skill for event " + e.Data.Name + " target " + skill.GetTargetIndexListString());
                m_SkillRunning.Remove(skill);
            }

            deleteSkill.Clear();

            if (e.Data.Name == "hit_point")
            {
            }
            else if (e.Data.Name == "behit_end")
            {
                StateMachine(EVENT.BEHIT_END);
            }
            else if (e.Data.Name == "hit_end")
            {
            }
            else if (e.Data.Name == "step")
            {
                m_Sound.playStep();
            }
            else if (e.Data.Name == "woosh_start")
            {
                m_Sound.playWoosh();
            }

            if (null != OnHandleActionEvent)
            {
                OnHandleActionEvent(state, trackIndex, e);
            }
        }

        /// <summary>
        /// Passes the next-battle notice to each running skill; the actor's own state is untouched.
        /// </summary>
        public void OnNextBattle()
        {
            foreach (ISkillBase skill in m_SkillRunning)
            {
                skill.NextBattle();
            }
        }

        /// <summary>
        /// Hit particles are tracked so that ClearBehitParticle can destroy them all together. Null
        /// is never added.
        /// </summary>
        List<GameObject> m_BehitParticles = new List<GameObject>();

        public void AddBehitParticle(GameObject go)
        {
            if (null != go)
            {
                m_BehitParticles.Add(go);
            }
        }

        public void ClearBehitParticle()
        {
            for (int i = 0; i < m_BehitParticles.Count; ++i)
            {
                Destroy(m_BehitParticles[i]);
            }
            m_BehitParticles.Clear();
        }
    }
}
