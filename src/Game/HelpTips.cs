/*
 * Fills a help panel with a list of places where a given kind of resource can be obtained, and
 * sends a tap on an entry to the matching screen. OnShow empties the grid, picks a fixed set of
 * entries for the requested ChoiceType, and calls AddTipsToList for each one. AddTipsToList clones
 * the prefab and gives the entry's destination ChoiceType and this object to the item's TipsInList
 * component. OnTipsClicked navigates through the UI manager first and then raises
 * OnTipsButtonClick, so subscribers hear of the request after navigation has started. The same
 * ChoiceType enum serves as both the requested category and each entry's destination.
 */
using UnityEngine;
using Beltefen;
using System.Collections.Generic;
using Game;
using static CommonDefine;
using ProtoBuf;

namespace Game
{
    public class HelpTips : MonoBehaviour
    {
        /// <summary>
        /// Parent grid of the entries. OnShow empties it and AddTipsToList adds children to it.
        /// </summary>
        public UIGrid m_ListGridRoot;
        /// <summary>
        /// Prefab cloned for each entry. It needs children named "Text" (with a UILabel) and
        /// "Button" (with a UISprite), and a TipsInList component on its root, or AddTipsToList
        /// fails on a null reference.
        /// </summary>
        public GameObject m_ListItemPrefab;
        public delegate void OnTipsButtonClickHandler(CommonDefine.ChoiceType type);
        /// <summary>
        /// Raised from OnTipsClicked with the entry's destination. It may have no subscribers, and
        /// the null check handles that case.
        /// </summary>
        public event OnTipsButtonClickHandler OnTipsButtonClick;

        void Start () {
          
        }
        void Update () {
          
        }

        void OnDestroy()
        {
          
        }

        void InitData()
        {

        }
        void OnEnable()
        {
       
        }

        void OnDisable()
        {
         
        }
        public void OnCloseClicked()
        {
            UiManager ui = Global.GetUiManager();
            ui.ClosePanel(UI_NAME.HELP_TIPS);
        }

