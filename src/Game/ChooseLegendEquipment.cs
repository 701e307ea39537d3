/*
 * Runs the legendary-equipment step for a chosen profession. ShowIt takes the profession index and
 * the model to dress, fills three icons and names from that profession's fixed equipment ids,
 * strips the model to its base look and starts the staged reveal that Update plays from startTime.
 * OnEquipmentChoosed records the picked row, puts that item's look on the model, shows its
 * legendary attribute and moves the marker; choosing the already-picked row opens the item tips
 * instead. GetSelectedEquipment reports the current pick, and Update does nothing until ShowIt has
 * run.
 */
using UnityEngine;
using System.Collections;
using Beltefen;
namespace Game
{

    public class ChooseLegendEquipment : MonoBehaviour
    {
        public Animation m_AnimationTitle;
        public Animation m_AnimationDescription;
        public Animation m_AnimationEquipmentIcon;

        public UISprite[] m_EquipmentIcon;
        public UILabel[] m_EquipmentName;
        public GameObject m_EquipmentDescription;
        public UILabel m_SelectedName;
        public UILabel m_SelectedEquipmentName;
        public UILabel m_SelectedDescription;
        public GameObject m_EquipmentIcons;

        GameObject m_CurrentModel;

        public UILabel m_title;
        GameObject m_Select;

        public GameObject m_OkButton;
        public GameObject m_PrevButton;
        GameObject m_ChooseActorScene;

        public GameObject m_NotifyParticle;

        class Data
        {
            public Beltefen.Class profession;
            public int[] equipments;
        }

        /// <summary>
        /// Three equipment ids per profession, in the same profession order as ChooseActorUI's
        /// table, so an index from that screen fits here.
        /// </summary>
        Data[] m_theData = new Data[]
            {
                new Data{profession = Beltefen.Class.Barbarian, equipments = new int[]{503010100, 503010200, 503010700}},
                new Data{profession = Beltefen.Class.Sorceress, equipments = new int[]{513010100, 513010200, 513010700}},
                new Data{profession = Beltefen.Class.Monk, equipments = new int[]{533010100, 533010200, 533010700}},
                new Data{profession = Beltefen.Class.Hunter, equipments = new int[]{523010100, 523010200, 523010700}}
            };

        /// <summary>
        /// Profession index passed to ShowIt; every table lookup here depends on it.
        /// </summary>
        [HideInInspector]
        public int m_SelectedActorIndex = -1;
        /// <summary>
        /// Row 0-2 of the current pick, or -1 for none; ShowIt resets it so the next choice is
        /// never treated as a repeat.
        /// </summary>
        int m_SelectedEquipmentIndex = -1;

        /// <summary>
        /// Delays after ShowIt for each reveal step; each becomes -1 once fired and is not reset
        /// here. The head timer shows the icons and preselects row 0.
        /// </summary>
        public float m_ActorTitleShowTime = 0.1f;
        public float m_ActorHeadShowTime = 1.0f;
        public float m_ActorDescriptionShowTime = 1.0f;
        public float m_ActorButtonShowTime = 1.5f;

        /// <summary>
        /// -1 means ShowIt has not run yet, and Update returns immediately until then.
        /// </summary>
        float startTime = -1.0f;

        void Update()
        {
            if (startTime == -1)
                return;
            if (m_ActorTitleShowTime > 0 && Time.time - startTime > m_ActorTitleShowTime)
            {
                PlayAnimation(m_AnimationTitle, "ChooseActorTitleIn");
                m_ActorTitleShowTime = -1.0f;
            }

            if (m_ActorDescriptionShowTime > 0 && Time.time - startTime > m_ActorDescriptionShowTime)
            {
                PlayAnimation(m_AnimationDescription, "ChooseEquipmentDescriptionIn");
                m_ActorDescriptionShowTime = -1.0f;
            }

            if (m_ActorHeadShowTime > 0 && Time.time - startTime > m_ActorHeadShowTime)
            {
                PlayAnimation(m_AnimationEquipmentIcon, "ChooseEquipmentIn");
                m_ActorHeadShowTime = -1.0f;
                // Preselects the first item as soon as the icons appear.
                OnEquipmentChoosed(0);
            }

            if (m_ActorButtonShowTime > 0 && Time.time - startTime > m_ActorButtonShowTime)
            {
                m_ActorButtonShowTime = -1.0f;
                m_Select.SetActive(true);
                m_OkButton.SetActive(true);
                m_PrevButton.SetActive(true);
            }
        }

        /// <summary>
        /// Marker y for rows 0, 1 and 2, spaced about 1.1 apart.
        /// </summary>
        float[] m_ThePosition = new float[]{0.93f, -0.18f, -1.27f};

