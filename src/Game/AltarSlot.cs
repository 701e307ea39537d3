/*
 * Shows one altar slot as an icon and a short name, and sends a use-altar request over the network
 * when the slot is clicked. SetAltar fills or hides the display, and the id it stores decides
 * whether a click does anything.
 */
namespace Game
{
    using Beltefen;
    using UnityEngine;

    public class AltarSlot : MonoBehaviour
    {
        public UISprite m_sprite;
        public UILabel m_Label;
        public int index;
        public int m_altarid = -1;

        /// <summary>
        /// A click is ignored until SetAltar has stored an id other than -1. The packet carries the
        /// index argument rather than m_altarid, with type 1.
        /// </summary>
        public void OnAltarClick(int index)
        {
            if (this.m_altarid != -1)
            {
                UseAltar packet = new UseAltar();
                packet.altarid = index;
                packet.type = 1;
                Game.network.Send(packet);
            }
        }

        public void SetAltar(int id)
        {
            // The id is stored even when no altar data is found. In that case both widgets are
            // hidden, but clicks still send a request.
            this.m_altarid = id;
            AltarData altar = Game.skillmgr.GetAltar(id);
            if (altar == null)
            {
                this.m_sprite.gameObject.SetActive(false);
                this.m_Label.gameObject.SetActive(false);
            }
            else
            {
                this.m_sprite.spriteName = altar.m_icon;
                this.m_Label.text = altar.m_AltarShortName;
                this.m_sprite.gameObject.SetActive(true);
                this.m_Label.gameObject.SetActive(true);
            }
        }
    }
}
