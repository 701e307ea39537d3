/*
 * Drives one actor's status bar: an HP circle whose background fill trails the foreground, a
 * charge bar and name for the next active skill, impact indicator slots and a red dot polled from
 * the actor's data. SetUp fills the bar and marks it in use, and Close hides it and marks it free
 * again, so IsFree lets a caller reuse bars. After that, Update runs every frame: it first starts
 * any skill that CastSkill scheduled, then advances the HP fill, the charge bar and the red-dot
 * poll. Skill state lives in m_CurrentSkillId, m_SkillStartTimer and m_NextSkillTime, and -1 marks
 * each one as unset.
 */
namespace Game
{
    using Beltefen;
    using System;
    using UnityEngine;

    public class ActorStatusBar : MonoBehaviour
    {
        public UISprite m_Hp;
        public UISprite m_Head;
        public UISprite m_BackGround;
        public UISprite m_ForeGround;
        public UISprite m_Plus;
        public UILabel m_Level;
        public UILabel m_HpNow;
        public UILabel m_NextSkillName;
        public UILabel m_PassiveSkillName;
        public UISprite m_SkillChargeProcess;
        /// <summary>
        /// -1 means no active skill is being charged or shown.
        /// </summary>
        private int m_CurrentSkillId = -1;
        private int m_CurrentSkillSlotIndex = -1;
        private float m_NextSkillTime;
        /// <summary>
        /// -1 means nothing is pending; otherwise it is the Time.time after which Update calls
        /// BeginSkill.
        /// </summary>
        private float m_SkillStartTimer = -1f;
        private float m_SkillChargeTime;
        public Animation m_AnimationOfSkill;
        public Animation m_AnimationOfPassiveSkill;
        public ulong m_guid;
        private bool m_IsFree = true;
        /// <summary>
        /// m_FillAmountTarget is the true HP ratio, and m_FillAmountNow is the background fill that
        /// moves toward it at m_FillChaseSpeed per second.
        /// </summary>
        private float m_FillAmountTarget = 1f;
        private float m_FillAmountNow = 1f;
        private float m_FillChaseSpeed = 1f;
        private bool m_FillHpCD;
        private float m_FillHpMedicAmount = 1f;
        private float m_FillHpSpeed = 0.017f;
        /// <summary>
        /// Seconds left until the next red-dot poll; it is reset to 0.5 after each poll.
        /// </summary>
        private float m_Interval = 0.5f;
        public ImpactIndicator[] m_ImpactIndicator;

        /// <summary>
        /// Ignores a non-positive duration and any impact with no data or with the text "Null". The
        /// first loop refreshes a slot that already shows this id. Otherwise the second loop takes
        /// the first free slot (id -1). If every slot is taken, the impact is not shown.
        /// </summary>
        public void AddImpact(int id, float durationtime, float totaltime)
        {
            if (durationtime > 0f)
            {
                ImpactData impact = Game.skillmgr.GetImpact(id);
                if ((impact != null) && (impact.m_AttrText != "Null"))
                {
                    for (int i = 0; i < this.m_ImpactIndicator.Length; i++)
                    {
                        if (this.m_ImpactIndicator[i].GetImpactId() == id)
                        {
                            this.m_ImpactIndicator[i].SetImpactId(id, impact.m_AttrText, durationtime, totaltime);
                            return;
                        }
                    }
                    for (int j = 0; j < this.m_ImpactIndicator.Length; j++)
                    {
                        if (this.m_ImpactIndicator[j].GetImpactId() == -1)
                        {
                            this.m_ImpactIndicator[j].SetImpactId(id, impact.m_AttrText, durationtime, totaltime);
                            break;
                        }
                    }
                }
            }
        }

        private void bag_onBagEquipmentUpdate(Equipment equipment, BagManager.BAG_CHANGE_TYPE type, ItemAddType optType, int param)
        {
        }

