// Stand-in for the NGUI UI plug-in's input side (EventDelegate, UICamera, UIEventListener, UIButton, UIToggle, UIProgressBar, UISlider, UIInput, UIDragDropItem): state plus real callbacks.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>A callback: a delegate, or a method name on a target component (called by reflection, no arguments).</summary>
[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (!target || string.IsNullOrEmpty(methodName)) return false;
		MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
		if (m == null) { Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName + "()"); return false; }
		m.Invoke(target, null);
		return true;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i >= list.Count || list[i] != del) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			++i;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		EventDelegate del = new EventDelegate(callback);
		del.oneShot = oneShot;
		list.Add(del);
		return del;
	}
}

/// <summary>The UI event source. Touch state is plain data a host or test may fill; Notify delivers NGUI's by-name messages (OnClick, OnPress, OnDrag, OnSubmit...).</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
	}

	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static RaycastHit lastHit;
	public static GameObject selectedObject;

	/// <summary>Sends funcName (with obj as its argument when not null) to every component of go; no receiver is fine.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (!go || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

public class UIButtonColor : MonoBehaviour
{
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public bool mIsEnabled = true;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>A disabled button ignores clicks (its collider is off in the original).</summary>
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	/// <summary>Toggles with the same non-zero group are radio buttons.</summary>
	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	void Awake() { list.Add(this); }
	void OnDestroy() { list.Remove(this); }

	void Start()
	{
		if (mStarted) return;
		mIsActive = startsActive;
		mStarted = true;
	}

	public void OnClick()
	{
		if (enabled) value = !value;
	}

	void Set(bool state)
	{
		if (!mStarted) { startsActive = state; return; }
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			for (int i = 0; i < list.Count; ++i)
			{
				UIToggle other = list[i];
				if (other != this && other != null && other.group == group) other.Set(false);
			}
		}
		mIsActive = state;
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;

	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return (float)System.Math.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp(value, 0f, 1f);
			if (before != this.value)
			{
				UIProgressBar prev = current;
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = prev; }
			}
		}
	}
}

public class UISlider : UIProgressBar
{
	/// <summary>Sets the value without raising onChange.</summary>
	public void SetValueDirectly(float val) { mValue = Mathf.Clamp(val, 0f, 1f); }
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public int characterLimit;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public string mValue = string.Empty;
	bool mSelected;

	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? string.Empty;
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) return;
			mValue = value;
			if (label != null) label.text = value;
		}
	}

	public bool isSelected
	{
		get { return mSelected; }
		set { mSelected = value; UICamera.selectedObject = value ? gameObject : null; }
	}

	/// <summary>Inserts text at the caret (the end of the value).</summary>
	public void Insert(string text) { value = mValue + text; }

	/// <summary>Submit (the Enter key): runs onSubmit.</summary>
	public void Submit()
	{
		UIInput prev = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = prev; }
	}
}

/// <summary>Drag and drop: StartDragging clones the item (cloneOnDrag) and calls OnDragDropStart(source) on the clone; Drop(surface) calls OnDragDropRelease(surface).</summary>
public class UIDragDropItem : MonoBehaviour
{
	public static UIDragDropItem current;

	public bool cloneOnDrag = true;

	protected bool mDragging;
	protected bool mIsClone;

	/// <summary>Starts a drag of this item; returns the object being dragged (the clone, or this item).</summary>
	public GameObject StartDragging()
	{
		if (cloneOnDrag && transform.parent != null)
		{
			GameObject clone = NGUITools.AddChild(transform.parent.gameObject, gameObject);
			clone.transform.localPosition = transform.localPosition;
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			item.cloneOnDrag = false;
			item.mIsClone = true;
			item.OnDragDropStart(gameObject);
			return clone;
		}
		OnDragDropStart(gameObject);
		return gameObject;
	}

	/// <summary>Drops the dragged item on surface.</summary>
	public void Drop(GameObject surface) { if (mDragging) OnDragDropRelease(surface); }

	protected virtual void OnDragDropStart(GameObject source)
	{
		mDragging = true;
		current = this;
	}

	/// <summary>Ends the drag; a clone is destroyed.</summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		mDragging = false;
		if (current == this) current = null;
		if (mIsClone) NGUITools.Destroy(gameObject);
	}
}
