/*
 * Holds label references for an actor's catch state, monster description, and gather, forge,
 * pharmacy and quest levels; SetActorInfo takes the pet data.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class ActorBaseInfo : MonoBehaviour {
	
		public UILabel			m_CatchState;
		public UILabel			m_MonsterDescription;

		public UILabel			m_GatherLevel;
		public UILabel			m_ForgeLevel;
		public UILabel			m_PharmacyLevel;
		public UILabel			m_QuestLevel;

		void Start () {
		
		}
		
		void Update () {
		
		}

		public void SetActorInfo(MonsterPetData pet)
		{

		}
	}
}
