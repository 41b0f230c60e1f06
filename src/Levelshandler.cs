using UnityEngine;

public class Levelshandler : MonoBehaviour
{
    public static Levelshandler Obj;
    // The AI team of level 1.
    public GameObject Level1players;

    void Awake()
    {
        Obj = this;
    }
}
