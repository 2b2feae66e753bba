/*
 * Checks the game end to end through the example scene. Each test builds a fresh Scene, starts it,
 * clicks buttons by name and reads the controller's fields, the HUD texts and which location is
 * shown. A transition finishes within the click that starts it, so a location can be asserted
 * right after that click. Random.InitState is called right before a click whose rolls matter, so
 * the asserted numbers follow from that seed's sequence and earlier clicks cannot shift it.
 */
using System.Linq;
using GalvaNix;
using UnityEngine;
using Xunit;

// One class, since Random is one shared state. Buttons are clicked by name, as the example's Main does.
public class GameTests
{
    static Scene Play(params string[] names)
    {
        Scene scene = new Scene();
        scene.Start();
        Click(scene, names);
        return scene;
    }

    static void Click(Scene scene, params string[] names)
    {
        foreach (string name in names)
        {
            // A click that finds no shown button fails the test, with the button's name as the
            // message.
            Assert.True(scene.Click(name), name);
        }
    }

    static string Location(Scene scene)
    {
        // Single also fails the test unless exactly one location is shown.
        return scene.main.locations.Single(l => l.activeSelf).name;
    }

    static GameObject Button(Scene scene, string name)
    {
        // Takes the first button of that name whether it is shown or not, so mouse messages can be
        // sent straight to it.
        return scene.buttons.First(b => b.name == name);
    }

    // Seed 1 rolls 2 of 10: a Slime, at level 1.
    static Scene Battle()
    {
        Scene scene = Play("Skip", "Start", "Warrior", "Forest");
        Random.InitState(1);
        Click(scene, "Explore");
        Assert.Equal("battle", Location(scene));
        return scene;
    }

    [Fact]
    public void IntroNextShowsTheNextDialogAndSkipGoesToTheTitle()
    {
        Scene scene = Play("Next");
        // After one Next click, only the second dialog button is shown.
        Assert.Equal(new[] { false, true, false }, scene.buttons.Where(b => b.name == "Next").Select(b => b.activeSelf));
        // Start sits under the hidden title, so it cannot be clicked yet.
        Assert.False(scene.Click("Start"));
        Click(scene, "Skip");
        Assert.Equal("title", Location(scene));
    }

    [Fact]
    public void TitleStartsSelectionAndCreditsToggle()
    {
        Scene scene = Play("Skip", "Credits");
        Assert.True(scene.main.credits.activeSelf);
        // A second Credits click hides the panel again before Start leaves the title.
        Click(scene, "Credits", "Start");
        Assert.False(scene.main.credits.activeSelf);
        Assert.Equal("selection", Location(scene));
    }

    [Fact]
    public void AClassSetsItsStatsAndStartsInTown()
    {
        Scene scene = Play("Skip", "Start", "Rogue");
        Game_Main_Controller main = scene.main;
        Assert.Equal(new[] { 2, 4, 2, 1 }, new[] { main.strength, main.dexterity, main.constitution, main.intelligence });
        // These are the texts SelectClass writes: health and mana 12, 10 coins and one potion.
        Assert.Equal(new[] { "12", "12", "10", "1" }, new[] { main.healthText.text, main.manaText.text, main.coinsText.text, main.potionsText.text });
        Assert.Equal("game", Location(scene));
    }

    [Fact]
    public void TravelFromTownAndBack()
    {
        Scene scene = Play("Skip", "Start", "Warrior");
        foreach (string place in new[] { "Forest", "Shop", "Inn", "Temple" })
        {
            Click(scene, place);
            Assert.Equal(place.ToLower(), Location(scene));
            // Each place has its own Town button, and only the shown one answers.
            Click(scene, "Town");
            Assert.Equal("game", Location(scene));
        }
    }

    [Fact]
    public void ExploreReachesEachOutcome()
    {
        Scene scene = Play("Skip", "Start", "Warrior", "Forest");
        Game_Main_Controller main = scene.main;
        Random.InitState(17);
        Click(scene, "Explore");
        // 10 coins became 13, so the roll fell in the coin band and gave 3.
        Assert.Equal(13, main.playerCoins);
        Random.InitState(0);
        Click(scene, "Explore");
        // Seed 0 rolls the potion find.
        Assert.True(main.potionFind.activeSelf);
        Random.InitState(4);
        Click(scene, "Explore");
        // A scroll find also hides the potion that was not taken.
        Assert.Equal(new[] { false, true }, new[] { main.potionFind.activeSelf, main.scrollFind.activeSelf });
        Random.InitState(8);
        Click(scene, "Explore");
        // This roll gives no battle, so the untaken scroll is hidden and the player stays in the
        // forest.
        Assert.False(main.scrollFind.activeSelf);
        Assert.Equal("forest", Location(scene));
    }

