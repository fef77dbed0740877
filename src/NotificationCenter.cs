/*
 * Hands messages between components by name. A component registers with AddObserver for each name
 * it handles; PostNotification builds a Notification and calls, on every observer still alive, its
 * method of that name with it. Observers destroyed since are dropped.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class NotificationCenter
{
    private static NotificationCenter defaultCenter;
    private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter()
    {
        if (defaultCenter == null)
            defaultCenter = new NotificationCenter();
        return defaultCenter;
    }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
            observers[name] = new List<Component>();
        if (!observers[name].Contains(observer))
            observers[name].Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        PostNotification(new Notification(aSender, aName));
    }

    public void PostNotification(Component aSender, string aName, object aData)
    {
        PostNotification(new Notification(aSender, aName, aData));
    }

    private void PostNotification(Notification notification)
    {
        List<Component> lista;
        if (!observers.TryGetValue(notification.name, out lista))
            return;
        // Over a copy: a handler may post, register or destroy while this post goes on.
        foreach (Component observer in lista.ToArray())
        {
            if (observer == null)
            {
                lista.Remove(observer);
                continue;
            }
            MethodInfo metodo = observer.GetType().GetMethod(notification.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (metodo != null)
                metodo.Invoke(observer, new object[] { notification });
        }
    }
}
