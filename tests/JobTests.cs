/*
 * Xunit tests that play the game with the start's own text commands: prefs, load, clicks, waits,
 * set and hit. After each step they read the fields of the GameController and the level's
 * LevelManager1 that Build filled. Timed checks bracket a moment from both sides, with one wait
 * falling just short of it and a second just past it. Theory rows repeat a job on a second level
 * or with other prefs, so each branch of a choice is reached.
 */
using System.Linq;
using UnityEngine.UI;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, through the start.
public class JobTests : Play
{
    /// <summary>
    /// The level picks both the intro length and which of the first three vehicle_on objects are
    /// lit: 4 s with [0] and [1] for level 2, and 9.1 s with only [2] for level 6.
    /// </summary>
    [Theory]
    [InlineData(2, 4f, true, true, false)]
    [InlineData(6, 9.1f, false, false, true)]
    public void J1_level_load_and_intro(int levelNo, float intro, bool vehicleOn0, bool vehicleOn1, bool vehicleOn2)
    {
        Run("pref LevelSelected " + levelNo, "load");
        Assert.True(On(Game.StartScene[levelNo]) && On(Game.Skipbtn));
        Assert.False(On(Game.Panels[0]) || On(Game.Map));
        // For a 4 s intro, 3.9 s is 234 frames, where the level must still be off. The following
        // 0.15 s adds 9 frames, reaching 4.05 s, where it must be on.
        Wait(intro - 0.1f);
        Assert.False(On(Game.Levels[levelNo]));
        Wait(0.15f);
        Assert.False(On(Game.StartScene[levelNo]));
        Assert.True(On(Game.Levels[levelNo]) && On(Level.LevelTrucks[0].transform.GetChild(0).gameObject));
        Assert.Equal(new[] { vehicleOn0, vehicleOn1, vehicleOn2 }, Game.vehicle_on.Take(3).Select(On));
        Wait(0.1f);
        AssertOnObjective(levelNo, 0);
    }

    [Fact]
    public void J2_skip_the_intro()
    {
        Run("pref LevelSelected 0", "load", "wait 1", "click Skipanim");
        Assert.True(On(Game.Levels[0]) && !On(Game.StartScene[0]));
        Run("wait 0.1");
        AssertOnObjective(0, 0);
        Run("click StartGame", "wait 0.3");
        // The truck is moved by hand before the second skip, and the check 9 s later shows that
        // skipping at this stage leaves it where it was.
        Level.LevelTrucks[6].transform.position = new Vector3(1, 2, 3);
        Run("click Skipanim", "wait 9");
        Assert.Equal(new Vector3(1, 2, 3), Level.LevelTrucks[6].transform.position);
        Assert.False(On(Game.Panels[4]));
    }

    /// <summary>
    /// No stored prefs leaves the siren on. soundd 1 with p 1 turns it off; p 2 leaves it on.
    /// </summary>
    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void J3_start_play_and_the_stored_siren(int p, bool siren)
    {
        if (p > 0)
        {
            Run("pref soundd 1", "pref p " + p);
        }
        Objective(0);
        Run("click StartGame");
        Assert.True(On(Game.Map) && On(Game.Panels[0]) && On(Game.trafficSound));
        Assert.False(On(Game.Panels[4]));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(siren, On(Game.policeSound));
        Run("wait 0.1");
        // Six frames after play starts, the counter has fallen from the 120 s that Build gave
        // every level.
        Assert.InRange(Game.timecounter, 119.8f, 120f);
        Assert.False(On(Level.transform.GetChild(1).gameObject) || On(Level.Cones));
        Assert.True(On(Game.Controls[3]) && On(Game.RCCCamera) && On(Game.Collissionbar));
        // Cones and the enabled minimap marker appear only after a further 0.2 s.
        Run("wait 0.2");
        Assert.True(On(Level.Cones) && Level.Reachpos[0].GetComponent<bl_MiniMapItem>().enabled);
    }

    [Fact]
    public void J4_countdown_and_time_out()
    {
        Playing(0);
        Run("wait 2");
        Assert.Equal("117", Game.TimeTxt.text);
        // At 119 s the fail panel is still off. The level is over by 121 s.
        Run("wait 117");
        Assert.False(On(Game.Panels[2]));
        Run("wait 2");
        AssertLevelOver(2);
    }
}

public class MendedJobTests : Play
{
    [Fact]
    public void J5_reaching_the_fire_with_vehicle_2()
    {
        Playing(0, 2);
        GameObject model = Level.LevelTrucks[0].transform.GetChild(2).gameObject;
        Assert.True(On(model) && !On(Level.LevelTrucks[0].transform.GetChild(0).gameObject));
        Run("set Truckreached true", "wait 1");
        Assert.True(On(Level.Loading.gameObject));
        // One second after Truckreached the bar reads about 0.2. The vehicle-2 model is still on
        // at 4.4 s and gone by 4.6 s, when the fire-stage objects take its place.
        Assert.InRange(Level.Loading.fillAmount, 0.19f, 0.21f);
        Run("wait 3.4");
        Assert.True(On(model));
        Run("wait 0.2");
        Assert.False(On(Level.Loading.gameObject) || On(Level.Reachpos[0]) || On(model));
        Assert.False(On(Game.Controls[3]) || On(Game.RCCCamera) || On(Level.LevelTrucks[8]));
        Assert.True(On(Level.LevelTrucks[5]) && On(Level.fireCamera) && On(Level.WaterButton));
        Assert.Equal(0.2f, Level.Loading.fillAmount);
    }

