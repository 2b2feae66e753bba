/*
 * Holds a monster's id, name, level and four attributes, each set by the constructor.
 */
using UnityEngine;

public class Monster{
    public int id;
    public string name;
    public int level = 0;
    public int strength = 1;
    public int dexterity = 1;
    public int constitution = 1;
    public int intelligence = 1;
    public int health;
    private int inithealth;

    public Monster(int idNumber, string nm, int lvl, int str, int dex, int con, int intl)
    {
        id = idNumber;
        name = nm;
        level = lvl;
        strength = str;
        dexterity = dex;
        constitution = con;
        intelligence = intl;
        // Health starts at 12 whatever the level or constitution passed in.
        health = 12;
    }
}
