/*
 * Shows a battle rating letter in a matching color, together with the gold reward, and replays the
 * BattleRating animation. OnDisable drops the alpha of all three labels to 0.01 so they start
 * almost invisible the next time the animation plays.
 */
using UnityEngine;
using Beltefen;

namespace Game
{
	public class GainNotify : MonoBehaviour
	{
		public UILabel m_Rating;

		public UILabel m_AddGold;

		public UILabel m_Title;

		// Use this for initialization
		void Start ()
		{
		}

		void OnEnable()
		{
		}

		void OnDisable()
		{
			Color c = m_Rating.color;
			c.a = 0.01f;
			m_Rating.color = c;

			c = m_AddGold.color;
			c.a = 0.01f;
			m_AddGold.color = c;

			c = m_Title.color;
			c.a = 0.01f;
			m_Title.color = c;
		}

		// Update is called once per frame
		void Update ()
		{

		}

		public void PlayGain(FightRatings r, int addGold)
		{
			// E_FR_MAX changes nothing, while any other value not listed in the switch still
			// updates the gold text but keeps the previous rating.
			if (r == FightRatings.E_FR_MAX) {
				return;
			}
				

			m_AddGold.text = "奖励" + addGold + "金币";

			switch (r) {
			case FightRatings.E_FR_D:
				m_Rating.text = "D";
				m_Rating.color = Color.gray;
				break;
			case FightRatings.E_FR_C:
				m_Rating.text = "C";
				m_Rating.color = Color.white;
				break;
			case FightRatings.E_FR_B:
				m_Rating.text = "B";
				m_Rating.color = new Color32(0,150,255, 255);
				break;
			case FightRatings.E_FR_A:
				m_Rating.text = "A";
				m_Rating.color = Color.yellow;
				break;
			case FightRatings.E_FR_S:
				m_Rating.text = "S";
				m_Rating.color = new Color32(255, 120, 0, 255);
				break;
			default:
				break;
			}

			// Rewinding, playing, sampling, stopping and then playing again restarts the clip from
			// its first frame even if it is already running, and applies that first frame
			// immediately.
			gameObject.GetComponent<Animation>().Rewind ("BattleRating");
			gameObject.GetComponent<Animation>().Play("BattleRating");
			gameObject.GetComponent<Animation>().Sample();
			gameObject.GetComponent<Animation>().Stop("BattleRating");
			gameObject.GetComponent<Animation>().Play("BattleRating");
		}
	}
}
