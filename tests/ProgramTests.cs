using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace csv_parser.Tests {
    // One class, so the tests that change the working directory and the console never run at once.
    public class ProgramTests {
        // Starts the program through its entry point in a new folder, with input.csv holding input.
        private static string Run(string input, params string[] args) {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            if (input != null) {
                File.WriteAllText("input.csv", input);
            }

            var output = new StringWriter();
            Console.SetOut(output);
            Assembly.Load("csv-parser").EntryPoint.Invoke(null, new object[] { args });
            return output.ToString();
        }

        [Fact]
        public void WrongNumberOfArgumentsPrintsUsageAndWritesNothing() {
            var output = Run(null, ",", ";", "1", "2");

            Assert.Contains("'SplitSign' 'NewInnerSplitSign' 'FirstOccurences' 'LastOccurences' 'FileName'", output);
            Assert.False(File.Exists("converted.csv"));
        }
    }
}
