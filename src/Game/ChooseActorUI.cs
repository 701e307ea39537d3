/*
 * Runs the character-selection screen. A clicked profession index goes into OnActorClicked, which
 * spawns that profession's model at the left and runs it to the centre. The previous model is sent
 * off to the right and destroyed on arrival, and the labels, gift, selection marker and a random
 * name are refreshed. ShowIt stamps a start time that Update reads to reveal the title, heads,
 * description and buttons in stages, and Update stays idle until ShowIt sets m_Go and again after
 * CloseIt clears it. Spine callbacks unlock tapping through m_Stand and pop the profession's line
 * once its entrance skill ends.
 */
using UnityEngine;
using System.Collections;
using Beltefen;
namespace Game
{
    public class ChooseActorUI : MonoBehaviour
    {
        public UILabel m_actor_discription;
        public UILabel m_actor_profession;
        public GameObject m_ActorDescription;
        public UILabel m_title;
        /// <summary>
        /// Indexed by the same profession index as m_theData; the entry for the new m_SelectIndex
        /// plays the equip-in clip and the previous one the equip-out clip.
        /// </summary>
        public Animation[] m_HeadButton;
        [HideInInspector]
        public int m_SelectIndex = -1;
        public GameObject m_NameObject;
        public UILabel m_ActorName;
        [System.NonSerialized]
        public string m_ActorNameNeat;
        public UIInput m_InputName;
        public UILabel m_NameLabel;
        public GameObject m_Tire;
        public UILabel m_TireLabel;
        public GameObject m_HeroHeads;
        public GameObject m_HeroOkButton;
        public UILabel m_GiftName;
        public UISprite m_GiftIcon;
        public GameObject m_ChangeShowParticle;
        public Animation m_AnimationTitle;
        public Animation m_AnimationDescription;
        public Animation m_AnimationHead;
        public GameObject m_NotifyParticle;
        /// <summary>
        /// Selection marker inside the 3D scene, looked up by ShowIt; OnActorClicked moves it onto
        /// the chosen head.
        /// </summary>
        GameObject m_Select;
        /// <summary>
        /// Sign object in the scene whose track 3 restarts its paizi clip on each hit_point event.
        /// </summary>
        SkeletonAnimation m_Paizi;
        GameObject m_TextureCamera;
        /// <summary>
        /// Per-profession setup for this screen, one entry per profession, looked up by
        /// m_SelectIndex or by the index stored on a model's animation state.
        /// </summary>
        public class Data
        {
            /// <summary>
            /// Played on track 3 as the entrance animation when the profession is chosen, and also
            /// one of the two random tap skills, skillName2 being the other.
            /// </summary>
            public string skillName;
            public string skillName2;
            public float moveInSpeed;
            public float moveOutSpeed;
            /// <summary>
            /// Line shown in the speech bubble once the entrance animation ends.
            /// </summary>
            public string word;
            public string giftName;
            public string giftIcon;
            /// <summary>
            /// Local x and y the selection marker moves to when this profession is picked.
            /// </summary>
            public float headX;
            public float headY;
            public Class profession;
            /// <summary>
            /// Equipment show tier that ResetEquipShow applies to every slot when the model spawns.
            /// </summary>
            public int initEquipmentShow;
        }

        /// <summary>
        /// The order fixes the index mapping: 0 Barbarian, 1 Sorceress, 2 Monk, 3 Hunter.
        /// OnRandomName gives indices 0 and 2 male names, and ChooseLegendEquipment's table uses
        /// the same order.
        /// </summary>
        public Data[] m_theData = new Data[]
        {
            new Data
            {
                profession = Class.Barbarian,
                skillName = "skill2",
                skillName2 = "skill1",
                moveInSpeed = 6.0f,
                moveOutSpeed = 4.0f,
                word = "利刃所向，恶魔不存！",
                headX = -1.7f,
                headY = 1.15f,
                giftName = "生命力增加10%",
                giftIcon = "bar_icon",
                initEquipmentShow = 11,
            },
            new Data
            {
                profession = Class.Sorceress,
                skillName = "skill3",
                skillName2 = "skill1",
                moveInSpeed = 4.0f,
                moveOutSpeed = 4.0f,
                word = "感受元素的愤怒吧！",
                headX = -1.7f,
                headY = -2.0f,
                giftName = "暴击率增加5%",
                giftIcon = "sor_icon",
                initEquipmentShow = 9,
            },
            new Data
            {
                profession = Class.Monk,
                skillName = "skill3",
                skillName2 = "skill2",
                moveInSpeed = 8.0f,
                moveOutSpeed = 4.0f,
                word = "明镜止水，拳如万钧！",
                headX = -1.7f,
                headY = -0.9f,
                giftName = "闪避率增加10%",
                giftIcon = "mon_icon",
                initEquipmentShow = 12,
            },
            new Data
            {
                profession = Class.Hunter,
                skillName = "skill3",
                skillName2 = "skill1",
                moveInSpeed = 4.0f,
                moveOutSpeed = 4.0f,
                word = "猎物们，你们该倒下了！",
                headX = -1.7f,
                headY = 0.1f,
                giftName = "攻击力增加5%",
                giftIcon = "hun_icon",
                initEquipmentShow = 11,
            }
        };

