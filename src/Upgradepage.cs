/*
 * Upgrade panel, hidden at Start and shown by Upgradeup; CheckCash reads the saved Cash value.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour
{
    public static Upgradepage Obj;

    void Awake()
    {
        Obj = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Upgradeup()
    {
        gameObject.SetActive(true);
    }

    public static int CheckCash()
    {
        return PlayerPrefs.GetInt("Cash");
    }
}
