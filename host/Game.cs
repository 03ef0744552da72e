// The engine's part for a player at a terminal: starts the game, runs frames and turns typed
// commands into touches, keys, tilt and the physics' contacts, then tells what the player sees.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Platform;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Drives the engine one fixed step at a time from text commands: Run parses a line, feeds the
    /// chosen input through Input, Engine.Step or the physics senders, and prints Describe after
    /// every command except show, quit and an unknown word.
    /// </summary>
    public static class Game
    {
        /// <summary>
        /// The help text that Program prints at start and that Run prints for any unknown first
        /// word; it lists the words Run's switch accepts, so the two have to change together.
        /// </summary>
        public const string Commands = "wait S | tap BUTTON | back | key K | hold K | release K | touch left|right|brake | lift | tilt X | drag SLIDER X | speed V | jump H | land | hit DEGREES | roof | pick TAG | show | quit";

        public static void Start(string prefsPath, eEXTERNAL_Build_Type buildType)
        {
            // Set before LoadScene, so the scenes' scripts use this file for PlayerPrefs from the
            // first scene on.
            PlayerPrefs.FilePath = prefsPath;
            // Scenes.Build reads BuildType while it builds scene0's ExternalInterfaceHandler, so
            // it has to be set before the load.
            Scenes.BuildType = buildType;
            // The builder has to be in place before LoadScene; Scenes.Build builds the loading
            // scene for "scene0" and the game scene for any other name.
            Engine.SceneBuilder = Scenes.Build;
            Engine.LoadScene("scene0");
        }

        public static void Wait(float seconds)
        {
            // The step count is seconds divided by Engine.FixedStep, rounded: with a fixed step of
            // 0.02, wait 0.5 runs 25 steps. Zero, negative or unparsed seconds run no step, and
            // the loop stops early once the game asks to quit.
            for (int i = (int)Math.Round(seconds / Engine.FixedStep); i > 0 && !Engine.QuitRequested; i--) Engine.Step();
        }

        // Runs one command; false when the game should end.
        public static bool Run(string line)
        {
            // Splitting on spaces with empty entries dropped means extra spaces between words do
            // no harm; a blank line does nothing and returns true.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            string arg = w.Length > 1 ? w[1] : string.Empty;
            float number = 0;
            // The number is always taken from the last word and parsed with the invariant culture,
            // so 0.5 reads the same in every locale. For "drag SLIDER X" that word is X; for
            // one-word commands or unparsable text the number stays 0.
            if (w.Length > 1) float.TryParse(w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            switch (w[0])
            {
                case "wait": Wait(number); break;
                case "tap": Tap(arg); break;
                case "back": Press(KeyCode.Escape); break;
                case "key": Press(Key(arg)); break;
                // hold and release change the key state and run one step, while back and key press
                // and release over two steps through Press.
                case "hold": Input.SetKey(Key(arg), true); Engine.Step(); break;
                case "release": Input.SetKey(Key(arg), false); Engine.Step(); break;
                // touch brake aims at the on-screen brake through Brake; "left" presses at a
                // quarter of the screen width and any other word at three quarters, both at half
                // height, e.g. (600,300) on an 800x600 screen. The finger stays down until lift.
                case "touch": Input.SetMouse(true, arg == "brake" ? Brake() : new Vector3(Screen.width * (arg == "left" ? 0.25f : 0.75f), Screen.height * 0.5f)); Engine.Step(); break;
                // lift lets go where the finger last was, so no movement shows up between the
                // touch and its release.
                case "lift": Input.SetMouse(false, Input.mousePosition); Engine.Step(); break;
                // Only the accelerometer's x axis carries the value; y and z are set to 0.
                case "tilt": Input.acceleration = new Vector3(number, 0, 0); Engine.Step(); break;
                case "drag": Drag(arg, number); break;
                // Sets the truck's horizontal velocity to V, keeps its vertical velocity and
                // zeroes z.
                case "speed": Physics(t => t.rigidbody.velocity = new Vector3(number, t.rigidbody.velocity.y, 0)); break;
                case "jump": Jump(number); break;
                case "land": Land(); break;
                // The collision is between the truck's Body collider and the nearest Path ground,
                // at the truck's position, with a normal made by turning the truck's up by DEGREES
                // about the z axis: hit 0 gives the truck's own up, and on an upright truck hit 90
                // gives (-1,0,0).
                case "hit": Physics(t => UnityEngine.Physics.SendCollision(t.FindChild("Body").collider, Ground(t), t.position, Quaternion.AngleAxis(number, Vector3.forward) * t.up)); break;
                case "roof": Physics(t => UnityEngine.Physics.SendTrigger(t.FindChild("Top").collider, Ground(t))); break;
                case "pick": Pick(arg); break;
                // show returns here without printing Describe a second time, since Show starts
                // with it.
                case "show": Console.WriteLine(Show()); return !Engine.QuitRequested;
                case "quit": return false;
                // An unknown first word prints the help and returns without stepping the engine.
                default: Console.WriteLine("commands: " + Commands); return true;
            }
            Console.WriteLine(Describe());
            return !Engine.QuitRequested;
        }

        /// <summary>
        /// Case-insensitive, so "key escape" and "key Escape" both work; Enum.Parse throws on a
        /// name that is not a KeyCode member.
        /// </summary>
        static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

        /// <summary>
        /// Down for one step and up for the next, so scripts see the key held in one frame and
        /// released in the following one.
        /// </summary>
        static void Press(KeyCode key)
        {
            Input.SetKey(key, true);
            Engine.Step();
            Input.SetKey(key, false);
            Engine.Step();
        }

        /// <summary>
        /// Turns a GUITexture's viewport position plus its pixel inset into the screen pixel at its
        /// centre; e.g. position (0.5,0.5) on 800x600 with inset x -50, y -25, size 100x50 gives
        /// (400-50+50, 300-25+25) = (400,300).
        /// </summary>
        static Vector3 Centre(GUITexture t)
        {
            Vector3 p = t.transform.position;
            return new Vector3(p.x * Screen.width + t.pixelInset.x + t.pixelInset.width / 2, p.y * Screen.height + t.pixelInset.y + t.pixelInset.height / 2);
        }

        // A finger waits for the button to come to rest, then touches it and lets go.
        static void Tap(string name)
        {
            // Only active buttons match, which leaves out anything under the inactive Prefabs
            // root; among several matches the last one FindAll returns is used.
            GUIItemButton button = Engine.FindAll<GUIItemButton>().LastOrDefault(b => b.name == name && b.gameObject.activeInHierarchy);
            if (button == null) { Console.WriteLine("no button " + name + " on the screen"); return; }
            // Steps until the button's position is the same before and after a frame, at most 50
            // steps, so a button that is still sliding in gets touched where it stops.
            for (int i = 0; i < 50; i++)
            {
                Vector3 before = button.transform.position;
                Engine.Step();
                if (button.transform.position == before) break;
            }
            // The centre is computed again for the release, one step later, in case the button
            // moved in between.
            Input.SetMouse(true, Centre(button.guiTexture));
            Engine.Step();
            Input.SetMouse(false, Centre(button.guiTexture));
            Engine.Step();
        }

        // Where the gameplay screen's on-screen brake is seen through the GUI camera.
        static Vector3 Brake()
        {
            // Without a gameplay screen the touch lands where the pointer already is, after a
            // message.
            if (GamePlayScreenManager.instance == null) { Console.WriteLine("no brake on the screen"); return Input.mousePosition; }
            Vector3 p = GamePlayScreenManager.instance._LeftBreak.position;
            Camera gui = GameManager._gameManagerInstance._guiCamera;
            Vector3 c = gui.transform.position;
            // Maps the brake's world position through the orthographic GUI camera, whose view is
            // 2*orthographicSize tall, that times aspect wide, and centred on the camera. E.g.
            // size 5 and aspect 1.6 make it 16 wide, so a brake 4 units right of the camera lands
            // at 4/16+0.5 = 0.75 of the screen width.
            return new Vector3(((p.x - c.x) / (2 * gui.orthographicSize * gui.aspect) + 0.5f) * Screen.width, ((p.y - c.y) / (2 * gui.orthographicSize) + 0.5f) * Screen.height);
        }

        static void Drag(string name, float x)
        {
            HorozontalSlider slider = Engine.FindAll<HorozontalSlider>().LastOrDefault(s => s.name == name && s.gameObject.activeInHierarchy);
            if (slider == null) { Console.WriteLine("no slider " + name + " on the screen"); return; }
            // Press at the slider's centre, move to X as a fraction of the screen width at the
            // same height, and release there, one step each; X 0.2 on an 800-wide screen ends at
            // pixel 160.
            Vector3 start = Centre(slider.guiTexture);
            Input.SetMouse(true, start);
            Engine.Step();
            Input.SetMouse(true, new Vector3(x * Screen.width, start.y));
            Engine.Step();
            Input.SetMouse(false, new Vector3(x * Screen.width, start.y));
            Engine.Step();
        }

        static Transform Truck()
        {
            CarController car = CarController._ScrCarController;
            // Null when there is no controller or its truck is inactive, so every truck command
            // prints a message instead of acting.
            return car != null && car.gameObject.activeInHierarchy ? car.transform : null;
        }

        static void Physics(Action<Transform> act)
        {
            Transform truck = Truck();
            if (truck == null) { Console.WriteLine("no truck on the track"); return; }
            act(truck);
            // One step after the change lets the physics and the scripts react within the same
            // command.
            Engine.Step();
        }

        static Collider Ground(Transform truck)
        {
            // Nearest active Path-tagged box, measured from its world centre; a section's ground
            // has its centre 20.48 along, so distance is to the middle of a section, not its
            // start. Null when no such box is active.
            return Engine.FindAll<BoxCollider>().Where(b => b.CompareTag("Path") && b.gameObject.activeInHierarchy)
                .OrderBy(b => Vector3.Distance(b.transform.TransformPoint(b.center), truck.position)).FirstOrDefault();
        }

        static void SetWheels(Transform truck, bool grounded)
        {
            // Writing isGrounded on each wheel collider lets scripts that read it see the truck as
            // airborne or down.
            foreach (WheelCollider wheel in truck.GetComponentsInChildren<WheelCollider>()) wheel.isGrounded = grounded;
        }

        // The wheels leave the ground; a frame later the truck is up at its peak.
        static void Jump(float height)
        {
            // Two steps: in the first the wheels are off the ground and the truck is not moved; in
            // the second it is raised by H with its vertical velocity zeroed and its horizontal
            // speed kept. With no truck each call prints its own message.
            Physics(t => SetWheels(t, false));
            Physics(t =>
            {
                t.position = t.position + new Vector3(0, height, 0);
                t.rigidbody.velocity = new Vector3(t.rigidbody.velocity.x, 0, 0);
            });
        }

        static void Land()
        {
            Physics(t =>
            {
                SetWheels(t, true);
                // The truck is snapped to Scenes.GroundY on z 0 with grounded wheels and no
                // vertical or angular velocity, in one step; its x and horizontal speed stay.
                t.position = new Vector3(t.position.x, Scenes.GroundY, 0);
                t.rigidbody.velocity = new Vector3(t.rigidbody.velocity.x, 0, 0);
                t.rigidbody.angularVelocity = Vector3.zero;
            });
        }

        static void Pick(string tag)
        {
            Physics(t =>
            {
                // Layers 11 and 17 are the ones Scenes.Build names "hide" and "Off". Tags the
                // track sections use are Coin, Fuel1, Box1, Magnet, Shield and CoinDoubler.
                Collider pickup = Engine.FindAll<Collider>()
                    .Where(c => c.CompareTag(tag) && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.layer != 11 && c.gameObject.layer != 17)
                    .OrderBy(c => Vector3.Distance(c.transform.position, t.position)).FirstOrDefault();
                // When found, the pickup's collider and the truck's BodyCollider/Collider trigger
                // box are sent as a trigger contact.
                if (pickup == null) Console.WriteLine("no " + tag + " on the track");
                else UnityEngine.Physics.SendTrigger(pickup, t.FindChild("BodyCollider").FindChild("Collider").collider);
            });
        }

        // The screens each manager shows, with their texts and buttons, and the HUD bars.
        public static string Describe()
        {
            StringBuilder text = new StringBuilder();
            // Game time to two decimals with the invariant culture, then the loaded scene's name.
            text.Append("[" + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + "s " + Engine.LoadedScene + "]");
            foreach (ScreenManager manager in Engine.FindAll<ScreenManager>())
                foreach (GUIItemsManager screen in manager.GetComponentsInChildren<GUIItemsManager>())
                {
                    // One line for each GUIItemsManager under each ScreenManager, so a screen
                    // shared by several managers shows once for each.
                    text.Append("\n  " + manager.name + ": " + screen.name + " |");
                    foreach (GUIItem item in screen.GetComponentsInChildren<GUIItem>())
                    {
                        // Buttons appear in brackets, marked disabled when IsDisabled is set or
                        // the component is off; other items appear only when their text is
                        // non-empty, with line breaks turned into spaces.
                        if (item is GUIItemButton b)
                            text.Append(" [" + b.name + (b.IsDisabled || !b.enabled ? " (disabled)" : string.Empty) + "]");
                        else if (item.guiText != null && item.guiText.text != string.Empty)
                            text.Append(" " + item.name + "=\"" + item.guiText.text.Replace("\n", " ") + "\"");
                    }
                    // The gameplay screen adds its fuel and health bars, read from their x scale.
                    if (screen is GamePlayScreenManager hud)
                        text.Append(" fuel bar " + hud._CarStatus.localScale.x.ToString("0.00") + ", health bar " + hud._LifeStatus.localScale.x.ToString("0.00"));
                }
            return text.ToString();
        }

        // Everything else a tester wants to read: the bank, the run, the sound and the phone.
        public static string Show()
        {
            // Starts from Describe and adds the bank, truck and music sections only when their
            // objects exist; the phone section is added every time.
            StringBuilder text = new StringBuilder(Describe());
            GameManager gm = GameManager._gameManagerInstance;
            if (gm != null)
            {
                text.Append("\n  bank: coins " + DataHadler.TotalCoinCollected + ", best " + PlayerPrefs.GetInt("PeriviousBest") + ", high score " + PlayerPrefs.GetInt("HighScore"));
                // Indexes 0 to 2 follow the order GameScene builds _PowerUp in: Magnet, Shield,
                // CoinDoubler.
                text.Append(", upgrades magnet " + gm._PowerUp[0].currentUpgrade + " shield " + gm._PowerUp[1].currentUpgrade + " coin doubler " + gm._PowerUp[2].currentUpgrade);
                text.Append("\n  cars:");
                foreach (Car car in gm._Carmanager._Cars)
                    text.Append(" " + car._Name + (car._IsAvailable ? "" : " (locked)") + " fuel " + car._FuelCapacity + " resistance " + car._DamageResistance + ";");
                text.Append("\n  selected car " + PlayerPrefs.GetInt("selectedcar") + ", control " + (gm._IsTilt ? "tilt" : "touch") + ", ads " + (gm._IsRemoveAds ? "removed" : "on"));
                text.Append(", music " + PlayerPrefs.GetFloat("MUSICVALUE").ToString("0.00") + " sfx " + PlayerPrefs.GetFloat("SFXVALUE").ToString("0.00") + " calibration " + PlayerPrefs.GetFloat("CaliberationValue").ToString("0.00"));
            }
            Transform truck = Truck();
            if (truck != null)
            {
                CarController car = truck.GetComponent<CarController>();
                text.Append("\n  truck: x " + truck.position.x.ToString("0.0") + " y " + truck.position.y.ToString("0.0") + " angle " + truck.eulerAngles.z.ToString("0") + " speed " + truck.rigidbody.velocity.x.ToString("0.0"));
                // Torque and brake are read from the rear-left wheel collider only.
                text.Append(" (" + car.CarSpeed + " km/h, torque " + car._RLWheelCollider.motorTorque + ", brake " + car._RLWheelCollider.brakeTorque + ") " + (car.IsGrounded ? "on the ground" : "in the air"));
                text.Append("\n  run: distance " + (int)ScoreHandler.mScrScoreHandler.mfDistanceTravel + " x" + DataHadler.Multiplier + ", next checkpoint " + DataHadler.NextMultiplier + ", dots " + DataHadler.TotalCoinCollectedPerGame);
                text.Append(", fuel " + DataHadler.RemainingFuel.ToString("0.00") + ", health " + DataHadler.TruckHealth.ToString("0.00") + ", power-up " + truck.GetComponent<PowrUpsManager>()._PowerUpType);
                text.Append(", turns " + DataHadler._TotalRotation + " (right " + MissionData.RightRotationCoount + ", left " + MissionData.LeftRotationCount + "), perfect landings " + DataHadler.PerfectLandingCount + ", score " + DataHadler._Score);
                text.Append(DataHadler.GamePause ? ", paused" : string.Empty).Append(DataHadler.GameOver ? ", over" : string.Empty);
            }
            AudioManager audio = AudioManager.instance;
            if (audio != null)
                text.Append("\n  music: " + audio._CurrentBgAudioClip + (audio._BgAudio.isPlaying ? " playing" : " paused") + " at volume " + audio._BgAudio.volume.ToString("0.00"));
            text.Append("\n  phone: banner " + Phone.Banner + ", background ads " + (Phone.BackgroundAdsAllowed ? "on" : "off") + ", mic " + (Phone.MicOn ? "on" : "off"));
            text.Append(", scores sent [" + string.Join(" ", Phone.Scores) + "], achievements [" + string.Join(" ", Phone.Achievements) + "]");
            return text.ToString();
        }
    }
}