    [Fact]
    public void FindsGiveAPotionACurseOrAPoint()
    {
        Scene scene = Play("Skip", "Start", "Warrior", "Forest");
        Random.InitState(0);
        Click(scene, "Explore", "Potion");
        Assert.Equal(2, scene.main.playerPotions);
        Assert.False(scene.main.potionFind.activeSelf);
        // Seed 4 brings up the scroll again each time; with seed 1 the scroll curses and gives no
        // point, and with seed 0 it gives a point, as 1 - seed checks.
        foreach (int seed in new[] { 1, 0 })
        {
            Random.InitState(4);
            Click(scene, "Explore");
            Random.InitState(seed);
            Click(scene, "Scroll");
            Assert.Equal(1 - seed, scene.main.statPoints);
        }
        // The curse from the first pass outlasts the stat point from the second.
        Assert.True(scene.main.isCursed);
    }

    [Fact]
    public void AttackHurtsTheMonsterWhichStrikesBackAndMagicSpendsMana()
    {
        Scene scene = Battle();
        Game_Main_Controller main = scene.main;
        Click(scene, "Attack");
        // The Slime drops from 12 to 9 and strikes back for 1.
        Assert.Equal(new[] { 9, 11 }, new[] { main.monster.health, main.playerHealth });
        Click(scene, "Magic");
        // Magic costs 3 mana, and the Slime strikes again for 1.
        Assert.Equal(new[] { 9, 10 }, new[] { main.playerMana, main.playerHealth });
    }

    [Fact]
    public void ABeatenMonsterGivesALevelAndLoot()
    {
        Scene scene = Battle();
        Game_Main_Controller main = scene.main;
        // Any hit deals at least 1, so this attack wins.
        main.monster.health = 1;
        Click(scene, "Attack");
        Assert.Equal(new[] { 2, 1 }, new[] { main.playerLevel, main.statPoints });
        Random.InitState(1);
        Click(scene, "Loot");
        // 10 coins plus the loot gives 12, and the Loot button also leads back to the forest.
        Assert.Equal(12, main.playerCoins);
        Assert.Equal("forest", Location(scene));
    }

    [Fact]
    public void DefeatLeadsToGameoverAndRestartStartsAfresh()
    {
        Scene scene = Battle();
        Game_Main_Controller main = scene.main;
        // Any strike deals at least 1, so this attack ends in defeat; the two points show that the
        // restart clears them.
        main.playerHealth = 1;
        main.statPoints = 2;
        Click(scene, "Attack");
        Assert.Equal("gameover", Location(scene));
        // Start being clickable shows that Restart led back to the title.
        Click(scene, "Restart", "Start", "Mage");
        Assert.Equal(new[] { 12, 1, 0 }, new[] { main.playerHealth, main.playerLevel, main.statPoints });
    }

    [Fact]
    public void EscapeSucceedsOrCostsHealth()
    {
        Scene scene = Battle();
        Random.InitState(1);
        Click(scene, "Escape");
        Assert.Equal("forest", Location(scene));
        scene = Battle();
        scene.main.isCursed = true;
        Random.InitState(0);
        Click(scene, "Escape");
        Assert.Equal("battle", Location(scene));
        // The failed escape lets the monster strike: 1 plus the curse takes health from 12 to 10.
        Assert.Equal(10, scene.main.playerHealth);
    }

    [Fact]
    public void ShopInnAndTempleTradeCoins()
    {
        Scene scene = Play("Skip", "Start", "Warrior", "Shop", "Buy", "Town");
        Game_Main_Controller main = scene.main;
        // A potion costs 3 coins here, taking coins from 10 to 7.
        Assert.Equal(new[] { 7, 2 }, new[] { main.playerCoins, main.playerPotions });
        main.playerHealth = 9;
        main.playerMana = 9;
        main.isCursed = true;
        Click(scene, "Inn", "Sleep", "Town", "Temple", "Meditate", "Curse");
        // Sleeping and meditating bring health and mana back to 12 and together cost 5 coins, and
        // the temple lifts the curse.
        Assert.Equal(new[] { 12, 12, 2 }, new[] { main.playerHealth, main.playerMana, main.playerCoins });
        Assert.False(main.isCursed);
    }