    [Fact]
    public void J7_fire_stages_with_vehicle_2()
    {
        Playing(0, 2);
        EllipsoidParticleEmitter fire = Level.fire.GetComponent<EllipsoidParticleEmitter>();
        GameObject spray = Level.Waterfall[2].transform.GetChild(0).gameObject;
        // Each click sets a fire stage. The test expects f1 to change the fire's emission, and f2
        // and f3 to change its sizes and growth along with vehicle 2's spray.
        Run("click f1");
        Assert.Equal((80f, 150f), (fire.minEmission, fire.maxEmission));
        Run("click f2");
        Assert.Equal((1.4f, 1.5f, -0.30f), (fire.minSize, fire.maxSize, Level.fire.GetComponent<ParticleAnimator>().sizeGrow));
        AssertSpray(spray, 0.9f, 200, 250, 0.2f, 0.7f);
        Run("click f3");
        Assert.Equal((1f, 1f, -0.64f), (fire.minSize, fire.maxSize, Level.fire.GetComponent<ParticleAnimator>().sizeGrow));
        AssertSpray(spray, 0.1f, 150, 200, 0.1f, 0.5f);
    }

    /// <summary>
    /// Packing the four emitter values into one tuple makes a failure show all four at once.
    /// </summary>
    static void AssertSpray(GameObject spray, float sizeGrow, float minEmission, float maxEmission, float minSize, float maxSize)
    {
        EllipsoidParticleEmitter emitter = spray.GetComponent<EllipsoidParticleEmitter>();
        Assert.Equal(sizeGrow, spray.GetComponent<ParticleAnimator>().sizeGrow);
        Assert.Equal((minEmission, maxEmission, minSize, maxSize), (emitter.minEmission, emitter.maxEmission, emitter.minSize, emitter.maxSize));
    }

    /// <summary>
    /// The swap comes 3.6 s after Exareached when the truck has already arrived and 5 s have
    /// passed, and 4.6 s after it otherwise.
    /// </summary>
    [Theory]
    [InlineData(true, 3.6f)]
    [InlineData(false, 4.6f)]
    public void J8_level_complete_through_the_camera_swap(bool truckReached, float fill)
    {
        Run("pref Levelunlocked 1");
        Playing(1);
        if (truckReached)
        {
            Run("set Truckreached true", "wait 5");
        }
        Run("set Exareached true");
        Wait(fill);
        Assert.True(Level.cameraNew.GetComponent<Animator>().enabled && Level.cameraNew.GetComponent<Camera>().enabled);
        Assert.False(Level.cameraOld.GetComponent<Camera>().enabled || On(Level.EndCamera));
        Run("wait 7");
        Assert.True(On(Level.EndCamera));
        Assert.False(On(Game.Panels[1]));
        Run("wait 2");
        AssertLevelOver(1);
        // The reward shown in Cashtext[0] must equal the stored coins and Cashtext[1].
        // Levelunlocked moves from 1 to 2 for level 1.
        int reward = int.Parse(Game.Cashtext[0].text);
        Assert.InRange(reward, 200, 598);
        Assert.Equal(reward, PlayerPrefs.GetInt("coins"));
        Assert.Equal("" + reward, Game.Cashtext[1].text);
        Assert.Equal(2, PlayerPrefs.GetInt("Levelunlocked"));
    }

    [Fact]
    public void J13_control_switches()
    {
        Playing(0);
        Run("click joystickOn");
        Assert.True(!On(Game.Controls[0]) && On(Game.Controls[1]));
        Run("click joystickOff");
        Assert.False(On(Game.Controls[0]));
        // Turning Controls[1] off by hand makes its reactivation by cutternButton observable.
        Game.Controls[1].SetActive(false);
        Run("click cutternButton");
        Assert.True(On(Game.Controls[1]) && On(Game.Progressbarpanel));
        Image button = Game.Controlexaswitchbtn.GetComponent<Image>();
        Run("click DrivingControls");
        Assert.False(On(Game.Controls[3]) || On(Game.Controlexaswitch));
        // Assert.Same compares identity, so a sprite that merely shares a name, like the button's
        // starting one, would fail.
        Assert.Same(Game.Controlexaswitchimg[0], button.overrideSprite);
        Run("click DrivingControls");
        Assert.True(On(Game.Controls[3]));
        Assert.Same(Game.Controlexaswitchimg[1], button.overrideSprite);
    }
}