        /// <summary>
        /// Restarts the clip from its first frame, applying that pose immediately, then plays it.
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
        /// Poses the object at the clip's first frame and leaves it stopped.
        /// </summary>
        void SetToAnimationStart(Animation animatorObjectR, string name)
        {
            animatorObjectR.Rewind(name);
            animatorObjectR.Play(name);
            animatorObjectR.Sample();
            animatorObjectR.Stop(name);
        }

        /// <summary>
        /// Requires ShowIt and a pick first; with either index at -1 the array lookup throws.
        /// </summary>
        public EquipmentData GetSelectedEquipment()
        {
            EquipmentData equip = Game.equipmentmgr.GetEquipmentData(m_theData[m_SelectedActorIndex].equipments[m_SelectedEquipmentIndex]);

            return equip;
        }

        /// <summary>
        /// chooseId must be 0-3; modle is the model to dress and becomes m_CurrentModel.
        /// </summary>
        public void ShowIt(int chooseId, GameObject modle, bool isBack)
        {
            startTime = Time.time;

            m_title.text = "[b]选择第一件装备[/b]";

            m_EquipmentIcons.SetActive(true);

            GameObject m_TextureCamera = GameObject.FindGameObjectWithTag("TextureCamera").gameObject;
            m_ChooseActorScene = m_TextureCamera.transform.Find("ChooseActor").gameObject;
            m_Select = m_ChooseActorScene.transform.Find("EquipmentSelected").gameObject;

            m_CurrentModel = modle;
            m_SelectedActorIndex = chooseId;

            // Always three rows, so m_EquipmentIcon and m_EquipmentName need at least three
            // entries.
            for (int i = 0; i < 3; ++i)
            {
                EquipmentData equipment = Game.equipmentmgr.GetEquipmentData(m_theData[chooseId].equipments[i]);
                m_EquipmentIcon[i].spriteName = equipment.icon;
                m_EquipmentName[i].text = "[b]" + equipment.name + "[/b]";

            }

            // Strips the model to its base look, and the index reset lets OnEquipmentChoosed(0)
            // apply row 0 as a fresh pick.
            ResetEquipShow(m_CurrentModel);
            m_SelectedEquipmentIndex = -1;

            if (isBack == true)
            {
                m_Select.SetActive(true);
                // Runs after ResetEquipShow and the selection reset, so the first item is equipped again.
                OnEquipmentChoosed(0);

                SetToAnimationStart(m_AnimationEquipmentIcon, "ChooseEquipmentOut");
                SetToAnimationStart(m_AnimationTitle, "ChooseActorTitleOut");
                SetToAnimationStart(m_AnimationDescription, "ChooseEquipmentDescriptionOut");

                m_OkButton.SetActive(true);
                m_PrevButton.SetActive(true);
            }

        }

        /// <summary>
        /// The marker lives in the shared 3D scene rather than under this UI, so it is hidden
        /// explicitly.
        /// </summary>
        void OnDisable()
        {
            if (m_Select != null)
                m_Select.SetActive(false);
        }

        public void CloseIt()
        {
            m_OkButton.SetActive(false);
            m_PrevButton.SetActive(false);
            m_Select.SetActive(false);

            PlayAnimation(m_AnimationEquipmentIcon, "ChooseEquipmentOut");
            PlayAnimation(m_AnimationTitle, "ChooseActorTitleOut");
            PlayAnimation(m_AnimationDescription, "ChooseEquipmentDescriptionOut");

            // The icons are hidden one second later, after the out clips have had time to play.
            StartCoroutine(CloseReal());

        }

        IEnumerator CloseReal()
        {
            yield return new WaitForSeconds(1.0f);

            m_EquipmentIcons.SetActive(false);
        }


        /// <summary>
        /// Opens the tips panel for that row of the current profession without changing the pick.
        /// </summary>
        public void OnEquipmentClicked(int index)
        {
            int equipmentId = m_theData[m_SelectedActorIndex].equipments[index];
            Equipment equipment = new Equipment(equipmentId);
            EquipmentTips equipmentTips = Global.GetUiManager().OpenPanel(UI_NAME.EQUIPMENT_TIPS,false).GetComponent<EquipmentTips>();
            equipmentTips.ShowTips(equipment, false, false, false, false, UI_NAME.UI_NAME_MAX);
        }

        public void OnEquipment1Clicked()
        {
            OnEquipmentClicked(0);
        }

        public void OnEquipment2Clicked()
        {
            OnEquipmentClicked(1);
        }

        public void OnEquipment3Clicked()
        {
            OnEquipmentClicked(2);
        }

