using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using F = e_TYPES_OF_FISH;

public class CreatureTests : SceneTest
{
    /// <summary>
    /// One frame of 1/60 s, so 60 calls make one second of game time.
    /// </summary>
    static void Frame() { EngineHost.RunFrame(1f / 60f); }

    /// <summary>
    /// RunSeconds rounds seconds × 60 to whole frames: Run(1.9f) is 114 frames and Run(0.2f) is 12,
    /// so such a pair checks a 2 s limit 0.1 s before and 0.1 s after it.
    /// </summary>
    static void Run(float seconds) { EngineHost.RunSeconds(seconds); }

    /// <summary>
    /// The player is tagged Player, gets a sphere of radius 1 and is activated at once, so the next
    /// physics step can pair it with a creature's trigger sphere.
    /// </summary>
    static GameObject Player(Vector3 at)
    {
        var p = Make("Player", "Player");
        p.transform.position = at;
        Sphere(p, 1f, false);
        Activate(p);
        return p;
    }

    /// <summary>A creature root (not yet active) with the AI and an Animator on its "Body" child,
    /// as most kinds sit.</summary>
    static AiBehaviour Creature(F kind, Vector3 at, float speed = 3f)
    {
        var root = Make("Creature");
        root.transform.position = at;
        // The AI sits on the Body child, so the tests read movement from ai.transform.parent, the
        // root; small fish are the exception and move ai.transform itself.
        var body = Make("Body", parent: root.transform);
        body.AddComponent<Animator>();
        var ai = body.AddComponent<AiBehaviour>();
        ai.enum_FishType = kind;
        ai.mf_swimSpeed = speed;
        return ai;
    }

    /// <summary>A creature at (0, 0, 10) with a ChildTriggerDetection sensor under its body.</summary>
    static AiBehaviour Relay(F kind)
    {
        // The creature sits 10 along z: a player moved to (0, 0, 9) is 1 unit away, inside the 2 +
        // 1 reach of sensor and player spheres, while a player at the origin is 10 away and
        // outside it.
        var ai = Creature(kind, new Vector3(0, 0, 10));
        // A squid relay also needs a SquidBehaviour with its ink effect; the squid case of the
        // theory below then expects no line containing Ink in the log.
        if (kind == F.E_SQUID)
            ai.gameObject.AddComponent<SquidBehaviour>().meffct_inkSquirt = ai.gameObject.AddComponent<ParticleSystem>();
        var sensor = Make("Sensor", parent: ai.transform);
        sensor.AddComponent<ChildTriggerDetection>();
        // ChildTriggerDetection on this trigger sphere receives the relay's events; Physics.Step
        // never pairs the sensor with its own creature, because one transform is an ancestor of
        // the other.
        Sphere(sensor, 2f, true);
        return ai;
    }

    static ScubaDiverBehaviour Diver(Vector3 at, params Vector3[] points)
    {
        Activate(Make("Aim", "DiverAimPoint"));
        var g = Make("Diver", "ScubaDiver");
        g.transform.position = at;
        var d = g.AddComponent<ScubaDiverBehaviour>();
        d.enumType = F.E_SCUBA;
        d.anim_control = g.AddComponent<Animator>();
        d.mf_swimSpeed = 1f;
        // Each waypoint is a separate root object outside the diver's hierarchy, so moving the
        // diver leaves its points where they are.
        d._playerMovePointArray = System.Array.ConvertAll(points, p =>
        {
            var point = Make("Point");
            point.transform.position = p;
            return point.transform;
        });
        var sensor = Make("Sensor", parent: g.transform);
        // The sensor reports to the diver through mscript_scuba; with radius 2 here and 1 on the
        // player, they meet once the player is within 3 units of the diver.
        sensor.AddComponent<ChildTriggerDetection>().mscript_scuba = d;
        Sphere(sensor, 2f, true);
        return d;
    }

