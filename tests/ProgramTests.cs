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

        [Fact]
        public void ConvertsCommaFileKeepingFirstAndLastFields() {
            Run("id,name,street,city,zip\n1,Doe, John,Main St 1,Springfield,12345\n2,Roe,Elm 2,Shelby,99999\n",
                ",", ";", "1", "2", "input.csv");

            Assert.Equal("id,name;street,city,zip\r\n1,Doe; John;Main St 1,Springfield,12345\r\n2,Roe;Elm 2,Shelby,99999\r\n",
                File.ReadAllText("converted.csv"));
        }

        // Trailing fields are taken from the row's end, once each and in their order, even with ';' as
        // SplitSign, a ',' inside one stays in place, and an empty trailing field is not mistaken for
        // an empty middle one. With LastOccurences 0 the row ends with its joined middle.
        [Fact]
        public void TrailingFieldsKeepTheirPlaceOrderAndEmptyFields() {
            Run("a;x;;y;;z\nb;1;2;3;4\nc;d;e;1,5\n", ";", "|", "1", "2", "input.csv");

            Assert.Equal("a,x||y,,z\r\nb,1|2,3,4\r\nc,d,e,1,5\r\n", File.ReadAllText("converted.csv"));

            Run("a;b;c\n", ";", "|", "1", "0", "input.csv");

            Assert.Equal("a,b|c\r\n", File.ReadAllText("converted.csv"));
        }
    }
}
