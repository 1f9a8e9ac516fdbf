// Plays the Unity engine's part: builds the scene that the scripts expect as plain GameObjects,
// calls their Start and Update as the engine does, and turns typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game {
    /// <summary>
    /// One frame stands for 0.1 s, so "wait 1" runs ten frames.
    /// </summary>
    private const float frameTime = 0.1f;
    public const string Help = "commands: click Fastfood|Shop|Cook, drag X1 Y1 X2 Y2, wait SECONDS, fridge, restart, addmoney, menu, close, sliders A B, order, closeshop, hire 0-7, closecook";

    public GameObject camera;
    public Click click;
    public Cook cook;
    public Menu shop;
    public MainMenu mainMenu;
    public SideMenu sideMenu;
    private List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    private List<Text> texts = new List<Text>();
    private Dictionary<string, GameObject> buildings = new Dictionary<string, GameObject>();

    public static void Main() {
        Game game = new Game();
        Console.WriteLine(game.State());
        string line;
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine(game.Run(line));
        }
    }

    public Game() {
        SceneManager.CreateScene("Game");
        camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        GameObject money = Text("money");

        // Cook's Start runs before Click's, and Click's Update before Cameramovement's, so a
        // click that opens a panel stops the drag in the same frame.
        GameObject cookMenu = new GameObject("CookMenu");
        cook = Script<Cook>(cookMenu);
        for (int i = 1; i <= 8; i++) {
            // Fills count1..count8 and price1..price8 by name; a renamed field makes GetField
            // return null and SetValue throw.
            typeof(Cook).GetField("count" + i).SetValue(cook, Text("cook" + i));
            typeof(Cook).GetField("price" + i).SetValue(cook, Text("price" + i));
        }
        cook.cpmDisplay = Text("cpm");
        cook.CookMenuAnimator = cookMenu.AddComponent<Animator>();

        GameObject shopMenu = new GameObject("ShopMenu");
        shop = Script<Menu>(shopMenu);
        shop.slider1 = new GameObject("slider1").AddComponent<Slider>();
        shop.slider2 = new GameObject("slider2").AddComponent<Slider>();
        shop.count1 = Text("shop1");
        shop.count2 = Text("shop2");
        shop.cost = Text("cost");
        shop.ShopMenuAnimator = shopMenu.AddComponent<Animator>();

        GameObject fridgeMenu = new GameObject("FridgeMenu");
        Fridge fridge = Script<Fridge>(fridgeMenu);
        fridge.count1 = Text("fridge1");
        fridge.count2 = Text("fridge2");

        GameObject side = new GameObject("SideMenu");
        sideMenu = Script<SideMenu>(side);
        sideMenu.Menu = side.AddComponent<Animator>();
        GameObject main = new GameObject("MainMenu");
        mainMenu = Script<MainMenu>(main);
        mainMenu.menu = main.AddComponent<Animator>();

        click = Script<Click>(new GameObject("Manager"));
        click.moneyStatus = money;
        click.fridgeEM = new GameObject("FridgeEmpty");
        click.PressAnimator = Building("Fastfood", 0).AddComponent<Animator>();
        Building("Shop", -3);
        Building("Cook", 3);
        click.SideMenu = sideMenu.Menu;
        click.MainMenu = mainMenu.menu;
        click.FridgeMenu = fridgeMenu;
        click.ShopMenu = shopMenu;
        click.CookMenu = cookMenu;
        foreach (GameObject panel in new[] { fridgeMenu, shopMenu, cookMenu }) {
            panel.SetActive(false);
        }

        Cameramovement move = Script<Cameramovement>(camera);
        move.camera = camera;
        move.minX = -5;
        move.minY = -5;
        move.maxX = 5;
        move.maxY = 5;
        move.speed = 0.1f;
        Script<Clickbots>(new GameObject("Cooks"));

        // Every Start runs, in the order the scripts were added, before any Update; then one frame
        // runs so the first State already reflects an Update.
        foreach (MonoBehaviour script in scripts) {
            Call(script, "Start");
        }
        Frames(1);
    }

    // Start and Update are private, as in Unity: the engine calls them by name.
    private static void Call(MonoBehaviour script, string method) {
        // Only non-public instance methods are found, so each script needs a private Start and
        // Update, or GetMethod gives null and the call throws.
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
    }

    private T Script<T>(GameObject owner) where T : MonoBehaviour, new() {
        T script = owner.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    private GameObject Text(string name) {
        GameObject text = new GameObject(name);
        // Every Text made here appears in State's first line as name=text, in creation order.
        texts.Add(text.AddComponent<Text>());
        return text;
    }

    private GameObject Building(string name, float x) {
        GameObject building = new GameObject(name);
        building.transform.position = new Vector3(x, 0, 0);
        building.AddComponent<Collider2D>().size = new Vector2(2, 2);
        buildings[name] = building;
        return building;
    }

    private void Frame(Vector3 mouse, bool down, bool up) {
        Time.deltaTime = frameTime;
        // These stay set until the next frame overwrites them, so a press or release lasts exactly
        // one frame.
        Input.mousePosition = mouse;
        Input.mouseButtonDown = down;
        Input.mouseButtonUp = up;
        foreach (MonoBehaviour script in scripts) {
            Call(script, "Update");
        }
    }

    private void Frames(int count) {
        for (int i = 0; i < count; i++) {
            Frame(Input.mousePosition, false, false);
        }
    }

    private static float Number(string text) {
        // Invariant culture so "0.3" parses alike on every machine; bad text throws
        // FormatException, which Run answers with Help.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    // Runs one command, then one frame, and answers with the screen's state.
    public string Run(string line) {
        // An empty line leaves no words, so words[0] throws and the answer is Help.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try {
            switch (words[0]) {
                case "click":
                    // Presses and releases over the building's centre in two frames; an unknown
                    // name throws KeyNotFoundException.
                    Vector3 at = Camera.main.WorldToScreenPoint(buildings[words[1]].transform.position);
                    Frame(at, true, false);
                    Frame(at, false, true);
                    break;
                case "drag":
                    // All four numbers are parsed before any frame, so a bad one leaves the scene
                    // untouched.
                    float x1 = Number(words[1]), y1 = Number(words[2]), x2 = Number(words[3]), y2 = Number(words[4]);
                    Frame(new Vector3(x1, y1, 0), true, false);
                    // Five move frames in even steps: from 400 to 0 they pass 320, 240, 160, 80,
                    // 0.
                    for (int i = 1; i <= 5; i++) {
                        Frame(new Vector3(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5, 0), false, false);
                    }
                    Frame(new Vector3(x2, y2, 0), false, true);
                    Frames(10);
                    break;
                case "wait":
                    // Seconds become rounded frames: 0.26 gives 3, 0 gives none, and Run still
                    // adds one frame after every command.
                    Frames((int)Math.Round(Number(words[1]) / frameTime));
                    break;
                case "fridge": click.openFridgeMenu(); break;
                case "restart": click.restartAll(); break;
                case "addmoney": click.addMoney(); break;
                case "menu": mainMenu.toggle(); break;
                case "close": sideMenu.close(); break;
                case "sliders":
                    shop.slider1.value = Number(words[1]);
                    // slider1 is already set when slider2 is parsed, so "sliders 0.3 x" changes
                    // slider1 and still answers Help.
                    shop.slider2.value = Number(words[2]);
                    break;
                case "order": shop.submit(); break;
                case "closeshop": shop.close(); break;
                case "hire": cook.buy(int.Parse(words[1])); break;
                case "closecook": cook.close(); break;
                default: return Help;
            }
        } catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is KeyNotFoundException) {
            return Help;
        }
        Frames(1);
        return State();
    }

    public string State() {
        Vector3 at = camera.transform.position;
        // Names come in fixed order: the fridge, shop and cook panels, then FridgeEmpty; if none
        // is active, "none" is shown.
        string shown = string.Join(" ", new[] { click.FridgeMenu, click.ShopMenu, click.CookMenu, click.fridgeEM }.Where(o => o.activeSelf).Select(o => o.name));
        // The camera shows at most two decimals: 5.126 prints 5.13, 0 prints 0.
        return string.Join("\n",
            string.Join(" ", texts.Select(t => t.name + "=" + t.text)),
            "shown: " + (shown == "" ? "none" : shown),
            "flags: Fastfood.click=" + click.PressAnimator.GetBool("click") + " SideMenu.state=" + click.SideMenu.GetBool("state")
                + " MainMenu.state=" + click.MainMenu.GetBool("state") + " ShopMenu.visible=" + shop.ShopMenuAnimator.GetBool("visible")
                + " CookMenu.visible=" + cook.CookMenuAnimator.GetBool("visible") + " drag=" + Cameramovement.enabled,
            string.Format(CultureInfo.InvariantCulture, "camera: {0:0.##} {1:0.##}", at.x, at.y));
    }
}
