/*
 * Runs a one-time tutorial on level 1 that locks the on-screen buttons and then unlocks them step
 * by step. A stored string flag records whether the tutorial has run. Once the flag is "true", or
 * on any other level, the object disables itself; on level 1 it then turns on the level 1 AI
 * players a second later in solo mode. Otherwise Start locks the buttons, shows the first text and
 * sets the flag. Later steps call the enable methods, which show a text and let the matching
 * button receive touches.
 */
using UnityEngine;
using UnityEngine.UI;


public class Tutorial : MonoBehaviour
{
    public static Tutorial Obj;
    public Image Pausebtn;
    public Image Joystickbtn;
    public Image Shootbtn;
    public Image Zoombtn;
    public Image Crouchbtn;
    public Image Jumpbtn;
    public int count;
    public GameObject[] Alltutorialtexts;
    public bool Disablejoystick = false;

    void Awake()
    {
        if (!PlayerPrefs.HasKey("Tutorialshown"))
        {
            // Gives the flag a value on first run so the comparison below has something to read.
            PlayerPrefs.SetString("Tutorialshown", "false");
        }

        if (PlayerPrefs.GetString("Tutorialshown") == "true" || UIcontrol.Levelselected != 1)
        {
            gameObject.SetActive(false);
            if (UIcontrol.Levelselected == 1)
            {
                Invoke("Enableaiplayersnow", 1f);
            }
            // Returns before Obj is set, so the shared instance is not set to this object when the
            // tutorial is skipped.
            return;
        }
        Obj = this;
    }

    void Enableaiplayersnow()
    {
        if (Levelshandler.Obj && Menupage.IsSolomode)
        {
            if (Levelshandler.Obj.Level1players != null)
            {
                Levelshandler.Obj.Level1players.SetActive(true);
            }

            UIcontrol.Obj.Invoke("CheckHealthStatus", 1f);
        }
    }

    void Start()
    {
        Pausebtn.raycastTarget = false;
        Joystickbtn.raycastTarget = false;
        Shootbtn.raycastTarget = false;
        Zoombtn.raycastTarget = false;
        Crouchbtn.raycastTarget = false;
        Jumpbtn.raycastTarget = false;
        Jumpbtn.enabled = false;
        Crouchbtn.enabled = false;
        Enabletexts(0);
        // The flag is set as soon as the tutorial starts, so leaving partway through does not
        // bring it back.
        PlayerPrefs.SetString("Tutorialshown", "true");
    }

    public void Enabletexts(int Num)
    {
        Disablealltexts();
        Alltutorialtexts[Num].SetActive(true);
        // Text 3 is the step that also lets the zoom button receive touches.
        if (Num == 3)
        {
            Zoombtn.raycastTarget = true;
        }
    }

    public void Disablealltexts()
    {
        for (int i = 0; i < Alltutorialtexts.Length; i++)
        {
            Alltutorialtexts[i].SetActive(false);
        }
    }

    public void Enableshootnow()
    {
        Enabletexts(2);
        count = 2;
        Shootbtn.raycastTarget = true;
        // Joystick use is flagged off during the shoot step; Enabelallbuttons clears the flag.
        Disablejoystick = true;
    }

    public void Enablezoomoutbutton()
    {
        Enabletexts(4);
        count = 4;
        Zoombtn.raycastTarget = true;
    }

    public void EnableCrouchbutton()
    {
        Crouchbtn.enabled = true;
        Crouchbtn.raycastTarget = true;
    }

    public void Enabelallbuttons()
    {
        Pausebtn.raycastTarget = true;
        Joystickbtn.raycastTarget = true;
        Shootbtn.raycastTarget = true;
        Zoombtn.raycastTarget = true;
        Crouchbtn.raycastTarget = true;
        Jumpbtn.raycastTarget = true;
        Jumpbtn.enabled = true;
        Crouchbtn.enabled = true;
        Disablejoystick = false;

        // Does the same AI activation as the skipped path, but here the health check is scheduled
        // only when the players object exists.
        if (Levelshandler.Obj && Menupage.IsSolomode)
        {
            if (Levelshandler.Obj.Level1players != null)
            {
                Levelshandler.Obj.Level1players.SetActive(true);

                UIcontrol.Obj.Invoke("CheckHealthStatus", 1f);
            }
        }

    }

}
