/*
 * Zone selection panel that registers itself on Awake, hides at Start and reappears through
 * Zoneselectionup.
 */
using UnityEngine;

public class Zoneselectionpage : MonoBehaviour
{
    public static Zoneselectionpage Obj;

    void Awake()
    {
        Obj = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Zoneselectionup()
    {
        gameObject.SetActive(true);
    }
}
