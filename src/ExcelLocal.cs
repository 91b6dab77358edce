using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;
using System.Linq;

public static class ExcelLocal {

	static string dataPath = Application.dataPath + "/Resources/ExcelLocal/data/";

	static string currentDefaultLanguageKey = "ENGLISH";
	static List<string> idList;

	static MultiDictionary<string, string> myDicList;

	// this static constructor processes the first CSV file in Resources/ExcelLocal/data
	static ExcelLocal() {

		Object[] excelFiles = Resources.LoadAll("ExcelLocal/data", typeof(TextAsset));

		// With no CSV, myDicList and idList stay null, so GetText always returns empty because
		// GetIndex returns -1.
		if (excelFiles.Length == 0) {
			Debug.Log("The files are not in the right folder: " + dataPath);
			return;
		}

		myDicList = new MultiDictionary<string, string>();

		// Only the first loaded TextAsset is read; any others are ignored.
		TextAsset excelFile = (TextAsset)excelFiles[0];

		SplitText(excelFile.text, myDicList);

		// The header row needs an "ID" column; otherwise the Dictionary indexer throws.
		idList = myDicList["ID"];
	}

	// return the index of input in the first column of 2DArray
	static int GetIndex(string id) {
		if (idList == null) return -1;
		for (int i = 0; i < idList.Count; i++) {
			// The first match wins for duplicate IDs.
			if (idList[i] == id) return i;
		}
		return -1;
	}

	// get one text
	public static string GetText(string id) {
		int index = GetIndex(id);
		if (index < 0) {
			Debug.Log ("This ID is not found.");
			return string.Empty;
		}

		if (! myDicList.ContainsKey(currentDefaultLanguageKey)) {
			Debug.Log ("Language key is not found.");
			return string.Empty;
		}
		List<string> languageText = myDicList[currentDefaultLanguageKey];
		// Every row fills every column, so row positions line up across columns.
		return languageText[index];
	}

	public static string GetText(string id, string languageKey) {
		int index = GetIndex(id);
		if (index < 0) {
			Debug.Log ("This ID is not found.");
			return string.Empty;
		}

		if (! myDicList.ContainsKey(languageKey)) {
			Debug.Log ("Language key is not found.");
			return string.Empty;
		}

		List<string> languageText = myDicList[languageKey];
		return languageText[index];
	}

	public static void SetDefaultLanguage(string languageKey) {
		// Null or empty keys are ignored, so the previous default stays.
		if (languageKey == null || languageKey.Length < 1) {
			return;
		}
		// This logs the key being replaced, not the new one.
		Debug.Log("currentDefaultLanguageKey: " + currentDefaultLanguageKey);
		currentDefaultLanguageKey = languageKey;
	}

	// split 2 dimensional array
	static string[,] SplitText(string csvText, MultiDictionary<string, string> myDicList)
	{
		string[] lines = csvText.Split("\n"[0]);

		// find the max length
		int width = 0;
		for (int i=0; i<lines.Length; i++) {
			string[] row = SplitTextLine(lines[i]);
			width = Mathf.Max(width, row.Length);
		}

		string[,] outputGrid = new string[width + 1, lines.Length + 1];
		for (int y=0; y<lines.Length; y++) {
			string[] row = SplitTextLine(lines[y]);
			// A row with fewer fields than the widest row gets empty cells, so every column keeps
			// one entry for each row.
			for (int x=0; x<width; x++) {
				outputGrid[x, y] = x < row.Length ? row[x] : "";
				// A doubled quote in a quoted field becomes one quote.
				outputGrid[x, y] = outputGrid[x, y].Replace("\"\"", "\"");

				// Row 0 holds the headers and is not stored; cells under an empty header are
				// dropped.
				if (outputGrid[x, 0].Length > 0 && y > 0) {
					myDicList.Add(outputGrid[x, 0], outputGrid[x, y]);
				}
			}
		}
		return outputGrid;
	}
	
	// split text into 1 dimensional array
	static string[] SplitTextLine(string line) {
		
		// Group 1 is x. Empty fields match through the lookahead, and quoted fields lose their
		// outer quotes.
		return  (from Match m in Regex.Matches(line,
		                                       @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
		                                       RegexOptions.ExplicitCapture)
		         select m.Groups[1].Value).ToArray();
	}

	public static void Test() {
		Debug.Log("ExcelReader test test ");
	}
}
