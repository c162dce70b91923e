using UnityEngine;


/// <summary>
/// The door over the screen. While door_anima is true it opens (Aselectnum 1) or closes
/// (Aselectnum 2) its two halves, then sets door_anima false. move_stop skips the movement once:
/// the door is at its end at the next frame.
/// </summary>
public class door_animation : MonoBehaviour {

	public static bool door_anima = false;
	public static int Aselectnum = 0;
	public static bool move_stop = false;

	//扉の左右
	public GameObject door_left;
	public GameObject door_right;

	private int move_count = 0;
	private int move_max = 20;

	void Start () {
		//前の画面は扉が閉まった状態で終わる
		set_door (0f);
	}

	void Update () {
		if (door_anima) {
			move_count++;
			if (move_stop) {
				move_count = move_max;
				move_stop = false;
			}
			float rate = (float)move_count / (float)move_max;
			if (Aselectnum == 1) {
				set_door (rate);
			} else {
				set_door (1f - rate);
			}
			if (move_count >= move_max) {
				move_count = 0;
				door_anima = false;
			}
		}
	}

	//0=閉 1=開
	void set_door (float open) {
		float w = Screen.width;
		door_left.transform.localPosition = new Vector3 (-(w / 4f) - (w / 2f) * open, 0f, 0f);
		door_right.transform.localPosition = new Vector3 ((w / 4f) + (w / 2f) * open, 0f, 0f);
	}
}
