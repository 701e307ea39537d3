/*
 * Tags a UI icon with the game module it belongs to, and shows or hides the icon's whole
 * GameObject through SetOpened.
 */
using UnityEngine;
using Beltefen;
using Game;
using static CommonDefine;
using ProtoBuf;

namespace Game
{
    /// <summary>
    /// 显示、隐藏 图标
    /// </summary>
    public class ModuleInList : MonoBehaviour
    {
        public ModuleOpener.ModuleNameOfGame m_Module;
        
        void Start()
        {
       
        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnEnable()
        {
           
        }

        public void SetOpened(bool opened)
        {
            // Deactivating the GameObject also stops this component's own Update calls.
            gameObject.SetActive(opened);
        }
    }

}
