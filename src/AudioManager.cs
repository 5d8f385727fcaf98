using UnityEngine;

/// <summary>
/// Manager for sound messages: receivers registered with it get the Type_Audio messages.
/// </summary>
public class AudioManager : ManagerBase<AudioManager>
{
    protected override byte SetMessageType()
    {
        return MessageType.Type_Audio;
    }
}
