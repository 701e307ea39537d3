/*
 * Drives a dialog prefab: setText fills the caption, message and button labels and picks the icon
 * and cover by type, setButtonCount lays out zero, one or two buttons, and setButtonDelegate
 * supplies the click handlers. A click runs the matching handler, which receives the dialog's
 * GameObject and has to close the dialog itself; with no handler, the click just closes it.
 */
using UnityEngine;

public class DialogBox : MonoBehaviour
{
	public UIButton mLeftButton;

	public UIButton mRightButton;

	public UILabel mCaption;

	public UILabel mMessage;

	/// <summary>
	/// Running hides the icon, Ask and Info or Alert choose a sprite, and AutoCloseTip makes the
	/// dialog close by itself.
	/// </summary>
	public enum Type
	{
		Ask = 0,
		Info = 1,
		Alert = 2,
		Running = 3,
		AutoCloseTip = 4,
		Max,
	}

	// Number of buttons, passed as int to UiManager.Dialog and setButtonCount.
	public enum ButtonCount { None = 0, One = 1, Two = 2 }

	public UISprite mIcon;

	public UISprite mCover;

	public DialogBox.Type m_dlgType;

	public delegate void DialoCallBack(GameObject dialog);

	DialoCallBack m_leftClicked;

	DialoCallBack m_rightClicked;

	// Use this for initialization
	void Start()
	{

	}

	public void setText(string caption, string message, string leftButton, string rightButton, Type type, bool showCover)
	{
		mCaption.text = caption;
		mMessage.text = message;

		// A null or empty button text keeps the label that the prefab already shows.
		if (leftButton != null && leftButton != string.Empty)
		{
			GameObject leftBGNSprite = mLeftButton.transform.FindChild("Label").gameObject;
			UILabel leftBGNLabel = leftBGNSprite.GetComponent<UILabel>();
			leftBGNLabel.text = leftButton;
		}

		if (rightButton != null && rightButton != string.Empty)
		{
			GameObject rightBGNSprite = mRightButton.transform.FindChild("Label").gameObject;
			UILabel rightBGNLabel = rightBGNSprite.GetComponent<UILabel>();
			rightBGNLabel.text = rightButton;
		}

		if(type == Type.Running)
		{
			mIcon.gameObject.SetActive(false);
		}
		else
		{
			mIcon.gameObject.SetActive(true);
			if(type == Type.Ask)
			{
				mIcon.spriteName = "ask";
			}
			else if(type == Type.Info || type == Type.Alert)
			{
				mIcon.spriteName = "info";
			}
			else if(type == Type.AutoCloseTip)
			{
				// The first call, after 1.5 s, closes and destroys the dialog, and closeDialog
				// cancels the repeat; the icon stays visible with its previous sprite.
				InvokeRepeating("autoCloseDialog",1.5f,1.5f);
			}
		}

		if (showCover)
		{
			mCover.gameObject.SetActive(true);
		}
		else
		{
			mCover.gameObject.SetActive(false);
		}

		m_dlgType = type;
	}

	public void closeDialog(GameObject me)
	{
		// The auto-close can only be cancelled here if setText recorded the type.
		if(m_dlgType == Type.AutoCloseTip)
		{
			CancelInvoke("autoCloseDialog");
		}
		gameObject.SetActive(false);
		// SetActive(false) hides the dialog at once, while Destroy takes effect at the end of the
		// frame.
		GameObject.Destroy(gameObject);
	}

	private void autoCloseDialog()
	{
		closeDialog(gameObject);
	}

	/// <summary>
	/// Positions are given in the dialog's local space and converted with TransformPoint: a single
	/// button is centred at (0, -78), and two buttons sit at (-77, -78) and (77, -78). Any count
	/// other than 0 or 1 shows both buttons.
	/// </summary>
	public void setButtonCount(int count)
	{
		if (count == 0)
		{
			mLeftButton.gameObject.SetActive(false);
			mRightButton.gameObject.SetActive(false);
		}
		else if (count == 1)
		{
			mLeftButton.gameObject.SetActive(true);
			mRightButton.gameObject.SetActive(false);

			Vector3 posW = mLeftButton.transform.position;
			posW.x = 0;
			posW.y = -78;
			posW = transform.TransformPoint(posW);
			mLeftButton.transform.position = posW;
		}
		else
		{
			mLeftButton.gameObject.SetActive(true);
			mRightButton.gameObject.SetActive(true);

			Vector3 posW = mLeftButton.transform.position;
			posW.x = -77;
			posW.y = -78;
			posW = transform.TransformPoint(posW);
			mLeftButton.transform.position = posW;

			posW = mRightButton.transform.position;
			posW.x = 77;
			posW.y = -78;
			posW = transform.TransformPoint(posW);
			mRightButton.transform.position = posW;
		}
	}

	public void setButtonDelegate(DialoCallBack left, DialoCallBack right)
	{
		m_leftClicked = left;
		m_rightClicked = right;
	}

	public void OnLeftClicked()
	{
		// A delegate whose Target is null, such as one bound to a static method, counts as no
		// handler, and the dialog just closes.
		if (m_leftClicked != null && m_leftClicked.Target != null)
		{
			m_leftClicked(gameObject);
		}
		else
		{
			closeDialog(gameObject);
		}
	}

	public void OnRightClicked()
	{
		if (m_rightClicked != null && m_rightClicked.Target != null)
		{
			m_rightClicked(gameObject);
		}
		else
		{
			closeDialog(gameObject);
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
