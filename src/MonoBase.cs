/*
 * Base behaviour that sends messages through MessageCenter. Subclasses override ReceiveMessage,
 * which does nothing by default.
 */
using UnityEngine;

public class MonoBase : MonoBehaviour
{
    public void SendCustomMessage(Message msg)
    {
        MessageCenter.SendMessage(msg);
    }

    public void SendCustomMessage(byte type, int command, object content)
    {
        MessageCenter.SendMessage(type, command, content);
    }

    public virtual void ReceiveMessage(Message message)
    {

    }
}