        /// <summary>
        /// Seconds after ShowIt at which each part is revealed. Update sets each to -1 once it
        /// fires and nothing here resets them, so a later ShowIt does not replay the reveal. With
        /// defaults the title comes at 0.1 s, heads at 1.0 s, description and buttons at 1.5 s.
        /// </summary>
        public float m_ActorTitleShowTime = 0.1f;
        public float m_ActorHeadShowTime = 1.0f;
        public float m_ActorDescriptionShowTime = 1.5f;
        public float m_ActorButtonShowTime = 1.5f;

        /// <summary>
        /// Local positions in the scene parent's space: new models spawn at left and run to centre,
        /// and the outgoing one runs to right before it is destroyed. Only x and y are used as run
        /// targets.
        /// </summary>
        Vector3 m_CenterPosition = new Vector3(0.15f, -1.517f, 0.00f);
        Vector3 m_LeftPosition = new Vector3(-4.5f, -1.17f, 0.00f);
        Vector3 m_RightPosition = new Vector3(3.5f, -1.17f, 0.00f);


        [HideInInspector]
        public GameObject m_CurrentModel = null;
        public GameObject m_ChooseActorScenePrefab = null;
        [HideInInspector]
        public GameObject m_ChooseActorScene = null;

        /// <summary>
        /// Next equipment tier OnEquipShowClick will show; reset to 1 on each profession change and
        /// wrapped back to 1 after 12.
        /// </summary>
        int m_CurrentIconId;

        /// <summary>
        /// Set together with m_Time by SpwanActor so Update re-hooks the Spine callbacks once at
        /// least 0.1 s have passed.
        /// </summary>
        bool m_ActorDirty;
        float m_Time;
        /// <summary>
        /// Gate for Update: true from ShowIt until CloseIt.
        /// </summary>
        bool m_Go;
        
        /// <summary>
        /// True only after the current model's entrance animation on track 3 has ended; taps before
        /// that are ignored.
        /// </summary>
        bool m_Stand = false;

        /// <summary>
        /// Time.time of the last ShowIt; every reveal delay is measured from it.
        /// </summary>
        float startTime;

        void Awake()
        {

        }
        void Start()
        {
            // The character scene lives under the texture camera rather than under this UI, so it
            // is found by tag and child name.
            m_TextureCamera = GameObject.FindGameObjectWithTag("TextureCamera").gameObject;
            m_ChooseActorScene = m_TextureCamera.transform.Find("ChooseActor").gameObject;
            m_ChooseActorScene.gameObject.SetActive(true);
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }

        void Update()
        {
            if (m_Go == false) return;
            // Runs once per spawn, on the first frame at least 0.1 s after SpwanActor raised the
            // flag.
            if (m_ActorDirty == true && Time.time - m_Time > 0.1f)
            {
                // Any subscription made in OnActorClicked is removed first, so each handler fires
                // once per event on this model.
                SkeletonAnimation anim = m_CurrentModel.GetComponent<ActorAction>().m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
                anim.state.End -= HandleAnimationEnd;
                anim.state.Event -= HandleEvent;
                anim.state.End += HandleAnimationEnd;
                anim.state.Event += HandleEvent;
                m_ActorDirty = false;
            }

            // Each reveal block fires once, because its timer is set negative right after and the
            // condition then fails on later frames.
            if (m_ActorTitleShowTime > 0 && Time.time - startTime > m_ActorTitleShowTime)
            {
                PlayAnimation(m_AnimationTitle, "ChooseActorTitleIn");
                m_ActorTitleShowTime = -1.0f;
            }

            if (m_ActorDescriptionShowTime > 0 && Time.time - startTime > m_ActorDescriptionShowTime)
            {
                PlayAnimation(m_AnimationDescription, "ChooseActorDescriptionIn");
                m_ActorDescriptionShowTime = -1.0f;
            }

            if (m_ActorHeadShowTime > 0 && Time.time - startTime > m_ActorHeadShowTime)
            {
                PlayAnimation(m_AnimationHead, "ChooseActorHeadIn");
                m_ActorHeadShowTime = -1.0f;
            }

            if (m_ActorButtonShowTime > 0 && Time.time - startTime > m_ActorButtonShowTime)
            {
                m_ActorButtonShowTime = -1.0f;
                m_Select.SetActive(true);
                m_HeroOkButton.SetActive(true);
                m_NameObject.SetActive(true);
                // If nothing has been picked yet, the first profession is chosen so a model is on
                // stage when the buttons appear.
                if (m_SelectIndex == -1)
                {
                    OnActorClicked(0);
                }
            }
        }

