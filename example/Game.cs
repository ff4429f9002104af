// The start: builds in code what the game's scene holds (blank sprites with names, no art), loads it
// into the stand-in engine, then turns each typed line into what the player or the engine does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in its constructor and keeps references to the objects that Do drives and
/// State reports; the dictionaries turn names typed on a line into trigger colliders, clickable
/// buttons and shop buttons.
/// </summary>
public class Game
{
    /// <summary>
    /// Set by the Application.quitting handler; Main stops reading input once it is true, and a
    /// click line answers "quit" when it is set.
    /// </summary>
    public bool quit;
    public GameObject boat, terrain, mainMenu, upgradeMenu, panelPause, option, textNoNets, fade, dockPrompt, beam, billboard;
    public Transform stars;
    public Camera menuCam, mainCam;
    public Light sun;
    public Collider hull, water;
    public PauseManager pauseManager;
    public Slider[] sliders;
    public AudioSource[] sources;
    public Squale[] sharks;
    /// <summary>
    /// Trigger colliders by typed name: "zone 0" to "zone 2", "dock", "shark 0" and "shark 1";
    /// enter and leave lines pass the hull as the collider that meets them.
    /// </summary>
    readonly Dictionary<string, Collider> triggers = new Dictionary<string, Collider>();
    /// <summary>
    /// For each clickable name, the objects on which its button appears and what a click does; a
    /// click or hover is refused unless at least one of those objects is active in the hierarchy.
    /// </summary>
    readonly Dictionary<string, (GameObject[] shownOn, Action click)> clicks = new Dictionary<string, (GameObject[], Action)>();
    /// <summary>
    /// Shop buttons under the same keys they have in clicks, such as "engine 0" or "net 1", so
    /// hover and unhover can reach the button itself.
    /// </summary>
    readonly Dictionary<string, ShopButton> shop = new Dictionary<string, ShopButton>();

    /// <summary>
    /// Reads standard input line by line until it ends or the game quits, printing whatever each
    /// line returns.
    /// </summary>
    public static void Main()
    {
        var game = new Game();
        string line;
        while (!game.quit && (line = Console.ReadLine()) != null) Console.Write(game.Do(line));
    }

    public Game()
    {
        // Makes float.Parse and the F2-style formatting in State use a dot as the decimal
        // separator whatever the machine's locale, so typed numbers and printed state read the
        // same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitting += () => quit = true;
        // Boot runs Build while loading, and Awake is held back until Build returns, so every
        // component sees the fields Build assigns after AddComponent.
        Engine.Boot(Build);
    }

    /// <summary>
    /// An object made inactive here gets no Awake until it, and every parent above it, is active.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var made = new GameObject(name);
        if (parent != null)
        {
            // SetParent keeps the world position, so the local position is reset afterwards to put
            // the child at its parent's origin; callers then offset it where needed.
            made.transform.SetParent(parent);
            made.transform.localPosition = Vector3.zero;
        }
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    /// <summary>
    /// A sprite with only a name, which is what State prints for images.
    /// </summary>
    static Sprite Blank(string name) => new Sprite { name = name };

    static Net NetOf(string type, int[] sizes, float capacity, int price) =>
        new Net { netType = type, netSprite = Blank(type), catchableSizes = sizes, capacity = capacity, price = price };

    // A fish as a prefab would hold it; it waits far below the sea until the net copies it.
    static Poisson Fish(string name, int size, int poids, float prix, float spawnHour)
    {
        GameObject fish = Make(name);
        fish.transform.position = new Vector3(0, -500, 0);
        fish.AddComponent<Rigidbody>();
        fish.AddComponent<Collider>();
        Poisson poisson = fish.AddComponent<Poisson>();
        (poisson.nameFish, poisson.size, poisson.poids, poisson.prix, poisson.spawnHour) = (name, size, poids, prix, spawnHour);
        return poisson;
    }

