using System;
using System.Collections.Generic;

namespace Consoler.TestApp
{
    // A screen is shown and hands back the next screen to show; null stops the runner
    public interface IScreen
    {
        IScreen Render();
    }


    public class ScreenRunner
    {
        public void Run(IScreen screen)
        {
            while (screen != null)
                screen = screen.Render();
        }
    }


    public class Menu : IScreen
    {
        private readonly string title;

        // A separator is an entry with no shortcut
        private readonly List<(string Shortcut, string Label, Func<IScreen> Callback)> entries = new List<(string, string, Func<IScreen>)>();

        public Menu(string title)
        {
            this.title = title;
        }


        public void AddEntry(string shortcut, string label, Func<IScreen> callback)
        {
            entries.Add((shortcut, label, callback));
        }


        // An action hands back nothing, so the same menu is shown again after it
        public void AddEntry(string shortcut, string label, Action action)
        {
            AddEntry(shortcut, label, () =>
            {
                action();
                return this;
            });
        }


        public void AddSeparator()
        {
            entries.Add((null, null, null));
        }


        public IScreen Render()
        {
            Console.WriteLine(title);
            foreach (var entry in entries)
                Console.WriteLine(entry.Shortcut == null ? "" : $"[{entry.Shortcut}] {entry.Label}");

            // End of input stops the runner instead of showing the menu forever
            var choice = Console.ReadLine();
            if (choice == null)
                return null;

            foreach (var entry in entries)
                if (entry.Shortcut == choice)
                    return entry.Callback();

            // No entry matches, so the menu is shown again
            return this;
        }
    }
}
