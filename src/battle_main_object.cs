using UnityEngine;


/// <summary>
/// The battle scene object. visibility_check(1) shows it again, any other value hides it.
/// </summary>
public class battle_main_object : MonoBehaviour {

	//出発データの番号
	public static int outing_saveDatas = 0;

	private static battle_main_object main_object;

	void Awake () {
		main_object = this;
	}

	public static void visibility_check (int nums) {
		if (main_object != null) {
			main_object.gameObject.SetActive (nums == 1);
		}
	}
}
