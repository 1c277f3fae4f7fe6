using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary; 
// Allows us to use Binary Serialization
using UnityEngine;

class BinaryFileIO {
	
	public static string Buffer;
	
	private BinaryFileIO() {
		
	}
	
	// Only the game's own types and plain primitive data may be read back
	private sealed class SaveDataBinder : SerializationBinder {
		public override Type BindToType(string assemblyName, string typeName) {
			// Looks the name up in this game's own assembly first, ignoring the stored assembly
			// name.
			Type type = typeof(BinaryFileIO).Assembly.GetType(typeName);
			if (type == null) {
				Type systemType = Type.GetType(typeName);
				if (systemType != null && (systemType.IsPrimitive || systemType == typeof(string)
					|| (systemType.IsArray && systemType.GetElementType().IsPrimitive))) {
					type = systemType;
				}
			}
			if (type == null) {
				throw new SerializationException("Unexpected type in save file: " + typeName);
			}
			return type;
		}
	}
	
	public static bool binarySaveFile(object data, string fileName) { 
		
		try { 
			BinaryFormatter bf = new BinaryFormatter(); 
			// File.Create truncates an existing save. If Serialize throws, the stream is still
			// closed.
			using (FileStream file = File.Create((Application.persistentDataPath + "/" + fileName))) 
				bf.Serialize(file, data); 
			return true; 
		} catch (Exception e) { 
			Debug.Log(e.ToString()); 
			return false; 
		} 
	}
	
	public static object binaryLoadFile(string fileName) { 
		// Check to see if the saveFile exists so we don't throw an error 
		if (File.Exists((Application.persistentDataPath + "/" + fileName))) { 
			BinaryFormatter bf = new BinaryFormatter(); 
			bf.Binder = new SaveDataBinder();
			// An exception while deserializing closes the stream and passes the error to the
			// caller.
			using (FileStream file = File.Open((Application.persistentDataPath + "/" + fileName), FileMode.Open)) {
				Debug.Log("Load File Success  " + fileName);
				object data = bf.Deserialize(file);
				return data;
			}
		} 
		
		return null;
	}
	
}
