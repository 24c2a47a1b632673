/*
 * Tests for the shark's eating, damage, camera shake, bumps and animator parameters, all on the
 * player built by MakeShark. Prey places a tagged trigger sphere under a holder at a given point,
 * so it overlaps the 0.8-radius eat zone at the origin or wherever the shark is moved. Frame runs
 * one 60 Hz frame. Each test then reads the result from health, GameManager counters, destroyed
 * objects, log lines and Animator parameters.
 */
using UnityEngine;
using Xunit;
using F = e_TYPES_OF_FISH;

public class SharkTests : SceneTest
{
    /// <summary>
    /// The Animator sits on the shark root, which is the eat zone's parent.
    /// </summary>
    static Animator Anim(SharkHandler h) { return h.transform.parent.GetComponent<Animator>(); }

    static float Health { get { return PlayerController.Instance.mf_health; } }

    /// <summary>A tagged creature with a trigger under its holder, at the given point.</summary>
    static GameObject Prey(string tag, GameObject holder, Vector3 at)
    {
        // The object's name and tag are both the given tag, and it sits under the holder so the
        // holder's lifetime can be checked.
        var g = Make(tag, tag, holder.transform);
        g.transform.position = at;
        Sphere(g, 0.5f, true);
        return g;
    }

    static void Frame() { EngineHost.RunFrame(1f / 60f); }

    [Fact]
    public void AnySharkEatsSmallFishAndTheGroupGoesOnceEmpty()
    {
        var h = MakeShark("Shark_1"); // its table refuses SARDINE, but small fish skip the table
        PlayerController.Instance.mf_health = 900f;
        var school = Make("School");
        var first = Prey("Fish", school, Vector3.zero);
        first.AddComponent<AiBehaviour>().enum_FishType = F.SmallFish; // it wanders, and is food too
        var food = first.AddComponent<Behaviour_AiFish>();
        food.enum_FishType = F.SARDINE;
        food.isTreasureSpecies = true;
        Prey("Fish", school, new Vector3(0, 0, 10)).AddComponent<Behaviour_AiFish>().enum_FishType = F.SARDINE;
        school.AddComponent<AiObjectsInScene>();
        Activate(school);

        Frame(); Frame();
        // Unity's overloaded equality makes a destroyed object compare equal to null, even though
        // the C# reference remains.
        Assert.True(first == null);
        // The school remains while its second fish is still alive.
        Assert.True(school != null);
        // 900 + 70 for one sardine gives 970.
        Assert.Equal(970f, Health);
        Assert.True(Anim(h).GetBool("Eating"));
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.Equal(new[] { F.SARDINE }, GameManager.Instance.mlist_rareFishesFound);

        // Moving the root also moves the eat zone, its child, onto the second fish at z 10.
        h.transform.parent.position = new Vector3(0, 0, 10);
        Frame(); Frame();
        Assert.True(school == null);
        Assert.Equal(1000f, Health); // 970 + 70, kept at the maximum
        Assert.Equal(2, GameManager.Instance.mi_fishesEaten);
        // Each sardine scores (int)(70 / 1.3), which is 53.
        Assert.Equal(2 * 53, GameManager.Instance.mi_score); // 70 / 1.3
    }

    [Fact]
    public void SmallCrabLeavesTheMapInsteadOfTellingItsGroup()
    {
        MakeShark();
        var holder = Make("Crabs");
        var crab = Prey("Fish", holder, Vector3.zero);
        crab.name = "SMALL CRAB";
        crab.AddComponent<Behaviour_AiFish>().enum_FishType = F.BG_FISH;
        // The crab's holder is listed on the map, so the test can check that it is taken off the
        // list.
        MapHandler.Instance.mg_mapObjects.Add(holder);
        Activate(holder);

        Frame();
        Assert.True(crab == null);
        Assert.Empty(MapHandler.Instance.mg_mapObjects);
        // This log line would show a message sent to the holder with nothing to answer it.
        Assert.False(Logged("CheckIfEmpty has no receiver"));
    }