        public void OnEquipmentChoosed(int i)
        {
            // Choosing the selected row again shows the item's tips instead of re-equipping it.
            if (i == m_SelectedEquipmentIndex)
            {
                OnEquipmentClicked(i);
                return;
            }

            m_SelectedEquipmentIndex = i;

            // Stripping first means only the newly chosen item shows, and no earlier pick lingers
            // in another slot.
            ResetEquipShow(m_CurrentModel);

            int equipmentId = m_theData[m_SelectedActorIndex].equipments[i];
            Equipment equipment = new Equipment(equipmentId);

            Game.equipmentmgr.PlaySoundForEquipment(equipment.m_EquipmentData);

            DarkTonic.MasterAudio.MasterAudio.PlaySound("UI_LegendChange");

            // The three labels are rewritten only when the item's glyph gem maps to a legendary
            // attribute; otherwise they keep their previous text.
            LegendAttribute legendAttr = Game.equipmentmgr.GetLegendAttrData(equipment.m_GlyphGemId);

            if (legendAttr != null)
            {
                m_SelectedName.text = "[b]" + legendAttr.m_name + "[/b]";
                m_SelectedEquipmentName.text = "[ff7900]" + equipment.m_EquipmentData.name + "[-]上的传奇属性：";
                string strDescription = Game.equipmentmgr.GetLegendAttributeDescription(equipment.m_GlyphGemId, equipment.m_GlyphGemLv, true);
                m_SelectedDescription.text = strDescription;
            }

            // The show id comes from the item's icon_index and the profession, and the slot comes
            // from the item type.
            int showId = Game.EquipShowmgr.GetShowId(equipment.m_EquipmentData.icon_index, m_theData[m_SelectedActorIndex].profession);
            EquipmentSlot slot = Game.equipmentmgr.GetEquipmentSlotByType(equipment.m_EquipmentData.equipmentType, ulong.MaxValue);

            ShowEquipment(showId, slot, m_theData[m_SelectedActorIndex].profession);

            Vector3 pos = m_Select.gameObject.transform.localPosition;
            // For example, row 1 moves the marker to y -0.18 while x and z stay.
            pos.y = m_ThePosition[i];
            m_Select.gameObject.transform.localPosition = pos;
        }

        public void OnEquipment1Choosed()
        {
            OnEquipmentChoosed(0);
        }

        public void OnEquipment2Choosed()
        {
            OnEquipmentChoosed(1);
        }

        public void OnEquipment3Choosed()
        {
            OnEquipmentChoosed(2);
        }

        void Start()
        {

        }

        /// <summary>
        /// Puts one show id on one slot of m_CurrentModel together with its matching effect.
        /// </summary>
        public void ShowEquipment(int showId, EquipmentSlot slot, Beltefen.Class profession)
        {
            ActorAppearance appear = m_CurrentModel.GetComponent<ActorAppearance>();
            ActorEquipmentEffect effect = m_CurrentModel.GetComponent<ActorEquipmentEffect>();
            appear.SetEquipemtByShowId(slot, showId, profession);
            effect.ShowEffect(showId, slot, profession);

        }

        /// <summary>
        /// Empty strings clear amulet, arms, off-hand, head and both rings, while belt, body, legs
        /// and main weapon are set to "1"; all equipment effects are then hidden.
        /// </summary>
        public void ResetEquipShow(GameObject g)
        {
            ActorAppearance appear = g.GetComponent<ActorAppearance>();

            Beltefen.Class profession = m_theData[m_SelectedActorIndex].profession;

            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_AMULET, string.Empty, profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_ARM, string.Empty, profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_ASSIST_WEAPON, string.Empty, profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_HEAD, string.Empty, profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_BELT, "1", profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_BODY, "1", profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_LEFT_RING, string.Empty, profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_LEG, "1", profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_MAIN_WEAPON, "1", profession);
            appear.SetEquipemt(EquipmentSlot.EQUIPMENT_RIGHT_RING, string.Empty, profession);

            ActorEquipmentEffect effect = m_CurrentModel.GetComponent<ActorEquipmentEffect>();
            effect.HideAllEffect();

        }

        /// <summary>
        /// Opens the simple info panel with fixed help text about legendary attributes.
        /// </summary>
        public void OnHelp()
        {
            UiManager uiManager = Global.GetUiManager();
            GameObject infoGameObject = uiManager.OpenPanel(UI_NAME.INFO_SIMPLE,false);
            InfoSimple info = infoGameObject.GetComponent<InfoSimple>();
            info.ShowInfo("传奇属性是天使把涅法雷姆之力附着在装备之上得到的一种特殊属性，具有非常强大的力量。\n传奇属性可以吸收涅法雷姆之力不断成长，并且可以从一个装备转移到另外一个装备。");

        }
    }

}
