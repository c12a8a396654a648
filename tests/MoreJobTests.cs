/*
 * More Xunit tests on the same base, driven by the same text commands. They cover water aiming,
 * help, pause and leaving a level, siren lights, the reward video, collisions, pedestrians, path
 * gizmos and vehicle sets. Pauses are checked through Time.timeScale, because a waited frame at
 * scale 0 moves neither the clock nor any object. Collisions come from the hit command and run the
 * real VehicleCollision of the selected model.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MoreJobTests : Play
{
    [Fact]
    public void J6_water_spray_with_vehicle_1()
    {
        Playing(3, 1);
        // Waiting 5 s passes the 4.6 s point where J5 sees the fire stage take over, so WaterAbc
        // is clicked in that stage.
        Run("set Truckreached true", "wait 5", "click WaterAbc");
        Assert.True(On(Level.Waterfall[1]) && On(Game.Progressbarpanel) && On(Game.Controls[5]));
        Assert.False(On(Level.WaterButton) || On(Level.Waterfall[0]) || On(Game.Controls[4]));
        EasyJoystick aim = Game.Controls[5].GetComponent<EasyJoystick>();
        // The vehicle-1 aiming joystick is expected to turn truckControl2 parts 6 and 7.
        Assert.Same(Game.truckControl2[6].transform, aim.XAxisTransform);
        Assert.Same(Game.truckControl2[7].transform, aim.YAxisTransform);
    }

    [Fact]
    public void J9_help()
    {
        Playing(2);
        Run("set Truckreached true", "wait 1", "click Help");
        Assert.Equal(Game.Objectivelevels[2], Game.Helptxt.text);
        Assert.True(On(Game.Panels[5]));
        Assert.False(On(Game.Controls[3]) || On(Game.Panels[0]) || On(Game.Map) || On(Game.Loading));
        Assert.Equal(0, Time.timeScale);
        Run("click Helpcontinue");
        Assert.False(On(Game.Panels[5]));
        Assert.True(On(Game.Controls[3]) && On(Game.Panels[0]) && On(Game.Map) && On(Game.Loading));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J10_pause()
    {
        Playing(0);
        Run("click Pause");
        Assert.True(On(Game.Panels[3]));
        Assert.False(On(Game.trafficSound) || On(Game.Map) || On(Game.Controls[3]) || On(Game.Panels[0]));
        Assert.Equal(0, Time.timeScale);
        Run("click Resume");
        Assert.False(On(Game.Panels[3]));
        Assert.True(On(Game.trafficSound) && On(Game.Map) && On(Game.Controls[3]) && On(Game.Panels[0]));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J11_leaving_the_level()
    {
        Playing(4);
        GameController played = Game;
        // Restart must build a new GameController and show level 4's intro again, with time
        // running.
        Run("click Pause", "click Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(played, Game);
        Assert.True(On(Game.StartScene[4]) && !On(Game.Levels[4]));
        Run("click Pause");
        // Next and MainMenu ask for scene 0, which Run reports without building. Next also stores
        // lvlSelectiion 1 and LevelSelected 5, one past level 4. The load before MainMenu rebuilds
        // a level so its buttons exist again.
        Assert.Contains("scene 0 asked for", Output("click Next"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((1, 5), (PlayerPrefs.GetInt("lvlSelectiion"), PlayerPrefs.GetInt("LevelSelected")));
        Run("load", "click Pause");
        Assert.Contains("scene 0 asked for", Output("click MainMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J12_siren_and_lights_of_vehicle_1()
    {
        Playing(0, 1);
        // soundOn turns all five of these off, and soundOff turns them back on; the p pref records
        // 1 or 2.
        GameObject[] lights = { Game.policeSound, Game.PoliceLight[1], Game.PoliceLight1[1], Game.PoliceLight1[4], Game.soundon };
        Run("click soundOn");
        Assert.DoesNotContain(lights, On);
        Assert.True(On(Game.soundoff) && On(Game.PoliceLight[0]));
        Assert.Equal(1, PlayerPrefs.GetInt("p"));
        Run("click soundOff");
        Assert.All(lights, light => Assert.True(On(light)));
        Assert.False(On(Game.soundoff));
        Assert.Equal(2, PlayerPrefs.GetInt("p"));
    }

    [Fact]
    public void J14_reward_video()
    {
        Playing(0);
        // Three hits take colval to 3 and fail the level. A rewardvdo of 2 is read back as 0 with
        // the level still failed. A rewardvdo of 1 clears the count, shows "3" and restarts time.
        Run("hit", "hit", "hit", "wait 2.1", "pref rewardvdo 2", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("rewardvdo", -1));
        Assert.True(On(Game.Panels[2]) && !On(Game.Panels[0]));
        Assert.Equal("0", Game.Collissiontxt.text);
        Assert.Equal(0, Time.timeScale);
        Run("pref rewardvdo 1", "wait 0.1");
        Assert.Equal("3", Game.Collissiontxt.text);
        Assert.Equal(0, Level.LevelTrucks[0].transform.GetChild(0).GetComponent<VehicleCollision>().colval);
        Assert.True(On(Game.Panels[0]) && On(Game.Controls[3]) && On(Game.Map) && !On(Game.Panels[2]));
        Assert.Equal((1f, 0), (Time.timeScale, PlayerPrefs.GetInt("rewardvdo", -1)));
    }

    [Fact]
    public void J15_collisions()
    {
        Playing(0);
        VehicleCollision model = Level.LevelTrucks[0].transform.GetChild(0).GetComponent<VehicleCollision>();
        Run("hit");
        // One hit takes colval to 1, and the text shows 3 − 1 = "2".
        Assert.Equal((1, "2"), (model.colval, Game.Collissiontxt.text));
        Run("hit", "wait 2.1");
        Assert.Equal((2, "1"), (model.colval, Game.Collissiontxt.text));
        Assert.False(On(Game.Panels[2]));
        Run("hit", "wait 2.1");
        AssertLevelOver(2);
    }

    [Fact]
    public void J16_pedestrians()
    {
        Playing(0);
        // Child 0 of the level holds the pedestrians. Its child 1 walks at speed 2, so 60 frames
        // of 1/60 s carry it 2 units along z. After StartAnim it moves no further.
        Transform walker = Level.transform.GetChild(0).GetChild(1);
        float z = walker.position.z;
        Run("wait 1");
        Assert.InRange(walker.position.z - z, 1.99f, 2.01f);
        Run("click StartAnim", "wait 1");
        Assert.InRange(walker.position.z - z, 1.99f, 2.01f);
        Assert.All(Level.transform.GetChild(0).Cast<Transform>(), p => Assert.Equal(0, p.GetComponent<pedistriansmovementscript>().speed));
    }

    [Fact]
    public void J17_path_gizmos()
    {
        Run("load");
        // Four points give three segments. The test expects each as a line and a wire sphere at
        // its end, six outputs in all, with drawn[4] the third line.
        string[] drawn = Output("gizmos").Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(6, drawn.Length);
        Assert.Equal("line (0.00, 0.00, 0.00) (5.00, 0.00, 3.00) RGBA(0.000, 0.000, 1.000, 1.000)", drawn[0]);
        Assert.Equal("wire sphere (5.00, 0.00, 3.00) radius 0.3 RGBA(0.000, 0.000, 1.000, 1.000)", drawn[1]);
        Assert.StartsWith("line (10.00, 0.00, 0.00) (15.00, 0.00, 3.00)", drawn[4]);
    }

    [Fact]
    public void J18_vehicle_sets()
    {
        Objective(0);
        // LM6 lights only vehicle_on[2], and LM1 followed by LM5 leaves that set unchanged.
        Run("click LM6");
        Assert.Equal(new[] { false, false, true, false }, Game.vehicle_on.Select(On));
        Run("click LM1", "click LM5");
        Assert.Equal(new[] { false, false, true, false }, Game.vehicle_on.Select(On));
    }
}