        /// <summary>
        /// Returns -1 before any profession has been chosen.
        /// </summary>
        public int GetSelectedIndex()
        {
            return m_SelectIndex;
        }


        /// <summary>
        /// Rewinds and samples so the clip's first-frame pose applies this frame, then stops and
        /// plays from the start, restarting the clip cleanly even if it was mid-play.
        /// </summary>
        void PlayAnimation(Animation animatorObjectR, string name)
        {
            animatorObjectR.Rewind(name);
            animatorObjectR.Play(name);
            animatorObjectR.Sample();
            animatorObjectR.Stop(name);
            animatorObjectR.Play(name);
        }

        /// <summary>
        /// Same first-frame sampling as PlayAnimation but leaves the clip stopped, pinning the
        /// object at that clip's first frame.
        /// </summary>
        void SetToAnimationStart(Animation animatorObjectR, string name)
        {
            animatorObjectR.Rewind(name);
            animatorObjectR.Play(name);
            animatorObjectR.Sample();
            animatorObjectR.Stop(name);
        }
        /// <summary>
        /// With isBack true, the controls are re-enabled here and the animated parts are posed at
        /// the first frame of their Out clips instead of waiting on the reveal timers.
        /// </summary>
        public void ShowIt(bool isBack)
        {
            startTime = Time.time;

            // Both scene objects are looked up on every call; Update and CloseIt rely on m_Select
            // being set here.
            m_Select = m_ChooseActorScene.transform.Find("ActorSelected").gameObject;
            m_Paizi = m_ChooseActorScene.transform.Find("CJJS_paizi").gameObject.GetComponent<SkeletonAnimation>();

            m_HeroHeads.SetActive(true);
            m_title.text = "[b]唤醒涅法雷姆英雄[/b]";
            m_Tire.gameObject.SetActive(false);
            m_ActorDescription.SetActive(true);

            // Re-applies the starting equipment to a model kept from an earlier call, using the
            // current m_SelectIndex.
            if (m_CurrentModel != null)
                ResetEquipShow(m_CurrentModel);

            if (isBack == true)
            {
                // The collider sits on the input's own object, so this re-activates the name input
                // itself; CloseIt deactivates the same object.
                m_InputName.transform.GetComponent<BoxCollider>().gameObject.SetActive(true);
                m_NameObject.transform.FindChild("Random").gameObject.SetActive(true);
                m_NameLabel.gameObject.SetActive(false);
                m_HeroOkButton.SetActive(true);
                m_Select.SetActive(true);

                SetToAnimationStart(m_AnimationHead, "ChooseActorHeadOut");
                SetToAnimationStart(m_AnimationTitle, "ChooseActorTitleOut");
                SetToAnimationStart(m_AnimationDescription, "ChooseActorDescriptionOut");
            }

            DarkTonic.MasterAudio.MasterAudio.TriggerPlaylistClip("DengLu");

            m_Go = true;
        }

        public void CloseIt()
        {
            // Freezes the entered name into the read-only label before the input is hidden.
            m_NameLabel.text = m_InputName.value;
            m_InputName.transform.GetComponent<BoxCollider>().gameObject.SetActive(false);
            m_NameObject.transform.FindChild("Random").gameObject.SetActive(false);
            m_NameLabel.gameObject.SetActive(true);
            m_Select.SetActive(false);
            m_Tire.SetActive(false);
            m_HeroOkButton.SetActive(false);
            PlayAnimation(m_AnimationHead, "ChooseActorHeadOut");
            PlayAnimation(m_AnimationTitle, "ChooseActorTitleOut");
            PlayAnimation(m_AnimationDescription, "ChooseActorDescriptionOut");
            // The heads stay active for one second while the out clips play, then CloseReal hides
            // them.
            StartCoroutine(CloseReal());
            // Stops Update, so unfired reveal steps and the callback re-hook wait until the next
            // ShowIt.
            m_Go = false;
        }

