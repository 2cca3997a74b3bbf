using System;
using System.Threading;

namespace Consoler.TestApp
{
    class Program
    {
        /// <summary>
        /// Run keeps rendering screens until an entry's callback returns null.
        /// </summary>
        static void Main(string[] args)
        {
            var runner = new ScreenRunner();
            runner.Run(GetStartMenu());
        }


        private static IScreen GetSubMenu()
        {
            var menu = new Menu("Submenu: Please select and press enter");

            // The callback's return value is the next screen the runner shows, so returning the
            // start menu navigates back.
            menu.AddEntry("b", "Back...",() =>
            {
                Console.WriteLine("Returning...");
                // A fresh start menu is built on each return rather than reusing an earlier
                // instance.
                return GetStartMenu();
            });

            return menu;
        }


        private static IScreen GetStartMenu()
        {
            // Create a new menu that can be resued as many times as you wish
            var menu = new Menu("Please select and press enter");


            // Add menu entries with a keyboar shortcut, label and action
            menu.AddEntry("p", "Progressbar",() => RenderProgressBars());


            // Add a callback that returns a new menu. The menu will now display the
            // subemenu, since that is the next thing that will be rendered
            menu.AddEntry("n", "Next menu...", GetSubMenu);


            // A separator will just render an empty line
            menu.AddSeparator();


            // Entry to quit the menu
            menu.AddEntry("q", "Quit",() =>
            {
                Console.WriteLine("Quitting...");

                // Returning null exits the runner
                return null;
            });

            return menu;
        }


        private static void RenderProgressBars()
        {
            Console.Write("Performing some task using SimpleProgressBarRenderer...");

            // The loops report 0 through 100 inclusive, so the last report equals the total and
            // the bar ends full.
            var totalTicks = 100;

            // The progress bar fills the rest of the current line
            var width = Console.WindowWidth - Console.CursorLeft;


            // Let's print out our own progressbar by using several of the built-ine renderers
            // We wrap the renderers in several decorators to change how they behave slightly
            using (var progressbar = new ProgressBar(totalTicks, new SimpleProgressBarRenderer(width, new ProgressBarAnimationRenderer())))
                for (int tick = 0; tick <= totalTicks; tick++)
                {
                    progressbar.Report(tick);
                    // The 20 ms pause per tick keeps each bar visible for roughly two seconds over
                    // its 101 reports.
                    Thread.Sleep(20);
                }

            // The bars stay on the same line as the task label, so this finishes that line before
            // the next label.
            Console.WriteLine("Done.");

            Console.Write("Performing some task using TotalNumberProgressBarRenderer...");

            using (var progressbar = new ProgressBar(totalTicks, new TotalNumberProgressBarRenderer(new ProgressBarAnimationRenderer())))
                for (int tick = 0; tick <= totalTicks; tick++)
                {
                    progressbar.Report(tick);
                    Thread.Sleep(20);
                }

            Console.WriteLine("Done.");

            Console.Write("Performing some task using ProgressBarAnimationRenderer...");

            // The plain animation renderer is used here with no width, unlike the first bar.
            using (var progressbar = new ProgressBar(totalTicks, new ProgressBarAnimationRenderer()))
                for (int tick = 0; tick <= totalTicks; tick++)
                {
                    progressbar.Report(tick);
                    Thread.Sleep(20);
                }

            Console.WriteLine("Done.");
        }
    }
}
