/*
 * Writes text to a file under the persistent data path, creating the folder first if it does not
 * exist. subdir is appended with no separator, so "/logs" gives persistentDataPath/logs.
 */
using System.IO;
using UnityEngine;

class TextFileIO {
	
	private TextFileIO() {
		
	}
	
	public static void SaveFile(string contents, string subdir, string filename) {
		string resultDir = Application.persistentDataPath + subdir;
		if (!Directory.Exists(resultDir)) {
			Directory.CreateDirectory(resultDir);
		}
		resultDir += "/" + filename;
		
		// An existing file with the same name is overwritten.
		File.WriteAllText(resultDir, contents);
	}
}
