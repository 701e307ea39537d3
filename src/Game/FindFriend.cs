/*
 * Small popup that sends the input text, as typed, as a player search by name or id, or hides
 * itself on cancel.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
    public class FindFriend : MonoBehaviour
    {
        public UIInput m_Input = null;
        public UIButton m_Add = null;
        public UIButton m_Cancel = null;

        public void OnClickFindCancel()
        {
            this.gameObject.SetActive(false);
        }

        public void OnClickFindAddFriend()
        {
            string name = m_Input.value;

            FindPlayer find_player = new FindPlayer();
            find_player.nameorid = name;
            Game.network.Send(find_player);
        }
    }
}
