using UnityEngine;

/// <summary>
/// The game's own log; global namespace so it wins over UnityEngine.Logger.
/// </summary>
public class Logger
{
	public static void LogMessage(string message)
	{
		Debug.Log(message);
	}

	public static void LogMessageError(string message)
	{
		Debug.LogError(message);
	}
}