        /// <summary>
        /// Called once per cast, after the delay that CastSkill sets. It samples SkillActive at its
        /// start and stops it, resets the name's colour tween to its start, and then asks for the
        /// skill after the current id and slot. num3 is the charge interval and num is the skill
        /// id.
        /// </summary>
        private void BeginSkill()
        {
            int num;
            float num3;
            this.m_AnimationOfSkill.Rewind("SkillActive");
            this.m_AnimationOfSkill.Play("SkillActive");
            this.m_AnimationOfSkill.Sample();
            this.m_AnimationOfSkill.Stop("SkillActive");
            TweenColor component = this.m_NextSkillName.GetComponent<TweenColor>();
            if (component != null)
            {
                component.Sample(0f, true);
            }
            if (Game.actors.GetNextActiveSkill(this.m_guid, this.m_CurrentSkillId, this.m_CurrentSkillSlotIndex, out num3, out num))
            {
                this.m_CurrentSkillId = num;
                this.ChargeSkill(num, num3);
            }
            else
            {
                this.ResetSkillCharge();
            }
            // Clears the pending start so that Update calls this only once per cast.
            this.m_SkillStartTimer = -1f;
        }

        /// <summary>
        /// Shows skills that have legend-attribute data, and skills whose class is neither 1 nor 2,
        /// on the passive panel only. A class 1 or 2 skill flashes the active panel, fills the
        /// charge bar and schedules BeginSkill 0.667 s later. It also sets m_NextSkillTime to -1 so
        /// the charge bar holds at full until then.
        /// </summary>
        public void CastSkill(int skillId, int slotIndex)
        {
            Skill skill = Game.skillmgr.GetSkill(skillId);
            if (skill != null)
            {
                if (Game.equipmentmgr.GetLegendAttrDataBySkillId(skillId) != null)
                {
                    this.m_AnimationOfPassiveSkill.gameObject.SetActive(true);
                    this.m_AnimationOfPassiveSkill.Play("SkillActive");
                    this.m_PassiveSkillName.text = skill.m_Name;
                }
                else if ((skill.m_SkillClass == 1) || (skill.m_SkillClass == 2))
                {
                    // Only logs a mismatch with the skill being charged; the cast display still
                    // goes ahead and takes over the current id and slot.
                    if ((this.m_CurrentSkillId != -1) && (this.m_CurrentSkillId != skillId))
                    {
                        object[] args = new object[] { skillId, " is not now charged skill ", this.m_CurrentSkillId };
                        Game.GameLogWarning(string.Concat(args));
                    }
                    this.m_AnimationOfSkill.gameObject.SetActive(true);
                    this.m_AnimationOfSkill.Play("SkillActive");
                    this.m_NextSkillName.text = skill.m_Name;
                    TweenColor component = this.m_NextSkillName.GetComponent<TweenColor>();
                    if (component != null)
                    {
                        component.enabled = false;
                    }
                    this.m_SkillChargeProcess.fillAmount = 1f;
                    this.m_CurrentSkillId = skillId;
                    this.m_CurrentSkillSlotIndex = slotIndex;
                    this.m_SkillStartTimer = Time.time + 0.667f;
                    this.m_NextSkillTime = -1f;
                }
                else
                {
                    this.m_AnimationOfPassiveSkill.gameObject.SetActive(true);
                    this.m_AnimationOfPassiveSkill.Play("SkillActive");
                    this.m_PassiveSkillName.text = skill.m_Name;
                }
            }
        }

        /// <summary>
        /// Expects nextSkill to resolve to a skill, because its name is read without a check. The
        /// interval is kept so that UpdateNextSkill can turn the time left into a fill ratio.
        /// </summary>
        private void ChargeSkill(int nextSkill, float chargeInterval)
        {
            Skill skill = Game.skillmgr.GetSkill(nextSkill);
            this.m_NextSkillName.text = skill.m_Name;
            this.m_SkillChargeTime = chargeInterval;
            this.m_NextSkillTime = Time.time + chargeInterval;
        }

