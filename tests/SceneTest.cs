using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in holds one scene, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene (no objects, time 0, no PlayerPrefs, an empty log), builds
/// the objects it needs as the game's scene would, and runs frames.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
        EngineHost.echo = false;
    }

    /// <summary>A root starts inactive, so its scripts wake when Activate is called, after their
    /// fields are set; a child wakes with its root.</summary>
    protected static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
    {
        var g = new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        else g.SetActive(false);
        return g;
    }

    protected static void Activate(params GameObject[] roots)
    {
        foreach (GameObject root in roots) root.SetActive(true);
    }

    protected static SphereCollider Sphere(GameObject g, float radius, bool trigger)
    {
        var s = g.AddComponent<SphereCollider>();
        s.radius = radius;
        s.isTrigger = trigger;
        return s;
    }

    protected static bool Logged(string text)
    {
        return EngineHost.log.Exists(line => line.Contains(text));
    }

    /// <summary>The game scene's player: a root (tagged Player, at the origin, facing +z) with
    /// PlayerController, SharkAnimationController, an Animator and a sphere; its first child the
    /// "EatZone" with SharkHandler and a trigger sphere. Also the UIHandler with its blood screen,
    /// GameManager, MapHandler and the "Camera" (MainCamera, AutoCam following the shark). All
    /// active; health starts at 500 of 1000.</summary>
    protected static SharkHandler MakeShark(string sharkName = "Shark_10")
    {
        var ui = Make("UIHandler");
        ui.AddComponent<UIHandler>().mImg_bloodScreen = Make("BloodScreen", parent: ui.transform).AddComponent<Image>();
        var game = Make("GameManager");
        game.AddComponent<GameManager>();
        var map = Make("MapHandler");
        map.AddComponent<MapHandler>();

        var shark = Make(sharkName, "Player");
        shark.AddComponent<PlayerController>().mf_health = 500f;
        var animControl = shark.AddComponent<SharkAnimationController>();
        shark.AddComponent<Animator>();
        Sphere(shark, 1f, false);
        var eatZone = Make("EatZone", "EatZone", shark.transform);
        var handler = eatZone.AddComponent<SharkHandler>();
        handler.prefab_blood = Make("Blood");
        handler.mscript_animControl = animControl;
        handler.particle_dustImpact = eatZone.AddComponent<ParticleSystem>();
        Sphere(eatZone, 0.8f, true);

        var cam = Make("Camera", "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        handler.mscript_camControl = cam.AddComponent<AutoCam>();
        handler.mscript_camControl.target = shark.transform;

        Activate(ui, game, map, shark, cam);
        return handler;
    }
}
