/*
 * Reads a delimited text file and rewrites each line as comma-separated output in which the
 * leading and trailing fields stay separate columns and every field between them is merged into
 * one column joined by another separator. Main parses five arguments, splits each line, peels
 * fields off the front and back of a list, joins the rest, and writes the results to converted.csv
 * in the working directory.
 */
using System.Collections.Generic;
using System.IO;

namespace csv_parser {
    internal class Program {
        private static void Main(string[] args) {
            // Check if the Arguments have the right form
            if (args.Length != 5) {
                System.Console.WriteLine("Argument Exception: The given Arguments should be " +
                                         "'SplitSign' " +
                                         "'NewInnerSplitSign' " +
                                         "'FirstOccurences' " +
                                         "'LastOccurences' " +
                                         "'FileName'");
                return;
            }

            // Get Arguments
            var splitSign = System.Convert.ToChar(args[0]);
            var newInnerSplitSign = System.Convert.ToChar(args[1]);
            var firstOccurences = System.Convert.ToInt32(args[2]);
            // Stored one less than given so the backward loop can use an inclusive bound; an
            // argument of 0 becomes -1, so no back fields are taken and the trailing column is
            // left out.
            var lastOccurences = System.Convert.ToInt32(args[3]) - 1;
            var file = System.IO.File.ReadAllLines(args[4]);

            // convert line by line
            var convertedLines = new string[file.Length];
            var cnt = 0;

            foreach (var line in file) {
                var list = new List<string>();

                foreach (var field in line.Split(splitSign)) {
                    list.Add(field);
                }

                var firstString = "";
                var middleString = "";
                var lastString = "";

                for (var k = 0; k < firstOccurences; k++) {
                    firstString += list[0] + ",";
                    list.Remove(list[0]);
                }

                // Walks from the last field backward, so lastString collects the back fields in
                // reverse order.
                for (int k = list.Count - 1, end = k - lastOccurences; k >= end; k--) {
                    lastString += list[k] + splitSign;
                    list.RemoveAt(k);
                }

                foreach (var field in list) {
                    middleString += field + newInnerSplitSign;
                }

                // Strips the separator left after the final middle field, so fields b and c with
                // '|' give b|c.
                middleString = middleString.Remove(middleString.LastIndexOf(newInnerSplitSign));
                if (lastOccurences >= 0) {
                    lastString = lastString.Remove(lastString.LastIndexOf(splitSign));
                }

                // Splitting and iterating from the end undoes the reversed collection order.
                var lastFields = lastString.Split(splitSign);
                lastString = "";
                for (var k = lastFields.Length - 1; k >= 0; k--) {
                    lastString += lastFields[k] + ",";
                }

                lastString = lastString.Remove(lastString.LastIndexOf(','));

                // With split ';', inner '|', first 1, last 1 and line a;b;c;d, this gives a,b|c,d.
                var convertedLine = firstString + middleString + (lastOccurences < 0 ? "" : "," + lastString);

                convertedLines[cnt] = convertedLine;
                cnt++;
            }

            // Check if file exists, delete if so
            if (System.IO.File.Exists("./converted.csv")) {
                System.IO.File.Delete("./converted.csv");
            }

            // Write to file
            var w = new StreamWriter("./converted.csv");

            foreach (var s in convertedLines) {
                w.Write(s);
                // Lines end with CRLF on every platform.
                w.Write("\r\n");
            }

            w.Flush();
            w.Dispose();
        }
    }
}
