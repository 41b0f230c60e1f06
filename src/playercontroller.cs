/*
 * The player, with health starting at 100, reachable through Obj after Awake.
 */
using UnityEngine;

public class playercontroller : MonoBehaviour
{
    public static playercontroller Obj;
    public int Health = 100;

    void Awake()
    {
        Obj = this;
    }
}
