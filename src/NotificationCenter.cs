/*
 * Lets components subscribe to a notification name and be called when that name is posted;
 * DefaultCenter lazily creates one shared instance. AddObserver files a component under a name at
 * most once, and PostNotification wraps the sender, name and data in a Notification and calls the
 * observers' method of that same name.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Delivers each posted Notification to the observers of its name through SendMessage, so an
/// inactive observer gets nothing and a destroyed one is dropped.
/// </summary>
public class NotificationCenter
{
    private static NotificationCenter defaultCenter;
    private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        if (defaultCenter == null)
        {
            defaultCenter = new NotificationCenter();
        }
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!notifications.ContainsKey(name))
        {
            notifications[name] = new List<Component>();
        }
        if (!notifications[name].Contains(observer))
        {
            notifications[name].Add(observer);
        }
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(aSender, aName, null);
    }

    public void PostNotification(Component aSender, string aName, object aData)
    {
        // A name that nobody observes is ignored, and no Notification is built for it.
        if (!notifications.ContainsKey(aName)) return;
        Notification notificacion = new Notification(aSender, aName, aData);
        List<Component> observadores = notifications[aName];
        observadores.RemoveAll(observador => observador == null);
        // Iterates a snapshot, so an observer added to this name during delivery does not break
        // the loop; it gets only later posts.
        foreach (Component observador in observadores.ToArray())
        {
            observador.SendMessage(aName, notificacion);
        }
    }
}
