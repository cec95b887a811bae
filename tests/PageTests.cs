/*
 * Drives Host.Main with scripted console input and checks the line it prints after each command,
 * covering check boxes, Show, dragging, maximizing, saving and restoring tiles. The last test
 * skips the host and queues a throwing action straight on the shared dispatcher, then checks the
 * one-line script the page receives.
 */
using System;
using System.IO;
using System.Windows;
using Xunit;

namespace SilverlightApplication3.Tests
{
    /// <summary>
    /// One class, so that the tests share the runtime stand-in's static state one at a time.
    /// </summary>
    public class PageTests
    {
        private static string[] Run(params string[] commands)
        {
            StringWriter output = new StringWriter();
            // With no trailing newline, ReadLine returns the last command and then null, so Main
            // ends and raises Exit after exactly one printed line per command.
            Console.SetIn(new StringReader(string.Join("\n", commands)));
            Console.SetOut(output);
            Host.Main();
            // Entry i of the result is the line printed after command i.
            return output.ToString().TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void StartLoadsThePageWithItsCheckBoxes()
        {
            // Each click toggles one box, starting from unchecked. No tiles appear, because Show
            // is never clicked.
            Assert.Equal(
                new[] { "[x] Info  [ ] Notes  | tiles:", "[x] Info  [x] Notes  | tiles:", "[ ] Info  [x] Notes  | tiles:" },
                Run("click Info", "click Notes", "click Info"));
        }

        [Fact]
        public void ShowReplacesTheTilesWithTheCheckedPanels()
        {
            string[] lines = Run("click Notes", "click Show", "click Info", "click Show", "click Notes", "click Show", "click Info", "click Show");

            Assert.Equal("[ ] Info  [x] Notes  | tiles: 0 MyNotes", lines[1]);
            Assert.Equal("[x] Info  [x] Notes  | tiles: 0 MyInfo, 1 MyNotes", lines[3]);
            Assert.Equal("[x] Info  [ ] Notes  | tiles: 0 MyInfo", lines[5]);
            Assert.Equal("[ ] Info  [ ] Notes  | tiles:", lines[7]);
        }

        [Fact]
        public void RestoreAfterClearBringsBackTheSavedTilesAndTheMaximizedOne()
        {
            // After Show the tiles are 0 MyInfo, 1 MyNotes; "drag 1 0" swaps them to 0 MyNotes, 1
            // MyInfo, and "maximize 1" maximizes MyInfo. Clear then empties the tiles (lines[6]).
            string[] lines = Run("click Info", "click Notes", "click Show", "drag 1 0", "maximize 1", "click Save positions", "click Clear", "click Restore positions");

            Assert.Equal("[x] Info  [x] Notes  | tiles:", lines[6]);
            Assert.Equal("[x] Info  [x] Notes  | tiles: 0 MyNotes, 1 MyInfo (maximized)", lines[7]);
        }

        [Fact]
        public void RestoreAfterShowPutsTheSavedTilesBackBesideTheNewOnes()
        {
            // The second Show replaces the dragged tiles with new ones in check order (lines[6]).
            // Restore is expected to put the two saved tiles, with MyInfo maximized, ahead of
            // those.
            string[] lines = Run("click Info", "click Notes", "click Show", "drag 1 0", "maximize 1", "click Save positions", "click Show", "click Restore positions");

            Assert.Equal("[x] Info  [x] Notes  | tiles: 0 MyInfo, 1 MyNotes", lines[6]);
            Assert.Equal("[x] Info  [x] Notes  | tiles: 0 MyNotes, 1 MyInfo (maximized), 2 MyNotes, 3 MyInfo", lines[7]);
        }

        [Fact]
        public void UnhandledErrorReachesThePageEscaped()
        {
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            // Constructing App makes it Application.Current, which Run hands the exception to;
            // Startup is never raised.
            new App();
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\" c\\d\ne"));
            Deployment.Current.Dispatcher.Run();

            string line = output.ToString().TrimEnd('\n');
            Assert.StartsWith("page: throw new Error(\"Unhandled Error in Silverlight Application a 'b' c\\\\d\\ne", line);
            Assert.EndsWith("\");", line);
            Assert.DoesNotContain('\n', line);
            // Three pieces mean exactly two double quotes, the ones around the message, so the
            // message's own quotes must have become single quotes.
            Assert.Equal(3, line.Split('"').Length);
        }
    }
}
