/*
 * Creates the controller, a camera, the HUD texts and eleven location objects with their buttons.
 * Every object goes into objects and every clickable one into buttons, both in creation order.
 * Button puts a sprite and a script T on a new object and hands the controller to that script
 * through its public main field. Start must be called once before any click. Click then sends
 * mouse messages to the first shown button with a given name, and Screen prints the controller's
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using GalvaNix;
using UnityEngine;

// Builds in code what Unity would load from the game's scene file, with blank art,
// and clicks its buttons by name the way the mouse would.
public class Scene
{
    public Game_Main_Controller main;
    public List<GameObject> objects = new List<GameObject>();
    public List<GameObject> buttons = new List<GameObject>();

    public Scene()
    {
        // The controller is made first so that each Button call below can hand it to its script;
        // the order of Add calls is also the order in which Start messages go out.
        main = Add("Main", null).AddComponent<Game_Main_Controller>();
        main.soundPlayer = Add("Sound Player", null);
        main.soundPlayer.AddComponent<AudioSource>();
        main.buttonSound = new AudioClip();
        main.healSound = new AudioClip();
        GameObject camera = Add("Camera", null);
        camera.AddComponent<Camera>();
        camera.AddComponent<RetroPixel>();

        GameObject hud = Add("HUD", null);
        main.healthText = Add("Health", hud).AddComponent<TextMesh>();
        main.manaText = Add("Mana", hud).AddComponent<TextMesh>();
        main.coinsText = Add("Coins", hud).AddComponent<TextMesh>();
        main.potionsText = Add("Potions", hud).AddComponent<TextMesh>();
        main.statsText = Add("Stats", hud).AddComponent<TextMesh>();
        main.messageText = Add("Message", hud).AddComponent<TextMesh>();
        Button<DrinkPotion>(hud, "Drink");

        // Indices matter: 0 is the intro, 3 the town, 4 to 7 the forest, shop, inn and temple, 8
        // the battle, 9 loot and 10 gameover; the names must equal the strings given to
        // PlayTransition and to locationToGo.
        string[] names = { "intro", "title", "selection", "game", "forest", "shop", "inn", "temple", "battle", "loot", "gameover" };
        main.locations = names.Select(name => Add(name, null)).ToArray();
        foreach (GameObject location in main.locations)
        {
            // Only the intro starts shown, so Screen and the tests find exactly one active
            // location.
            location.SetActive(location.name == "intro");
        }
        GameObject intro = main.locations[0], title = main.locations[1], selection = main.locations[2], town = main.locations[3], forest = main.locations[4];
        main.battleSetup = main.locations[8];

        GameObject dialog = Add("Dialog", intro);
        // Three buttons share the name Next and only the first is shown; Click takes the first
        // active one of that name, so each click reaches whichever dialog step is showing.
        for (int i = 0; i < 3; i++)
        {
            GameObject next = Button<NextDialogOnClick>(dialog, "Next").gameObject;
            next.AddComponent<MouseDownPlaySound>();
            next.AddComponent<AudioSource>();
            next.SetActive(i == 0);
        }
        Button<SkipIntroOnClick>(intro, "Skip");

        Mouse_Roll_Sprite_Switch roll = Button<Start_Game>(title, "Start").gameObject.AddComponent<Mouse_Roll_Sprite_Switch>();
        roll.mouseOverSprite = new Sprite();
        roll.anim = roll.gameObject.AddComponent<Animator>();
        roll.gameObject.AddComponent<AudioSource>();
        Button<ToggleCredits>(title, "Credits").gameObject.AddComponent<Mouse_Down_Sprite_Switch>().mouseDownSprite = new Sprite();
        main.credits = Add("Credits Panel", title);
        main.credits.SetActive(false);

        foreach (string classTitle in new[] { "Warrior", "Rogue", "Mage" })
        {
            SelectCharacter select = Button<SelectCharacter>(selection, classTitle);
            select.classTitle = classTitle;
            MouseDownScale scale = select.gameObject.AddComponent<MouseDownScale>();
            scale.mouseDownScale = new Vector3(0.9f, 0.9f, 1);
            scale.mouseDownPosition = new Vector3(0, -0.05f, 0);
        }

        foreach (string place in new[] { "Forest", "Shop", "Inn", "Temple" })
        {
            // Lowercased to match the location names, so Forest becomes forest.
            Button<GoToLocation>(town, place).locationToGo = place.ToLower();
        }
        foreach (string stat in new[] { "Strength", "Dexterity", "Constitution", "Intelligence" })
        {
            // Lowercased to match the cases of IncreaseAStat, such as strength.
            Button<IncreaseStat>(town, stat).stat = stat.ToLower();
        }

        Button<Explore>(forest, "Explore");
        main.potionFind = Button<TakePotion>(forest, "Potion").gameObject;
        main.scrollFind = Button<TakeScroll>(forest, "Scroll").gameObject;
        main.potionFind.SetActive(false);
        main.scrollFind.SetActive(false);
        Button<BuyPotion>(main.locations[5], "Buy");
        Button<Sleep>(main.locations[6], "Sleep");
        Button<Meditate>(main.locations[7], "Meditate");
        Button<CheckForCurse>(main.locations[7], "Curse");
        for (int i = 4; i < 8; i++)
        {
            // Forest, shop, inn and temple each get a button named Town; only one location is
            // active at a time, so Click finds the one that is showing.
            Button<GoToLocation>(main.locations[i], "Town").locationToGo = "game";
        }

        Button<TriggerBattleAction>(main.battleSetup, "Attack").action = "Attack";
        Button<TriggerBattleAction>(main.battleSetup, "Magic").action = "Magic";
        Button<Escape>(main.battleSetup, "Escape");
        Button<PickupLoot>(main.locations[9], "Loot");
        Button<RestartGame>(main.locations[10], "Restart");
    }

    GameObject Add(string name, GameObject parent)
    {
        GameObject gameObject = new GameObject(name);
        // A null parent leaves the object at the root, where only its own activeSelf decides
        // whether it is active in the hierarchy.
        gameObject.transform.SetParent(parent?.transform);
        objects.Add(gameObject);
        return gameObject;
    }

    // A clickable sprite with its script; the script's main field is wired as the inspector would.
    T Button<T>(GameObject parent, string name) where T : MonoBehaviour, new()
    {
        GameObject button = Add(name, parent);
        button.AddComponent<SpriteRenderer>().sprite = new Sprite();
        T script = button.AddComponent<T>();
        // Only a public field named main is set; a script without one is left as it is.
        typeof(T).GetField("main")?.SetValue(script, main);
        buttons.Add(button);
        return script;
    }

    public void Start()
    {
        foreach (GameObject gameObject in objects)
        {
            // Start goes to every object, hidden ones too, in creation order.
            gameObject.SendMessage("Start");
        }
    }

    public bool Click(string name)
    {
        // A button that is hidden, or that sits under a hidden location, cannot be clicked, so
        // false means no button of that name is showing.
        GameObject button = buttons.FirstOrDefault(b => b.name == name && b.activeInHierarchy);
        if (button == null)
        {
            return false;
        }
        // One full click in the order the mouse would give it: enter, down, up, exit.
        foreach (string message in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp", "OnMouseExit" })
        {
            button.SendMessage(message);
        }
        return true;
    }

    public string Screen()
    {
        // Shows the name of the first shown location, the HUD values, and only the buttons that
        // could be clicked right now.
        return "[" + main.locations.First(l => l.activeSelf).name + "]  health " + main.healthText.text + "  mana " + main.manaText.text
            + "  coins " + main.coinsText.text + "  potions " + main.potionsText.text + "\n" + main.statsText.text + "\n" + main.messageText.text
            + "\nButtons: " + string.Join(", ", buttons.Where(b => b.activeInHierarchy).Select(b => b.name));
    }
}