    [Theory]
    [InlineData("Shark_10", "MediumFish", F.BENGALINI, 640f)]
    [InlineData("Shark_1", "MediumFish", F.BENGALINI, 500f)]
    [InlineData("Shark_7", "LargeFish", F.TUNA, 660f)]
    [InlineData("Shark_10", "LargeFish", F.MANTA, 500f)] // in no shark's table
    public void MediumAndLargeFishAreEatenOnlyWhereTheSharksTableAllows(string shark, string tag, F type, float health)
    {
        var h = MakeShark(shark);
        var body = Make("Body");
        var ai = Prey(tag, body, Vector3.zero).AddComponent<Behaviour_AiFish>();
        ai.enum_FishType = type;
        ai.isTreasureSpecies = true;
        MapHandler.Instance.mg_mapObjects.Add(body);
        Activate(body);

        Frame();
        // Health starts at 500, so any gain means the fish was eaten. For example, BENGALINI gives
        // 640, which is +140.
        bool eaten = health > 500f;
        Assert.Equal(eaten, body == null);
        Assert.Equal(!eaten, Logged("Cant Eat"));
        Assert.Equal(eaten, Anim(h).GetBool("Eating"));
        Assert.Equal(health, Health);
        // The score is the health gained divided by 1.3: (int)(140 / 1.3) = 107, (int)(160 / 1.3)
        // = 123, and 0 when nothing was eaten.
        Assert.Equal((int)((health - 500f) / 1.3f), GameManager.Instance.mi_score);
        Assert.Equal(eaten ? 1 : 0, GameManager.Instance.mi_fishesEaten);
        Assert.Equal(eaten, GameManager.Instance.mlist_rareFishesFound.Contains(type));
        Assert.Equal(eaten, MapHandler.Instance.mg_mapObjects.Count == 0);
    }

    [Theory]
    [InlineData("Shark_10", true)]
    [InlineData("Shark_2", false)]
    public void ScubaDiverIsEatenOnlyWhereTheSharksTableAllows(string shark, bool eaten)
    {
        var h = MakeShark(shark);
        var team = Make("Team");
        Make("Aim", "DiverAimPoint", team.transform); // what the diver's Start needs
        var diver = Prey("ScubaDiver", team, Vector3.zero).AddComponent<ScubaDiverBehaviour>();
        diver.enumType = F.MIDGET_SHARK;
        diver.anim_control = diver.gameObject.AddComponent<Animator>();
        // The diver gets one move point, a child of the same team.
        diver._playerMovePointArray = new[] { Make("Point", parent: team.transform).transform };
        Activate(team);

        Frame();
        Assert.Equal(eaten, team == null);
        Assert.Equal(!eaten, Logged("Cant Eat"));
        Assert.Equal(eaten, Anim(h).GetBool("Eating"));
        // A diver gives +190 health, and (int)(190 / 1.3) = 146 score.
        Assert.Equal(eaten ? 690f : 500f, Health);
        Assert.Equal(eaten ? 146 : 0, GameManager.Instance.mi_score); // 190 / 1.3
        Assert.Equal(eaten ? 1 : 0, GameManager.Instance.mi_scubaDiversKilled);
        // A diver counts as a diver kill, not as a fish eaten.
        Assert.Equal(0, GameManager.Instance.mi_fishesEaten);
    }

    [Theory]
    [InlineData(F.X_RAY, 1500f, 500f)]
    [InlineData(F.OCTOPUS, 1500f, 1250f)]
    [InlineData(F.NONE, 1500f, 750f)]
    [InlineData(F.TUNA, 1500f, 1500f)]
    [InlineData(F.X_RAY, 500f, 0f)] // kept at 0
    public void DamageCostsHealthBySpeciesAndAlwaysShowsTheHit(F type, float start, float health)
    {
        var h = MakeShark();
        // The maximum is raised so a starting health of 1500 fits. The frame lets the scripts
        // start before the hit.
        PlayerController.Instance.mf_maxHealth = 2000f;
        PlayerController.Instance.mf_health = start;
        Frame();

        h.DamageTaken(type);
        // From 1500, X_RAY costs 1000, OCTOPUS 250, NONE 750 and TUNA 0. From 500, X_RAY would
        // reach -500 and stops at 0.
        Assert.Equal(health, Health);
        Assert.True(Anim(h).GetBool("TakeHit"));
        Color c = UIHandler.Instance.mImg_bloodScreen.color;
        // Right after a hit the blood screen is opaque red.
        Assert.Equal((1f, 0f, 0f, 1f), (c.r, c.g, c.b, c.a));
    }

    [Fact]
    public void AnotherSharkHandlerSwitchedOffLeavesTheRegisteredOneTakingHits()
    {
        var h = MakeShark();
        var other = Make("Fin", parent: h.transform.parent); // a second child with the script
        other.AddComponent<SharkHandler>();
        Frame();
        // The second handler woke during the frame and is then switched off, yet the hit still
        // reaches the first shark's animator.
        other.SetActive(false);

        h.DamageTaken(F.X_RAY);
        Assert.True(Anim(h).GetBool("TakeHit"));
    }

