/*
 * A charge-type button: a click raises OnTypeClickedHandler with this row's m_ChargeType, which
 * ChargeTypeList sets and subscribes to when building the row.
 */
using UnityEngine;





using ProtoBuf;

using Beltefen;

namespace Game

{
    public class ChargeTypeItem : MonoBehaviour

    {
        public delegate void TypeClickedHandler(string type);

        public event TypeClickedHandler OnTypeClickedHandler;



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

            // With no subscribers the click does nothing.
            if (OnTypeClickedHandler != null)

                OnTypeClickedHandler(m_ChargeType);

        }

        



        public string m_ChargeType;

    }
}
