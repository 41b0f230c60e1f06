/*
 * Holds the level numbers and the death panel; CheckHealthStatus checks the player's health every
 * second and shows the panel once it is zero or below, then stops checking.
 */
using UnityEngine;

public class UIcontrol : MonoBehaviour
{
    public static UIcontrol Obj;
    public static int Levelselected = 1;
    public static int Leveltarget;
    public GameObject Deathpanel;

    void Awake()
    {
        Obj = this;
    }

    void CheckHealthStatus()
    {
        if (playercontroller.Obj.Health <= 0)
        {
            Deathpanel.SetActive(true);
        }
        else
        {
            Invoke("CheckHealthStatus", 1f);
        }
    }
}
