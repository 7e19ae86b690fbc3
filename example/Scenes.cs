// Does the Unity engine's part on the stand-in in stubs/UnityEngine: builds the scenes and wires their
// fields as the editor would, clicks the menu button named by the first argument and runs the clock.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    /// <summary>
    /// Menu builds one button object holding the Animator and AudioSource, one black cover with its
    /// SpriteRenderer, and one menu object holding all three behaviours. Each behaviour is wired to
    /// those same objects, so a click on any of them animates the same button and fades the same
    /// cover.
    /// </summary>
    public static (LoadLevel1 play, Contr controls, ExitGame exit) Menu()
    {
        var black = new GameObject("black cover");
        var sprBl = black.AddComponent<SpriteRenderer>();
        var button = new GameObject("button");
        var anim = button.AddComponent<Animator>();
        var cl = button.AddComponent<AudioSource>();
        var menu = new GameObject("menu");
        // The three buttons' behaviours share the same four fields.
        T Wire<T>(T behaviour)
        {
            // The three behaviour types share these field names but no common type here, so the
            // tuple assignment binds by name at run time. A behaviour lacking one of the fields
            // throws a RuntimeBinderException when Menu runs, not at compile time.
            dynamic b = behaviour;
            (b.cl, b.anim, b.black, b.sprBl) = (cl, anim, black, sprBl);
            return behaviour;
        }
        return (Wire(menu.AddComponent<LoadLevel1>()), Wire(menu.AddComponent<Contr>()), Wire(menu.AddComponent<ExitGame>()));
    }

    public static ArtegaBeh Fight()
    {
        var boss = new GameObject("boss");
        boss.AddComponent<Animator>();
        var beh = boss.AddComponent<ArtegaBeh>();
        beh.zamah = new GameObject("swing sound").AddComponent<AudioSource>();
        beh.puzozv = new GameObject("belly sound").AddComponent<AudioSource>();
        beh.boxleft = new GameObject("left hit box");
        beh.boxright = new GameObject("right hit box");
        beh.heart = new GameObject("heart");
        beh.puzo = new GameObject("belly box");
        beh.hpBAr = new GameObject("health bar");
        // The tests wait boss.animT after a swing's hit box moves in before checking it has moved
        // back out, so this value sets that wait.
        beh.animT = 0.5f;
        return beh;
    }

    public static int Main(string[] args)
    {
        var (play, controls, exit) = Menu();
        // No argument, or any word other than these three, gives null and so the usage message
        // with exit code 2.
        Action click = (args.Length > 0 ? args[0] : "") switch
        {
            "play" => play.Loaddd,
            "controls" => controls.Ctrl1,
            "exit" => exit.Ex,
            _ => null,
        };
        if (click == null)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- play|controls|exit [seconds, default 120]");
            return 2;
        }
        // The hook must be set before click(), because LoadScene invokes onLoad at once. Only
        // "SampleScene" builds the fight, so "controls" just records the scene name, and "exit"
        // ends the run by quitting.
        SceneManager.onLoad = name => { if (name == "SampleScene") Fight(); };
        click();
        // Invariant culture makes "1.5" parse the same whatever the machine's locale. Advance
        // returns early if the game quits before the given seconds pass.
        Engine.Advance(args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 120);
        return 0;
    }
}
