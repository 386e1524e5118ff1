using UnityEngine;

/// A Notification can be used with the NotificationCenter to broadcast information via the application.
/// You provide the notification with a name and an object (any object), as well as depending on who is observing.
public class Notification
{
	/// <summary>
	/// Public fields are read directly by observers.
	/// </summary>
	public Component sender;
	public string name;
	public object data;
	
	public Notification (Component aSender, string aName)
	{
		sender = aSender;
		name = aName;
		// Data is null when none is given.
		data = null;
	}
	
	public Notification (Component aSender, string aName, object aData)
	{
		sender = aSender;
		name = aName;
		data = aData;
	}
}