    /// <summary>
    /// Order inside matters only for references between objects: Awake waits for the end of Build,
    /// and Start and Update come with the first frame.
    /// </summary>
    void Build()
    {
        // Sky: the sun turns the light, the stars wait above until night.
        GameObject sunObject = Make("Sun");
        sunObject.transform.rotation = Quaternion.Euler(40, 0, 0);
        sun = sunObject.AddComponent<Light>();
        DayNightCycle cycle = sunObject.AddComponent<DayNightCycle>();
        // The star particle system lives on its own object; Game keeps its transform to print the
        // stars' height.
        cycle.starSystem = Add<ParticleSystem>("Stars");
        stars = cycle.starSystem.transform;
        stars.position = new Vector3(0, 500, 0);
        cycle.fadeTime = 2;
        cycle.NightDayColor = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0.1f, 0.1f, 0.3f), 0), new GradientColorKey(new Color(1, 0.95f, 0.85f), 1) } };
        cycle.NightDayFogColor = new Gradient { colorKeys = new[] { new GradientColorKey(new Color(0.05f, 0.05f, 0.1f), 0), new GradientColorKey(new Color(0.6f, 0.7f, 0.8f), 1) } };
        cycle.FogDensityCurve = new AnimationCurve(new Keyframe(0, 0.03f), new Keyframe(1, 0.005f));
        cycle.MinAmbient = 0.1f;
        cycle.DayRotateSpeed = new Vector3(20, 0, 0);
        cycle.NightRotateSpeed = new Vector3(40, 0, 0);
        RenderSettings.skybox = new Material { name = "Procedural sky" };
        LightHouse lightHouse = Add<LightHouse>("Lighthouse");
        lightHouse.transform.position = new Vector3(80, 0, 60);
        // The beam starts inactive as a child of the lighthouse; State reports whether it is shown
        // and its turn about the vertical axis.
        beam = lightHouse.lightHouse = Make("Lighthouse beam", lightHouse.transform, false);
        lightHouse.speed = 2;

        // The boat: hull trigger on layer 8, pivot that tilts, camera rig, net, fish spawn, lights.
        boat = Make("Boat");
        boat.transform.position = new Vector3(10, 0, -40);
        boat.AddComponent<Rigidbody>();
        var hullObject = Make("Hull", boat.transform);
        (hullObject.tag, hullObject.layer) = ("Player", 8);
        // This collider is the other party in every enter and leave line and the one placed in
        // controller.colList.
        hull = hullObject.AddComponent<Collider>();
        BoatController controller = boat.AddComponent<BoatController>();
        // Disabled components get neither Start nor Update from Frame, so the controller stays
        // idle and the main camera stays off until something enables them.
        controller.enabled = false;
        controller.boatPivot = Make("Pivot", boat.transform).transform;
        controller.boatCam = Make("Camera rig", boat.transform).transform;
        mainCam = Add<Camera>("Main camera", controller.boatCam);
        // Four units up and ten behind the camera rig, in the rig's own frame.
        mainCam.transform.localPosition = new Vector3(0, 4, -10);
        mainCam.enabled = false;
        controller.colList = new List<Collider> { hull };
        controller.boatLights = Make("Boat lights", boat.transform, false);
        (controller.forwardSpeed, controller.backwardSpeed, controller.horizontalSpeed, controller.mouseSensitivity) = (500, 250, 100, 90);

        // Screen: main menu, HUD, messages and the upgrade menu with its shop.
        mainMenu = Make("Main menu");
        menuCam = Add<Camera>("Menu camera");
        menuCam.transform.position = new Vector3(10, 30, -90);
        UIManager ui = Add<UIManager>("UI");
        // The HUD starts hidden; its child texts and images count as inactive through their parent
        // until it is shown.
        ui.hud = Make("HUD", null, false);
        ui.goldHud = Add<Text>("Gold", ui.hud.transform);
        ui.fishNb = Add<Text>("Fish count", ui.hud.transform);
        ui.nets = Add<Text>("Net count", ui.hud.transform);
        ui.netType = Add<Image>("Net type", ui.hud.transform);
        ui.lifeBar = Add<Image>("Life bar", ui.hud.transform);
        ui.zoneImage = Add<Image>("Zone", ui.hud.transform);
        (ui.QuietBay, ui.BraverSea, ui.ForbiddenDepths) = (Blank("Quiet Bay"), Blank("Braver Sea"), Blank("Forbidden Depths"));
        // Everything under the upgrade menu, shop buttons included, is inactive until the menu is
        // shown, which also gates clicking those buttons.
        upgradeMenu = Make("Upgrade menu", null, false);
        ui.golds = Add<Text>("Shop gold", upgradeMenu.transform);
        UpgradeScript upgrades = upgradeMenu.AddComponent<UpgradeScript>();
        upgrades.description = Add<Image>("Description", upgradeMenu.transform);
        upgrades.noSelectionSprite = Blank("No selection");
        upgrades.soldFishsText = Add<Text>("Sold message", null, false);
        (upgrades.soldFishsDisplayTime, upgrades.soldFishFadeTime) = (2, 1);
        // Four stock texts, "Net 1 stock" to "Net 4 stock", one per net shop button with ids 1 to
        // 4; player.nets has a fifth net at index 0 with no button.
        upgrades.netCountText = Enumerable.Range(1, 4).Select(i => Add<Text>("Net " + i + " stock", upgradeMenu.transform)).ToArray();
        // Button keys come out as "engine 0" to "engine 2", "hull 0" to "hull 2" and, with firstId
        // 1, "net 1" to "net 4".
        upgrades.engineButtons = ShopButtons(ContentType.Engine, new[] { 20, 40, 80 });
        upgrades.hullButtons = ShopButtons(ContentType.Hull, new[] { 30, 60, 120 });
        ShopButtons(ContentType.Net, new[] { 0, 0, 0, 0 }, 1);

        PlayerManager player = boat.AddComponent<PlayerManager>();
        fade = Make("Fade", null, false);
        player.FadeImage = fade.AddComponent<Image>();
        // Fully transparent black; State prints its alpha as the fade.
        player.FadeImage.color = new Color(0, 0, 0, 0);
        (player.gold, player.FadeSpeed) = (50, 0.02f);
        // Indexed by player.currentNet; each net lists the fish sizes it can catch, a capacity and
        // a price.
        player.nets = new[]
        {
            NetOf("Base net", new[] { 1 }, 3, 0), NetOf("Mesh net", new[] { 1, 2 }, 5, 20), NetOf("Trawl", new[] { 2, 3 }, 8, 40),
            NetOf("Deep net", new[] { 3 }, 10, 60), NetOf("Great net", new[] { 1, 2, 3 }, 15, 100),
        };

        Fishing fishing = boat.AddComponent<Fishing>();
        fishing.enabled = false;
        // Kept by Game too, so State can report whether the message is shown.
        textNoNets = fishing.textNoNets = Make("No nets message", null, false);
        fishing.badNetText = Add<Text>("Bad net message", null, false);
        fishing.Net = Make("Net", boat.transform);
        fishing.Net.transform.localPosition = new Vector3(0, 1, -3);
        fishing.SpawnFish = Make("Fish spawn", boat.transform);
        fishing.SpawnFish.transform.localPosition = new Vector3(0, 1, 0);
        fishing.NetBar = Add<Image>("Net bar", ui.hud.transform);
        fishing.NetBarBack = Add<Image>("Net bar back", ui.hud.transform);
        // Both bars start hidden; State prints the fill only while the front bar is active, else
        // "off".
        fishing.NetBar.enabled = fishing.NetBarBack.enabled = false;
        (fishing.NetInWaterPos, fishing.FallSpeed, fishing.Sensivity, fishing.MaxFishTime) = (-1, 0.1f, 8, 1);
        // Three zones, index i matching the zoneNb of the ZonePeche made below; each holds two
        // fish of one size with different spawn hours.
        fishing.zones = new[]
        {
            new Zone { poissons = new[] { Fish("Sardine", 1, 1, 2.4f, 1), Fish("Anchovy", 1, 1, 3.7f, -1) } },
            new Zone { poissons = new[] { Fish("Sea bass", 2, 3, 6.3f, 0.5f), Fish("Squid", 2, 2, 7.9f, -0.5f) } },
            new Zone { poissons = new[] { Fish("Tuna", 3, 20, 15.5f, 1), Fish("Anglerfish", 3, 10, 21.2f, -1) } },
        };
        // Each zone gets its own trigger, registered as "zone 0", "zone 1" and "zone 2".
        for (int i = 0; i < 3; i++)
        {
            ZonePeche zone = Add<ZonePeche>("Zone " + i);
            zone.zoneNb = i;
            triggers["zone " + i] = zone.gameObject.AddComponent<Collider>();
        }

        // Dock, sharks, the sea that takes fallen fish, terrain and a billboard.
        Docking docking = Add<Docking>("Dock");
        docking.transform.position = new Vector3(60, 0, 0);
        // Registered as "dock" for enter and leave lines.
        triggers["dock"] = docking.gameObject.AddComponent<Collider>();
        dockPrompt = Make("Dock prompt", null, false);
        docking.ImageDocking = dockPrompt.AddComponent<Image>();
        (docking.DockingSpeed, docking.RotateSpeed, docking.UpgradeMenu) = (0.5f, 0.2f, upgradeMenu);
        // Two sharks named "Shark 0" and "Shark 1", each with a trigger under "shark 0" and "shark
        // 1".
        sharks = new[] { new Vector3(40, 0, 30), new Vector3(-60, 0, 80) }.Select((at, i) =>
        {
            Squale shark = Add<Squale>("Shark " + i);
            shark.transform.position = at;
            (shark.SqualeRotSpeed, shark.SqualeSpeed, shark.degat) = (0.5f, 0.5f, 30);
            triggers["shark " + i] = shark.gameObject.AddComponent<Collider>();
            return shark;
        }).ToArray();
        Add<SqualeManager>("Sharks").list = sharks.ToList();
        // The overboard line makes the last fish on board enter this trigger.
        water = Add<FishDestroyer>("Water").gameObject.AddComponent<Collider>();
        terrain = Make("Terrain");
        // The hit line collides the boat with this object, so its tag is what that collision can
        // check.
        terrain.tag = "Terrain";
        CameraFacer facer = Add<CameraFacer>("Billboard");
        facer.transform.position = new Vector3(60, 5, 5);
        // State checks that the billboard faces this camera.
        facer.camTransform = mainCam.transform;
        billboard = facer.gameObject;

        // Menus: launch, pause and options with the volume sliders.
        CameraMenuPlay launcher = Add<CameraMenuPlay>("Launcher");
        (launcher.cam, launcher.mainCam, launcher.mainMenu) = (menuCam, mainCam, mainMenu);
        pauseManager = Add<PauseManager>("Pause");
        panelPause = pauseManager.panelPause = Make("Pause panel", null, false);
        option = pauseManager.option = Make("Options", null, false);
        pauseManager.optionKey = Make("Key options", null, false);
        pauseManager.mainMenu = mainMenu;
        SoundManager sound = Add<SoundManager>("Sound");
        // Slider indices 0, 1 and 2 are Music, Effects and Ambient; the slider line picks one by
        // index.
        sliders = new[] { "Music", "Effects", "Ambient" }.Select(n => Add<Slider>(n + " volume", option.transform)).ToArray();
        sources = new[] { "Music", "Engine", "Splash", "Waves" }.Select(n => Add<AudioSource>(n)).ToArray();
        sound.sliders = sliders;
        // Source i gets type 0, 1, 1, 2 in turn: Music 0, Engine and Splash 1, Waves 2, values
        // that match the three slider indices.
        sound.sources = new[] { 0, 1, 1, 2 }.Select((type, i) => new CustomSource { typeAudio = type, source = sources[i] }).ToArray();

        // The first part of each entry lists where its button sits: play only on the main menu,
        // options and quit on the main menu or the pause panel.
        clicks["play"] = (new[] { mainMenu }, launcher.OnCallLaunch);
        // Leaving the shop: undock first, then hide the menu, bring the HUD back and hide the
        // cursor.
        clicks["leave"] = (new[] { upgradeMenu }, () =>
        {
            docking.LeaveDock();
            upgradeMenu.SetActive(false);
            ui.HUDManager();
            ui.SetCursorVisibility(false);
        });
        clicks["resume"] = (new[] { panelPause }, pauseManager.UnPaused);
        clicks["options"] = (new[] { mainMenu, panelPause }, () =>
        {
            mainMenu.SetActive(false);
            panelPause.SetActive(false);
            option.SetActive(true);
        });
        clicks["back"] = (new[] { option }, pauseManager.ReturnBouttonOptionInPause);
        clicks["quit"] = (new[] { mainMenu, panelPause }, ui.OnQuitButton);
    }

    /// <summary>
    /// Makes one shop button per cost under the upgrade menu and registers it in both shop and
    /// clicks; for ContentType.Net with firstId 1, the first cost gives id 1 and key "net 1". A
    /// click sends a fresh PointerEventData as a pointer click would.
    /// </summary>
    GameObject[] ShopButtons(ContentType type, int[] costs, int firstId = 0)
    {
        return costs.Select((cost, i) =>
        {
            string key = type.ToString().ToLowerInvariant() + " " + (i + firstId);
            ShopButton button = Add<ShopButton>(key + " button", upgradeMenu.transform);
            (button.type, button.id, button.upgradeCost, button.descriptionSprite) = (type, i + firstId, cost, Blank(key + " description"));
            shop[key] = button;
            clicks[key] = (new[] { button.gameObject }, () => button.OnPointerClick(new PointerEventData()));
            return button.gameObject;
        }).ToArray();
    }

    // One typed line; returns what it prints.
    public string Do(string line)
    {
        // Empty entries are dropped, so extra spaces between words change nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # print nothing.
        if (words.Length == 0 || words[0].StartsWith("#")) return "";
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "frames":
                // A count of zero or less runs no frame; text that is not an integer throws.
                for (int i = int.Parse(rest); i > 0; i--) Engine.Frame();
                return "";
            case "hold":
                // All words between the command and the last form the axis name: "hold Mouse X
                // 0.5" sets axis "Mouse X" to 0.5.
                Input.SetAxis(string.Join(" ", words[1..^1]), float.Parse(words[^1]));
                return "";
            case "press":
                Input.Press(rest);
                return "";
            // Unknown trigger names fall through to the default answer; entering adds the pair for
            // which Frame sends OnTriggerStay each frame until the matching leave.
            case "enter" when triggers.ContainsKey(rest):
                Engine.Enter(triggers[rest], hull);
                return "";
            case "leave" when triggers.ContainsKey(rest):
                Engine.Exit(triggers[rest], hull);
                return "";
            case "overboard":
                // The most recently added fish; with none on board a message is printed instead.
                Poisson fish = Fishing.Self().Onboardfish.LastOrDefault();
                if (fish == null) return "no fish on board\n";
                Engine.Enter(water, fish.GetComponent<Collider>());
                return "";
            case "hit":
                // The typed number is the relative velocity along z.
                Engine.Collide(boat, terrain, new Vector3(0, 0, float.Parse(rest)));
                return "";
            // Click needs the key in clicks, hover and unhover need it in shop; every shop key is
            // also put in clicks, so the lookup below holds for all three.
            case "click" when clicks.ContainsKey(rest):
            case "hover" or "unhover" when shop.ContainsKey(rest):
                // A button whose objects are all hidden cannot be used, as on screen.
                if (!clicks[rest].shownOn.Any(o => o.activeInHierarchy)) return rest + " is not shown\n";
                if (words[0] == "click") clicks[rest].click();
                else if (words[0] == "hover") shop[rest].OnPointerEnter(new PointerEventData());
                else shop[rest].OnPointerExit(new PointerEventData());
                // Checked after the action, so an action that ends the game answers "quit".
                return quit ? "quit\n" : "";
            case "slider":
                // Sets slider words[1] to words[2] first, then asks the sound manager to apply
                // that slider's volume.
                sliders[int.Parse(words[1])].value = float.Parse(words[2]);
                SoundManager.Self().ChangeVolume(int.Parse(words[1]));
                return "";
            case "state":
                return State();
            default:
                return "unknown line: " + line + "\n";
        }
    }

    static string Shown(GameObject shown) => shown.activeInHierarchy ? "on" : "off";
    /// <summary>
    /// Euler angles come as 0 to 360; this maps 350 to -10 while 180 stays 180, so small turns
    /// either way print near zero.
    /// </summary>
    static float Signed(float degrees) => degrees > 180 ? degrees - 360 : degrees;

    /// <summary>
    /// Seven fixed lines, then one per shark, read through the components' Self() accessors and
    /// Game's own fields.
    /// </summary>
    public string State()
    {
        PlayerManager player = PlayerManager.Self();
        UIManager ui = UIManager.Self();
        Fishing fishing = Fishing.Self();
        BoatController controller = BoatController.Self();
        UpgradeScript upgrades = UpgradeScript.Self();
        var state = new StringBuilder();
        state.AppendLine($"gold {ui.goldHud.text} (shop {ui.golds.text}), hp {player.currentHp}/{player.hpMax}, life bar {ui.lifeBar.fillAmount:F2}, fish on board {ui.fishNb.text}");
        state.AppendLine($"net {player.currentNet} {player.nets[player.currentNet].netType}, stock {ui.nets.text}, sprite {ui.netType.sprite.name}, shop stock {string.Join(" ", upgrades.netCountText.Select(t => t.text))}, net height {fishing.Net.transform.localPosition.y:F1}, net bar {(fishing.NetBar.IsActive() ? fishing.NetBar.fillAmount.ToString("F2") : "off")}, catching {fishing.CurrentFish}");
        // A description image with no sprite prints "none".
        state.AppendLine($"zone {fishing.currentZonePeche} ({ui.zoneImage.sprite.name}), levels engine {player.engineLvl} hull {player.hullLvl}, description {upgrades.description.sprite?.name ?? "none"}, dead {player.isDead}, fade {player.FadeImage.color.a:F2}");
        state.AppendLine($"shown: main menu {Shown(mainMenu)}, HUD {Shown(ui.hud)}, upgrade menu {Shown(upgradeMenu)}, dock prompt {Shown(dockPrompt)}, pause {Shown(panelPause)}, options {Shown(option)}, no nets {Shown(textNoNets)}, bad net {(fishing.badNetText.IsActive() ? fishing.badNetText.color.a.ToString("F2") : "off")}, sold {(upgrades.soldFishsText.IsActive() ? "\"" + upgrades.soldFishsText.text + "\"" : "off")}");
        state.AppendLine($"boat {boat.transform.position} speed {controller.body.velocity.magnitude:F2} heading {Signed(boat.transform.rotation.eulerAngles.y):F1} tilt {Signed(controller.boatPivot.localEulerAngles.z):F1} camera heading {Signed(controller.boatCam.rotation.eulerAngles.y):F1}, control {(controller.enabled ? "on" : "off")}, fishing {(fishing.enabled ? "on" : "off")}, thrust {controller.forwardSpeed:F1}, docked {Docking.Self().isDocked}");
        // Facing means the dot of its forward with the unit vector toward the camera exceeds
        // 0.999, that is within about 2.6 degrees.
        state.AppendLine($"camera: menu {(menuCam.enabled ? "on" : "off")} at {menuCam.transform.position}, main {(mainCam.enabled ? "on" : "off")} at {mainCam.transform.position}; billboard facing it {Vector3.Dot(billboard.transform.forward, (mainCam.transform.position - billboard.transform.position).normalized) > 0.999f}");
        state.AppendLine($"sun light {sun.intensity:F2}, hour {DayNightCycle.Self().Hour:F2}, ambient {RenderSettings.ambientIntensity:F2}, fog {RenderSettings.fogDensity:F4}, sky thickness {RenderSettings.skybox.GetFloat("_AtmosphereThickness"):F3}, lighthouse {Shown(beam)} turned {beam.transform.rotation.eulerAngles.y:F0}, boat lights {Shown(controller.boatLights)}, stars at {stars.position.y:F0}");
        state.AppendLine($"time scale {Time.timeScale}, cursor {(Cursor.visible ? "visible" : "hidden")} {Cursor.lockState}, volumes {string.Join(" ", sources.Select(s => s.gameObject.name + " " + s.volume.ToString("F2")))}");
        foreach (Squale shark in sharks)
            state.AppendLine($"{shark.gameObject.name} at {shark.transform.position}, target {(shark.TargetTransformPos == Vector3.zero ? "none" : shark.TargetTransformPos.ToString())}, idle at dock {shark.IsDocked}");
        return state.ToString();
    }
}
