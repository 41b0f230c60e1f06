// The start: builds the scene that the editor would hold, loads it and runs typed commands (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Entry point for the console run: builds the scene, then runs one command per input line.
/// </summary>
public static class Game
{
    /// <summary>
    /// Reads commands until standard input ends and echoes each one with "&gt; " so the output
    /// reads as a transcript. After each line, Scene.Wait(0) starts any newly active scripts and
    /// runs invokes that are due now, without moving time on.
    /// </summary>
    public static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null; Scene.Wait(0))
        {
            Console.WriteLine("> " + line);
            try
            {
                // Empty words are dropped, so a blank line yields no words at all; words[0] then
                // throws, and the catch prints that as an error instead of stopping the loop.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // GetBaseException unwraps the TargetInvocationException that reflection puts
                // around a failing script method, so the script's own message is printed.
                Console.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
    }

    public static void Load()
    {
        // The prefab is created before Scene.Load clears the object list, so it stays out of the
        // scene: it is never woken or listed by look, and only its clones join the scene.
        Resources.Prefabs["Chopper"] = new GameObject("Chopper").AddComponent<Choppergun>().gameObject;
        Scene.Load(Build);
    }

    /// <summary>
    /// Apart from wait, load and look, a line gives an object, a member and a value. For example,
    /// "playercontroller Health 0" sets that field on each script of the first object with that
    /// name, converting "0" to int; a public method with that name is called with the value
    /// converted for each parameter.
    /// </summary>
    static void Run(string[] words)
    {
        if (words[0] == "wait") Scene.Wait(float.Parse(words[1]));
        else if (words[0] == "load") Load();
        else if (words[0] == "look") Look();
        else
        {
            // First throws when no object has the name; when several share a name, only the
            // earliest created is reached.
            foreach (var script in Scene.Objects.First(o => o.name == words[0]).GetComponents<MonoBehaviour>())
            {
                var method = script.GetType().GetMethod(words[1]);
                // When no method matches, ?. skips the whole call, and a method with no parameters
                // never reads words[2]; GetMethod throws on an overloaded name.
                method?.Invoke(script, method.GetParameters().Select(p => Convert.ChangeType(words[2], p.ParameterType)).ToArray());
                var field = script.GetType().GetField(words[1]);
                field?.SetValue(script, Convert.ChangeType(words[2], field.FieldType));
            }
        }
    }

    static void Look()
    {
        // Objects under an inactive parent are skipped as well, since activeInHierarchy follows
        // the parent chain.
        foreach (var obj in Scene.Objects.Where(o => o.activeInHierarchy))
        {
            var image = obj.GetComponent<Image>();
            var position = obj.transform.position;
            // Components an object lacks give null parts, which are dropped, and an object at the
            // origin gets no "at" part.
            Console.WriteLine(string.Join(", ", new[]
            {
                obj.name,
                image ? "image " + image.sprite?.name + (image.enabled ? "" : " hidden") + (image.raycastTarget ? "" : " untouchable") : null,
                obj.GetComponent<Text>()?.text,
                obj.GetComponent<Button>()?.interactable == false ? "off" : null,
                obj.GetComponent<Animator>()?.lastTrigger,
                obj.GetComponent<Choppergun>() ? "health " + obj.GetComponent<Choppergun>().Health : null,
                position.Equals(default(Vector3)) ? null : "at " + position
            }.Where(part => part != null)));
        }
    }

    static T Add<T>(string name, Component parent = null, bool active = true) where T : Component, new()
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent?.transform;
        obj.SetActive(active);
        // For Transform the constructor has already added one, so GetComponent returns it rather
        // than adding a second.
        return obj.GetComponent<T>() ?? obj.AddComponent<T>();
    }

    static Image Picture(string name, Component parent = null, bool active = true)
    {
        var image = Add<Image>(name, parent, active);
        // Naming the sprite after the object lets look print "image Background" and the like.
        image.sprite = new Sprite { name = name };
        return image;
    }

    /// <summary>
    /// Runs inside Scene.Load while lifecycle calls are held back, so every reference is wired
    /// before any Awake. Scripts on objects made inactive here stay unwoken until those objects are
    /// shown.
    /// </summary>
    static void Build()
    {
        var menu = Add<Menupage>("Menupage");
        menu.Bgimage = Picture("Background");
        menu.Teamselecitonbg = new Sprite { name = "Teamselectionbackground" };
        menu.Buttonsound = menu.gameObject.AddComponent<AudioSource>();

        var ui = Add<UIcontrol>("UIcontrol");
        var death = Add<Showsurrenderbuttonnow>("Showsurrenderbuttonnow", ui, false);
        ui.Deathpanel = death.gameObject;
        death.Youdiedobj = Add<Transform>("Youdied", death).gameObject;
        death.Surrenderset = Add<Transform>("Surrenderset", death).gameObject;

        var levels = Add<Levelshandler>("Levelshandler");
        levels.Level1players = Add<Transform>("Level1players", levels, false).gameObject;
        Add<playercontroller>("playercontroller");
        Add<Setplayerposition>("Setplayerposition").transform.position = new Vector3(10, 0, 5);
        Add<SetChoppersetup>("SetChoppersetup").transform.position = new Vector3(0, 30, 80);
        Add<Zoneselectionpage>("Zoneselectionpage");
        Add<Upgradepage>("Upgradepage");
        Add<Storepage>("Storepage");

        var team = Add<Teamselectionpage>("Teamselectionpage");
        team.AllcheckItems = new CheckItem[6];
        for (int i = 0; i < 6; i++)
        {
            var item = team.AllcheckItems[i] = Add<CheckItem>("CheckItem", team);
            item._Upgradetype = (Upgradetype)i;
            item.Playericon = new Sprite { name = "Icon" + (i + 1) };
            item.Checkmark = Add<Transform>("Checkmark" + (i + 1), item, false).gameObject;
        }
        team.Emptyboximg = new Sprite { name = "Emptybox" };
        // Five null entries give the list its five-slot length from the start.
        team.Selectedcheckitem = new List<CheckItem>(new CheckItem[5]);
        team.Allselectedcharacters = new Image[5];
        team.Allselectedcharacterimgs = new Image[5];
        team.Deletebuttons = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            team.Allselectedcharacters[i] = Picture("Slot" + (i + 1), team);
            team.Allselectedcharacters[i].gameObject.AddComponent<Animator>();
            team.Allselectedcharacterimgs[i] = Add<Image>("Slotimage" + (i + 1), team);
            team.Allselectedcharacterimgs[i].sprite = team.Emptyboximg;
            team.Deletebuttons[i] = Picture("Delete" + (i + 1), team, false);
        }
        team.Nextbutton = Add<Button>("Nextbutton", team);
        team.Storetext = Add<Text>("Storetext", team);
        team.allChars = Enumerable.Range(1, 6).Select(i => Add<Transform>("Character" + i, team, false).gameObject).ToList();
        team.Setanim = team.gameObject.AddComponent<Animator>();

        var tutorial = Add<Tutorial>("Tutorial");
        // Every public Image field of Tutorial gets a picture named after that field.
        foreach (var field in typeof(Tutorial).GetFields().Where(field => field.FieldType == typeof(Image)))
        {
            field.SetValue(tutorial, Picture(field.Name));
        }
        tutorial.Alltutorialtexts = Enumerable.Range(0, 5).Select(i => Add<Transform>("Step" + i, tutorial).gameObject).ToArray();
    }
}