    [Fact]
    public void CameraShakesOnceAtATimeAndCanShakeAgain()
    {
        var h = MakeShark();
        Transform cam = GameObject.Find("Camera").transform;
        Frame();

        h.CamEffect();
        // 0.25 s into the shake the camera is turned and the blood is fading.
        EngineHost.RunSeconds(0.25f);
        Assert.True(Quaternion.Angle(cam.rotation, Quaternion.identity) > 0f);
        Assert.True(Anim(h).GetBool("TakeHit"));
        Assert.True(UIHandler.Instance.mImg_bloodScreen.color.a < 1f); // the blood fades
        h.CamEffect(); // during the shake: the hit effect again, no new shake
        Color c = UIHandler.Instance.mImg_bloodScreen.color;
        Assert.Equal((1f, 0f, 0f, 1f), (c.r, c.g, c.b, c.a));
        // 0.55 s after the first call the camera is level again, so the second call did not
        // lengthen the shake.
        EngineHost.RunSeconds(0.3f);
        Assert.Equal(0f, Quaternion.Angle(cam.rotation, Quaternion.identity));

        h.CamEffect();
        EngineHost.RunSeconds(0.1f);
        Assert.True(Quaternion.Angle(cam.rotation, Quaternion.identity) > 0f);
    }

    [Theory]
    [InlineData(eGAME_STATE.eGame_Running, "Mine", 8, true, false)]
    [InlineData(eGAME_STATE.eGame_Running, "Untagged", 8, false, true)]
    [InlineData(eGAME_STATE.eGame_Running, "Untagged", 9, false, false)]
    [InlineData(eGAME_STATE.GAME_START, "Mine", 8, false, false)]
    public void BumpsLogMinesAndRaiseDustFromTheGroundWhileRunning(eGAME_STATE state, string tag, int layer, bool mine, bool dust)
    {
        StaticVariables.mGameState = state;
        var h = MakeShark();
        h._layer = 1 << 8; // the ground's layer, as the inspector stores the mask
        // This is a non-trigger sphere on the eat zone, so overlapping the thing counts as a
        // collision, not a trigger.
        Sphere(h.gameObject, 0.5f, false); // the body that bumps
        var thing = Make("Thing", tag);
        thing.layer = layer;
        Sphere(thing, 0.5f, false);
        Activate(thing);

        Frame();
        Assert.Equal(mine, Logged("Mine Collider Detected"));
        Assert.Equal(dust, h.particle_dustImpact.isPlaying);
    }

    [Fact]
    public void SwimSpeedHalvesWithoutBoosterAndTurnsLatch()
    {
        var h = MakeShark();
        var p = PlayerController.Instance;
        Animator anim = Anim(h);
        p._fMoveValue = 1f;
        p.f_boosterValue = 1f;
        p.b_isPlayerBoosterEnabled = true;
        Frame();
        // With move and booster values both 1, SwimSpeed reads 1 while the booster is on and 0.5
        // when it is off.
        Assert.Equal(1f, anim.GetFloat("SwimSpeed"));
        p.b_isPlayerBoosterEnabled = false;
        Frame();
        Assert.Equal(0.5f, anim.GetFloat("SwimSpeed"));

        // A turn sets SwimType once; only input back in the dead zone clears it.
        float[] input = { 1f, -1f, 0f, -1f };
        // Input 1 sets -1, and a following -1 leaves it at -1. Input 0 clears it, and then -1 sets
        // 1.
        int[] type = { -1, -1, 0, 1 };
        for (int i = 0; i < input.Length; i++)
        {
            p._fHorizontalInput = input[i];
            Frame();
            Assert.Equal(type[i], anim.GetInteger("SwimType"));
        }
    }

    [Fact]
    public void SideScrollerSwimsWhileTurningEitherWay()
    {
        var h = MakeShark();
        h.mscript_animControl.mb_sideScrollerGame = true;
        var side = h.transform.parent.gameObject.AddComponent<SharkSideScrollerControls>();
        // Turning either way makes SwimAnimSpeed 1; with no turn it drops to 0.
        side.turnInput = -1f;
        Frame();
        Assert.Equal(1f, Anim(h).GetFloat("SwimAnimSpeed"));
        side.turnInput = 0f;
        Frame();
        Assert.Equal(0f, Anim(h).GetFloat("SwimAnimSpeed"));
    }
}
