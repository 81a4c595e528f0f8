/*
 * Parses one fixed-width text line into a record by slicing it at fixed character offsets; only a
 * line exactly 218 characters long yields a record, and any other line yields null.
 */
using Runtime;
using System;

namespace RecordParsing {
	internal class FixedWidthRecord {
		public int SecondNumber; // 59 - 64
		public string Identifier; // 37 - 54
		public int FirstNumber; // 54 - 59
		public string Code; // 30 - 37
		public static FixedWidthRecord Parse(string line) {
			// -999 stands for a first number that is missing or not numeric, for example when the
			// line is shorter than 59 characters.
			int firstNumber = -999;

			try {
				firstNumber = Convert.ToInt32(line.Substring(54, 5));
			} catch {
				firstNumber = -999;
			}

			if (line.Length == 218) {
				FixedWidthRecord result = new FixedWidthRecord();
				result.SecondNumber = Convert.ToInt32(line.Substring(59, 5));
				result.Identifier = line.Substring(37, 17);
				result.FirstNumber = firstNumber;
				result.Code = line.Substring(30, 7);
				return result;
			}

			return null;
		}
		public FixedWidthRecord() {
			RuntimeInitializer.Initialize();
		}
	}
}
