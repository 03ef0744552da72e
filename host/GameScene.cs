// The game scene ("scene1"): game manager and its cars, power-ups and store, the track, the
// backgrounds and cameras, input, sound, the three screen managers with every screen, and the
// prefabs of the trucks, the game-over car and the explosion.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Per-car tables indexed by CarType value 0 to 5; car 0 costs nothing and is the one that
        /// starts unlocked.
        /// </summary>
        static readonly int[] CarCosts = { 0, 1000, 2500, 5000, 8000, 12000 };
        static readonly int[] FuelCapacities = { 3, 3, 3, 4, 4, 5 };
        static readonly int[] DamageResistances = { 1, 1, 2, 2, 3, 3 };

        static void BuildGameScene()
        {
            GameObject prefabs = new GameObject("Prefabs");
            // Whatever is built under this inactive root stays out of the active hierarchy, which
            // is why Game's lookups filter on activeInHierarchy and skip these templates: the
            // trucks, the track sections, the explosion and the wreck.
            prefabs.SetActive(false);

            // Game.Brake maps the brake through this camera's orthographicSize, aspect and
            // position.
            GameObject guiCameraObject = new GameObject("GUI Camera").At(0, 0, -10);
            Camera guiCamera = guiCameraObject.AddComponent<Camera>();
            guiCameraObject.AddComponent<ResizeCamera>();

            GameObject mainCamera = new GameObject("Main Camera") { tag = "MainCamera" }.At(0, 3, -10);
            mainCamera.AddComponent<Camera>().orthographicSize = 7;
            // The follow offset puts the camera 6 ahead of and 2 above its target.
            mainCamera.AddComponent<CameraFallow>()._CameraOffset = new Vector3(6, 2, -10);
            mainCamera.AddComponent<CameraShake>();

            GameObject gmObject = new GameObject("GameManager");
            GameManager gm = gmObject.AddComponent<GameManager>();
            gmObject.AddComponent<EventManager>();
            gmObject.AddComponent<EventHandler>();
            // GarbageCollectManager is found by name in GameManager's assembly and added as a
            // component.
            gmObject.AddComponent(typeof(GameManager).Assembly.GetType("GarbageCollectManager"));
            gm._guiCamera = guiCamera;
            gm.HighScoreBg = Child(gmObject, "HighScoreBg").transform;
            gm._NextMultiPlier = Child(gmObject, "NextMultiplier").transform;
            // The next-multiplier marker and its text mesh live on a child of the manager's
            // object.
            gm._NextmultiplierText = gm._NextMultiPlier.gameObject.AddComponent<TextMesh>();
            gm._CoinMaterial = new Material("Coin");
            gm._CoinColor = new[] { new Color(1, 0.8f, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(0, 1, 1), new Color(1, 0, 1) };
            gm._StoreInfo = new Store[6];
            int[] packs = { 1000, 2500, 5000, 10000, 25000, 50000 };
            // Pack i sells packs[i] coins for 0.99*(i+1): 1000 for 0.99, 2500 for 1.98, up to
            // 50000 for 5.94.
            for (int i = 0; i < 6; i++) gm._StoreInfo[i] = new Store { _CoinValue = packs[i], _PurchaseCost = 0.99f * (i + 1) };
            // The order Magnet, Shield, CoinDoubler is the one Game.Show reads by index and the
            // one each truck's _Poweup array repeats.
            gm._PowerUp = new[]
            {
                new PowerUp { _Name = "Magnet", _PowerUpType = PowerUpType.MAGNET, _powerUpEffectTime = 10, maximumUpgrade = 5, _Cost = new[] { 100, 200, 300, 400, 500 } },
                new PowerUp { _Name = "Shield", _PowerUpType = PowerUpType.SHIELD, _powerUpEffectTime = 10, maximumUpgrade = 5, _Cost = new[] { 150, 300, 450, 600, 750 } },
                new PowerUp { _Name = "CoinDoubler", _PowerUpType = PowerUpType.COINDOUBLER, _powerUpEffectTime = 10, maximumUpgrade = 5, _Cost = new[] { 200, 400, 600, 800, 1000 } },
            };
            // Only truck 0 starts unlocked, matching CarCosts[0] of 0 and the _IsAvailable flag
            // given to index 0 below.
            gm._IsTruckUnlock = new[] { true, false, false, false, false, false };
            // The manager holds the same array instances as the static tables, so a change through
            // either is seen by both.
            gm._CarCost = CarCosts;
            gm._CarDamageResistance = DamageResistances;
            // Boost capacity per car is set only here, while every CarProperties below starts with
            // _CurBoost 5.
            gm._CarBoostCapacity = new[] { 5, 5, 6, 6, 7, 8 };
            gm._NextUnlock = 1;

            InitialCarProperties initial = new GameObject("InitialCarProperties").AddComponent<InitialCarProperties>();
            // Filled in the car loop, one entry per car index.
            initial._CarProperties = new CarProperties[6];

            // One explosion template, under Prefabs, shared by every truck.
            GameObject explosion = Child(prefabs, "Explosion");
            Shape(explosion, "Explosion");
            explosion.AddComponent<AutoDestroy>();
            GameObject gameOverCar = Child(prefabs, "GameOverCar");
            // Four quads give the wreck 16 vertices and 8 triangles.
            gameOverCar.AddComponent<MeshFilter>().mesh = Quads("Wreck", 4);
            Shape(gameOverCar, "Wreck");
            gameOverCar.AddComponent<SplitObjectScript>();
            gm._GameOverCar = gameOverCar;

            gm._Carmanager = new CarManager { _Cars = new List<Car>() };
            for (int i = 0; i < 6; i++)
            {
                // The CarType name of index i names the car, its texture and its CarProperties; an
                // index CarType has no member for would give the number as the name.
                string name = ((CarType)i).ToString();
                // Fuel and resistance come from the same static tables the manager holds; upgrade
                // costs are 100 and 150 for every car.
                gm._Carmanager._Cars.Add(new Car
                {
                    _Name = name, _CarBody = Truck(prefabs, i, explosion), _CarTexture = Tex(name), _IsAvailable = i == 0,
                    _DamageResistance = DamageResistances[i], _FuelCapacity = FuelCapacities[i],
                    _FuelUpgradeCost = 100, _DamageResistanceUpgradeCost = 150, _UnlockCost = CarCosts[i],
                });
                // Each car's starting properties copy its table values, with a score multiplier of
                // 1.
                initial._CarProperties[i] = new CarProperties { _CarName = name, _CurFuelCapacity = FuelCapacities[i], _CurBoost = 5, _CurDamageResistance = DamageResistances[i], _CurScoreMultiplier = 1 };
            }

            // What Play switches on: the track, the backgrounds, the input and the meter.
            GameObject path = new GameObject("PathHandler");
            path.SetActive(false);
            PathHandler pathHandler = path.AddComponent<PathHandler>();
            // Sizes 15, 15 and 20 match the section counts built for DesertEasy, DesertMedium and
            // DesertHard below.
            pathHandler._EasyPathParts = new Transform[15];
            pathHandler._MediumPathParts = new Transform[15];
            pathHandler._HardPathParts = new Transform[20];
            pathHandler.CityPath = new GameObject[0];
            pathHandler.ForestPath = new GameObject[0];
            // City and forest have no parts; the desert list is its start piece followed by the
            // easy, medium and hard sets.
            pathHandler.DesertPath = new[] { Child(prefabs, "DesertStart"), Sections(prefabs, "DesertEasy", 15), Sections(prefabs, "DesertMedium", 15), Sections(prefabs, "DesertHard", 20) };

            GameObject bg = new GameObject("Backgrounds");
            bg.SetActive(false);
            gm._BG = bg.transform;
            GrassBgMovement grass = bg.AddComponent<GrassBgMovement>();
            // In each pair the second tile sits one tile width to the right of the first, and the
            // cutoff is that width negated: 5.83 for grass, 6.9 for mountains, 10.1 for clouds.
            grass._GrassBg1 = Child(bg, "Grass1").At(0, -2).transform;
            grass._GrassBg2 = Child(bg, "Grass2").At(5.83f, -2).transform;
            grass._XCutoffPos = -5.83f;
            MountainMovement mountain = bg.AddComponent<MountainMovement>();
            mountain._GrassBg1 = Child(bg, "Mountain1").At(0, 0).transform;
            mountain._GrassBg2 = Child(bg, "Mountain2").At(6.9f, 0).transform;
            mountain._XCutoffPos = -6.9f;
            CloudsMovement clouds = bg.AddComponent<CloudsMovement>();
            clouds._GrassBg1 = Child(bg, "Clouds1").At(0, 3).transform;
            clouds._GrassBg2 = Child(bg, "Clouds2").At(10.1f, 3).transform;
            clouds._XCutoffPos = -10.1f;

            GameObject meter = new GameObject("Meter");
            meter.SetActive(false);
            // The component is added here and fetched back on the next line to set offsetcotoff to
            // 1.
            meter.AddComponent<MeterOffsetManager>()._mMyMaterial = new Material("Meter");
            meter.GetComponent<MeterOffsetManager>().offsetcotoff = 1;

            GameObject input = new GameObject("InputHandler");
            input.SetActive(false);
            InputHandler inputHandler = input.AddComponent<InputHandler>();
            inputHandler._Camera = guiCamera;
            // A mask of every layer except 5, the one Scenes.Build names "UI".
            inputHandler._Layernew = ~(1 << 5);
            inputHandler._NormalTexture = Tex("Brake");
            inputHandler._PressedTexture = Tex("BrakePressed");
            // The touch panel is tagged TP on layer 5 with a 40 by 20 box.
            Box(Child(input, "TouchPanel", "TP", 5), new Vector3(40, 20, 1));
            gm._inputhandler = inputHandler;
            // Play's objects in order: track, backgrounds, meter, input.
            gm._SceneObjects = new[] { path, bg, meter, input };

            // The background camera stands at z -20, behind the main and GUI cameras at -10.
            GameObject bgCamera = new GameObject("BgCamera").At(0, 0, -20);
            bgCamera.AddComponent<Camera>();
            bgCamera.AddComponent<BgcameraMovement>();
            gm._BgCamera = bgCamera.transform;
            // Sky and haze hang 30 and 29 in front of the background camera, so the haze is 1 unit
            // nearer to it than the sky.
            GameObject sky = Child(bgCamera, "Sky").At(0, 0, 30);
            OffSetManager skyOffset = sky.AddComponent<OffSetManager>();
            skyOffset._mMyMaterial = new Material("Sky");
            skyOffset._Speed = 7;
            skyOffset._BgCamera = bgCamera.transform;
            OffSetManager1 haze = Child(bgCamera, "Haze").At(0, 0, 29).AddComponent<OffSetManager1>();
            haze._mMyMaterial = new Material("Haze");
            // The haze's horizontal speed is 0.0005, the sky's speed 7.
            haze._fSpeedX = 0.0005f;

            // Scenery that runs by itself; the menu decorations go when a run starts.
            GameObject scenery = new GameObject("Scenery");
            // The filter gets no mesh of its own here; the rock children carry the meshes.
            scenery.AddComponent<MeshFilter>();
            Shape(scenery, "Rocks");
            scenery.AddComponent<MeshCombination>();
            for (int i = 0; i < 2; i++)
            {
                // Two rocks at x 20 and 30 under Scenery, each with a two-quad mesh.
                GameObject rock = Child(scenery, "Rock" + i).At(20 + 10 * i, 0);
                rock.AddComponent<MeshFilter>().mesh = Quads("Rock" + i, 2);
                Shape(rock, "Rock");
            }
            GameObject windmill = Child(scenery, "Windmill").At(8, 6);
            Shape(windmill, "Windmill");
            windmill.AddComponent<WheelRotaion>();
            // SignPulse is a root object rather than a child of Scenery, pulsing through
            // ScaleUpDwon at speed 0.01.
            GameObject sign = new GameObject("SignPulse").At(-4, 5);
            sign.AddComponent<ScaleUpDwon>().speed = 0.01f;
            // The menu truck stands on the ground line at x -6, with one wheel collider and two
            // front-wheel transforms.
            GameObject menuTruck = new GameObject("MenuTruck").At(-6, GroundY);
            menuTruck.AddComponent<Rigidbody>();
            MoveCar moveCar = menuTruck.AddComponent<MoveCar>();
            moveCar._WheelCollider = Child(menuTruck, "WheelCollider").AddComponent<WheelCollider>();
            moveCar._FLeftWheel = Child(menuTruck, "FrontLeft").transform;
            moveCar._FRightWheel = Child(menuTruck, "FrontRight").transform;
            // Only the sign and the menu truck are listed here; the rocks and the windmill under
            // Scenery are left out.
            gm._uiObjects = new[] { sign, menuTruck };

            // Three eight-quad meshes, 32 vertices and 16 triangles each, are registered under
            // Mesh/ resource paths for the track.
            Resources.Register("Mesh/PathPartXYUp0", Quads("PathPartXYUp0", 8));
            Resources.Register("Mesh/PathPartXYDown0", Quads("PathPartXYDown0", 8));
            Resources.Register("Mesh/PathPartXZ0", Quads("PathPartXZ0", 8));
            new GameObject("TrackUV").AddComponent<UVMap>();

            GameObject sound = new GameObject("AudioManager");
            AudioManager audio = sound.AddComponent<AudioManager>();
            audio._BgAudio = sound.AddComponent<AudioSource>();
            audio._EventAudio = Child(sound, "Events").AddComponent<AudioSource>();
            audio._NormalButtonSound = new AudioClip("ButtonClick", 0.2f);
            audio._CoinCollectionSound = new AudioClip("CoinPickup", 0.3f);
            audio._HighestScoreSound = new AudioClip("HighScore", 1);
            audio._GameOverSound = new AudioClip("GameOver", 2);
            audio._StoreSound = new AudioClip("Purchase", 1);
            // Three background tracks to pick from, with a sound variation time of 3.
            audio._BgSoundList = new List<AudioClip> { new AudioClip("DesertRun", 60), new AudioClip("MonsterRock", 75), new AudioClip("DustyRoad", 90) };
            audio.soundVariationTime = 3;
            audio.mgameManager = gm;

            // One set of screens, built under Prefabs, is handed to all three managers.
            GUIItemsManager[] screens = Screens(prefabs.transform);
            // Only the main manager opens on a real screen, MainMenu; the other two start on
            // "empty".
            gm._ScreenManager = Manager("ScreenManager", "MainMenu", screens);
            gm._otherScreenManager = Manager("OtherScreenManager", "empty", screens);
            gm._popUpScreen = Manager("PopUpScreenManager", "empty", screens);
            // The popup manager works with the popup screen manager and uses the other manager for
            // its sub-screens.
            PopupManger popups = new GameObject("PopupManager").AddComponent<PopupManger>();
            popups._ScreenManager = gm._popUpScreen;
            popups._PopUpSubScreen = gm._otherScreenManager;
        }

        static ScreenManager Manager(string name, string first, GUIItemsManager[] screens)
        {
            ScreenManager manager = new GameObject(name).AddComponent<ScreenManager>();
            manager._FirstScreen = first;
            // All managers hold the same array instance, so a change to it is seen by all three.
            manager._Screens = screens;
            return manager;
        }

        // One truck per car: body, top, pickup trigger, four wheels, power-up effects, trail, boost.
        static GameObject Truck(GameObject prefabs, int index, GameObject explosion)
        {
            // Each truck is tagged Car and starts at x 5 on the ground line, under Prefabs.
            GameObject truck = Child(prefabs, "Truck" + index, "Car").At(5, GroundY);
            truck.AddComponent<Rigidbody>().mass = 10;
            CarController car = truck.AddComponent<CarController>();
            truck.AddComponent<ScoreHandler>();
            truck.AddComponent<FuelHandler>();
            truck.AddComponent<CountRotation>();
            truck.AddComponent<BoostHandler>();
            PowrUpsManager powerUps = truck.AddComponent<PowrUpsManager>();
            powerUps._TotalPowerUpgenerationTime = 20;
            ChkPointManager checkpoints = truck.AddComponent<ChkPointManager>();
            checkpoints._CurrentChkPoint = 1000;
            CarDamageHandler damage = truck.AddComponent<CarDamageHandler>();
            // The damage handler is assigned to both Instance and _CardamageHandler.
            car.Instance = damage;
            car._CardamageHandler = damage;
            car._CarType = (CarType)index;
            car._MaxForwardSpeed = 175;
            car._MaxTorque = 150;
            car._CenterOfMass = new Vector3(0, -0.5f, 0);
            car._ExplosionPrefab = explosion;

            // Body sits on layer 9, named "Body" by Scenes.Build, and is the collider Game's hit
            // command finds by name.
            GameObject body = Child(truck, "Body", "CarBody", 9);
            Box(body, new Vector3(3.4f, 1.2f, 1));
            Shape(body, "Truck" + index);
            body.AddComponent<BodyCollision>();
            car._CarBody = body.transform;
            // A trigger box 0.8 above the truck's centre; Game's roof command finds it as "Top".
            Box(Child(truck, "Top").At(0, 0.8f), new Vector3(3, 0.3f, 1), true).gameObject.AddComponent<TruckTopCollision>();
            // The pickup trigger is nested as BodyCollider/Collider, the path Game's pick command
            // walks, and is larger than the body box: 3.6 by 2.5 against 3.4 by 1.2.
            GameObject trigger = Child(Child(truck, "BodyCollider"), "Collider");
            Box(trigger, new Vector3(3.6f, 2.5f, 1), true);
            CarBodyCollision bodyCollision = trigger.AddComponent<CarBodyCollision>();
            bodyCollision.mCarBody = body.transform;
            bodyCollision._DestinationObj = truck.transform;
            damage.Car = truck.transform;
            damage.triggerCollider = trigger.transform;

            WheelCollider[] colliders = new WheelCollider[4];
            car._Wheel = new Transform[4];
            string[] names = { "FL", "FR", "RL", "RR" };
            for (int i = 0; i < 4; i++)
            {
                // Indexes 0 and 1 are front at x 1.3 and 2 and 3 rear at -1.3; even indexes take z
                // -0.5 and odd ones 0.5, so i = 3 (RR) gives (-1.3, 0.5).
                float x = i < 2 ? 1.3f : -1.3f, z = i % 2 == 0 ? -0.5f : 0.5f;
                colliders[i] = Child(truck, names[i] + "Collider").At(x, -0.3f, z).AddComponent<WheelCollider>();
                // The visible wheel is 0.3 below its collider, on layer 8, named "Wheel" by
                // Scenes.Build.
                GameObject wheel = Child(truck, names[i] + "Wheel", "Untagged", 8).At(x, -0.6f, z);
                Shape(wheel, "Tyre");
                WheelController controller = wheel.AddComponent<WheelController>();
                controller._WheelCollider = colliders[i];
                controller._WheelSoccer = Child(truck, names[i] + "Suspension").At(x, -0.4f, 0.5f).transform;
                // A mask holding only layer 13, the "Path" layer the track grounds are on.
                controller._Layer = 1 << 13;
                car._Wheel[i] = wheel.transform;
            }
            // Assigned in the names order FL, FR, RL, RR; Game.Show reads the rear-left one.
            car._FLWheelCollider = colliders[0];
            car._FRWheelCollider = colliders[1];
            car._RLWheelCollider = colliders[2];
            car._RRWheelCollider = colliders[3];

            powerUps._Magnet = Child(truck, "MagnetEffect");
            powerUps._Shield = Child(truck, "ShieldEffect");
            powerUps._Coindoubler = Child(truck, "CoinDoublerEffect");
            car._Poweup = new[] { powerUps._Magnet.transform, powerUps._Shield.transform, powerUps._Coindoubler.transform };
            // The three power-up effects and the boost flame start switched off.
            foreach (Transform effect in car._Poweup) effect.gameObject.SetActive(false);
            car._trail = Child(truck, "Trail").transform;
            car._CarBoost = Child(truck, "BoostFlame").transform;
            car._CarBoost.gameObject.SetActive(false);
            return truck;
        }

        // A set of track sections, each with its ground and its coins, fuel, power-up and box.
        static GameObject Sections(GameObject prefabs, string name, int count)
        {
            // Each set is one child of Prefabs with count sections named after it plus their
            // index.
            GameObject set = Child(prefabs, name);
            string[] powerUps = { "Magnet", "Shield", "CoinDoubler" };
            for (int i = 0; i < count; i++)
            {
                GameObject section = Child(set, name + i);
                GameObject ground = Child(section, "Ground", "Path", 13);
                // A 40.96-wide box centred at 20.48 spans local x 0 to 40.96, so a section's
                // ground starts at its own origin. Ground is tagged Path on layer 13.
                Box(ground, new Vector3(40.96f, 1, 4)).center = new Vector3(20.48f, 0.5f, 0);
                Shape(ground, "Sand");
                GameObject environment = Child(section, "EnvironMent");
                GameObject colliders = Child(environment, "Collider");
                colliders.AddComponent<Obstacles_Handler>();
                for (int c = 0; c < 5; c++)
                {
                    // Five coins at x 8, 10, 12, 14 and 16, height 4, tagged Coin on layer 12.
                    GameObject coin = Child(colliders, "Coin" + c, "Coin", 12).At(8 + 2 * c, 4);
                    Box(coin, Vector3.one, true);
                    Shape(coin, "Coin");
                    coin.AddComponent<CoinCollectionHandler>().mbEnable = true;
                }
                GameObject fuel = Child(colliders, "Fuel", "Fuel1", 12).At(22, 3.5f);
                Box(fuel, Vector3.one, true);
                Shape(fuel, "Fuel");
                fuel.AddComponent<FuelCollectionHandler>().mbEnable = true;
                // The power-up cycles with the section index: section 0 gets Magnet, 1 Shield, 2
                // CoinDoubler, 4 Shield again. Its name and tag are the power-up's name.
                GameObject powerUp = Child(colliders, powerUps[i % 3], powerUps[i % 3], 12).At(30, 5);
                Box(powerUp, Vector3.one, true);
                Shape(powerUp, powerUps[i % 3]);
                powerUp.AddComponent<ColliderHandler>();
                GameObject box = Child(colliders, "Box", "Box1", 12).At(35, 2);
                // The box is the only solid, non-trigger item in a section, with a kinematic body;
                // it is also the only entry in the section's obstacle list.
                box.AddComponent<Rigidbody>().isKinematic = true;
                Box(box, Vector3.one);
                Shape(box, "Crate");
                environment.AddComponent<Obstacle>()._Obstacles = new[] { box.transform };
            }
            return set;
        }
    }
}
