/*
 * Forwards a click on an actor entry to the chooser UI, passing this entry's configured actor id.
 */
using UnityEngine;

using dorvaVik.Network;

namespace Game
{
	public class ChooseActorInfo : MonoBehaviour
	{
		public ChooseActorUI m_ActorUi;
		public int m_ActorCfgID;

		public void OnClick()
		{
			m_ActorUi.OnActorClicked( m_ActorCfgID );
		}
	}
}
