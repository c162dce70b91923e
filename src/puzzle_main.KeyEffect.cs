/*
 * Runs the key-unlock animation for slot i, one frame per call, driven by the counter
 * delkey_time[i]. At 0 it moves the key panel under Panel_setting and records the arc start and
 * the padlock target; during 1–29 it swings the panel along a circular arc while growing it;
 * during 30–40 it shrinks it and slides it onto the padlock. At 42 it plays the hit effect, and at
 * 66 it converts the locked grid cells into their unlocked state. The caller must keep calling it
 * until the counter reaches 67, when the slot's flags and the panel are reset and the counter
 * returns to 0.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;

public partial class puzzle_main : MonoBehaviour {

	void del_key_effect(int i){


		float x1=0,x2=0,y1=0,y2=0,r1=0,r2=0,distance=0,centerx=0,centery=0,ax=0,ay=0;

		ef_FallCheck = true;

		// Setup frame: the panel's current local position is taken as the point on the arc, and
		// its angle from the arc centre is stored for the following frames.
		if (delkey_time [i] == 0) {
			wait_time = 0;
			delkey_check = true;
			if (menu.player_se) {
				key_get01.PlayOneShot (key_get01.clip);
			}
			x1 = _del_panel [del_obstacle_data[i]].transform.localPosition.x;
			y1 = _del_panel [del_obstacle_data[i]].transform.localPosition.y;
			_del_panel [del_obstacle_data[i]].transform.SetParent(setting.transform, false);
			_del_panel [del_obstacle_data[i]].transform.SetParent(Panel_setting.transform, false);

			x2 = x1 + pW;
			y2 = y1 - pW;


			// With positive pW, x1 > x2 is false, so r1 = x1 - pW; both y branches add 2*pW, so r2
			// = y1 + pW.
			r1 = x2;
			r2 = y2;

			if (x1 > x2) {
				r1 = r1 + (pW*2);
			} else {
				r1 = r1 - (pW*2);
			}

			if (y1 > y2) {
				r2 = r2 + (pW*2);
			} else {
				r2 = r2 + (pW*2);
			}


			ax = r1-x1;
			ay = r2-y1;

			// Example with pW = 100 and the panel at (0,0): centre (-50,50), angle atan2(-50,50) =
			// -π/4, distance ≈ 141.4, so the cos/sin offset below brings the position back to
			// exactly (0,0) and the panel does not jump.
			centerx = x1 + (ax / 2);
			centery = y1 + (ay / 2);

			float angleRadians=Mathf.Atan2(y1 - centery,x1 - centerx);


			distance = Mathf.Sqrt((r1-x1)*(r1-x1)+(r2-y1)*(r2-y1));

			del_obs_ragian [i] = angleRadians;
			centerx += Mathf.Cos (del_obs_ragian[i]) * (distance/2);
			centery += Mathf.Sin (del_obs_ragian[i]) * (distance/2) ;

			_del_panel [del_obstacle_data[i]].transform.localPosition = new Vector3 (centerx,centery,0);
			paneldel_move [i] = 2;
			del_obs_startX [i] = centerx;
			del_obs_startY [i] = centery;


			// The padlock's position is captured once here as the slide target for frames 30–40.
			del_tage_startX [i] = _instance [del_padlock_data[i]].transform.localPosition.x;
			del_tage_startY [i] = _instance [del_padlock_data[i]].transform.localPosition.y;


		} else if(delkey_time [i]  <30) {

			// Frames 1–29 rebuild the same centre and radius from the unchanged start point, so
			// the panel circles a fixed centre; f stays true only when x1 > x1 + pW, that is, when
			// pW is negative.
			wait_time = 0;
			bool f=true;
			x1 = del_obs_startX [i];
			y1 = del_obs_startY [i];

			x2 = x1 + pW;
			y2 = y1 - pW;

			r1 = x2;
			r2 = y2;
	
			if (x1 > x2) {
				r1 = r1 + (pW*2);
			} else {
				r1 = r1 - (pW*2);
				f = false;
			}
	
			if (y1 > y2) {
				r2 = r2 + (pW*2);
			} else {
				r2 = r2 + (pW*2);
			}


			distance = Mathf.Sqrt((r1-x1)*(r1-x1)+(r2-y1)*(r2-y1));


			ax = r1-x1;
			ay = r2-y1;

			centerx = x1 + (ax / 2);
			centery = y1 + (ay / 2);

			centerx += Mathf.Cos (del_obs_ragian[i]) * (distance/2);
			centery += Mathf.Sin (del_obs_ragian[i]) * (distance/2) ;


			// The angle is stepped after the position is set, by about π/30 per frame, so 29
			// frames sweep just under half a circle, clockwise for positive pW.
			if (f) {
				del_obs_ragian [i] = del_obs_ragian [i] +  (3.14f/(30f));
			} else {
				del_obs_ragian [i] = del_obs_ragian [i] -  (3.14f/(30f));
			}


			_del_panel [del_obstacle_data[i]].transform.localPosition = new Vector3 (centerx,centery,-1);


			// Scale grows by pW/30 each frame, about 29*pW/30 over the arc.
			_del_panel [del_obstacle_data[i]].transform.localScale += new Vector3(pW/30f,pW/30f,0);


			// The last arc point becomes the start of the slide toward the padlock.
			if (delkey_time [i] >= 29) {
				del_obs_startX [i] = centerx;
				del_obs_startY [i] = centery;
			}

		}else if(delkey_time [i]  < 41) {

			// Frames 30–34 remove pW/5 each, pW in total.
			if(delkey_time [i]  < 35) {
				_del_panel [del_obstacle_data[i]].transform.localScale -= new Vector3(pW/5,pW/5,0);
			}


			x2 = del_tage_startX [i];
			y2 = del_tage_startY [i];

			x1 = del_obs_startX [i];
			y1 = del_obs_startY [i];


			ax = x2-x1;
			ay = y2-y1;

			// Before frame 40 the position is interpolated from the arc end toward the padlock; at
			// frame 40 it is placed exactly on the padlock.
			if (delkey_time [i] < 40) {
				_del_panel [del_obstacle_data[i]].transform.localPosition = new Vector3 (x1+(ax*((delkey_time [i]-30)/15)),y1+(ay*((delkey_time [i]-30)/15)),-1);
			} else {
				_del_panel [del_obstacle_data[i]].transform.localPosition = new Vector3 (x1+ax,y1+ay,-1);
			}

	}else if(delkey_time [i]  <67) {

			// The burst effect and sound fire once, at frame 42, at the padlock's position.
			if (delkey_time [i] == 42) {

				uniE_set[del_padlock_data[i]].transform.localPosition = _instance[del_padlock_data[i]].transform.localPosition;
				uniE_set [del_padlock_data[i]].gameObject.SetActive(true);
				uniE_set [del_padlock_data[i]].Play ();
				if (menu.player_se) {
					hit_target01.PlayOneShot (hit_target01.clip);
				}
			}
			// At frame 66 the panel is hidden, and every grid cell drawn by this padlock is
			// unlocked according to the lock code it held.
			if (delkey_time [i] == 66) {
				_del_panel [del_obstacle_data[i]].transform.rotation = Quaternion.Euler (0.0f, 0, 0.0f);

				_del_panel [del_obstacle_data[i]].SetActive (false);
				for (int k = 0; k < MAX_X; k++) {
					for (int j = 0; j < MAX_Y; j++) {
						if (del_padlock_data [i] == panelToDrawable [k, j]) {
							// Code 14 only recolours the cell; 11, 16, 22/23 and 19 turn it into
							// an obstacle of strength 1, or 2 for 23; otherwise a stored unique
							// panel or colour is restored.
							if (obstacle_in_panel [k, j] == 14) {
								panelToColor [k, j] = 11;
							} else if (obstacle_in_panel [k, j] == 11) {
								obstacle_panel [k, j] = 3;
								obstacle_type [k, j] = 1;
								obstacle_strength [k, j] = 1;
								obstacle_block [k, j] = 1;
								panelToColor[k, j] = 0;
							} else if (obstacle_in_panel [k, j] == 16) {
								obstacle_panel [k, j] = 7;
								obstacle_type [k, j] = 1;
								obstacle_strength [k, j] = 1;
								obstacle_block [k, j] = 1;
								panelToColor[k, j] = 0;

								GameObject _image = _instance [panelToDrawable [k, j]].transform.Find ("Image").gameObject;
								_image.GetComponent<SpriteRenderer> ().sprite = block_image6;
							} else if (obstacle_in_panel [k, j] == 22||obstacle_in_panel [k, j] == 23) {

								obstacle_panel [k, j] = 10;
								obstacle_type [k, j] = 1;
								if (obstacle_in_panel [k, j] == 23) {
									obstacle_strength [k, j] = 2;
								} else {
									obstacle_strength [k, j] = 1;
								}
								obstacle_block [k, j] = 1;
								obstacle_color [k, j] = 0;
								panelToColor [k, j] = 0;


								GameObject _image = _instance [panelToDrawable [k, j]].transform.Find ("Image").gameObject;
								_image.SetActive (true);
								_image.GetComponent<SpriteRenderer> ().sprite = block_image1;
							} else if (obstacle_in_panel [k, j] == 19) {
								obstacle_panel [k, j] = 9;
								obstacle_strength [k, j] = 1;
								obstacle_type [k, j] = 1;
								obstacle_block [k, j] = 1;
								obstacle_color [k, j] = 12;
								panelToColor [k, j] = 0;

							} else if (obstacle_unique_panel [k, j] > 0) {
								unique_panel [panelToDrawable [k, j]] = obstacle_unique_panel [k, j];
								obstacle_unique_panel [k, j] = 0;
								obstacle_panel [k, j] = 0;
								obstacle_type [k, j] = 0;
								obstacle_block [k, j] = 0;
							}else if (obstacle_color [k, j] > 0) {
								panelToColor[k, j] = obstacle_color [k, j];

								panelToColor [k, j] = obstacle_color [k, j];
								obstacle_color [k, j] = 0;
								obstacle_panel [k, j] = 0;
								obstacle_type [k, j] = 0;
								obstacle_block [k, j] = 0;
							}

							// The lock code is cleared for every matching cell, whichever branch
							// ran.
							obstacle_in_panel [k, j] = 0;

						}
					}
				}
			}

		}


	// The counter advances after the frame's work, so the setup branch runs only when the counter
	// is 0.
	delkey_time [i]++;

	// The reset hides the padlock's block image, restores the panel's scale, parks it at (w,0,1)
	// and clears the slot's flags so the slot can be reused.
	if (delkey_time [i] >= 67) {
		delkey_check = false;
		ef_FallCheck = true;
		GameObject del_tage_image = _instance [del_padlock_data[i]].transform.Find ("block").gameObject;
		del_tage_image.SetActive (false);

		_del_panel [del_obstacle_data[i]].transform.localScale = new Vector3 (pW,pW,1);
		_del_panel [del_obstacle_data[i]].transform.localPosition = new Vector3 (w,0,1);
		del_setcheck_data [i ] = false;
		delkey_time [i] = 0;
		del_panel_item [i] = 0;
		del_panel_skill [i] = 0;
		}
	}

}
