using UnityEngine;

/* Container for one message */
public class JMessageData{
	public string str;
	/// <summary>
	/// Plain fields with no checks; nothing here keeps startTime before endTime.
	/// </summary>
	public float startTime;
	public float endTime;
}
