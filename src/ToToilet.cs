using UnityEngine;

public class ToToilet : ToRoom
{
    public ToToilet()
    {
        roomId = "toilet";
    }
}
