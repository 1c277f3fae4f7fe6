using System.IO;
using System.Collections;
using UnityEngine;


class AssetStreamingFileIO {

	public AssetStreamingFileIO() {

	}

	// ref: http://docs.unity3d.com/ScriptReference/WWW-text.html
	public static IEnumerator readFile(string subdir, string filename, StringCallback callback) {
		string __path;

		// On Android the streaming assets path is already a URL inside the package. Other
		// platforms need the file scheme.
		if (Application.platform != RuntimePlatform.Android) {
			__path = "file:///" + Application.streamingAssetsPath;
		}
		else {
			__path = Application.streamingAssetsPath;
		}

		string filePath = Path.Combine(__path + subdir, filename);
		WWW www = new WWW(filePath);

		// Wait until the request is finished
		yield return www;

		// check for errors
		if (string.IsNullOrEmpty(www.error)) {
			// get the text
			callback(www.text);
		}
	}

}
