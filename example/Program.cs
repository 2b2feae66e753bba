using System;

// Does Unity's part: loads the scene, starts it, then clicks one button a line from standard input.
public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        scene.Start();
        Console.WriteLine(scene.Screen());
        string name;
        // Runs until standard input ends, when ReadLine gives null; each line is trimmed, so
        // spaces around a name don't matter.
        while ((name = Console.ReadLine()) != null)
        {
            if (!scene.Click(name.Trim()))
            {
                Console.WriteLine("No button " + name.Trim() + " here.");
            }
            Console.WriteLine(scene.Screen());
        }
    }
}
