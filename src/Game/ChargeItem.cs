/*
 * One row of the charge list: ChargeList sets m_ChargeItemId and m_Parent when building the row,
 * and a click sends a BuyStoreItem request for that id over the network.
 */
using UnityEngine;





using ProtoBuf;

using Beltefen;

namespace Game

{
    public class ChargeItem : MonoBehaviour

    {

        // Use this for initialization

        void Start()

        {

        }



        // Update is called once per frame

        void Update()

        {



        }



        public void OnClicked()

        {

            StoreItemData item = Game.storemgr.GetChargeItemData(m_ChargeItemId);

            if(item != null)

            {

                return;

            }

            BuyStoreItem buy_item = new BuyStoreItem();

            buy_item.item_id = m_ChargeItemId;

            Game.network.Send(buy_item);

        }

       

        /// <summary>
        /// Copied from the store entry's m_Id by ChargeList.AddItemToList.
        /// </summary>
        public int m_ChargeItemId;

        public ChargeList m_Parent;

    }



}
