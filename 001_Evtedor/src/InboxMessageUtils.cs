/*
 * Adds an extension that reports whether a message has a URL or asset icon.
 */
using lanvetor.evtedor.gameData;

public static class InboxMessageUtils
{
	public static bool HasImage(this InboxMessage message)
	{
		if (!string.IsNullOrEmpty(message.iconUrl)) return true;
		if (message.iconAsset != null) return true;
		return false;
	}
}
