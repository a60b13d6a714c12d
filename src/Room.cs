/*
 * Only exposes four public integers to the Inspector; Start does nothing.
 */
using UnityEngine;

public class Room : MonoBehaviour
{
    public int RoomID, MaxNpc, NowNpc, Type;
    void Start()
    {
        
    }

}