        IEnumerator CloseReal()
        {
            yield return new WaitForSeconds(1.0f);
            m_HeroHeads.SetActive(false);
        }

        void OnDestroy()
        {
            // The model is parented to the scene, not to this UI, so it would outlive the
            // component without this.
            if (m_CurrentModel)
            {
                Destroy(m_CurrentModel);
            }
        }

        public void OnActorTaped()
        {
            // Ignored until HandleAnimationEnd sets m_Stand after the entrance animation.
            if (m_Stand == false)
                return;
            // Range(1, 101) yields 1-100; rolls 51-100 (half) pick skillName, 1-50 pick
            // skillName2. For example, a roll of 73 plays skill2 for the Barbarian.
            int random = UnityEngine.Random.Range(1, 101);
            string skillName = string.Empty;
            if (random > 50)
            {
                skillName = m_theData[m_SelectIndex].skillName;
            }
            else
            {
                skillName = m_theData[m_SelectIndex].skillName2;
            }

            SkeletonAnimation anim = m_CurrentModel.GetComponent<ActorAction>().m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();
            // Track 2 is separate from the entrance track 3; idle is queued to loop after the
            // skill, and the skill's end triggers the slot reset in HandleAnimationEnd.
            anim.state.SetAnimation(2, skillName, false);
            anim.state.AddAnimation(2, "idle", true, 0.0f);
            // After OnActorClicked, m_NextModel and m_CurrentModel refer to the same model.
            ActorSound sound = m_NextModel.GetComponent<ActorSound>();
            sound.playYell(0.6f);
        }

        GameObject m_NextModel = null;

        /// <summary>
        /// Takes a model for the profession from the actor manager and places it under the scene's
        /// parent at position with unit scale. It hides the health bar and name and applies the
        /// starting equipment, returning null if no model exists.
        /// </summary>
        GameObject SpwanActor(Vector3 position, int index)
        {
            GameObject newModel = Game.staticactormgr.GetActorModelByProfession(m_theData[index].profession);
            if (newModel == null)
            {
                Game.GameLogError("Can not find actor modle for " + index);
                return null;
            }

            newModel.transform.parent = m_ChooseActorScene.transform.parent;
           
            Vector3 bigBarbarianScale = new Vector3(1.0f, 1.0f, 1.0f);
            newModel.transform.localPosition = position;
            newModel.transform.localScale = bigBarbarianScale;
            newModel.gameObject.SetActive(true);

            ActorAction actor = newModel.GetComponent<ActorAction>();
            ActorName name = newModel.GetComponent<ActorName>();
            actor.ShowHealthBar(false);
            name.ShowName(false);

            ActorMove move = newModel.GetComponent<ActorMove>();
            move.SetZoffset(-15.38f);
            // Reads m_SelectIndex, so it must already equal index, as OnActorClicked ensures.
            ResetEquipShow(newModel);

            // Schedules Update's callback re-hook for this model.
            m_ActorDirty = true;
            m_Time = Time.time;
            return newModel;
        }

        /// <summary>
        /// Subscribed only on an outgoing model; unsubscribing before Destroy keeps the handler
        /// from staying attached.
        /// </summary>
        void OnActorReachTarget(ActorMove move)
        {
            move.OnReachTarget -= OnActorReachTarget;

            GameObject newModel = move.gameObject;
            Destroy(newModel);
        }

        /// <summary>
        /// Track 3 carries the entrance skill started in OnActorClicked, track 2 the tap skills
        /// from OnActorTaped.
        /// </summary>
        void HandleAnimationEnd(Spine.AnimationState state, int trackIndex)
        {
            if (trackIndex == 3)
            {
                // The skeleton sits one level below the actor object, so actor components are read
                // from its parent transform.
                ActorBubble bubble = state.Parent.transform.parent.GetComponent<ActorBubble>();

                // Profession index stored on this state by OnActorClicked, so the line matches
                // this model even if another profession was clicked since.
                int theIndex = state.Param;
                if (bubble != null)
                {
                    bubble.PopBubble(m_theData[theIndex].word, 3.0f, 0.5f, 0.8f);
                }

                ActorSound sound = state.Parent.transform.parent.GetComponent<ActorSound>();
                sound.playVoice(1);

                m_Stand = true;
            }
            else
            {
                if (trackIndex == 2)
                {
                    // After a tap skill ends, the slots attached under the three skill bones go
                    // back to their setup pose.
                    state.Parent.skeleton.SetBoneChildSlotsToSetupPose("skill1");
                    state.Parent.skeleton.SetBoneChildSlotsToSetupPose("skill2");
                    state.Parent.skeleton.SetBoneChildSlotsToSetupPose("skill3");
                }
            }
        }