    /// <summary>
    /// Only listed types copy the inspector values (health 40, attack 4, speed 2) into max health,
    /// attack power and swim speed when activated; an unlisted Whale keeps all three at zero.
    /// </summary>
    [Theory]
    [InlineData(F.ENEMY_LEOPARD_01, true)]
    [InlineData(F.BLUE_CRAB, true)]
    [InlineData(F.Whale, false)]
    public void AwakeGivesListedTypesTheirInspectorAttributes(F type, bool listed)
    {
        var g = Make("Creature");
        var c = g.AddComponent<SeaCreatureHandler>();
        c.enum_FishType = type;
        c.mf_health = 40f;
        c.mf_atkPower = 4f;
        c.mf_speed = 2f;
        Activate(g);
        Assert.Equal(listed ? (40f, 4f, 2f) : (0f, 0f, 0f), (c.mf_maxHealth, c.mf_attackPower, c.mf_swimSpeed));
    }

    [Fact]
    public void WhaleOnAChildMovesItsParentLegAfterLeg()
    {
        Player(new Vector3(0, 0, -60));
        var ai = Creature(F.Whale, Vector3.zero, 1.25f); // legs of 1.25 / 1.25 = 1 s
        var fish = ai.transform.parent;
        Activate(fish.gameObject);
        // With 1 s legs, the readings at 1.5 s and 3.5 s fall in different legs: the root must
        // have left the origin, moved again between them, still carry an iTween, and logged no
        // ERROR line.
        Run(1.5f);
        Vector3 second = fish.position;
        Run(2f);
        Assert.NotEqual(Vector3.zero, second);
        Assert.NotEqual(second, fish.position);
        Assert.NotNull(fish.GetComponent<iTween>());
        Assert.False(Logged("ERROR"));
    }

    [Theory]
    [InlineData(F.Stingray)] // its own ray
    [InlineData(F.SmallFish)] // small fish skip their own ray: a FishCollisionCheck's
    public void ObstacleAheadDropsThePathAndWanderingResumesAfterTwoSeconds(F kind)
    {
        Player(new Vector3(0, 0, -60));
        var ai = Creature(kind, Vector3.zero, 10f);
        ai.mf_rayCastLength = 5f;
        ai._layerMask = 1; // the rock's layer
        if (kind == F.SmallFish)
            ai.gameObject.AddComponent<FishCollisionCheck>()._layerMask = 1;
        var fish = kind == F.SmallFish ? ai.transform : ai.transform.parent;
        Activate(ai.transform.parent.gameObject);
        var rock = Make("Rock");
        // A unit sphere 3 along the line to the first target lies 2 units ahead of the fish,
        // inside the 5-unit ray; a mask of 1 passes only layer 0 in the stub's test 1 << layer.
        rock.transform.position = ai.mv_movePosition.normalized * 3f; // on its way
        Sphere(rock, 1f, false);
        Activate(rock);
        Frame();
        Frame();
        // The position and target after the second frame are the reference: for 1.9 s no tween may
        // run and the fish stays put, and by 2.1 s a new tween heads for a different target.
        Vector3 stop = fish.position, target = ai.mv_movePosition;

        Run(1.9f);
        Assert.Null(fish.GetComponent<iTween>());
        Assert.Equal(stop, fish.position);
        Run(0.2f);
        Assert.NotNull(fish.GetComponent<iTween>());
        Assert.NotEqual(target, ai.mv_movePosition);
    }

    [Fact]
    public void FleeingTurnsAwayFromThePlayerForThreeSecondsThenWanders()
    {
        Player(Vector3.zero);
        var ai = Creature(F.Swordfish, new Vector3(0, 0, 5));
        var fish = ai.transform.parent;
        fish.rotation = Quaternion.LookRotation(Vector3.right);
        Activate(fish.gameObject);
        // Called directly rather than through physics; the fish starts facing +x, sideways to the
        // player, so the turn away is part of what is checked.
        ai.DetectPlayerShark();

        Run(2.9f);
        Assert.True(ai.mb_TurnAwayFromPlayer);
        Assert.Null(fish.GetComponent<iTween>());
        // A dot product above 0.99 puts the heading within about 8 degrees of straight away from
        // the player at the origin.
        Assert.True(Vector3.Dot(fish.forward, fish.position.normalized) > 0.99f);
        Assert.True(fish.position.magnitude > 10f);
        Run(0.2f);
        Assert.False(ai.mb_TurnAwayFromPlayer);
        Assert.NotNull(fish.GetComponent<iTween>());
    }

