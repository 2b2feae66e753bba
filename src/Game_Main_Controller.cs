/*
 * Keeps all of the player's state and the HUD texts, and exposes the public methods that the
 * scene's button scripts reach through their main field. Each Update method changes a value,
 * clamps it where needed and rewrites the matching text. SelectClass must run before play, since
 * it sets every stat. CalculateExplorationResult must set monster before any battle method runs. A
 * battle runs one ExecuteBattleAction or AttemptEscape per click, and MonsterStrikes answers each
 * action that does not win. PlayTransition moves between screens by showing only the location with
 * the given name.
 */
using System.Collections;
using UnityEngine;

public class Game_Main_Controller : MonoBehaviour {

    // Should be set in inspector.
    public GameObject[] locations;
    public GameObject battleSetup;
    public GameObject credits;
    public GameObject potionFind;
    public GameObject scrollFind;
    public GameObject soundPlayer;
    public AudioClip buttonSound;
    public AudioClip healSound;
    public TextMesh healthText;
    public TextMesh manaText;
    public TextMesh coinsText;
    public TextMesh potionsText;
    public TextMesh statsText;
    public TextMesh messageText;

    /// <summary>
    /// True from the start of Transition until the new location is shown.
    /// </summary>
    public bool isTransitioning;
    public string playerClass;
    public int playerLevel;
    public int playerHealth;
    public int playerMana;
    public int playerCoins;
    public int playerPotions;
    public int strength;
    public int dexterity;
    public int constitution;
    public int intelligence;
    public int statPoints;
    public bool isCursed;
    /// <summary>
    /// Drawn by CalculateExplorationResult, which sets its health to 12 each time it is drawn.
    /// </summary>
    public Monster monster;

    /// <summary>
    /// CalculateExplorationResult draws only from the first playerLevel entries, so this order is
    /// the order in which monsters become possible.
    /// </summary>
    private Monster[] monsters =
    {
        new Monster(0, "Slime", 1, 1, 1, 1, 1),
        new Monster(1, "Goblin", 2, 2, 2, 1, 1),
        new Monster(2, "Wolf", 3, 3, 3, 2, 1),
        new Monster(3, "Skeleton", 4, 3, 2, 3, 2),
        new Monster(4, "Troll", 5, 4, 1, 4, 1)
    };

    void PlaySound(AudioClip clip)
    {
        soundPlayer.GetComponent<AudioSource>().clip = clip;
        soundPlayer.GetComponent<AudioSource>().Play();
    }

    // Health, mana and potions are full at 12.
    public void UpdateCoins(int amount)
    {
        // Coins have no bound; SelectClass passes 0 here only to refresh the text.
        playerCoins += amount;
        coinsText.text = playerCoins.ToString();
    }

    public void UpdatePotions(int amount)
    {
        // Example: 11 potions plus 3 gives 12, and 0 minus 1 stays at 0.
        playerPotions = Mathf.Clamp(playerPotions + amount, 0, 12);
        potionsText.text = playerPotions.ToString();
    }

    public void UpdateHealthMana(int health, int mana)
    {
        // Example: health 10 plus 3 gives 12, and 2 minus 5 gives 0, the value MonsterStrikes
        // checks for defeat.
        playerHealth = Mathf.Clamp(playerHealth + health, 0, 12);
        playerMana = Mathf.Clamp(playerMana + mana, 0, 12);
        healthText.text = playerHealth.ToString();
        manaText.text = playerMana.ToString();
    }

    public void UpdateStats()
    {
        statsText.text = playerClass + " level " + playerLevel + "  STR " + strength + " DEX " + dexterity + " CON " + constitution + " INT " + intelligence + "  points " + statPoints;
    }

    public void PlayTransition(string location)
    {
        // The name restart shows the title; any other name goes through unchanged, and a name that
        // matches no location hides them all.
        StartCoroutine(Transition(location == "restart" ? "title" : location));
    }

