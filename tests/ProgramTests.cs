/*
 * Runs the program's entry point with Console input and output swapped for in-memory text, then
 * checks the menus, bars and messages it writes. The last test drives a ProgressBar directly and
 * splits its output on backspaces to get each draw.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Consoler.TestApp
{
    // One class, so the tests that swap Console never run in parallel
    public class ProgramTests
    {
        private const string StartMenu = "Please select and press enter\n[p] Progressbar\n[n] Next menu...\n\n[q] Quit\n";

        // Runs the program's own entry point on the typed lines and hands back what it wrote
        private static string Run(string input)
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader(input));
            Console.SetOut(output);
            typeof(Menu).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            return output.ToString();
        }

        [Fact]
        public void SubmenuGoesBackToAFreshStartMenuAndQuitEnds()
        {
            var output = Run("n\nb\nq\n");

            Assert.Equal(StartMenu + "Submenu: Please select and press enter\n[b] Back...\nReturning...\n" + StartMenu + "Quitting...\n", output);
        }

        [Fact]
        public void ProgressbarRunsThreeBarsToFullOnTheirLabelsLines()
        {
            var output = Run("p\nq\n");

            Assert.Equal(3, Regex.Matches(output, @"Renderer\.\.\.[^\n]*Done\.\n").Count);
            Assert.Contains("100/100", output);
            Assert.EndsWith(StartMenu + "Quitting...\n", output);
        }

        [Fact]
        public void UnknownOrEmptyChoiceRunsNothingAndShowsTheMenuAgain()
        {
            // An empty line matches no shortcut, since a separator's shortcut is null, not "". So
            // "x" and "" each show the menu again, and end of input then stops the runner: three
            // menus.
            Assert.Equal(StartMenu + StartMenu + StartMenu, Run("x\n\n"));
        }

        [Fact]
        public void SimpleBarFillsInProportionToTheTotal()
        {
            var output = new StringWriter();
            Console.SetOut(output);

            using (var bar = new ProgressBar(10, new SimpleProgressBarRenderer(15, new ProgressBarAnimationRenderer())))
            {
                bar.Report(0);
                bar.Report(5);
                bar.Report(10);
            }

            var draws = output.ToString().Split('\b', StringSplitOptions.RemoveEmptyEntries);
            // Width 15 less the one-character spinner less 4 leaves room 10, so value 5 of 10
            // fills 5. The last piece is the 14 blanks that Dispose writes over the 14-column
            // final draw.
            Assert.Equal(new[] { "[          ] |", "[#####     ] /", "[##########] -", new string(' ', 14) }, draws);
        }
    }
}
