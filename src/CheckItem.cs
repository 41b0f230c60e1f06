/*
 * A team selection tile: clicking an unchecked tile checks it and hands it to the page, or reports
 * full slots when GetIndexnumber is negative; deselecting only clears the mark.
 */
using UnityEngine;

public class CheckItem : MonoBehaviour
{
    public Upgradetype _Upgradetype;
    public Sprite Playericon;
    public GameObject Checkmark;
    public string SaveId;

    public void CreateSaveId()
    {
        SaveId = name;
    }

    public void SelectButtonClikced()
    {
        if (Checkmark.activeSelf)
        {
            return;
        }
        if (Teamselectionpage.Obj.GetIndexnumber() < 0)
        {
            Teamselectionpage.Obj.Teamslotsarefull(this);
            return;
        }
        Checkmark.SetActive(true);
        Teamselectionpage.Obj.Selectcharacternow(this);
    }

    public void ItemDeselected()
    {
        Checkmark.SetActive(false);
    }
}
