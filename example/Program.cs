// The host's part, which Unity and the game scene play in the real game: builds the game scene in
// code (each object's inspector fields set before it is activated), then runs frames while the
// player shark swims through a school of sardines.
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>A root starts inactive, so its scripts wake only once their fields are set; a child
    /// wakes with its root.</summary>
    static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
    {
        var g = new GameObject(name);
        g.tag = tag;
        if (parent != null) g.transform.SetParent(parent, false);
        else g.SetActive(false);
        return g;
    }

    static void Main()
    {
        var ui = Make("UIHandler");
        var uiHandler = ui.AddComponent<UIHandler>();
        uiHandler.mImg_bloodScreen = Make("BloodScreen", parent: ui.transform).AddComponent<Image>();
        var game = Make("GameManager");
        game.AddComponent<GameManager>();
        var map = Make("MapHandler");
        map.AddComponent<MapHandler>();

        var shark = Make("Shark_10", "Player");
        var controls = shark.AddComponent<PlayerController>();
        controls.mf_health = 500f;
        var animControl = shark.AddComponent<SharkAnimationController>();
        shark.AddComponent<Animator>();
        shark.AddComponent<SphereCollider>().radius = 1f;
        var eatZone = Make("EatZone", "EatZone", shark.transform);
        eatZone.transform.localPosition = new Vector3(0, 0, 1.5f);
        var sharkHandler = eatZone.AddComponent<SharkHandler>();
        sharkHandler.prefab_blood = Make("Blood");    // missing art: a blank placeholder
        sharkHandler.mscript_animControl = animControl;
        var mouth = eatZone.AddComponent<SphereCollider>();
        mouth.isTrigger = true;
        mouth.radius = 0.8f;

        var cam = Make("Camera", "MainCamera");
        cam.transform.position = new Vector3(0, 2, -6);
        cam.AddComponent<Camera>();
        var autoCam = cam.AddComponent<AutoCam>();
        autoCam.target = shark.transform;
        sharkHandler.mscript_camControl = autoCam;

        var school = Make("School");
        for (int i = 0; i < 5; i++)
        {
            var fish = Make("Sardine " + i, "Fish", school.transform);
            fish.transform.position = new Vector3(i % 2 == 0 ? 0.3f : -0.3f, 0, 4 + 3 * i);
            fish.AddComponent<Behaviour_AiFish>().enum_FishType = e_TYPES_OF_FISH.SARDINE;
            var body = fish.AddComponent<SphereCollider>();
            body.isTrigger = true;
            body.radius = 0.5f;
        }
        school.AddComponent<AiObjectsInScene>();

        foreach (var root in new[] { ui, game, map, shark, cam, school }) root.SetActive(true);

        // The player's input: full speed ahead for four seconds.
        const float dt = 1f / 60f;
        for (int frame = 0; frame < 240; frame++)
        {
            controls._fMoveValue = 1f;
            shark.transform.Translate(Vector3.forward * 5f * dt);
            EngineHost.RunFrame(dt);
        }

        System.Console.WriteLine();
        System.Console.WriteLine("Health: " + PlayerController.Instance.mf_health + " / " + PlayerController.Instance.mf_maxHealth);
        System.Console.WriteLine("Score: " + GameManager.Instance.mi_score);
        System.Console.WriteLine("Fish eaten: " + GameManager.Instance.mi_fishesEaten);
        System.Console.WriteLine("School left in the scene: " + (GameObject.Find("School") != null));
    }
}
