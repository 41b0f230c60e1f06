/*
 * xUnit tests that load the scene through Game.Load and drive it through the scripts' public
 * methods. They move game time with Scene.Wait and check sprite names, active flags, triggers and
 * saved prefs. Each load wakes new scripts that reset their Obj fields, but other statics and
 * PlayerPrefs.txt survive, so the constructor clears them first.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static Teamselectionpage Team => Teamselectionpage.Obj;

    /// <summary>
    /// xUnit builds a new instance per test, so this reset runs before each one; -1 marks an empty
    /// slot, as the picks test expects.
    /// </summary>
    public GameTests()
    {
        File.Delete("PlayerPrefs.txt");
        Teamselectionpage.CheckItemindexvalues = new[] { -1, -1, -1, -1, -1 };
        Teamselectionpage.CharsIndexValue = 0;
        UIcontrol.Levelselected = 1;
        Game.Load();
    }

    static void Pick(params int[] items)
    {
        foreach (int i in items) Team.AllcheckItems[i].SelectButtonClikced();
    }

    static string Slots() => string.Join(" ", Team.Allselectedcharacterimgs.Select(image => image.sprite.name));

    static bool TutorialShown() => Scene.Objects.Single(obj => obj.name == "Tutorial").activeSelf;

    [Fact]
    public void OpeningTeamSelection()
    {
        PlayerPrefs.SetString("Cash", "250");
        Assert.False(Team.gameObject.activeSelf);
        Team.TeamselectionUp();
        Assert.Equal("Teamselectionbackground", Menupage.Obj.Bgimage.sprite.name);
        Assert.True(Team.gameObject.activeSelf);
        Assert.Equal("Setin", Team.Setanim.lastTrigger);
        Assert.Equal("250", Team.Storetext.text);
        Assert.False(Team.Nextbutton.interactable);
    }

    [Fact]
    public void PicksFillSlotsOnceEach()
    {
        // The repeated 0 is ignored because its checkmark is already on. The four picks fill the
        // slots in order, and Next stays off until a fifth pick.
        Pick(2, 0, 0, 1, 3);
        Assert.Equal("Icon3 Icon1 Icon2 Icon4 Emptybox", Slots());
        Assert.Equal(new[] { 2, 0, 1, 3, -1 }, Teamselectionpage.CheckItemindexvalues);
        Assert.False(Team.Nextbutton.interactable);
        Pick(4);
        Assert.True(Team.Nextbutton.interactable);
    }

    [Fact]
    public void APickWhenFullReplacesTheSlotChosen()
    {
        var slot = Team.Allselectedcharacters[4].GetComponent<Animator>();
        // The sixth pick finds the slots full, so the last slot shakes and the delete buttons
        // appear. Choosing slot 1 puts Icon6 there and stops the shake; the second call leaves
        // slot 2 unchanged.
        Pick(0, 1, 2, 3, 4, 5);
        Assert.Equal("Shake", slot.lastTrigger);
        Assert.True(Team.Deletebuttons[4].gameObject.activeSelf);
        Team.SelectcharacterWhenfull(1);
        Team.SelectcharacterWhenfull(2);
        Assert.Equal("Icon1 Icon6 Icon3 Icon4 Icon5", Slots());
        Assert.Equal("Stopshake", slot.lastTrigger);
        Assert.False(Team.Deletebuttons[4].gameObject.activeSelf);
    }

    [Fact]
    public void RemovingAPickEmptiesItsSlot()
    {
        Pick(0, 1, 2, 3, 4);
        // Removing slot 2 also unchecks tile 2 and turns Next off again.
        Team.RemoveSelectedItem(2);
        Assert.Equal("Icon1 Icon2 Emptybox Icon4 Icon5", Slots());
        Assert.False(Team.AllcheckItems[2].Checkmark.activeSelf);
        Assert.False(Team.Nextbutton.interactable);
    }

    [Fact]
    public void PicksComeBackOnLoad()
    {
        // The picks leave Icon4 Icon2 Icon3. After slot 0 is removed, reloading must pack the rest
        // to the front, since removing slot 1 then leaves only Icon2. Tiles are expected to be
        // renamed Upgrade1 to Upgrade6.
        Pick(3, 1, 2);
        Team.RemoveSelectedItem(0);
        Game.Load();
        Team.RemoveSelectedItem(1);
        Game.Load();
        Assert.Equal("Icon2 Emptybox Emptybox Emptybox Emptybox", Slots());
        Assert.Equal("Upgrade1 Upgrade6", Team.AllcheckItems[0].SaveId + " " + Team.AllcheckItems[5].name);
    }

    [Fact]
    public void NextGoesOnToZoneSelection()
    {
        Team.TeamselectionUp();
        Pick(5, 4, 3, 2, 1);
        // Zone selection should appear between 0.1 and 0.2 seconds, while team selection is still
        // up; team selection closes by 1.2 seconds.
        Team.GotoDummyscene();
        Scene.Wait(0.1f);
        Assert.False(Zoneselectionpage.Obj.gameObject.activeSelf);
        Scene.Wait(0.1f);
        Assert.True(Zoneselectionpage.Obj.gameObject.activeSelf && Team.gameObject.activeSelf);
        Scene.Wait(1);
        Assert.False(Team.gameObject.activeSelf);
        Assert.Equal("Character6 Character5 Character4 Character3 Character2", string.Join(" ", Teamselectionpage.SelectedTeamMembers));
    }

    [Fact]
    public void UpgradeAndStoreOpenFromTeamSelection()
    {
        Team.GotoUpgradepage();
        Team.ShowStorenow();
        Scene.Wait(1);
        Assert.True(Upgradepage.Obj.gameObject.activeSelf && Storepage.Obj.gameObject.activeSelf);
        Storepage.Obj.Storedown();
        Assert.False(Storepage.Obj.gameObject.activeSelf);
        Assert.True(Team.gameObject.activeSelf);
    }

    [Fact]
    public void ArrowsBrowseTheCharactersAndWrap()
    {
        // Two Next clicks and one Prev leave character 1 shown alone; two more Prev clicks go to 0
        // and then wrap to 5.
        Team.NextBtnclicked();
        Team.NextBtnclicked();
        Team.PrevBtnclicked();
        Assert.Equal(new[] { false, true, false, false, false, false }, Team.allChars.Select(c => c.activeSelf));
        Team.PrevBtnclicked();
        Team.PrevBtnclicked();
        Assert.True(Team.allChars[5].activeSelf);
    }

    [Fact]
    public void TheFirstTutorialOpensButtonsStepByStep()
    {
        var tutorial = Tutorial.Obj;
        Assert.False(tutorial.Shootbtn.raycastTarget || tutorial.Jumpbtn.enabled || tutorial.Crouchbtn.enabled);
        Assert.True(tutorial.Alltutorialtexts[0].activeSelf);
        Assert.Equal("true", PlayerPrefs.GetString("Tutorialshown"));
        tutorial.Enableshootnow();
        Assert.True(tutorial.Shootbtn.raycastTarget && !tutorial.Zoombtn.raycastTarget);
        tutorial.Enabletexts(3);
        tutorial.EnableCrouchbutton();
        Assert.True(tutorial.Zoombtn.raycastTarget && tutorial.Crouchbtn.enabled);
        tutorial.Enabelallbuttons();
        Assert.True(tutorial.Jumpbtn.enabled && Levelshandler.Obj.Level1players.activeSelf);
    }

    [Fact]
    public void TheTutorialIsSkippedOnceShownOrOnAnotherLevel()
    {
        // The earlier load saved Tutorialshown, so this reload skips the tutorial, and level one
        // players appear between 0.9 and 1.1 seconds. On level 2, even a fresh prefs file keeps
        // both hidden.
        Game.Load();
        Assert.False(TutorialShown());
        Scene.Wait(0.9f);
        Assert.False(Levelshandler.Obj.Level1players.activeSelf);
        Scene.Wait(0.2f);
        Assert.True(Levelshandler.Obj.Level1players.activeSelf);
        UIcontrol.Levelselected = 2;
        File.Delete("PlayerPrefs.txt");
        Game.Load();
        Scene.Wait(2);
        Assert.False(TutorialShown() || Levelshandler.Obj.Level1players.activeSelf);
    }

    [Fact]
    public void ThePlayerStartsAtTheSpawnPoint()
    {
        Assert.Equal("(10, 0, 5)", playercontroller.Obj.transform.position.ToString());
    }

    [Fact]
    public void ChopperSpawnPointsCountAndSpawn()
    {
        // Leveltarget is static and survives loads, so each load should raise it by one;
        // Instantiate appends the clone, so it is the newest object.
        int target = UIcontrol.Leveltarget;
        Game.Load();
        Assert.Equal(target + 1, UIcontrol.Leveltarget);
        SetChoppersetup.Obj.Chopperhealth = 70;
        SetChoppersetup.Obj.CreateChopperNow();
        var chopper = Scene.Objects.Last();
        Assert.Equal("(0, 30, 80)", chopper.transform.position.ToString());
        Assert.Equal(70, chopper.GetComponent<Choppergun>().Health);
    }

    [Fact]
    public void DeathShowsTheNoticeThenTheSurrenderSet()
    {
        Tutorial.Obj.Enabelallbuttons();
        var panel = UIcontrol.Obj.Deathpanel.GetComponent<Showsurrenderbuttonnow>();
        // Zero health must show the panel within UIcontrol's one-second check, with the notice
        // first and the surrender set in its place by five seconds.
        playercontroller.Obj.Health = 0;
        Scene.Wait(1);
        Assert.True(panel.gameObject.activeSelf && panel.Youdiedobj.activeSelf && !panel.Surrenderset.activeSelf);
        Scene.Wait(4);
        Assert.True(panel.Surrenderset.activeSelf && !panel.Youdiedobj.activeSelf);
    }
}