    [Fact]
    public void JellyfishStandsTenDegreesFromUprightLeaningWhereItDrifts()
    {
        Player(new Vector3(0, 0, -60));
        var ai = Creature(F.JellyFish, Vector3.zero, 100f); // drifts of 200 s
        ai.transform.localPosition = new Vector3(10, 0, 0); // its targets lie around +x of the bell
        var jelly = ai.transform.parent;
        Activate(jelly.gameObject);
        // Forward.y equal to sin 80°, about 0.985, to three places puts the forward axis 10
        // degrees off vertical; the horizontal parts of forward and of the way to the target must
        // agree within about 8 degrees.
        System.Action<Vector3> leansToTarget = from =>
        {
            Vector3 f = jelly.forward, to = ai.mv_movePosition - from;
            Assert.Equal(Mathf.Sin(80f * Mathf.Deg2Rad), f.y, 3);
            Assert.True(Vector3.Dot(new Vector3(f.x, 0, f.z).normalized, new Vector3(to.x, 0, to.z).normalized) > 0.99f);
        };
        Run(5.1f); // the wander step's iTween turn
        leansToTarget(Vector3.zero);

        Vector3 at = jelly.position;
        ai.TurnAway(); // the obstacle's DOTween turn
        Run(5.1f);
        leansToTarget(at);
    }

    [Fact]
    public void AttackingMackerelSwimsAtThePlayer()
    {
        Player(Vector3.zero);
        var ai = Creature(F.Mackerel, new Vector3(0, 0, 10));
        ai.mb_AttackPlayer = true;
        var fish = ai.transform.parent;
        fish.rotation = Quaternion.LookRotation(new Vector3(0, 0, -1)); // facing the player
        Activate(fish.gameObject);
        ai.TurnAway(); // its path dropped for 2 s
        // The attack overrides the dropped path: at speed 3, 1.5 s of swimming covers about 4.5
        // units, so z falls from 10 to roughly 5.5.
        Run(1.5f);
        Assert.InRange(fish.position.z, 5f, 6f);
    }

    [Fact]
    public void SquidInksAndDarkensTheScreenOncePerVisit()
    {
        StaticVariables.mGameState = eGAME_STATE.eNORMAL_STATE;
        var player = Player(new Vector3(0, 0, -60));
        var ai = Creature(F.Squid, Vector3.zero);
        var squid = ai.gameObject.AddComponent<SquidBehaviour>();
        var ink = squid.meffct_inkSquirt = ai.gameObject.AddComponent<ParticleSystem>();
        var blind = squid.mImg_blind = Make("Blind").AddComponent<Image>();
        Sphere(ai.gameObject, 3f, true);
        Activate(ai.transform.parent.gameObject);
        System.Func<int> squirts = () => EngineHost.log.FindAll(l => l == "Ink particle Effect").Count;
        Frame();

        // Two units from the body, within the 3 + 1 sum of the two radii, so the next step starts
        // an overlap and the squid squirts once.
        player.transform.position = ai.transform.position + new Vector3(0, 0, 2);
        Frame();
        squid.OnTriggerDetected(player); // the same visit
        Assert.Equal(1, squirts());
        Assert.True(ink.isPlaying);
        Assert.True(ai.mb_TurnAwayFromPlayer);
        Run(2.5f);
        // Moving the player away ends this visit on the next frame, so coming back later counts as
        // a new one.
        player.transform.position = new Vector3(0, 0, -60);
        Assert.Equal((0f, 0.85f), (blind.color.r, blind.color.a));
        Assert.True(ink.isPlaying);
        Run(1f);
        Assert.False(ink.isPlaying);
        Run(4f);
        Assert.Equal(0f, blind.color.a);

        // Back over the body after leaving: a fresh overlap, which must give the second squirt.
        player.transform.position = ai.transform.position;
        Frame();
        Assert.Equal(2, squirts());
    }