        public void Close()
        {
            // Unity's bool conversion is false for a destroyed object, so the object is only
            // deactivated while it still exists. The bar is marked free in either case.
            if (this)
            {
                base.gameObject.SetActive(false);
            }
            this.m_IsFree = true;
        }

        /// <summary>
        /// Puts the first slot that matches the id back to -1, which makes it available to
        /// AddImpact again.
        /// </summary>
        public void DelImpact(int id)
        {
            for (int i = 0; i < this.m_ImpactIndicator.Length; i++)
            {
                if (this.m_ImpactIndicator[i].GetImpactId() == id)
                {
                    this.m_ImpactIndicator[i].SetImpactId(-1, string.Empty, 0f, 0f);
                    return;
                }
            }
        }

        private void Destroy()
        {
        }

        public bool IsFree()
        {
            return this.m_IsFree;
        }

        /// <summary>
        /// Switches the main UI to the actor tab and opens this actor's equipment view in the
        /// ActorInfoEx child. Any exception is logged rather than thrown back into the UI event.
        /// </summary>
        public void OnHeadClicked()
        {
            try
            {
                Global.GetMainUi().SetTab("actor");
                GameObject obj2 = GameObject.FindGameObjectWithTag("ActorTab");
                if (obj2 != null)
                {
                    ActorInfo component = obj2.transform.FindChild("ActorInfoEx").GetComponent<ActorInfo>();
                    if (component != null)
                    {
                        component.SetCurrentActor(this.m_guid, ulong.MaxValue, "equipment");
                    }
                }
            }
            catch (Exception exception)
            {
                Game.GameLogException(exception);
            }
        }

        private void OnDisable()
        {
        }

        private void OnEnable()
        {
        }

        /// <summary>
        /// Logs the missing skill, hides the active-skill panel and clears the charge display, so
        /// UpdateNextSkill has nothing to animate.
        /// </summary>
        private void ResetSkillCharge()
        {
            Game.GameLogError("no next skill for " + this.m_CurrentSkillId);
            this.m_AnimationOfSkill.gameObject.SetActive(false);
            this.m_NextSkillName.text = string.Empty;
            this.m_SkillChargeProcess.fillAmount = 0f;
            this.m_CurrentSkillId = -1;
            this.m_NextSkillTime = -1f;
        }

        /// <summary>
        /// The foreground fill jumps at once, and the background trails it at a speed equal to the
        /// gap, so it catches up in about one second. For example, 30 of 60 HP gives 0.5; from a
        /// current fill of 1.0 the speed is 0.5 per second. With imeadiet set, the background snaps
        /// to the new value as well.
        /// </summary>
        public void SetHp(int hp, int hpMax, bool imeadiet)
        {
            this.m_HpNow.text = hp.ToString();
            float num = ((float) hp) / ((float) hpMax);
            this.m_FillAmountTarget = num;
            this.m_Hp.fillAmount = num;
            this.m_FillChaseSpeed = Mathf.Abs((float) (this.m_FillAmountTarget - this.m_FillAmountNow));
            if (imeadiet)
            {
                this.m_FillAmountNow = num;
                this.m_BackGround.fillAmount = num;
            }
        }

        public void SetHpMedic(float HpCDMedicTime)
        {
            this.m_FillHpCD = true;
            // Converts the time to a fraction of 60, so 30 gives 0.5.
            this.m_FillHpMedicAmount = HpCDMedicTime / 60f;
        }

        public void SetLevel(int level)
        {
            this.m_Level.text = level.ToString();
        }

