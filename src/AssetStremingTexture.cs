/*
 * Loads an image from the streaming assets folder with a WWW request and assigns it to the UI
 * texture once it has downloaded. It then runs the callback if one was given.
 */
using System.Collections;
using System.IO;
using UnityEngine;

using System.Collections.Generic;

using System.Xml.Serialization;


public static class AssetStremingTexture {

	public static IEnumerator readFile(string subdir, string filename, UITexture texture, EventDelegate callback)
	{
		string __path;
		
		if (Application.platform != RuntimePlatform.Android)
			__path = "file:///" + Application.streamingAssetsPath;
		else
			__path = Application.streamingAssetsPath;
		
		string filePath = System.IO.Path.Combine(__path+subdir, filename);

		
		WWW www = new WWW(filePath);
		yield return www;
		texture.mainTexture = www.texture;
		if (callback != null)
			callback.Execute();
	}
}