    [Fact]
    public void StingrayAlertTurnsItsStingOnThePlayerUntilItLeaves()
    {
        StaticVariables.mGameState = eGAME_STATE.eNORMAL_STATE;
        var player = Player(new Vector3(0, 0, -60));
        var ai = Creature(F.Stingray, Vector3.zero, 10f);
        var anim = ai.gameObject.AddComponent<StingrayBehaviour>().anim_control = ai.GetComponent<Animator>();
        Sphere(ai.gameObject, 3f, true);
        var fish = ai.transform.parent;
        Activate(fish.gameObject);
        Frame();

        player.transform.position = fish.position + new Vector3(2, 0, 0);
        Frame();
        Vector3 at = fish.position;
        Assert.True(anim.GetBool("Alert"));
        Run(3f);
        Assert.Equal(at, fish.position); // it only turns, its tail to the player
        // Forward along at minus the player's position means the head points away from the player,
        // within about 8 degrees.
        Assert.True(Vector3.Dot(fish.forward, (at - player.transform.position).normalized) > 0.99f);

        // Sending the player 60 back ends the overlap; a single frame must clear the alert and the
        // flee flag and start a wandering tween again.
        player.transform.position = new Vector3(0, 0, -60);
        Frame();
        Assert.False(anim.GetBool("Alert"));
        Assert.False(ai.mb_TurnAwayFromPlayer);
        Assert.NotNull(fish.GetComponent<iTween>());
    }

    [Theory]
    [InlineData(F.E_BARRACUDA, true)]
    [InlineData(F.E_LEOPARD_SHARK, true)]
    [InlineData(F.E_TORPEDO_RAY, true)]
    [InlineData(F.E_SQUID, false)] // no ink: the relay's state is GAME_SWIMMING
    public void RelayMakesTheCreatureFleeAndOnlyThreeKindsCalmWhenThePlayerLeaves(F kind, bool calms)
    {
        var player = Player(Vector3.zero);
        var ai = Relay(kind);
        Activate(ai.transform.parent.gameObject);
        Frame();
        // One unit from the creature, inside the sensor's reach; moving back to the origin, 10
        // away, sends the exit event two lines below.
        player.transform.position = new Vector3(0, 0, 9);
        Frame();
        Assert.True(ai.mb_TurnAwayFromPlayer);
        player.transform.position = Vector3.zero;
        Frame();
        // Only the kinds marked to calm drop the flee flag on exit; for the squid it stays set.
        Assert.Equal(!calms, ai.mb_TurnAwayFromPlayer);
        Assert.False(Logged("Ink"));
    }

    [Fact]
    public void RelayPuffsTheBlowfishAtOnceAndMakesItFleeASecondLater()
    {
        var player = Player(Vector3.zero);
        var ai = Relay(F.E_BLOWFISH);
        var anim = ai.gameObject.AddComponent<BlowFIshBehaviour>().anim_control = ai.GetComponent<Animator>();
        Activate(ai.transform.parent.gameObject);
        Frame();
        player.transform.position = new Vector3(0, 0, 9);
        Frame();
        Assert.True(anim.GetBool("Alert"));
        // 0.9 s then 0.2 s checks the one-second delay between the puff, set on the entering
        // frame, and the start of fleeing.
        Run(0.9f);
        Assert.False(ai.mb_TurnAwayFromPlayer);
        Run(0.2f);
        Assert.True(ai.mb_TurnAwayFromPlayer);
    }

