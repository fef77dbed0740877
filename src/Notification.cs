/*
 * Carries one message between components: the sender, the name that observers register for with
 * AddObserver, and an optional payload that is null unless given.
 */
using UnityEngine;

public class Notification
{
    public Component sender;
    public string name;
    public object data;

    public Notification(Component aSender, string aName)
    {
        sender = aSender;
        name = aName;
        data = null;
    }

    public Notification(Component aSender, string aName, object aData)
    {
        sender = aSender;
        name = aName;
        data = aData;
    }
}
