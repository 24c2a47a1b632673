/*
 * Tests for the presentation scripts: background sound, pop-up entry and exit animations, the FPS
 * label, bubble emitters, fish swim speed, the particle pool and slider logging. Each test builds
 * its objects with the SceneTest helpers and moves engine time forward through EngineHost. PopUp
 * builds a root with two items and a BG panel and sets the pop-up's fields by reflection.
 * EntryExit then starts the entry coroutine and uses Until to jump to fixed times, checking item
 * scales and panel alpha at each one, and finally runs the exit. Until works in absolute time, so
 * each checkpoint must come later than the one before.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PresentationTests : SceneTest
{
    static BGSoundManager BGSound()
    {
        // The root is made inactive, and the sources and clips are set before Activate, so the
        // manager's wake code already sees all of them.
        var go = Make("BGSound");
        var bg = go.AddComponent<BGSoundManager>();
        bg._BGSource = go.AddComponent<AudioSource>();
        bg._BGEffectSource = go.AddComponent<AudioSource>();
        bg._MenuBG = new AudioClip();
        bg._MenuBGEffect = new AudioClip();
        bg._PlayBG = new AudioClip();
        bg._PlayBGEffect = new AudioClip();
        Activate(go);
        return bg;
    }

    [Fact]
    public void BGSoundSwitchesBothSourcesAndStartsAtFullVolume()
    {
        // The volume is zeroed first, so the check of 1 proves the manager's wake set it, not a
        // leftover default.
        AudioListener.volume = 0f;
        var bg = BGSound();
        Assert.Equal(1f, AudioListener.volume);

        // As asserted, asking for menu sound on a fresh manager leaves the source stopped. Both
        // sources play the menu clips only after a switch to play sound and back.
        bg.ChangeSound(true);
        Assert.False(bg._BGSource.isPlaying);
        bg.ChangeSound(false);
        Assert.Same(bg._PlayBG, bg._BGSource.clip);
        Assert.Same(bg._PlayBGEffect, bg._BGEffectSource.clip);
        bg.ChangeSound(true);
        Assert.Same(bg._MenuBG, bg._BGSource.clip);
        Assert.Same(bg._MenuBGEffect, bg._BGEffectSource.clip);
        Assert.True(bg._BGSource.isPlaying && bg._BGEffectSource.isPlaying);
    }

    [Fact]
    public void SavedSoundStateMutesAllAudio()
    {
        // With a saved sound state of 1, the manager mutes the listener as it wakes. SceneTest
        // clears PlayerPrefs before each test, so this setting never reaches another test.
        PlayerPrefs.SetInt(StaticVariables._sSoundState, 1);
        BGSound();
        Assert.Equal(0f, AudioListener.volume);
    }

    // Children: two items, the BG panel (and the close button if added).
    static T PopUp<T>() where T : MonoBehaviour
    {
        var root = Make("PopUp");
        var fx = root.AddComponent<T>();
        // Child order matters: EntryExit reads children 0 and 1 as the items and child 2 as the
        // panel, so the items are made before the panel.
        var items = new[] { Make("Item1", parent: root.transform), Make("Item2", parent: root.transform) };
        var panel = Make("BG", parent: root.transform);
        panel.AddComponent<Image>();
        // The fields are set by name because T is only known to be a MonoBehaviour. GetField
        // returns null for a type without a public field of that name, and SetValue on that null
        // then throws.
        typeof(T).GetField("PopUpObjects").SetValue(fx, items);
        typeof(T).GetField("BG_Panel").SetValue(fx, panel);
        Activate(root);
        return fx;
    }

    static void Until(float time)
    {
        // The helper turns an absolute time into a span from Time.time. For example, at 0.38 s a
        // call of Until(0.73f) runs 0.35 s.
        EngineHost.RunSeconds(time - Time.time);
    }

    // firstIn: when item 1 starts scaling (item 2 follows later); stateAt: when the state is set.
    static void EntryExit(MonoBehaviour fx, IEnumerator entry, Func<IEnumerator> exit,
        float firstIn, float stateAt, Func<bool> stateSet, Transform close = null)
    {
        Transform item1 = fx.transform.GetChild(0), item2 = fx.transform.GetChild(1);
        // The panel's Image alpha is the fade that EntryExit checks at each step.
        Image panel = fx.transform.GetChild(2).GetComponent<Image>();
        // StartCoroutine runs the entry up to its first yield at once, so the next checks see the
        // starting state: zero scale and a clear panel.
        fx.StartCoroutine(entry);
        Assert.Equal(Vector3.zero, item1.localScale);
        Assert.Equal(0f, panel.color.a);

        // With firstIn at 0.35 this checks at 0.38 s: item 1 has started growing, item 2 has not,
        // and the panel is partway through its fade.
        Until(firstIn + 0.03f);
        Assert.NotEqual(Vector3.zero, item1.localScale);
        Assert.Equal(Vector3.zero, item2.localScale);
        Assert.InRange(panel.color.a, 0.01f, 0.99f);
        // The two checks at stateAt ± 0.02 bracket the moment the state is set. With stateAt at
        // 0.75 they fall at 0.73 s (not yet set) and 0.77 s (set).
        Until(stateAt - 0.02f);
        Assert.NotEqual(Vector3.zero, item2.localScale);
        Assert.False(stateSet());
        Until(stateAt + 0.02f);
        Assert.True(stateSet());

        // With stateAt at 0.75, the close button is still at zero scale at 1.65 s and at full
        // scale by 2.65 s. By then both items and the panel are also fully shown.
        Until(stateAt + 0.9f);
        if (close != null) Assert.Equal(Vector3.zero, close.localScale);
        Until(stateAt + 1.9f);
        if (close != null) Assert.Equal(Vector3.one, close.localScale);
        Assert.Equal(Vector3.one, item1.localScale);
        Assert.Equal(Vector3.one, item2.localScale);
        Assert.Equal(1f, panel.color.a);

        // Right after the exit starts, item 2 has an iTween and item 1 does not, so item 2 leaves
        // first. After 0.5 s the root is off, item 1 is back to zero and the panel has begun to
        // fade.
        fx.StartCoroutine(exit());
        Assert.NotNull(item2.GetComponent<iTween>());
        Assert.Null(item1.GetComponent<iTween>());
        EngineHost.RunSeconds(0.5f);
        Assert.False(fx.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, item1.localScale);
        Assert.True(panel.color.a < 1f);
    }

    [Fact]
    public void PopUpScalesInSetsGameStateThenScalesOut()
    {
        StaticVariables.mGameState = eGAME_STATE.eNONE_STATE;
        var fx = PopUp<PopUpEffects>();
        // PopUpEffects starts item 1 at 0.35 s and sets the game state at 0.75 s.
        EntryExit(fx, fx.OnEntryAnimation(eGAME_STATE.ePAUSE_STATE), fx.OnExitAnimation, 0.35f, 0.75f,
            () => StaticVariables.mGameState == eGAME_STATE.ePAUSE_STATE);
    }

    [Fact]
    public void SharePopUpSpringsCloseButtonInASecondAfterTheState()
    {
        StaticVariables.mGameState = eGAME_STATE.eNONE_STATE;
        var fx = PopUp<PopUpEffectsShare>();
        // The close button is a fourth child, so the child indices EntryExit uses stay the same.
        fx._CloseBtn = Make("Close", parent: fx.transform);
        EntryExit(fx, fx.OnEntryAnimation(eGAME_STATE.ePAUSE_STATE), fx.OnExitAnimation, 0.35f, 0.75f,
            () => StaticVariables.mGameState == eGAME_STATE.ePAUSE_STATE, fx._CloseBtn.transform);
    }

    [Fact]
    public void MenuPopUpMovesOnScreenScalesInSetsMenuStateThenScalesOut()
    {
        StaticVariables.mMenuState = eMENU_STATE.eNONE_STATE;
        var fx = PopUp<MenuPopUpEffects>();
        // The menu pop-up starts 800 units up. Its entry starts earlier (0.05 s) and sets the menu
        // state at 0.25 s, and afterwards the pop-up sits at local zero.
        fx.transform.position = new Vector3(0, 800, 0);
        EntryExit(fx, fx.OnEntryAnimation(eMENU_STATE.eSHOP_MENU_STATE), fx.OnExitAnimation, 0.05f, 0.25f,
            () => StaticVariables.mMenuState == eMENU_STATE.eSHOP_MENU_STATE);
        Assert.Equal(Vector3.zero, fx.transform.localPosition);
    }

    [Fact]
    public void FPSShowsFramesOfTheLastSecond()
    {
        Activate(Make("FPS").AddComponent<FPS>().gameObject);
        // A frame time exact in binary: at 1/60 s, float leftovers stretch each count to 61 frames.
        EngineHost.RunSeconds(1.5f, 1f / 32f);
        // 1.5 s at 1/32 s a frame is 48 frames. The label shows the frames of the last second,
        // which is 32.
        Assert.Equal("FPS: 32", GUI.lastLabel);
    }

    [Fact]
    public void BubblesToggleBothEmittersEveryDelay()
    {
        var go = Make("Bubbles");
        var bubbles = go.AddComponent<Random_bubbles>();
        bubbles.myParticle = go.AddComponent<ParticleEmitter>();
        bubbles.myParticle2 = go.AddComponent<ParticleEmitter>();
        bubbles.DelayTime = 0.5f;
        Activate(go);
        // With a DelayTime of 0.5, the checks at 0.4, 0.9 and 1.4 s fall 0.1 s before each switch,
        // so both emitters read off, on, off.
        foreach (bool on in new[] { false, true, false })
        {
            EngineHost.RunSeconds(0.4f);
            Assert.Equal(on, bubbles.myParticle.emit);
            Assert.Equal(on, bubbles.myParticle2.emit);
            EngineHost.RunSeconds(0.1f);
        }
    }

    [Fact]
    public void SwimClipPlaysAtARandomSpeedPerFish()
    {
        var clip = new AnimationClip { name = "Swim" };
        var anims = new Animation[2];
        for (int i = 0; i < 2; i++)
        {
            var fish = Make("Fish");
            fish.AddComponent<AnimationSpeedController>().animClip_swim = clip;
            anims[i] = fish.AddComponent<Animation>();
            anims[i].AddClip(clip, clip.name);
            Activate(fish);
        }
        // One frame is enough for each fish's controller to start the clip. The last assert
        // expects the two random speeds in 0.75–1.15 to differ.
        EngineHost.RunFrame(1f / 60f);
        foreach (Animation anim in anims)
        {
            Assert.True(anim.IsPlaying("Swim"));
            Assert.InRange(anim["Swim"].speed, 0.75f, 1.15f);
        }
        Assert.NotEqual(anims[0]["Swim"].speed, anims[1]["Swim"].speed);
    }

    [Fact]
    public void PoolRejectsTwoPrefabsWithOneName()
    {
        var pool = Make("Pool");
        // Two prefabs share the name "Blood". The exception comes out of the first frame, not out
        // of Activate.
        pool.AddComponent<PoolManager>().mg_particlePrefabs = new[] { Make("Blood"), Make("Bubbles"), Make("Blood") };
        Activate(pool);
        Assert.Throws<ArgumentException>(() => EngineHost.RunFrame(1f / 60f));
    }

    [Fact]
    public void SliderCallsLogTheirNames()
    {
        // The root is never activated, yet each call still logs its name.
        var sliders = Make("Sliders").AddComponent<SliderScript>();
        sliders.BoosterCall();
        sliders.HealthCall();
        sliders.SpeedCall();
        Assert.Equal(new[] { "Booster", "HealthSet", "SpeedSet" }, EngineHost.log);
    }
}
