// Stand-in for the native popups plugin, on the console.
using System;
using System.Collections.Generic;

public class MNPopup
{
    readonly string title, message;
    readonly List<(string name, Action action)> actions = new();

    public MNPopup(string title, string message)
    {
        this.title = title;
        this.message = message;
    }

    public void AddAction(string name, Action action) => actions.Add((name, action));

    // Any answer but an action's number, or the end of input, dismisses the popup.
    public void Show()
    {
        Console.WriteLine(title + ": " + message);
        for (int i = 0; i < actions.Count; i++)
        {
            Console.WriteLine("  " + (i + 1) + ". " + actions[i].name);
        }
        if (int.TryParse(Console.ReadLine(), out int tapped) && tapped >= 1 && tapped <= actions.Count)
        {
            actions[tapped - 1].action();
        }
    }
}

public static class MNP
{
    public static void ShowPreloader(string title, string message) => Console.WriteLine(title + ": " + message);

    public static void HidePreloader()
    {
    }
}
