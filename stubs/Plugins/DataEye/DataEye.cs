// Stand-in for the DataEye analytics SDK (DC* classes): sinks that only log what they are given.
using UnityEngine;

public class DCAgent
{
	static readonly DCAgent s_Instance = new DCAgent();

	public static DCAgent getInstance() { return s_Instance; }

	public void initWithAppIdAndChannelId(string appId, string channelId) { DCLog.Write("DCAgent.init " + appId + " " + channelId); }

	public static void onKillProcessOrExit() { DCLog.Write("DCAgent.onKillProcessOrExit"); }
}

public static class DCAccount
{
	public static void login(string accountId) { DCLog.Write("DCAccount.login " + accountId); }
	public static void login(string accountId, string gameServer) { DCLog.Write("DCAccount.login " + accountId + " " + gameServer); }
	public static void logout() { DCLog.Write("DCAccount.logout"); }
	public static void setAccountType(DCAccountType type) { DCLog.Write("DCAccount.setAccountType " + type); }
	public static void setGameServer(string gameServer) { DCLog.Write("DCAccount.setGameServer " + gameServer); }
	public static void setLevel(int level) { DCLog.Write("DCAccount.setLevel " + level); }
	public static void addTag(string tag, string subTag) { DCLog.Write("DCAccount.addTag " + tag + " " + subTag); }
	public static void removeTag(string tag, string subTag) { DCLog.Write("DCAccount.removeTag " + tag + " " + subTag); }
}

public static class DCLevels
{
	public static void begin(string levelId) { DCLog.Write("DCLevels.begin " + levelId); }
	public static void complete(string levelId) { DCLog.Write("DCLevels.complete " + levelId); }
	public static void fail(string levelId, string failPoint) { DCLog.Write("DCLevels.fail " + levelId + " " + failPoint); }
}

public static class DCTask
{
	public static void begin(string taskId, DCTaskType type) { DCLog.Write("DCTask.begin " + taskId + " " + type); }
	public static void complete(string taskId) { DCLog.Write("DCTask.complete " + taskId); }
	public static void fail(string taskId, string reason) { DCLog.Write("DCTask.fail " + taskId + " " + reason); }
}

public static class DCItem
{
	public static void buy(string itemId, string itemType, int itemCount, int virtualCurrency, string currencyType, string consumePoint)
	{
		DCLog.Write("DCItem.buy " + itemId + " " + itemType + " x" + itemCount + " for " + virtualCurrency + " " + currencyType + " at " + consumePoint);
	}
	public static void get(string itemId, string itemType, int itemCount, string reason) { DCLog.Write("DCItem.get " + itemId + " " + itemType + " x" + itemCount + " " + reason); }
	public static void consume(string itemId, string itemType, int itemCount, string reason) { DCLog.Write("DCItem.consume " + itemId + " " + itemType + " x" + itemCount + " " + reason); }
}

public static class DCCoin
{
	public static void setCoinNum(long total, string coinType) { DCLog.Write("DCCoin.setCoinNum " + total + " " + coinType); }
	public static void gain(string reason, string coinType, long gain, long total) { DCLog.Write("DCCoin.gain " + reason + " " + coinType + " +" + gain + " = " + total); }
	public static void lost(string reason, string coinType, long lost, long total) { DCLog.Write("DCCoin.lost " + reason + " " + coinType + " -" + lost + " = " + total); }
}

public static class DCVirtualCurrency
{
	public static void paymentSuccess(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType)
	{
		DCLog.Write("DCVirtualCurrency.paymentSuccess " + orderId + " " + iapId + " " + currencyAmount + " " + currencyType + " " + paymentType);
	}
}

static class DCLog
{
	/// <summary>
	/// Every DC* call ends here and only writes a Debug.Log line, so nothing is reported anywhere.
	/// The DataEye SDK itself sends these events to its analytics service.
	/// </summary>
	public static void Write(string what) { Debug.Log("[analytics] " + what); }
}