    // Shows the location of that name and hides the others.
    IEnumerator Transition(string location)
    {
        isTransitioning = true;
        // Locations switch only after this wait, so isTransitioning stays true for the whole wait.
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject place in locations)
        {
            place.SetActive(place.name == location);
        }
        isTransitioning = false;
    }

    public void SkipIntro()
    {
        PlayTransition("title");
    }

    public void ToggleCredits()
    {
        credits.SetActive(!credits.activeSelf);
    }

    public void SelectClass(string title)
    {
        // A title that matches no case keeps the previous four stats, while everything below is
        // still reset.
        switch (title)
        {
            case "Warrior": strength = 3; dexterity = 2; constitution = 3; intelligence = 1; break;
            case "Rogue": strength = 2; dexterity = 4; constitution = 2; intelligence = 1; break;
            case "Mage": strength = 1; dexterity = 2; constitution = 2; intelligence = 4; break;
        }
        playerClass = title;
        playerLevel = 1;
        statPoints = 0;
        isCursed = false;
        playerHealth = 12;
        playerMana = 12;
        playerCoins = 10;
        playerPotions = 1;
        // Passing zero only writes the fresh values into the HUD texts.
        UpdateCoins(0);
        UpdatePotions(0);
        UpdateHealthMana(0, 0);
        UpdateStats();
        messageText.text = "You arrive in town.";
    }

    public void CalculateExplorationResult()
    {
        // Finds from the last exploration disappear, so a find can only be taken before exploring
        // again.
        potionFind.SetActive(false);
        scrollFind.SetActive(false);
        // roll is 0 to 9: 0 to 4 starts a battle, 5 and 6 give coins, 7 a potion, 8 a scroll and 9
        // nothing.
        int roll = Random.Range(0, 10);
        if (roll < 5)
        {
            // Example: level 1 draws Range(0, 1), which is always the first monster; level 3 draws
            // from the first three; from level 5 on, all five can come.
            monster = monsters[Random.Range(0, Mathf.Min(playerLevel, monsters.Length))];
            monster.health = 12;
            messageText.text = "A " + monster.name + " attacks!";
            PlayTransition("battle");
        }
        else if (roll < 7)
        {
            int coins = Random.Range(1, 4);
            UpdateCoins(coins);
            messageText.text = "You find " + coins + " coins.";
        }
        else if (roll == 7)
        {
            potionFind.SetActive(true);
            messageText.text = "You find a potion.";
        }
        else if (roll == 8)
        {
            scrollFind.SetActive(true);
            messageText.text = "You find a scroll.";
        }
        else
        {
            messageText.text = "You find nothing.";
        }
    }

    public void TakePotion()
    {
        PlaySound(buttonSound);
        potionFind.SetActive(false);
        UpdatePotions(1);
        messageText.text = "You take the potion.";
    }

    public void TakeScroll()
    {
        PlaySound(buttonSound);
        scrollFind.SetActive(false);
        // An even chance of a curse or a stat point.
        if (Random.Range(0, 2) == 0)
        {
            isCursed = true;
            messageText.text = "The scroll curses you!";
        }
        else
        {
            statPoints++;
            UpdateStats();
            messageText.text = "The scroll gives you a stat point.";
        }
    }

    public void CheckCurse()
    {
        messageText.text = isCursed ? "The curse is lifted." : "You are not cursed.";
        isCursed = false;
    }

    public void IncreaseAStat(string stat)
    {
        // With no points nothing changes, not even the text.
        if (statPoints > 0)
        {
            statPoints--;
            switch (stat)
            {
                case "strength": strength++; break;
                case "dexterity": dexterity++; break;
                case "constitution": constitution++; break;
                case "intelligence": intelligence++; break;
            }
            UpdateStats();
        }
    }

    public void ExecuteBattleAction(string action)
    {
        if (action == "Attack")
        {
            PlaySound(buttonSound);
            // Example: strength 3, a roll of 2 and monster constitution 1 give 4; any total below
            // 1 still deals 1.
            HitMonster(Mathf.Max(1, strength + Random.Range(0, 3) - monster.constitution));
        }
        else if (action == "Magic")
        {
            // Below 3 mana the method returns here, so the monster does not strike back either.
            if (playerMana < 3)
            {
                messageText.text = "Not enough mana.";
                return;
            }
            PlaySound(buttonSound);
            UpdateHealthMana(0, -3);
            // Intelligence counts double: intelligence 4, a roll of 0 and monster intelligence 2
            // give 6.
            HitMonster(Mathf.Max(1, 2 * intelligence + Random.Range(0, 3) - monster.intelligence));
        }
        else if (action == "Use Potion")
        {
            PlaySound(healSound);
            UpdatePotions(-1);
            UpdateHealthMana(3, 0);
            messageText.text = "You drink a potion.";
        }

        // Checked after every action, so a killing blow ends the battle with no strike in return.
        if (monster.health <= 0)
        {
            // Each level widens the monster draw in CalculateExplorationResult and gives one stat
            // point.
            playerLevel++;
            statPoints++;
            UpdateStats();
            messageText.text = "You beat the " + monster.name + "!";
            PlayTransition("loot");
        }
        else
        {
            MonsterStrikes();
        }
    }

    void HitMonster(int damage)
    {
        monster.health -= damage;
        messageText.text = "You hit the " + monster.name + " for " + damage + ".";
    }

    void MonsterStrikes()
    {
        // Example: monster strength 4, a roll of 2 and constitution 3 give 3; a result below 1
        // becomes 1, and then a curse adds one.
        int damage = Mathf.Max(1, monster.strength + Random.Range(0, 3) - constitution);
        if (isCursed)
        {
            damage++;
        }
        UpdateHealthMana(-damage, 0);
        messageText.text += " The " + monster.name + " hits you for " + damage + " (" + monster.name + " health " + monster.health + ").";
        // Health is clamped at 0, so this equality catches every killing blow.
        if (playerHealth == 0)
        {
            PlayTransition("gameover");
        }
    }

    public void AttemptEscape()
    {
        PlaySound(buttonSound);
        // The chance to escape is dexterity over both dexterities: with 2 and 2 the draw is 0 to
        // 3, and only 0 or 1 escapes, which is half.
        if (Random.Range(0, dexterity + monster.dexterity) < dexterity)
        {
            messageText.text = "You escape.";
            PlayTransition("forest");
        }
        else
        {
            messageText.text = "You can't escape.";
            MonsterStrikes();
        }
    }

    public void TakeLoot()
    {
        // Pays monster.level plus 1 to 3 coins.
        int coins = monster.level + Random.Range(1, 4);
        UpdateCoins(coins);
        messageText.text = "You loot " + coins + " coins.";
    }
}