        void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
        {
            // Sounds come from the model that raised the event, which may be the outgoing one.
            ActorSound sound = state.Parent.transform.parent.GetComponent<ActorSound>();

            if (e.Data.Name == "hit_point")
            {
                sound.playHitPoint();
                // Each hit restarts the sign's paizi clip on its track 3.
                m_Paizi.state.SetAnimation(3, "paizi", false);
            }
            else
                if (e.Data.Name == "behit_end")
                {

            }
                else
                    if (e.Data.Name == "hit_end")
                    {

                    }
                    else
                        if (e.Data.Name == "step")
                        {

                        }
                        else
                            if (e.Data.Name == "woosh_start")
                            {
                                sound.playWoosh();
                            }
        }

        /// <summary>
        /// Called with 0-3 from the head buttons or from Update. Every call, even for the
        /// already-selected index, spawns a fresh model and sends the current one away.
        /// </summary>
        public void OnActorClicked(int index)
        {
            // Plays the out clip on the previous head before m_SelectIndex changes.
            if (m_SelectIndex != -1)
            {
                PlayAnimation(m_HeadButton[m_SelectIndex], "ChooseActorChangeEquipOut");
            }

            // Only x and y change; z keeps the marker's depth.
            Vector3 pos = m_Select.gameObject.transform.localPosition;
            pos.x = m_theData[index].headX;
            pos.y = m_theData[index].headY;
            m_Select.gameObject.transform.localPosition = pos;

            m_SelectIndex = index;

            // The actor manager's data is keyed by the same 0-3 index as m_theData.
            StaticActorData actorData = Game.staticactormgr.GetActorData(m_SelectIndex);
            m_actor_discription.text = actorData.description;
            m_actor_profession.text = "[b]" + Game.staticactormgr.GetNameByProfession(actorData.profession) + "[/b]";
            m_actor_profession.color = Game.staticactormgr.GetProfessionColor(actorData.profession);

            m_NextModel = SpwanActor(m_LeftPosition, index);
            // The tier cycle restarts at 1 and the tier label is hidden for the new profession.
            m_CurrentIconId = 1;
            m_Tire.gameObject.SetActive(false);

            // Blocks taps until this model's entrance animation ends.
            m_Stand = false;

            ActorMove move = m_NextModel.GetComponent<ActorMove>();
            Vector2 targetpos = new Vector2(m_CenterPosition.x, m_CenterPosition.y);
            move.RunTo(targetpos, m_theData[index].moveInSpeed);
            SkeletonAnimation anim = m_NextModel.GetComponent<ActorAction>().m_ObjectHierarcyRoot.GetComponent<SkeletonAnimation>();

            // Entrance skill on track 3; its end pops the bubble and sets m_Stand.
            anim.state.SetAnimation(3, m_theData[index].skillName, false);
            ActorSound sound = m_NextModel.GetComponent<ActorSound>();
            sound.playYell(1.0f);

            // Lets HandleAnimationEnd find this model's profession line later.
            anim.state.Param = index;
            anim.state.End += HandleAnimationEnd;
            anim.state.Event += HandleEvent;


            // Null only before the first selection; otherwise the old model runs right at the new
            // profession's moveOutSpeed and is destroyed on arrival by OnActorReachTarget.
            if (m_CurrentModel != null)
            {
                move = m_CurrentModel.GetComponent<ActorMove>();
                Vector2 targetPos = new Vector2(m_RightPosition.x, m_RightPosition.y);
                move.RunTo(targetPos, m_theData[index].moveOutSpeed);
                move.OnReachTarget += OnActorReachTarget;
            }
            m_CurrentModel = m_NextModel;

            // Replaces any typed name with a generated one for the new profession.
            OnRandomName();

            m_GiftName.text = m_theData[index].giftName;
            m_GiftIcon.spriteName = m_theData[index].giftIcon;

            PlayAnimation(m_HeadButton[m_SelectIndex], "ChooseActorChangeEquipIn");

            // The notify effect is cloned under the scene at a fixed local offset on each
            // selection.
            GameObject particle = (GameObject)GameObject.Instantiate(m_NotifyParticle);
            particle.transform.parent = m_ChooseActorScene.transform;
            particle.transform.localPosition = new Vector3(0, 2.47f, -1.71f);

        }