        /// <summary>
        /// Resets the skill state and snaps the HP circle, since both are left over from the bar's
        /// last use. A reserve actor (Isbak) shows a fixed label in place of the HP number and gets
        /// no skill charge. Any other actor looks up the active skill for slotIndex. A negative
        /// HpMedicCDTime leaves the medic state as it was.
        /// </summary>
        public void SetUp(string Head, Color BackgroundColor, int CurrentSkill, int slotIndex, bool Isbak, ulong guid, int Hp, int HpMax, int level, float HpMedicCDTime)
        {
            this.m_CurrentSkillId = -1;
            this.m_SkillStartTimer = -1f;
            base.gameObject.SetActive(true);
            this.SetHp(Hp, HpMax, true);
            this.m_Head.spriteName = Head;
            this.m_guid = guid;
            if (Isbak)
            {
                this.m_HpNow.text = "备战中";
                this.m_NextSkillName.text = string.Empty;
                this.m_SkillChargeProcess.fillAmount = 0f;
                this.m_NextSkillTime = -1f;
            }
            else
            {
                int num;
                float num3;
                if (Game.actors.GetCurrentActiveSkill(this.m_guid, slotIndex, out num3, out num))
                {
                    this.ChargeSkill(num, num3);
                }
                else
                {
                    this.ResetSkillCharge();
                }
            }
            this.m_IsFree = false;
            if (HpMedicCDTime >= 0f)
            {
                this.SetHpMedic(HpMedicCDTime);
            }
        }

        private void Start()
        {
        }

        private void Update()
        {
            if ((this.m_SkillStartTimer != -1f) && (Time.time > this.m_SkillStartTimer))
            {
                this.BeginSkill();
            }
            this.UpdateHpCircle();
            this.UpdateNextSkill();
            this.UpdateRedDot();
        }

        /// <summary>
        /// Moves the background fill toward the target by speed * deltaTime and clamps it at the
        /// target, so it never overshoots. Once it reaches the target, further frames do nothing.
        /// </summary>
        private void UpdateHpCircle()
        {
            if (this.m_FillAmountTarget != this.m_FillAmountNow)
            {
                if (this.m_FillAmountTarget > this.m_FillAmountNow)
                {
                    this.m_FillAmountNow += this.m_FillChaseSpeed * Time.deltaTime;
                    if (this.m_FillAmountNow > this.m_FillAmountTarget)
                    {
                        this.m_FillAmountNow = this.m_FillAmountTarget;
                    }
                }
                else
                {
                    this.m_FillAmountNow -= this.m_FillChaseSpeed * Time.deltaTime;
                    if (this.m_FillAmountNow < this.m_FillAmountTarget)
                    {
                        this.m_FillAmountNow = this.m_FillAmountTarget;
                    }
                }
                this.m_BackGround.fillAmount = this.m_FillAmountNow;
            }
        }

        private void UpdateNextSkill()
        {
            if (this.m_NextSkillTime != -1f)
            {
                if (Time.time < this.m_NextSkillTime)
                {
                    // The fill is the fraction of the charge time that has elapsed; for example,
                    // with a charge time of 4 s and 1 s left, it is 1 - 1/4 = 0.75.
                    this.m_SkillChargeProcess.fillAmount = 1f - ((this.m_NextSkillTime - Time.time) / this.m_SkillChargeTime);
                }
                else
                {
                    // Once charging is done, the bar stays full, the name's colour tween starts,
                    // and the sentinel stops further updates.
                    this.m_SkillChargeProcess.fillAmount = 1f;
                    TweenColor component = this.m_NextSkillName.GetComponent<TweenColor>();
                    if (component != null)
                    {
                        component.enabled = true;
                    }
                    this.m_NextSkillTime = -1f;
                }
            }
        }

        /// <summary>
        /// Polls the actor's data every half second rather than every frame. If the actor can't be
        /// found, the plus sprite keeps its last state.
        /// </summary>
        private void UpdateRedDot()
        {
            this.m_Interval -= Time.deltaTime;
            if (this.m_Interval < 0f)
            {
                ActorData data = Game.actors.FindActor(this.m_guid);
                if (data != null)
                {
                    this.m_Plus.gameObject.SetActive(data.ShowRedDot());
                }
                this.m_Interval = 0.5f;
            }
        }
    }
}
