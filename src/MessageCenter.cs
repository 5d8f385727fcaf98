/*
 * Defines a typed message and broadcasts it to a static list of MonoBase receivers. SendMessage
 * calls ReceiveMessage on each entry in list order, so every receiver sees every message and has
 * to filter on Type and Command itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class Message
{
	public byte Type;
	public int Command;
	public object Content;
	public Message() { }

	public Message(byte type, int command, object content)
	{
		this.Type = type;
		this.Command = command;
		this.Content = content;
	}
}

/// <summary>
/// Command codes are grouped by type: scene commands are 1xx, UI 2xx and audio 3xx.
/// </summary>
public class MessageType {
	public static byte Type_Scene = 1;
	public static byte Type_UI = 2;
	public static byte Type_Audio = 3;

	public static int Scene_ToRoom = 101;
	public static int Scene_ToCorridor = 102;
	public static int Scene_ToPortal = 103;
	
	public static int UI_Show = 200;
	public static int UI_AddScore = 201;

	public static int Audio_PlaySound = 300;
	public static int Audio_StopSound = 301;
	public static int Audio_PlayMusic = 302;
	public static int Audio_ChangeVolume = 303;
}

//消息中心
public class MessageCenter
{
	//所有管理器
	public static List<MonoBase> Managers = new List<MonoBase>();
	
	//消息发布
	public static void SendMessage(Message msg)
    {
        // A receiver gets messages only after it has been added to the Managers list.
        foreach (var item in Managers)
        {
            item.ReceiveMessage(msg);
        }
    }
    public static void SendMessage(byte type, int command, object content)
    {
        SendMessage(new Message(type, command, content));
    }
}
