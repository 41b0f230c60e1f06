/*
 * Runs the team selection screen, where the player fills a fixed row of slots with check items.
 * Static arrays keep the chosen item indices and team names across page reloads. On Awake, save
 * ids are built, then each stored index is cleared and its item is selected again. A slot is empty
 * when its entry in Selectedcheckitem is null, and the Next button is interactable only when no
 * slot is null. When the slots are full, an item can wait in Tempcheckitem until the player picks
 * a slot for it to replace.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Teamselectionpage : MonoBehaviour
{
  public static Teamselectionpage Obj;
  /// <summary>
  /// Static, so the chosen team's upgrade type names outlive this page; GotoDummyscene fills it one
  /// entry per slot.
  /// </summary>
  public static string [] SelectedTeamMembers = {"","","","",""};
  /// <summary>
  /// For each slot, the index into AllcheckItems of the item it holds, or -1 when empty; Awake
  /// reads it to restore the team.
  /// </summary>
  public static int [] CheckItemindexvalues = {-1,-1,-1,-1,-1};
  /// <summary>
  /// Index of the character shown from allChars; it is static, so the shown character survives a
  /// reload of the page.
  /// </summary>
  public static int CharsIndexValue = 0;
    
  public CheckItem[] AllcheckItems;
  public Animator Setanim;
  public Image[] Allselectedcharacters;
  public Image[] Allselectedcharacterimgs;
  public Image[] Deletebuttons;
  public List<CheckItem> Selectedcheckitem;
  public Button Nextbutton;
  public Sprite Emptyboximg;
  public Text Fullteamtext;
  public Text Storetext;
  public Image NextBtn;
  public Image PreviousBtn;
  public GameObject allCharacters;
  public List<GameObject> allChars;

  /// <summary>
  /// Item waiting for a slot after Teamslotsarefull; SelectcharacterWhenfull uses it and then
  /// clears it.
  /// </summary>
  CheckItem Tempcheckitem;

    void Awake()
    {
        Obj = this;
        CheckTeamSaveIds();
        Nextbutton.interactable = false;
        // Each stored index is reset to -1 before its item is selected again, so the array
        // afterwards holds only what that selection records.
        for (int i = 0; i < CheckItemindexvalues.Length; i++) 
        {
            if (CheckItemindexvalues[i] > -1)
            {
                int itemindex = CheckItemindexvalues[i];
                CheckItemindexvalues[i] = -1;
                AllcheckItems[itemindex].SelectButtonClikced();
            }
        }
    }

    void Start()
    {
        // Hidden once Awake has restored the slots; TeamselectionUp shows it again.
        gameObject.SetActive(false);
    }


    // Team selection page - Sets up the characters of the player in the team selection
    public void TeamselectionUp()
    {
        Menupage.Obj.Bgimage.gameObject.SetActive(true);
        Menupage.Obj.Bgimage.sprite = Menupage.Obj.Teamselecitonbg;
        gameObject.SetActive(true);
        Setanim.SetTrigger ("Setin");
        CheckNextButtonStatus();
        Checkcash();


    }

    public void TeamselectionDown()
    {
        Setanim.SetTrigger ("Setout");
        // The one-second delay gives the Setout animation time to play before the object is
        // disabled.
        Invoke("Disabltobjectnow", 1f);
    }

    public void NextBtnclicked()
    {
        allChars[CharsIndexValue].SetActive(false);
        // Wraps forward: with 4 characters, index 3 goes to (3+1)%4 = 0.
        CharsIndexValue = (CharsIndexValue + 1) % allChars.Count;
        allChars[CharsIndexValue].SetActive(true);
    }
    public void PrevBtnclicked()
    {
        allChars[CharsIndexValue].SetActive(false);
        // Adding Count before subtracting keeps the value non-negative: with 4 characters, index 0
        // becomes (0+4-1)%4 = 3.
        CharsIndexValue = (CharsIndexValue + allChars.Count - 1) % allChars.Count;
        allChars[CharsIndexValue].SetActive(true);
    }

    void Disabltobjectnow()
    {
        gameObject.SetActive(false);
    }


    public void Selectcharacternow(CheckItem itemselected)
    {
        
        // Lowest empty slot, or -1 when every slot is taken.
        int indexvalue = GetIndexnumber();
        Debug.Log("indexvalue..."  + indexvalue);
        if (indexvalue >= 0)
        {
            Selectedcheckitem[indexvalue] = itemselected;
            Allselectedcharacterimgs[indexvalue].sprite = itemselected.Playericon;

            // Records where the item sits in AllcheckItems so the slot can be restored on the next
            // Awake; if it is not found, the stored index is left unchanged.
            for (int i = 0; i < AllcheckItems.Length; i++)
            {
                if (AllcheckItems[i] == itemselected)
                {
                    CheckItemindexvalues[indexvalue] = i;
                    break;
                }
            }

        }
        else
        {
            Debug.Log("Full...");
        }

        CheckNextButtonStatus();
        Menupage.Playbuttonsound();


        // Shows the current character again whether or not a slot was filled.
        allChars[CharsIndexValue].SetActive(true);
    }

    public int GetIndexnumber()
    {
        // Scans in slot order, so the lowest null slot is filled first.
        for (int i = 0; i < Selectedcheckitem.Count; i++)
        {
            if (Selectedcheckitem[i] == null)
            {
                return i;
            }
        }

        return -1;
    }

    public void RemoveSelectedItem(int Indexvalue)
    {
        // The slot must hold an item, because the item is told it is deselected before the
        // reference is dropped.
        Selectedcheckitem[Indexvalue].ItemDeselected();
        Selectedcheckitem[Indexvalue] = null;
        CheckItemindexvalues[Indexvalue] = -1;
        Allselectedcharacterimgs[Indexvalue].sprite = Emptyboximg;
        Deletebuttons[Indexvalue].gameObject.SetActive(false);

        CheckNextButtonStatus();
    }

    void CheckNextButtonStatus()
    {
        // Starts enabled and turns off if any slot is null, so an empty slot list leaves Next
        // usable.
        Nextbutton.interactable = true;
        for (int i = 0; i < Selectedcheckitem.Count; i++)
        {
            if (Selectedcheckitem[i] == null)
            {
               Nextbutton.interactable = false;

            }
        }
    }


    public void GotoDummyscene()
    {
      // now there is no scene change - so invoke the functions direclty.

      Zoneselectionpage.Obj.Invoke("Zoneselectionup",.15f);
      TeamselectionDown();

        // Every slot must hold an item, and there can be at most five slots, the size of
        // SelectedTeamMembers.
        for (int i = 0; i < Selectedcheckitem.Count; i++)
        {
            SelectedTeamMembers[i] = Selectedcheckitem[i]._Upgradetype.ToString();
        }
    }

    public void GotoUpgradepage()
    {
        TeamselectionDown();
        Upgradepage.Obj.Invoke("Upgradeup",.15f);
    }

    public void ShowStorenow()
    {
        // Tells the store page it was opened from here.
        Storepage.IsFromTeamselection = true;
         TeamselectionDown();
         Storepage.Obj.Invoke("Storeup", 0.15f);

        Menupage.Playbuttonsound();
    }

    public void CheckTeamSaveIds()
    {
        for (int i = 0; i < AllcheckItems.Length; i++)
        {
            // Names each item by its position, Upgrade1 for index 0, before it builds its save id.
            AllcheckItems[i].name = "Upgrade" + (i + 1);
            AllcheckItems[i].CreateSaveId();
        }
    }

    public void Teamslotsarefull(CheckItem itemselected)
    {
        // Keeps the item and shows every delete button so the player can choose which slot it
        // replaces.
        Tempcheckitem = itemselected;
        foreach (Image slot in Allselectedcharacters)
        {
            slot.GetComponent<Animator>().SetTrigger("Shake");
        }

        foreach (Image button in Deletebuttons)
        {
            button.gameObject.SetActive(true);
        }
    }

    public void SelectcharacterWhenfull(int indexnumber)
    {
        // Does nothing unless Teamslotsarefull left an item waiting.
        if (Tempcheckitem != null)
        {
            // All slots were full, so after this slot is cleared it is the only null one, and
            // GetIndexnumber will choose it for the next selection.
            RemoveSelectedItem(indexnumber);
            Tempcheckitem.SelectButtonClikced();
            Tempcheckitem = null;
            for (int i = 0; i < Allselectedcharacters.Length; i++)
            {
                Allselectedcharacters[i].GetComponent<Animator>().SetTrigger("Stopshake");
            }

            for (int i = 0; i < Deletebuttons.Length; i++)
            {
                Deletebuttons[i].gameObject.SetActive(false);
            }
        }
    }

    public void Checkcash()
    {
        // Shows the player's current cash in the store text.
        Storetext.text = Upgradepage.CheckCash().ToString();
    }

}
