using System.IO;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


/// <summary>
/// Keeps a dictionary as a JSON file in persistentDataPath/Data/ (the folder del_stage_file
/// deletes from). Load gives null when there is no file.
/// </summary>
public class JsonSerializer {

	//保存先
	static string data_path (string name) {
		return Application.persistentDataPath + "/Data/" + name;
	}

	public static void Save (Dictionary<string, object> data, string name) {
		Directory.CreateDirectory (Application.persistentDataPath + "/Data");
		File.WriteAllText (data_path (name), JsonMapper.ToJson (data));
	}

	public static Dictionary<string, object> Load (string name) {
		if (!File.Exists (data_path (name))) {
			return null;
		}
		JsonData json = JsonMapper.ToObject (File.ReadAllText (data_path (name)));
		Dictionary<string, object> d = new Dictionary<string, object> ();
		foreach (string key in json.Keys) {
			JsonData v = json [key];
			if (v == null) {
				d.Add (key, null);
			} else if (v.IsString) {
				d.Add (key, (string)v);
			} else if (v.IsInt) {
				d.Add (key, (int)v);
			} else if (v.IsLong) {
				d.Add (key, (long)v);
			} else if (v.IsDouble) {
				d.Add (key, (double)v);
			} else if (v.IsBoolean) {
				d.Add (key, (bool)v);
			} else {
				d.Add (key, v.ToJson ());
			}
		}
		return d;
	}
}
