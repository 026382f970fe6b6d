// Starts the game: loads the scene, then reads a line at a time from standard input, each a
// press of one of the scene's buttons (see Scene.Do), and prints what the screen shows after it.
// It ends at the end of its input or when the game quits.
using System;

public static class Program {
    public static void Main() {
        Scene.Load();
        Console.WriteLine(Scene.Report());
        string line;
        while (!Scene.Quit && (line = Console.ReadLine()) != null) {
            Console.WriteLine("> " + line);
            try {
                Scene.Do(line);
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
                Console.WriteLine("cannot read the line: " + e.Message);
            }
            Console.WriteLine(Scene.Report());
        }
    }
}