    [Theory]
    [InlineData(F.E_LIONFISH)]
    [InlineData(F.E_STONEFISH)]
    public void RelayHitsTheSharkWithoutCostingHealth(F kind)
    {
        // The root above MakeShark's object is what gets moved, and it carries the Animator
        // checked for TakeHit.
        var shark = MakeShark().transform.parent;
        var ai = Relay(kind);
        Activate(ai.transform.parent.gameObject);
        Frame();
        shark.position = new Vector3(0, 0, 9);
        Frame();
        Assert.True(shark.GetComponent<Animator>().GetBool("TakeHit"));
        Assert.Equal(Color.red.ToString(), UIHandler.Instance.mImg_bloodScreen.color.ToString());
        // Health must stay at 500: the hit shows only as the TakeHit flag and the red blood
        // screen.
        Assert.Equal(500f, PlayerController.Instance.mf_health);
    }

    [Fact]
    public void DiverRoamsBetweenItsPointsAndATimidOneFleesTheSharkForFourSeconds()
    {
        var player = Player(new Vector3(0, 0, -60));
        var d = Diver(Vector3.zero, new Vector3(5, 0, 0), new Vector3(-5, 0, 0));
        d.mb_loopSwim = true;
        Activate(d.gameObject);
        var reached = new HashSet<float>();
        // Checked every frame, not only at the end, because the diver passes through ±5 rather
        // than stopping there; a reading within 0.01 of either point counts as reaching it.
        System.Action<float> roam = seconds =>
        {
            for (int i = (int)(seconds * 60); i > 0; i--)
            {
                Frame();
                float x = d.transform.position.x;
                if (Mathf.Abs(Mathf.Abs(x) - 5f) < 0.01f) reached.Add(x > 0 ? 5f : -5f);
            }
        };
        roam(6f);
        Assert.Equal(2, reached.Count);

        // Two units behind the diver, within the 2 + 1 reach of its sensor and the player's
        // sphere.
        player.transform.position = d.transform.position + new Vector3(0, 0, -2);
        Frame(); // through the diver's ChildTriggerDetection
        Vector3 met = player.transform.position;
        player.transform.position = new Vector3(0, 0, -60); // out of its way back
        // 3.8 s then 0.2 s checks a four-second flight; more than 12 units from the meeting point
        // shows it fled rather than roamed.
        Run(3.8f);
        Assert.True(d.anim_control.GetBool("Escape"));
        Assert.True(Vector3.Distance(d.transform.position, met) > 12f);
        Run(0.2f);
        Assert.False(d.anim_control.GetBool("Escape"));
        reached.Clear();
        roam(1.5f);
        Assert.NotEmpty(reached);
    }

    [Fact]
    public void AttackingDiverStabsWithinTwoAndStopsPastTwentyOrOutsideLevelReady()
    {
        var player = Player(Vector3.zero);
        var d = Diver(new Vector3(0, 0, 10), new Vector3(0, 0, 10));
        d.mb_attackPlayer = true;
        var a = d.anim_control;
        Activate(d.gameObject);
        Frame();
        StaticVariables.mGameState = eGAME_STATE.LEVEL_READY;
        d.OnTriggerScuba(player);
        Run(3f);
        Assert.True(a.GetBool("Stab"));
        Assert.Equal((0f, 1f), (a.GetLayerWeight(0), a.GetLayerWeight(1)));
        // Stabbing holds the diver between 1.9 and 2 units from the player at the origin, with the
        // second Animator layer fully weighted.
        Assert.InRange(d.transform.position.magnitude, 1.9f, 2f);

        // With the diver about 2 units out, a player at z = 25 is some 23 away, past the 20 limit,
        // so stabbing stops and the diver holds still.
        player.transform.position = new Vector3(0, 0, 25);
        Frame();
        Vector3 at = d.transform.position;
        Assert.False(a.GetBool("Stab"));
        Assert.Equal((1f, 0f), (a.GetLayerWeight(0), a.GetLayerWeight(1)));
        Run(1f);
        Assert.Equal(at, d.transform.position);

        // Triggered again while over 20 away, the diver sets AttackGun_2 instead of closing in.
        d.OnTriggerScuba(player);
        Frame();
        Assert.True(a.GetBool("AttackGun_2"));
        // Leaving LEVEL_READY must end the attack within two frames and set the diver swimming
        // again.
        StaticVariables.mGameState = eGAME_STATE.GAME_SWIMMING;
        Frame();
        Frame();
        Assert.False(a.GetBool("AttackGun_2"));
        Assert.True(a.GetBool("Swim"));
    }

