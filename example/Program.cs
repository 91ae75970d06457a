// Plays the level from standard input: a line is an optional count and the keys held for that many frames,
// or a UI button's call. A status line follows each line.
public static class Program
{
    public static void Main()
    {
        Level level = new Level();
        bool quit = false;
        // Application.Quit raises quitting. The loop stops after it prints the status for the line
        // that quit.
        UnityEngine.Application.quitting += () => quit = true;
        string line;
        while (!quit && (line = System.Console.ReadLine()) != null)
        {
            // A blank line leaves no words and falls through to the default, which runs one frame
            // with no keys held.
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            switch (words.Length > 0 ? words[0] : "")
            {
                case "click":
                    level.click.PlayButtonClickSound();
                    break;
                case "resolution":
                    // The second word becomes the dropdown's value before SetResolution reads it.
                    // If it is missing or not a number, the line throws.
                    level.options.Dropdown.value = int.Parse(words[1]);
                    level.options.SetResolution();
                    break;
                case "resume":
                    level.pauseMenu.Resume();
                    break;
                case "menu":
                    level.pauseMenu.LoadMenu();
                    break;
                case "exit":
                    level.pauseMenu.Exit();
                    break;
                case "previous":
                    level.exit.GetComponent<NextScene>().PreviousLevel();
                    break;
                default:
                    int frames = 1;
                    // For "3 D Space" the count is 3 and the keys start at the second word. For "D
                    // Space", TryParse fails and sets frames to 0, which the next line turns back
                    // to 1.
                    int first = words.Length > 0 && int.TryParse(words[0], out frames) ? 1 : 0;
                    frames = first == 1 ? frames : 1;
                    UnityEngine.KeyCode[] keys = new UnityEngine.KeyCode[words.Length - first];
                    for (int i = first; i < words.Length; i++)
                    {
                        // Names must match the enum's exactly, because Enum.Parse is
                        // case-sensitive here, and an unknown name throws.
                        keys[i - first] = System.Enum.Parse<UnityEngine.KeyCode>(words[i]);
                    }
                    level.Step(frames, keys);
                    break;
            }
            System.Console.WriteLine(level.Status());
        }
    }
}
