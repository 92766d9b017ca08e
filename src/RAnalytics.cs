using GameAnalyticsSDK;

/// <summary>
/// The game's analytics events.
/// </summary>
public static class RAnalytics
{
	/// <summary>
	/// A design event of two to four parts, joined with ':'.
	/// </summary>
	public static void DesignEvents(string part1, string part2, string part3 = null, string part4 = null)
	{
		string eventName = part1 + ":" + part2;
		if (part3 != null)
			eventName += ":" + part3;
		if (part4 != null)
			eventName += ":" + part4;
		GameAnalytics.NewDesignEvent(eventName);
	}

	public static void BusisnessEvents(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
	{
		GameAnalytics.NewBusinessEventGooglePlay(currency, amount, itemType, itemId, cartType, receipt, signature);
	}
}