    [Theory]
    [InlineData(4f, 5f)]
    [InlineData(5f, 10f)]
    [InlineData(15f, 20f)]
    [InlineData(20f, 15f)] // no speed sent: the spear keeps its own
    public void ShootSpearSetsTheSpearSpeedByDistance(float distance, float speed)
    {
        Player(Vector3.zero);
        var d = Diver(new Vector3(0, 0, distance), new Vector3(0, 0, distance));
        d.mg_prefabBullet = Make("Spear");
        d.mg_prefabBullet.AddComponent<SpearHandler>();
        d.mt_gunPoint = d.transform;
        Activate(d.gameObject);
        Frame();
        d.ShootSpear();
        Frame();
        // One frame after the shot the spear has moved speed/60 toward the player at the origin;
        // at distance 5 that is 10/60 ≈ 0.167, leaving z ≈ 4.833.
        Assert.Equal(distance - speed / 60f, GameObject.Find("Spear(Clone)").transform.position.z, 4);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void SpearFliesStraightAndHurtsOnlyThePlayer(bool rockInTheWay)
    {
        var shark = MakeShark().transform.parent;
        if (rockInTheWay)
        {
            var rock = Make("Rock");
            // The point (3, 0, 4) lies on the spear's line, halfway to the origin, so the spear
            // meets the rock before the shark.
            rock.transform.position = new Vector3(3, 0, 4);
            Sphere(rock, 1f, false);
            Activate(rock);
        }
        var spear = Make("Spear");
        spear.transform.position = new Vector3(6, 0, 8);
        spear.AddComponent<SpearHandler>().prefab_sharkBlood = Make("Blood");
        Sphere(spear, 0.2f, false);
        Activate(spear);

        Run(0.2f);
        Assert.Equal(new Vector3(4.2f, 0, 5.6f), spear.transform.position); // 3 units toward the shark
        // A further 0.5 s is 7.5 units, more than the 7 left to the origin, so the spear is gone
        // either way; blood and TakeHit appear only if it reached the shark.
        Run(0.5f);
        Assert.True(spear == null);
        Assert.Equal(!rockInTheWay, GameObject.Find("Blood(Clone)") != null);
        Assert.Equal(!rockInTheWay, shark.GetComponent<Animator>().GetBool("TakeHit"));
        Assert.Equal(500f, PlayerController.Instance.mf_health);
        Assert.False(Logged("no receiver"));
    }

    [Fact]
    public void GroupSwitchesItsCreaturesOffOutsideTheCameraViewAfterTwoSeconds()
    {
        StaticVariables.mGameState = eGAME_STATE.GAME_START;
        var cam = Make("Camera", "MainCamera");
        cam.AddComponent<Camera>();
        var group = Make("Group");
        group.transform.position = new Vector3(100, 0, 10); // over four screens to the right
        var fish = Make("Fish", parent: group.transform);
        group.AddComponent<AiObjectsInScene>();
        Activate(cam, group);

        // 1.9 s then 0.2 s checks the two seconds the group waits before switching its child off.
        Run(1.9f);
        Assert.True(fish.activeSelf);
        Run(0.2f);
        Assert.False(fish.activeSelf);
        group.transform.position = new Vector3(15, 0, 10); // off screen, but within the margin
        Frame();
        Assert.True(fish.activeSelf);

        // Under LEVEL_READY the fish must stay on even when the group is 100 to the right.
        StaticVariables.mGameState = eGAME_STATE.LEVEL_READY;
        group.transform.position = new Vector3(100, 0, 10);
        Frame();
        Assert.True(fish.activeSelf);
    }
}