        public void OnShow(ChoiceType type)
        {
            // Always takes child 0 and then rechecks childCount, so the loop ends only if each
            // destroy call also removes the child from the grid's transform.
            while(m_ListGridRoot.transform.childCount > 0)
            {
                NGUITools.Destroy(m_ListGridRoot.transform.GetChild(0).gameObject);
            }
            // Detaches anything still parented, so the grid holds no old children when the new
            // entries are added.
            m_ListGridRoot.transform.DetachChildren();

            List<Transform> temp = m_ListGridRoot.GetChildList(false);
            temp.Clear();
            // Each category adds its entries in a fixed order, and that is the order they appear
            // in once the grid is repositioned.
            switch(type)
            {
                case ChoiceType.eGemGet:
                    {
                        AddTipsToList("神秘商店", string.Empty, true, CommonDefine.ChoiceType.eBuySecretItem);
                        AddTipsToList("地狱商店", string.Empty, true, CommonDefine.ChoiceType.eBableStore);
                        AddTipsToList("召唤", string.Empty, true, CommonDefine.ChoiceType.eDrawStore);
                        break;
                    }
                case ChoiceType.eEquipGet:
                    {
                        AddTipsToList("赌博商店", string.Empty, true, CommonDefine.ChoiceType.eGambelStore);
                        AddTipsToList("地狱商店", string.Empty, true, CommonDefine.ChoiceType.eBableStore);
                        AddTipsToList("荣誉商店", string.Empty, true, CommonDefine.ChoiceType.eArenaStore);
                        // Passing false hides this entry's button, so the entry shows as text
                        // only. Its destination is eDefault.
                        AddTipsToList("场景挂机", string.Empty, false, CommonDefine.ChoiceType.eDefault);
                        break;
                    }
                case ChoiceType.eEnhanceMaterialGet:
                    {
                        AddTipsToList("神秘商店", string.Empty, true, CommonDefine.ChoiceType.eBuySecretItem);
                        AddTipsToList("地狱商店", string.Empty, true, CommonDefine.ChoiceType.eBableStore);
                        AddTipsToList("召唤", string.Empty, true, CommonDefine.ChoiceType.eDrawStore);
                        AddTipsToList("暗金装备分解", string.Empty, true, CommonDefine.ChoiceType.eBank);
                        
                        break;
                    }
                case ChoiceType.eLegentMaterialGet:
                    {
                        AddTipsToList("神秘商店", string.Empty, true, CommonDefine.ChoiceType.eBuySecretItem);
                        AddTipsToList("荣誉商店", string.Empty, true, CommonDefine.ChoiceType.eArenaStore);
                        AddTipsToList("召唤", string.Empty, true, CommonDefine.ChoiceType.eDrawStore);
                        AddTipsToList("暗金装备分解", string.Empty, true, CommonDefine.ChoiceType.eBank);
                        break;
                    }
                case ChoiceType.eSkillBookGet:
                    {
                        AddTipsToList("神秘商店", string.Empty, true, CommonDefine.ChoiceType.eBuySecretItem);
                        AddTipsToList("地狱商店", string.Empty, true, CommonDefine.ChoiceType.eBableStore);
                        break;
                    }
                // Both categories fall through to the same single entry.
                case ChoiceType.ePharmacyMaterialGet:
                case ChoiceType.eSmithingMaterialGet:
                    {
                        AddTipsToList("采集", string.Empty, true, CommonDefine.ChoiceType.eGather);
                        break;
                    }
                case ChoiceType.ePrestigeGet:
                    {
                        AddTipsToList("地图争夺", string.Empty, true, CommonDefine.ChoiceType.eMapFight);
                        AddTipsToList("捐赠", string.Empty, true, CommonDefine.ChoiceType.eCastle);
                        AddTipsToList("悬赏任务", string.Empty, true, CommonDefine.ChoiceType.eTaskPanel);
                        break;
                    }
                case ChoiceType.eGoldGet:
                    {
                        AddTipsToList("彩虹关", string.Empty, true, CommonDefine.ChoiceType.eRainbowFarm);
                        AddTipsToList("商城", string.Empty, true, CommonDefine.ChoiceType.eChargeGold);
                        AddTipsToList("悬赏任务", string.Empty, true, CommonDefine.ChoiceType.eTaskPanel);
                        break;
                    }
                case ChoiceType.eExpGet:
                    {
                        AddTipsToList("奶牛关", string.Empty, true, CommonDefine.ChoiceType.eCowFarm);
                        break;
                    }
                case ChoiceType.eGlyphGemGet:
                    {
                        AddTipsToList("召唤", string.Empty, true, CommonDefine.ChoiceType.eDrawStore);
                        AddTipsToList("荣誉商店", string.Empty, true, CommonDefine.ChoiceType.eArenaStore);
                        AddTipsToList("地狱商店", string.Empty, true, CommonDefine.ChoiceType.eBableStore);
                        break;
                    }
                // A category that is not listed leaves the grid empty.
                default:
                    {
                        break;
                    }
            }
            // Lays out the children added above; without this call the grid does not arrange them.
            m_ListGridRoot.Reposition();
        }

        /// <summary>
        /// Builds one entry. The clone is named "I_" plus the enum name, so eBableStore gives
        /// "I_eBableStore", and two entries with the same destination get the same name.
        /// </summary>
        void AddTipsToList(string text, string icon, bool ClickAble, ChoiceType choiceType)
        {
            GameObject oneItem = NGUITools.AddChild(m_ListGridRoot.gameObject, m_ListItemPrefab);
            oneItem.name = "I_" + choiceType;
            oneItem.transform.FindChild("Text").GetComponent<UILabel>().text = text;
            // A non-clickable entry keeps its Button child inactive.
            if(ClickAble)
            {
                oneItem.transform.FindChild("Button").GetComponent<UISprite>().gameObject.SetActive(true);
            }
            else
            {
                oneItem.transform.FindChild("Button").GetComponent<UISprite>().gameObject.SetActive(false);
            }
            // The entry's TipsInList stores the destination and a reference back to this panel's
            // GameObject.
            TipsInList controller = oneItem.transform.GetComponent<TipsInList>();
            controller.m_choiceType = choiceType;
            controller.m_Parent = this.gameObject;
        }

        /// <summary>
        /// Called with an entry's destination. Navigation happens even when nobody is subscribed,
        /// and the event is raised only after it.
        /// </summary>
        public void OnTipsClicked(ChoiceType choiceType)
        {
            UiManager ui = Global.GetUiManager();
            ui.OnUIGoTo(choiceType);
            if (OnTipsButtonClick != null)
            {
                OnTipsButtonClick(choiceType);
            }
        }
    }
}
