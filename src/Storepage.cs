/*
 * Store panel, hidden at Start and shown by Storeup; Storedown hides it and, when it was opened
 * from team selection, clears that flag and reopens that page.
 */
using UnityEngine;

public class Storepage : MonoBehaviour
{
    public static Storepage Obj;
    public static bool IsFromTeamselection;

    void Awake()
    {
        Obj = this;
    }

    void Start()
    {
        gameObject.SetActive(false);
    }

    public void Storeup()
    {
        gameObject.SetActive(true);
    }

    public void Storedown()
    {
        gameObject.SetActive(false);
        if (IsFromTeamselection)
        {
            IsFromTeamselection = false;
            Teamselectionpage.Obj.TeamselectionUp();
        }
    }
}
