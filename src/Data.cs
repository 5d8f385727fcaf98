/*
 * Holds the shared run state (HP values, item counters, current skill, saved corridor position,
 * game state) and, when the portal layout is empty, generates it and attaches a scene-loading
 * trigger component to each portal child. Start fills PortalIndex and RandomRoomIndex, then
 * registerRooms reads them; InitSettings later reads the same arrays through
 * ManagerBase<Data>.Instance to rebuild the portals after a scene reload.
 */
using System;
using UnityEngine;

public class Data : ManagerBase<Data>
{
    public static Data m_Data;
    public int HP = 3;
    public int JavaHP = 100;
    public int JsHP = 100;
    public int CsHP = 100;
    public int PyHP = 100;
    /// <summary>
    /// One level code per portal child: 0 leaves the portal without a trigger, 1 adds ToToilet, 2
    /// ToAttack, 3 ToBoss, and any other value a ToRoom with a random room name.
    /// </summary>
    public int[] PortalIndex;
    /// <summary>
    /// Room choices (0 to 2, indexes into the room name list), consumed in portal order; it needs
    /// at least as many entries as PortalIndex has room-level codes.
    /// </summary>
    public int[] RandomRoomIndex;
    public int BatteryNum;
    public int CsNum;
    public int JsNum;
    public int PyNum;
    public int JavaNum;
    /// <summary>
    /// Written by PlayerPosReset.SaveData before a room load and read by PlayerPosReset.Start,
    /// which treats an x of exactly 1 as no saved position.
    /// </summary>
    public Vector3 lastPositionBeforeGoToRoom = Vector3.zero; 
    /// <summary>
    /// Any nonzero value makes InitSettings hide the start UI when the scene loads again.
    /// </summary>
    public int gameState=0;
    public skillList curSkill = skillList.F;
    public enum skillList
    {
        Js,
        Java,
        Py,
        Cs,
        F,
        Shield
    }
    void Start()
    {
        m_Data = this;
        // Keeps the counters and the portal layout alive across the single-mode scene loads that
        // SceneManager performs.
        DontDestroyOnLoad(this);
        //初始化data生成的东西
        generatePortals();
        Debug.Log("awake");
        registerRooms();

    }

    private void Update()
    {
        GameOver();
    }
    //HP less than 0,gameover.
    private void GameOver()
    {
        // Runs every frame from Update; the gameover load gets an empty progress callback.
        if (HP <= 0)
        {
            ManagerBase<SceneManager>.Instance.LoadScene("gameover", (progress) => { });
        }
    }

    /// <summary>
    /// 生成传送门类型和序号
    /// </summary>
    private void generatePortals()
    {
        //房间类型：3种
        if (PortalIndex.Length == 0)
        {
            // The default layout has 15 room portals and the boss portal at child 14, so the 15
            // random choices below are used up exactly.
            int[] _index = { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 3, 4 };
            PortalIndex = _index;
            RandomRoomIndex = new int[15];
            for (int i = 0; i < RandomRoomIndex.Length; i++)
            {
                // The int overload of Range excludes the maximum, so the result is 0, 1 or 2,
                // matching the three room names.
                RandomRoomIndex[i] = UnityEngine.Random.Range(0, 3);
            }
        }
    }

    /// <summary>
    /// 绑定随机房间的传送门
    /// </summary>
    void registerRooms()
    {
        Debug.Log("首次加载房间");
        string[] _roomNames = { "room1", "room2", "room3" };
        GameObject portals = GameObject.FindGameObjectWithTag("Portal");
        int ind = 0;
        // Child i of the Portal-tagged object is paired with PortalIndex[i], so that object needs
        // at least 16 children.
        for (int i = 0; i < 16; i++)
        {
            int level = PortalIndex[i];
            if (level != 0)
            {
                if (level == 1)
                {
                    portals.transform.GetChild(i).gameObject.AddComponent<ToToilet>();
                }
                else if(level == 2)
                {
                    portals.transform.GetChild(i).gameObject.AddComponent<ToAttack>();
                }
                else if(level == 3)
                {
                    portals.transform.GetChild(i).gameObject.AddComponent<ToBoss>();
                }
                else
                {
                    string _roomName = _roomNames[RandomRoomIndex[ind]];
                    portals.transform.GetChild(i).gameObject.AddComponent<ToRoom>().roomId = _roomName;
                    // This advances only for room portals: with the default layout, children 0-13
                    // take choices 0-13 and child 15 takes choice 14.
                    ind++;
                }
            }
        }

    }
}
