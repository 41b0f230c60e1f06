/*
 * Registers as the shared instance, adds one to the level target on start, and on request spawns a
 * chopper at its own position, passing this health to the chopper's gun if it has one.
 */
using UnityEngine;

public class SetChoppersetup : MonoBehaviour
{
  public static SetChoppersetup Obj;
  GameObject Chopperobj;
 
    public int Chopperhealth = 100;

    void Awake()
    {
        Obj = this;
    }
    // Use this for initialization
    void Start()
    {
        UIcontrol.Leveltarget++;
    }

    public void CreateChopperNow()
    {
        Chopperobj = (GameObject)Instantiate(Resources.Load("Chopper"), transform.position, Quaternion.identity);

        if (Chopperobj.GetComponent<Choppergun>())
        {
            Chopperobj.GetComponent<Choppergun>().Health = Chopperhealth;
        }
    }
}
