/*
 * Saves the player's corridor position before a room load and puts the player back there when the
 * scene starts again.
 */
using UnityEngine;

public class PlayerPosReset : ManagerBase<PlayerPosReset>
{
    // Start is called before the first frame update
    void Start()
    {
        // An x of exactly 1 means there is no saved position. The initial Vector3.zero has x 0, so
        // it is applied.
        if (ManagerBase<Data>.Instance.lastPositionBeforeGoToRoom.x != 1)
        {
            transform.position = ManagerBase<Data>.Instance.lastPositionBeforeGoToRoom;
            Debug.Log("player update to"+transform.position.ToString());
        }

    }

    public void SaveData()
    {
        Vector3 _position,curPosition=transform.position;
        Debug.Log("player pos  :"+ curPosition.ToString());
        _position = curPosition;
        // The saved x moves to -40 or -34 depending on which side of -37 the player stood, and
        // exactly -37 is kept as is. y and z are unchanged.
        if (curPosition.x < -37)
        {
            _position.x = -40f;
        }
        else if (curPosition.x > -37)
        {
            _position.x = -34f;
        }
        _position.y = curPosition.y;
        _position.z = curPosition.z;
        ManagerBase<Data>.Instance.lastPositionBeforeGoToRoom = _position;
    }
}
