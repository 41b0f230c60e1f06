/*
 * Registers itself as Obj on Awake and holds the level one players object.
 */
using UnityEngine;

public class Levelshandler : MonoBehaviour
{
    public static Levelshandler Obj;
    public GameObject Level1players;

    void Awake()
    {
        Obj = this;
    }
}
