/*
 * Generic singleton base for managers that also relays messages: Awake publishes the instance,
 * picks its message type and joins MessageCenter.Managers, and ReceiveMessage forwards only
 * messages of that type to registered receivers.
 */
using System.Collections.Generic;
using UnityEngine;

using System;

/// <summary>
/// 泛型的单例模式，使用者必须既是单例对象，也是继承的MonoBase
/// </summary>
/// <typeparam name="T"></typeparam>
public class ManagerBase<T> : MonoBase where T : MonoBase
{
    public static T Instance;

    public List<MonoBase> ReceiveList = new List<MonoBase>();

    protected byte messageType;

    protected virtual void Awake()
    {
        // Each closed ManagerBase<T> has its own static Instance; the last one to wake wins, and
        // the as cast yields null if this is not a T.
        ManagerBase<T>.Instance = this as T;
        this.messageType = SetMessageType();

        MessageCenter.Managers.Add(this);
    }

    protected virtual byte SetMessageType()
    {
        return MessageType.Type_UI;
    }

    public void RegisterReceiver(MonoBase mb)
    {
        if (!ReceiveList.Contains(mb))
        {
            ReceiveList.Add(mb);
        }
    }

    public override void ReceiveMessage(Message message)
    {
        base.ReceiveMessage(message);

        if (message.Type != messageType)
        {
            return;
        }

        //遍历 内部的 发给所有管理的对象 发消息
        for (int i = 0; i < ReceiveList.Count; i++)
        {
            ReceiveList[i].ReceiveMessage(message);
        }
    }
}
