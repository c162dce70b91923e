using System;


/// <summary>
/// One outing save record, turned into JSON with JsonUtility.ToJson (menu.HttpPost).
/// </summary>
[Serializable]
public class savedata_sencer {
	public int version;
	public int id;
	public string player_id;
	public string status;
	public string chara_main;
	public string chara_sp;
	public string chara_help;
}
