using UnityEngine;

namespace Game
{
	public class BattleToucher : MonoBehaviour
	{


		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update ()
		{

		}

		void OnClick()
		{
			// Hands the tap position to the scene's BattleGround, found through its "BattleGround"
			// tag.
			BattleGround bg = GameObject.FindGameObjectWithTag("BattleGround").GetComponent<BattleGround>();

			bg.OnBattleGroundTaped(UICamera.currentTouch.pos);
		}
	}
}
