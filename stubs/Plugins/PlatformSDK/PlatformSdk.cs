// Stand-in for the platform SDK (sign-in, billing, channel id) that CommonDefine's CCJ_* bridge calls: it answers as the SDK does, with the game's JCC_* callbacks sent by SendMessage; guest sign-in by device id; a payment never succeeds unless a test sets PaymentsSucceed.
using System.Collections.Generic;
using UnityEngine;

public static class PlatformSdk
{
	/// <summary>The four fields of the JCC_SetChannelID answer ("sdkChannel|gameChannel|platform|uuid"; uuid = device id).</summary>
	public static string SdkChannelId = "standin";
	public static string GameChannelId = "standin";
	public static string DevicePlatform = "Android";

	/// <summary>Default false: every payment is reported failed (JCC_PayFailed). Nothing in the game sets it; only a test may.</summary>
	public static bool PaymentsSucceed;

	public static bool SignedIn { get; private set; }
	public static string Account { get; private set; }

	/// <summary>Every call the game made, e.g. "CCJ_LevelUp()", "CCJ_PayVarifyResult(E_PAY_OK)".</summary>
	public static readonly List<string> Calls = new List<string>();

	/// <summary>Answers JCC_SetChannelID("sdkChannel|gameChannel|platform|deviceId") to the download scene (object tagged AssetBundleManager).</summary>
	public static void CCJ_GetChannelID()
	{
		Record("CCJ_GetChannelID()");
		string info = SdkChannelId + "|" + GameChannelId + "|" + DevicePlatform + "|" + SystemInfo.deviceUniqueIdentifier;
		Send(WithTag("AssetBundleManager"), "JCC_SetChannelID", info);
	}

	/// <summary>Guest sign-in: JCC_OnLoginReply("guest_account|guest_&lt;deviceId&gt;|&lt;deviceId&gt;").</summary>
	public static void CCJ_StartGame()
	{
		Record("CCJ_StartGame()");
		SignIn();
	}

	/// <summary>Signs out (logout callback) and signs in again as guest.</summary>
	public static void CCJ_ChangeAccount()
	{
		Record("CCJ_ChangeAccount()");
		SignOut();
		SignIn();
	}

	/// <summary>The SDK leaves the choice to the game: callbackName("0") means "ask the player" ("1" would be quit at once).</summary>
	public static void CCJ_QuitGame(string callbackName = "JCC_OnQuitGame")
	{
		Record("CCJ_QuitGame(" + callbackName + ")");
		GameObject target = JccHolder() ?? WithTag("LoginUiManager") ?? MainCameraObject();
		Send(target, string.IsNullOrEmpty(callbackName) ? "JCC_OnQuitGame" : callbackName, "0");
	}

	public static void CCJ_CreateRole() { Record("CCJ_CreateRole()"); }
	public static void CCJ_EnterGame() { Record("CCJ_EnterGame()"); }
	public static void CCJ_LevelUp() { Record("CCJ_LevelUp()"); }

	/// <summary>Update info (package, apk, version name, version code, forced, patch size): nothing to update.</summary>
	public static void CCJ_UpdatePlayer(params string[] info) { Record("CCJ_UpdatePlayer(" + string.Join(",", info ?? new string[0]) + ")"); }

	/// <summary>The server's verification result of a purchase: answered JCC_PayFailed(result) unless PaymentsSucceed.</summary>
	public static void CCJ_PayVarifyResult(string result)
	{
		Record("CCJ_PayVarifyResult(" + result + ")");
		GameObject holder = JccHolder();
		if (holder == null) { Debug.LogWarning("PlatformSdk: no JCCMethod receiver for the payment result"); return; }
		Send(holder, PaymentsSucceed ? "JCC_PaySucceed" : "JCC_PayFailed", result ?? string.Empty);
	}

	/// <summary>Signs out and sends the logout callback.</summary>
	public static void PELTEREN_Logout()
	{
		Record("PELTEREN_Logout()");
		SignOut();
	}

	static void SignIn()
	{
		string device = SystemInfo.deviceUniqueIdentifier;
		Account = "guest_" + device;
		SignedIn = true;
		string key = "guest_account|" + Account + "|" + device;
		GameObject holder = JccHolder();
		Send(holder ?? WithTag("LoginUiManager"), "JCC_OnLoginReply", key);
	}

	static void SignOut()
	{
		SignedIn = false;
		Account = null;
		GameObject holder = JccHolder();
		if (holder != null) Send(holder, "JCC_OnLogoutReplay", string.Empty);
		else Send(WithTag("LoginUiManager") ?? MainCameraObject(), "OnLogoutReply", string.Empty);
	}

	static void Record(string call)
	{
		Calls.Add(call);
		Debug.Log("[platform sdk] " + call);
	}

	/// <summary>The scene object carrying the game's JCCMethod receiver, if any.</summary>
	static GameObject JccHolder()
	{
		GameObject cam = MainCameraObject();
		foreach (GameObject go in new GameObject[] { WithTag("GameRoot"), WithTag("UiRoot"), WithTag("AssetBundleManager"), WithTag("LoginUiManager"), cam })
			if (go != null && go.GetComponent("JCCMethod") != null) return go;
		return null;
	}

	static GameObject WithTag(string tag)
	{
		GameObject go = GameObject.FindGameObjectWithTag(tag);
		return go ? go : null;
	}

	static GameObject MainCameraObject()
	{
		Camera cam = Camera.main;
		return cam ? cam.gameObject : null;
	}

	static void Send(GameObject target, string method, string arg)
	{
		if (target == null) { Debug.LogWarning("PlatformSdk: no receiver for " + method); return; }
		target.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
	}
}
