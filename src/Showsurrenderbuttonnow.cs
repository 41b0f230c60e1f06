/*
 * Each time the object is enabled, it shows the died notice and hides the surrender set, then
 * swaps them back four seconds later.
 */
using UnityEngine;

public class Showsurrenderbuttonnow : MonoBehaviour
{
    public GameObject Youdiedobj;
    public GameObject Surrenderset;

    private void OnEnable()
    {
        Youdiedobj.SetActive(true);
        Surrenderset.SetActive(false);
        Invoke("Showbuttonnow", 4);
    }

    void Showbuttonnow()
    {
        Youdiedobj.SetActive(false);
        Surrenderset.SetActive(true);
    }
}
