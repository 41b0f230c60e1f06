/*
 * Menu holder that publishes itself as Obj on Awake; the static sound call works only after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menupage : MonoBehaviour
{
    public static Menupage Obj;
    // This build has only the solo mode.
    public static bool IsSolomode = true;
    public Image Bgimage;
    public Sprite Teamselecitonbg;
    public AudioSource Buttonsound;

    void Awake()
    {
        Obj = this;
    }

    public static void Playbuttonsound()
    {
        Obj.Buttonsound.Play();
    }
}