        /// <summary>
        /// Spawns a new copy of the change-show effect at the current model's local position and
        /// plays it together with its child systems.
        /// </summary>
        public void ChangeShowParticle()
        {
            GameObject newParitcle = (GameObject)GameObject.Instantiate(m_ChangeShowParticle);
            ParticleSystem particle = newParitcle.GetComponent<ParticleSystem>();
            newParitcle.transform.localPosition = m_CurrentModel.transform.localPosition;
            particle.Play(true);
        }


        /// <summary>
        /// Dresses every slot of g in the tier m_theData[m_SelectIndex].initEquipmentShow,
        /// converted to a show id for the profession; m_SelectIndex must be 0-3.
        /// </summary>
        public void ResetEquipShow(GameObject g)
        {
            ActorAppearance appear = g.GetComponent<ActorAppearance>();
            ActorEquipmentEffect effect = g.GetComponent<ActorEquipmentEffect>();

            StaticActorData actorData = Game.staticactormgr.GetActorData(m_SelectIndex);
            int id = Game.EquipShowmgr.GetShowId(m_theData[m_SelectIndex].initEquipmentShow, actorData.profession);

            for (int i = 0; i < (int)EquipmentSlot.EQUIPMENT_MAX; i++)
            {
                appear.SetEquipemtByShowId((EquipmentSlot)i, id, actorData.profession);
                effect.ShowEffect(id, (EquipmentSlot)i, actorData.profession);
            }
        }

        /// <summary>
        /// Shows tier m_CurrentIconId on every slot, then advances it, so clicks go 1, 2, ..., 12
        /// and back to 1. The label joins the profession name with T and the tier, for example T3.
        /// </summary>
        public void OnEquipShowClick()
        {
            ActorAppearance appear = m_CurrentModel.GetComponent<ActorAppearance>();
            ActorEquipmentEffect effect = m_CurrentModel.GetComponent<ActorEquipmentEffect>();

            StaticActorData actorData = Game.staticactormgr.GetActorData(m_SelectIndex);
            m_Tire.gameObject.SetActive(true);
            m_TireLabel.text = Game.staticactormgr.GetNameByProfession(actorData.profession) + "T" + m_CurrentIconId.ToString();
            int id = Game.EquipShowmgr.GetShowId(m_CurrentIconId, actorData.profession);

            for (int i = 0; i < (int)EquipmentSlot.EQUIPMENT_MAX; i++)
            {
                appear.SetEquipemtByShowId((EquipmentSlot)i, id, actorData.profession);
                effect.ShowEffect(id, (EquipmentSlot)i, actorData.profession);
            }

            m_CurrentIconId++;
            if (m_CurrentIconId > 12)
            {
                m_CurrentIconId = 1;
            }

        }

        /// <summary>
        /// Indices 0 and 2 take names from the boy list, 1 and 3 from the girl list.
        /// </summary>
        public void OnRandomName()
        {
            string name = string.Empty;

            if (m_SelectIndex == 0 || m_SelectIndex == 2)
            {
                name = Game.RandomNamemgr.GetRandomBoyName();
            }
            else
            {

                name = Game.RandomNamemgr.GetRandomGirlName();
            }

            // Range(0, 2) yields 0 or 1 with equal chance: 1 prepends a prefix, 0 appends a suffix
            // after a middle-dot separator.
            int style = UnityEngine.Random.Range(0, 2);
            if (style == 1)
            {
                string prefix = Game.RandomNamemgr.GetRandomPrefix();
                m_ActorNameNeat = prefix + name;
            }
            else if (style == 0)
            {
                string suffix = Game.RandomNamemgr.GetRandomSuffix();
                m_ActorNameNeat = name + "·" + suffix;
            }
            else
            {
                Game.GameLog(Game.DEBUG_LOG_MODULE.UNKNOWN,"holy shit!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }

            // The generated name is pushed into the input so the player can still edit it.
            m_InputName.value = m_ActorNameNeat;

        }

        /// <summary>
        /// Keeps m_ActorNameNeat in step with manual edits.
        /// </summary>
        public void OnInputNameChanged()
        {
            m_ActorNameNeat = m_InputName.value;
        }
    }
}
