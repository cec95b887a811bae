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
            Console.SetIn(new StringReader(string.Join("\n", commands)));
            Console.SetOut(output);
            Host.Main();
            return output.ToString().TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void StartLoadsThePageWithItsCheckBoxes()
        {
            Assert.Equal(
                new[] { "[x] Info  [ ] Notes  | tiles:", "[x] Info  [x] Notes  | tiles:", "[ ] Info  [x] Notes  | tiles:" },
                Run("click Info", "click Notes", "click Info"));
        }
    }
}
