// The start: plays the engine's and the level scene's part for the scripts in src/ and no more. It
// builds the level scene as the editor's scene would hold it (art is plain named GameObjects), runs
// frames of 1/60 s and reads one command a line from standard input: what a player presses.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// One instance serves every input line, so level keeps pointing at the LevelManager1 of the
    /// most recently built scene between commands.
    /// </summary>
    public class Start
    {
        /// <summary>
        /// The wait command turns seconds into frames by multiplying by 60 and rounding. For
        /// example, "wait 2.1" runs 126 frames.
        /// </summary>
        const float Frame = 1 / 60f;
        /// <summary>
        /// The flags cover instance methods, public or not. That lets Call reach private handlers
        /// such as OnCollisionEnter, but not static methods.
        /// </summary>
        const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// Build sets this each time it builds scene 1. It is null until the first load, and set
        /// and hit read it.
        /// </summary>
        public LevelManager1 level;

        /// <summary>
        /// Reads until end of input. Each non-blank line is echoed with "&gt; " only when input is
        /// redirected, so a piped transcript shows each command above its output; a terminal
        /// already shows the typed line.
        /// </summary>
        static void Main()
        {
            Start start = new Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (Console.IsInputRedirected && line.Trim() != "")
                {
                    Console.WriteLine("> " + line);
                }
                start.Run(line);
            }
        }

        /// <summary>
        /// The first word picks the command. A known command with the wrong number of words falls
        /// through to "unknown command". Every line, even a blank one, ends with the scene-request
        /// check.
        /// </summary>
        public void Run(string line)
        {
            // RemoveEmptyEntries lets repeated spaces pass. A blank line gives no words, so
            // command is "" and only the scene-request check runs.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            if (command == "pref" && words.Length == 3)
            {
                // int.Parse throws on a value that is not an integer, and neither Run nor Main
                // catches it, so a bad pref ends the program.
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
            }
            else if (command == "load")
            {
                // LoadLevel only clears the scene and the pending invokes and records the request.
                // The build happens in the check at the end of Run.
                Application.LoadLevel(1);
            }
            else if (command == "wait" && words.Length == 2)
            {
                // InvariantCulture makes "0.15" parse the same in every locale. That value gives 9
                // frames; zero or a negative value runs no frames.
                for (int frames = (int)Math.Round(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) * 60); frames > 0; frames--)
                {
                    // Frames still run while timeScale is 0, but deltaTime is then 0, so the clock
                    // stands still and no Invoke falls due.
                    Application.RunFrame(Frame);
                }
            }
            else if (command == "click" && words.Length == 2)
            {
                // GameController is tried first, and LevelManager1 only if GameController has no
                // method of that name. FindObjectOfType sees only active objects, so a level whose
                // object is off is not found.
                if (!Call(UnityEngine.Object.FindObjectOfType<GameController>(), words[1]) && !Call(UnityEngine.Object.FindObjectOfType<LevelManager1>(), words[1]))
                {
                    Console.WriteLine("no method " + words[1] + " on GameController or an active LevelManager1");
                }
            }
            else if (command == "set" && words.Length == 3 && (words[1] == "Truckreached" || words[1] == "Exareached"))
            {
                // Only these two fields pass the check. bool.Parse accepts "true" or "false" in
                // any case and throws on anything else.
                typeof(LevelManager1).GetField(words[1]).SetValue(level, bool.Parse(words[2]));
            }
            else if (command == "hit")
            {
                // Vehicle() chooses the same child index as the truck model Build put under
                // LevelTrucks[0], so hit strikes the model the prefs selected.
                GameObject model = level.LevelTrucks[0].transform.GetChild(Vehicle()).gameObject;
                // An inactive model gets no call. A model without VehicleCollision makes Call
                // return false. Both cases print the same message.
                if (!model.activeInHierarchy || !Call(model.GetComponent<VehicleCollision>(), "OnCollisionEnter", new Collision()))
                {
                    Console.WriteLine("the selected truck model is not on the road");
                }
            }
            else if (command == "gizmos")
            {
                // Only active path objects are drawn, each in the order the scene holds them.
                // Output goes to standard output through Gizmos.
                foreach (Gizmopathscript path in UnityEngine.Object.FindObjectsOfType<Gizmopathscript>())
                {
                    Call(path, "OnDrawGizmos");
                }
            }
            else if (command == "show")
            {
                // Lists the names of the active GameObjects, then each active Text with its
                // content, then the time scale and three prefs, with 0 for any pref not set.
                Console.WriteLine("active: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<GameObject>().Select(g => g.name)));
                foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                {
                    Console.WriteLine(text.name + ": " + text.text);
                }
                Console.WriteLine("timeScale " + Time.timeScale + ", coins " + PlayerPrefs.GetInt("coins") + ", Levelunlocked " + PlayerPrefs.GetInt("Levelunlocked")
                    + ", LevelSelected " + PlayerPrefs.GetInt("LevelSelected"));
            }
            else if (command != "")
            {
                Console.WriteLine("unknown command: " + line);
            }
            // This runs after every command, not just load, because a clicked handler can call
            // LoadLevel as well.
            if (Application.levelAsked >= 0)
            {
                // Only scene 1 is rebuilt. Any other index is reported and leaves the scene empty,
                // since LoadLevel already cleared it.
                Console.WriteLine("scene " + Application.levelAsked + " asked for" + (Application.levelAsked == 1 ? "" : "; the menu is not part of this project"));
                if (Application.levelAsked == 1)
                {
                    Build();
                }
                // Resetting the request keeps the next command from building the scene again.
                Application.levelAsked = -1;
            }
        }

        // A button, an animation event or the engine calls a method by its exact name, public or not.
        static bool Call(object target, string method, params object[] arguments)
        {
            // A null target or an unknown name leaves found null, so Call returns false and
            // nothing runs.
            MethodInfo found = target?.GetType().GetMethod(method, Methods);
            // Arguments go in only when the method takes parameters, so OnCollisionEnter gets its
            // Collision and parameterless handlers get none. DoNotWrapExceptions lets a handler's
            // exception surface as itself rather than wrapped.
            found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : arguments, null);
            return found != null;
        }

        // The vehicle prefs in the order that the scripts read them.
        static int Vehicle()
        {
            // With no prefs set, Vehicle0 reads 0, giving model 0. Vehicle0 = 1 with Vehicle1 = 1
            // gives 1. Any other pair gives 2.
            return PlayerPrefs.GetInt("Vehicle0") == 0 ? 0 : PlayerPrefs.GetInt("Vehicle1") == 1 ? 1 : 2;
        }

        /// <summary>
        /// The active flag covers this object alone; activeInHierarchy also needs every parent to
        /// be on.
        /// </summary>
        static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            GameObject made = new GameObject(name);
            made.transform.SetParent(parent?.transform);
            made.SetActive(active);
            return made;
        }

        static GameObject[] Objs(string name, int count, GameObject parent = null, bool active = true)
        {
            // Names run "Levels[0]" to "Levels[14]", and array index i holds element i.
            return Enumerable.Range(0, count).Select(i => Obj(name + "[" + i + "]", parent, active)).ToArray();
        }

        static Text Txt(string name, GameObject parent)
        {
            return Obj(name, parent).AddComponent<Text>();
        }

        static GameObject Particles(string name, GameObject parent, bool active)
        {
            GameObject made = Obj(name, parent, active);
            made.AddComponent<EllipsoidParticleEmitter>();
            made.AddComponent<ParticleAnimator>();
            return made;
        }

        // The level scene for PlayerPrefs LevelSelected, ending with its first frame.
        void Build()
        {
            // The value indexes the 15 levels, so it must lie in 0–14.
            int levelNo = PlayerPrefs.GetInt("LevelSelected", 0);
            // Every field is filled before the first frame, so the behaviours' Start methods meet
            // a complete scene.
            GameController game = Obj("GameController").AddComponent<GameController>();
            GameObject canvas = Obj("Canvas");
            game.Levels = Objs("Levels", 15, null, false);
            game.StartScene = Objs("StartScene", 15, null, false);
            // Controls[4] to [6] carry one joystick each. J6 reads the axes of Controls[5].
            game.Controls = Objs("Controls", 7, canvas, false);
            for (int v = 0; v < 3; v++)
            {
                game.Controls[4 + v].AddComponent<EasyJoystick>();
            }
            game.Controlexaswitch = Obj("Controlexaswitch", canvas);
            game.Panels = Objs("Panels", 6, canvas, false);
            // 7 controls plus 4 gives 11 slots, all left null.
            game.Loadedpanels = new GameObject[game.Controls.Length + 4];
            game.RCCCamera = Obj("RCCCamera", null, false);
            game.Map = Obj("Map", canvas);
            game.Leveltime = Enumerable.Repeat(120, 15).ToArray();
            game.Previouscontrols = game.Controls[3];
            game.Controlexaswitchbtn = Obj("Controlexaswitchbtn", canvas);
            // The button's starting sprite shares a name with Controlexaswitchimg[1] but is a
            // different object.
            game.Controlexaswitchbtn.AddComponent<Image>().sprite = new Sprite { name = "Driving control .png" };
            game.Controlexaswitchimg = new[] { new Sprite { name = "Driving control .png1" }, new Sprite { name = "Driving control .png" } };
            game.Progressbarpanel = Obj("Progressbarpanel", canvas, false);
            game.Skipbtn = Obj("Skipbtn", canvas, false);
            game.Objectivelevels = Enumerable.Range(1, 15).Select(n => "Level " + n + ": drive the fire truck to the burning building and put the fire out.").ToArray();
            game.Objectivetxt = Txt("Objectivetxt", game.Panels[4]);
            game.Helptxt = Txt("Helptxt", game.Panels[5]);
            game.TimeTxt = Txt("TimeTxt", game.Panels[0]);
            game.Collissionbar = Obj("Collissionbar", canvas, false);
            game.Collissiontxt = Txt("Collissiontxt", game.Collissionbar);
            game.Collissiontxt.text = "3";
            game.policeSound = Obj("policeSound", null, false);
            game.soundon = Obj("soundon", game.Panels[0]);
            game.soundoff = Obj("soundoff", game.Panels[0], false);
            game.PoliceLight = Objs("PoliceLight", 3);
            game.PoliceLight1 = Objs("PoliceLight1", 6);
            game.Cashtext = new[] { Txt("Cashtext[0]", game.Panels[1]), Txt("Cashtext[1]", game.Panels[1]) };
            game.vehicle_on = Objs("vehicle_on", 4, null, false);
            game.trafficSound = Obj("trafficSound", null, false);

            // Only the selected level gets a LevelManager1 and children; the other 14 stay bare.
            GameObject levelObject = game.Levels[levelNo];
            level = levelObject.AddComponent<LevelManager1>();
            // The pedestrians become the level's child 0. They walk at speeds 1, 2 and 3, start 3
            // units apart, and head along +z because their rotation is the identity.
            GameObject pedestrians = Obj("Pedestrians", levelObject);
            for (int p = 0; p < 3; p++)
            {
                pedistriansmovementscript walker = Obj("Pedestrian[" + p + "]", pedestrians).AddComponent<pedistriansmovementscript>();
                walker.speed = 1 + p;
                walker.transform.position = new Vector3(3 * p, 0, 0);
            }
            // This object becomes child 1 of the level and starts off.
            Obj("Objective view", levelObject, false);
            // Nine truck slots start off. Slot 0 is turned on to hold the three models, and slot 2
            // is turned on at (40, 0, 25), rotated 90° about y.
            level.LevelTrucks = Objs("LevelTrucks", 9, levelObject, false);
            level.LevelTrucks[0].SetActive(true);
            for (int v = 0; v < 3; v++)
            {
                Obj("Truck model[" + v + "]", level.LevelTrucks[0], false).AddComponent<VehicleCollision>();
            }
            level.LevelTrucks[2].SetActive(true);
            level.LevelTrucks[2].transform.position = new Vector3(40, 0, 25);
            level.LevelTrucks[2].transform.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
            // Each set of 30 parts hangs under trucks 3 to 5, which are off, so the parts stay
            // inactive in the hierarchy until their truck is turned on.
            game.truckControl = Objs("truckControl", 30, level.LevelTrucks[3], false);
            game.truckControl2 = Objs("truckControl2", 30, level.LevelTrucks[4], false);
            game.truckControl3 = Objs("truckControl3", 30, level.LevelTrucks[5], false);
            level.StartCameras = Obj("StartCameras", levelObject);
            // The tag lets a lookup by "Startcamera" find this object.
            level.StartCameras.tag = "Startcamera";
            level.StartCameras.AddComponent<Camera>();
            level.EndCamera = Obj("EndCamera", levelObject, false);
            level.Cones = Obj("Cones", levelObject, false);
            // One Image serves as both the level's and the game's loading bar.
            level.Loading = Obj("Loading", canvas, false).AddComponent<Image>();
            game.Loading = level.Loading.gameObject;
            // The minimap marker starts disabled.
            level.Reachpos = Objs("Reachpos", 1, levelObject);
            level.Reachpos[0].AddComponent<bl_MiniMapItem>().enabled = false;
            level.Exacamera = Obj("Exacamera", levelObject, false);
            level.fireCamera = Obj("fireCamera", levelObject, false);
            level.WaterButton = Obj("WaterButton", canvas, false);
            // One waterfall per vehicle, each off. Each has an active Spray as child 0, with its
            // own emitter.
            level.Waterfall = Enumerable.Range(0, 3).Select(v => Particles("Waterfall[" + v + "]", levelObject, false)).ToArray();
            foreach (GameObject waterfall in level.Waterfall)
            {
                Particles("Spray", waterfall, true);
            }
            level.fire = Particles("fire", levelObject, true);
            level.smoke = Obj("smoke", levelObject);
            level.cameraNew = Obj("cameraNew", levelObject);
            // cameraNew's Animator and Camera start disabled while cameraOld's Camera is enabled.
            level.cameraNew.AddComponent<Animator>().enabled = false;
            level.cameraNew.AddComponent<Camera>().enabled = false;
            level.cameraOld = Obj("cameraOld", levelObject);
            level.cameraOld.AddComponent<Camera>();

            // The path sits at the scene root, outside the level. Its points alternate z between 0
            // and 3: (0,0,0), (5,0,3), (10,0,0), (15,0,3).
            GameObject path = Obj("Pedestrian path");
            path.AddComponent<Gizmopathscript>();
            for (int point = 0; point < 4; point++)
            {
                Obj("Point[" + point + "]", path).transform.position = new Vector3(5 * point, 0, 3 * (point % 2));
            }
            // This frame runs Start on the enabled behaviours of active objects, so Build returns
            // with the level already started.
            Application.RunFrame(Frame);
        }
    }
}