    [Fact]
    public void DrinkHealsAndInBattleTheMonsterStrikes()
    {
        Scene scene = Play("Skip", "Start", "Warrior");
        scene.main.playerHealth = 5;
        Click(scene, "Drink");
        // Out of battle a potion heals 3 with no strike, so health goes from 5 to 8.
        Assert.Equal(new[] { 8, 0 }, new[] { scene.main.playerHealth, scene.main.playerPotions });
        scene = Battle();
        scene.main.playerHealth = 5;
        Click(scene, "Drink");
        // In battle the same drink is answered by a 1-point strike, so health goes 5 to 8 to 7.
        Assert.Equal(new[] { 7, 0 }, new[] { scene.main.playerHealth, scene.main.playerPotions });
        Assert.Same(scene.main.healSound, scene.main.soundPlayer.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void AStatPointRaisesTheNamedStat()
    {
        Scene scene = Play("Skip", "Start", "Warrior");
        scene.main.statPoints = 1;
        Click(scene, "Intelligence");
        Assert.Equal(new[] { 2, 0 }, new[] { scene.main.intelligence, scene.main.statPoints });
        Assert.Contains("INT 2", scene.main.statsText.text);
    }

    [Fact]
    public void ButtonFeedbackChangesAndRestores()
    {
        // With no clicks, the intro is shown.
        Scene scene = Play();
        Button(scene, "Next").SendMessage("OnMouseDown");
        Assert.True(Button(scene, "Next").GetComponent<AudioSource>().isPlaying);

        GameObject start = Button(scene, "Start");
        SpriteRenderer renderer = start.GetComponent<SpriteRenderer>();
        Sprite sprite = renderer.sprite;
        start.SendMessage("OnMouseEnter");
        Assert.Same(start.GetComponent<Mouse_Roll_Sprite_Switch>().mouseOverSprite, renderer.sprite);
        Assert.Equal(1, start.GetComponent<Animator>().speed);
        Assert.True(start.GetComponent<AudioSource>().isPlaying);
        start.SendMessage("OnMouseExit");
        Assert.Same(sprite, renderer.sprite);
        // The animation runs at speed 1 while hovered and stops at 0 on exit.
        Assert.Equal(0, start.GetComponent<Animator>().speed);

        renderer = Button(scene, "Credits").GetComponent<SpriteRenderer>();
        sprite = renderer.sprite;
        renderer.gameObject.SendMessage("OnMouseDown");
        Assert.Same(renderer.GetComponent<Mouse_Down_Sprite_Switch>().mouseDownSprite, renderer.sprite);
        renderer.gameObject.SendMessage("OnMouseUp");
        Assert.Same(sprite, renderer.sprite);

        Transform warrior = Button(scene, "Warrior").transform;
        warrior.gameObject.SendMessage("OnMouseDown");
        Assert.Equal(warrior.GetComponent<MouseDownScale>().mouseDownScale, warrior.localScale);
        warrior.gameObject.SendMessage("OnMouseExit");
        // Leaving the button undoes the press and restores its scale and position.
        Assert.Equal(new Vector3(1, 1, 1), warrior.localScale);
        Assert.Equal(new Vector3(0, 0, 0), warrior.localPosition);
    }

    [Fact]
    public void RetroPixelRendersBlocksOfItsResolution()
    {
        RetroPixel pixel = new GameObject("Camera").AddComponent<RetroPixel>();
        // A 4 by 2 image whose pixels are numbered 0 to 7, row by row.
        RenderTexture source = new RenderTexture(4, 2) { pixels = new[] { 0, 1, 2, 3, 4, 5, 6, 7 } };
        RenderTexture dest = new RenderTexture(4, 2);
        pixel.horizontalResolution = 2;
        pixel.verticalResolution = 1;
        pixel.OnRenderImage(source, dest);
        // At 2 by 1, each block of output pixels repeats one sample, so both rows read 0, 0, 2, 2.
        Assert.Equal(new[] { 0, 0, 2, 2, 0, 0, 2, 2 }, dest.pixels);
        pixel.horizontalResolution = 0;
        pixel.verticalResolution = 5000;
        pixel.OnRenderImage(source, dest);
        // Resolutions out of range are clamped to 1 and 2048.
        Assert.Equal(new[] { 1, 2048 }, new[] { pixel.horizontalResolution, pixel.verticalResolution });
    }

    [Fact]
    public void ButtonsChangeNothingWhenTheyCannotAct()
    {
        Scene scene = Play("Skip", "Start", "Warrior");
        Game_Main_Controller main = scene.main;
        main.playerCoins = 1;
        main.playerHealth = 6;
        main.playerMana = 6;
        // With 1 coin and no stat points, raising a stat, buying, sleeping and meditating change
        // nothing.
        Click(scene, "Strength", "Shop", "Buy", "Town", "Inn", "Sleep", "Town", "Temple", "Meditate", "Town");
        Assert.Equal(new[] { 1, 6, 6, 1, 3, 0 }, new[] { main.playerCoins, main.playerHealth, main.playerMana, main.playerPotions, main.strength, main.statPoints });
        main.playerCoins = 10;
        main.playerHealth = 12;
        main.playerMana = 12;
        main.playerPotions = 12;
        // With everything full, drinking, sleeping, meditating and buying change nothing either,
        // not even the coins.
        Click(scene, "Drink", "Inn", "Sleep", "Town", "Temple", "Meditate", "Town", "Shop", "Buy", "Town");
        Assert.Equal(new[] { 10, 12, 12, 12 }, new[] { main.playerCoins, main.playerHealth, main.playerMana, main.playerPotions });
        main.isTransitioning = true;
        // During a transition, the Inn button does not move the player.
        Click(scene, "Inn");
        Assert.Equal("game", Location(scene));

        scene = Battle();
        scene.main.playerMana = 2;
        Click(scene, "Magic");
        // With 2 mana, Magic changes nothing and the monster does not strike.
        Assert.Equal(new[] { 2, 12, 12 }, new[] { scene.main.playerMana, scene.main.playerHealth, scene.main.monster.health });
    }
}
