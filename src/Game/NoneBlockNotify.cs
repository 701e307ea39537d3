/*
 * Shows a bold tip label beside a target UI object and removes the tip the first time that target
 * is clicked. Set places the tip's panel above every panel the target sits in and subscribes to
 * the target's click. It then measures the target and moves the tip off the target's world
 * position toward the chosen side. The tip is rotated to face that side, while the label is
 * counter-rotated so it stays upright. onButtonClicked unsubscribes from the target and destroys
 * the tip.
 */
using UnityEngine;

namespace Game
{
	public class NoneBlockNotify : MonoBehaviour {

		public enum TipsPosition
		{
			UP,
			CENTER,
			DOWN,
			LEFT,
			RIGHT
		}
		//////////////////////////////////////////////////////////////////////////
		public UILabel m_Text;

		GameObject m_Target;

		// Use this for initialization
		void Start () {
		}

		// Update is called once per frame
		void Update () {

		}

		public void Set(string text, TipsPosition tipsPosition, GameObject target)
		{
			m_Target = target;

			int nParentLayer = 0;
			UIPanel[] parents = target.GetComponentsInParent<UIPanel>();
			for (int i = 0, ie = parents.Length; i < ie; ++i)
			{
				// The result is the highest depth among the target's ancestor UIPanels, or 0 if
				// there are none. For example, parents at depths 5 and 20 give 20, so the tip
				// panel gets depth 30.
				nParentLayer = Mathf.Max(nParentLayer, parents[i].depth);
			}

			UIPanel panel = GetComponent<UIPanel>();
			panel.depth = nParentLayer + 10;

			UIEventListener.Get(target).onClick += onButtonClicked;

			m_Text.text = "[b]" + text + "[/b]";

			Vector2 offset = target.transform.position;

			Vector3 localRotation = Vector3.zero;


			//////////////////////////////////////////////////////////////////////////
			int nHeight = 100;
			int nWidth = 100;

			const int DEFAULT_HEIGHT = 46;
			const int DEFAULT_WIDTH = 150;

			// nExtWidth starts at 46 (DEFAULT_HEIGHT) and nExtHeight at 150 (DEFAULT_WIDTH). UP
			// and DOWN add nExtWidth to the target height; LEFT and RIGHT add nExtHeight to the
			// target width.
			int nExtWidth = DEFAULT_HEIGHT;
			int nExtHeight = DEFAULT_WIDTH;
			// Adds 16 for each full 6 characters. A 13-character text gives 46 + 2*16 = 78.
			if (text.Length > 6)
			{
				//宽高不比
				nExtWidth += (text.Length / 6) * 16;
			}

			// The size comes from a BoxCollider if there is one, otherwise from a UIWidget; with
			// neither, it stays 100x100.
			BoxCollider collider = target.GetComponent<BoxCollider>();
			if(collider == null)
			{
				UIWidget uiwidget = target.GetComponent<UIWidget>();
				if(uiwidget != null)
				{
					nWidth = uiwidget.width;
					nHeight = uiwidget.height;
				}
			}
			else
			{
				nWidth = (int)collider.size.x;
				nHeight = (int)collider.size.y;
			}

			//////////////////////////////////////////////////////////////////////////
			switch(tipsPosition)
			{
			case TipsPosition.UP:
				// Example: height 60 and nExtWidth 46 move the tip up by 0.0025*106/2 = 0.1325
				// world units. CENTER falls to default: the tip sits on the target with no
				// rotation.
				offset.y += 0.0025f*(nHeight + nExtWidth) / 2.0f;
				localRotation = new Vector3(0, 0, 180);
				break;
			case TipsPosition.DOWN:
				offset.y -= 0.0025f * (nHeight + nExtWidth) / 2.0f;
				localRotation = new Vector3(0, 0, 0);
				break;
			case TipsPosition.LEFT:
				offset.x -= 0.0025f * (nWidth + nExtHeight) / 2.0f;
				localRotation = new Vector3(0, 0, -90);
				break;
			case TipsPosition.RIGHT:
				offset.x += 0.0025f * (nWidth + nExtHeight) / 2.0f;
				localRotation = new Vector3(0, 0, 90);
				break;
			default:
				break;
			}

			transform.position = offset;
			transform.localEulerAngles = localRotation;
			m_Text.transform.localEulerAngles = -localRotation;
		}

		void onButtonClicked(GameObject go)
		{
			// Removes the handler before destroying, so the target's listener no longer refers to
			// this destroyed tip.
			UIEventListener.Get(m_Target).onClick -= onButtonClicked;
			UnityEngine.GameObject.Destroy(gameObject);
		}
	}
}
