/*
 * Walks a panel grid outward from one cell to count runs of eligible panels, and appends the cells
 * of certain run patterns to the shared string shafl_check_nums as "x,y@" entries. It also parses
 * the '@' and ',' delimited skill_detailed string to start battle moves. panel_shafl_check calls
 * panel_shafl_getcheck once per direction, and the counts it already has decide which further
 * directions it asks for.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class puzzle_main : MonoBehaviour {

	#region [PANEL_SHUFL] パネルの初期配置チェック
	/// <summary>
	/// check1 counts toward larger i, check2 toward smaller i, check3 toward larger j and check4
	/// toward smaller j. A later direction is counted only while the earlier totals are at most 2,
	/// so check1 = 3 leaves check2, check3 and check4 at 0.
	/// </summary>
	private void panel_shafl_check(int i,int j){

		int check4 = 0;
		int check3 = 0;
		int check2 = 0;
		int check1 = 0;
		int check_total = 0;
		int check_total1 = 0;

		check1 += panel_shafl_getcheck(i,j,1);
		check_total += check1;
		if(check_total <= 2){
			check2 += panel_shafl_getcheck(i,j,2);
			check_total += check2;
		}

		if(check_total <= 2){
			check3 += panel_shafl_getcheck(i,j,3);
			check_total1 += check3;
		}
		if(check_total <= 2 && check_total1 <= 2){
			check4 += panel_shafl_getcheck(i,j,4);
			check_total1 += check4;
		}
		
		// Example: check1 = 1 and check2 = 2 give check_total 3 and take the first branch, which
		// adds (i-1,j), (i-2,j) and (i+1,j). Each loop stops after two entries.
		if(check_total >=3){
			if(check2 > 0 && check1 > 0){
				for(int num = 0 ;num < check2 ;num++){
					if( i - (num - 1) >= 0){
						shafl_check_nums += (i - (num+1)) + "," + j + "@";
					}
					else{
						// Empties the whole shared string, including entries from earlier calls.
						// Zeroing check1 also keeps the following loop from running.
						shafl_check_nums = string.Empty;
						check2 =0;
						check1 =0;
						check_total = 0;
						break;
					}
					if( num >= 1){
						break;
					}
				}
				for(int num = 0 ;num < check1 ;num++){
					if( num + i + 1 < MAX_X){
						shafl_check_nums += (num + i + 1) + "," + j + "@";
					}
					else{
						shafl_check_nums = string.Empty;
						check2 =0;
						check1 =0;
						check_total = 0;
						break;
					}
					if( num >= 1){
						break;
					}
				}
			}
			else if(check2 >= 4 && panelToColor[i,j]<10 && unique_panel[panelToDrawable[i,j]] == 0){
				for(int num = 0 ;num < check2 ;num++){
					if(num != 1){
						shafl_check_nums += (i - num) + "," + j + "@";
					}
					if( num >= 4){
						break;
					}
				}
			}
			else if(check1 >= 4 && panelToColor[i,j]<10 && unique_panel[panelToDrawable[i,j]] == 0){
				for(int num = 0 ;num < check1 ;num++){
					if(num != 1){
						shafl_check_nums += (i + num) + "," + j + "@";
					}
					if( num >= 4){
						break;
					}
				}
			}
		}
		else if(check_total1 >=3){
			if(check3 > 0 && check4 > 0){
				for(int num = 0 ;num < check3 ;num++){
					shafl_check_nums += i + "," + (num + j + 1) + "@";
					if( num >= 1){
						break;
					}
				}
				for(int num = 0 ;num < check4 ;num++){
					shafl_check_nums += i + "," + (j - (num + 1)) + "@";
					if( num >= 1){
						break;
					}
				}
			}
			else if(check3 >= 4 && panelToColor[i,j]<10 && unique_panel[panelToDrawable[i,j]] == 0){
				for(int num = 0 ;num < check3 ;num++){
					if(num != 1){
						shafl_check_nums += i + "," + ( num + j) + "@";
					}
					if( num >= 4){
						break;
					}
				}
			}
			else if(check4 >= 4 && panelToColor[i,j]<10 && unique_panel[panelToDrawable[i,j]] == 0){
				for(int num = 0 ;num < check4 ;num++){
					if(num != 1){
						shafl_check_nums += i + "," + (j - num) + "@";
					}
					if(num >= 4){
						break;
					}
				}
			}
		}
		
		else if(check_total>=2 && check_total1 >=1 && check2 > 0 && check1 > 0 ){
			if( check3 > 0){
				shafl_check_nums += i + "," + (j + 1) + "@";
			}
			else{
				shafl_check_nums += i + "," + (j - 1) + "@";
			}
			shafl_check_nums += (i+1) + "," + (j) + "@";
			shafl_check_nums += (i-1) + "," + (j) + "@";
			
		}
		else if(check_total>=1 && check_total1 >=2 && check3 > 0 && check4 > 0 ){
			if( check1 > 0){
				shafl_check_nums += (i + 1) + "," + j + "@";
			}
			else{
				shafl_check_nums += (i-1) + "," + j + "@";
			}
			shafl_check_nums += i + "," + (j+1) + "@";
			shafl_check_nums += i + "," + (j-1) + "@";
		}
	}

	/// <summary>
	/// Counts how many eligible panels in a row lie beside (i,j) in direction sets, recursing one
	/// cell per step. Example: if (i+1,j) and (i+2,j) qualify and (i+3,j) does not, sets 1 returns
	/// 1 + 1 + 0 = 2. A sets value outside 1 to 4 returns 0.
	/// </summary>
	private int panel_shafl_getcheck(int i, int j,int sets){
		int total = 0;
		
		
		if(sets == 1 && i + 1 <= 9  && panelToColor[i+1,j] < 10 && unique_panel[panelToDrawable[i+1,j]] == 0 && panelToDrawable[i+1,j] > 0 && obstacle_panel[i+1,j] == 0){
			total = 1;
			total += panel_shafl_getcheck(i+1 ,j,sets);
		}
		if(sets == 2 && i-1 >= 0 && panelToColor[i-1,j] < 10 && unique_panel[panelToDrawable[i-1,j]] == 0 && panelToDrawable[i-1,j] > 0 && obstacle_panel[i-1,j] == 0){
			total = 1;
			total += panel_shafl_getcheck(i-1,j,sets);
		}
		if(sets == 3 && j+1 <= 9  && panelToColor[i,j+1] < 10 && unique_panel[panelToDrawable[i,j+1]] == 0 && panelToDrawable[i,j+1] > 0 && obstacle_panel[i,j+1] == 0){
			total = 1;
			total += panel_shafl_getcheck(i,j+1 ,sets);
		}
		if(sets == 4 && j-1 >= 0 && panelToColor[i,j-1] < 10 && unique_panel[panelToDrawable[i,j-1]] == 0 && panelToDrawable[i,j-1] > 0 && obstacle_panel[i,j-1] == 0){
			total = 1;
			total += panel_shafl_getcheck(i,j-1,sets);
		}
		return total;
	}
	#endregion

	#region [BOME_MOVE] バトルパートのお邪魔データ設定
	
	private void bome_dataSetUP(){
		int b_test = 1;
		// b_test is the record count; a string without '@' counts as one record.
		if(0 <= skill_detailed.IndexOf("@") ){
			string[] skill_single = skill_detailed.Split ('@');
			b_test = skill_single.Length;
		}
		string skill_single2 = skill_detailed;

		for(int cs =0; cs < b_test ; cs++){
			string[] skill_single = new string[10];
			string[] skills = new string[10];
			if(0 <= skill_single2.IndexOf("@") ){
				skill_single = skill_single2.Split ('@');
				skills = skill_single[cs].Split (',');
			}
			else{
				skills = skill_single2.Split (',');
			}

			// A record acts only when field 3 equals skill_wait_time, and int.Parse throws on a
			// non-numeric field.
			if(int.Parse(skills[3]) == skill_wait_time){
				//休眠調整
				if(int.Parse(skills[2]) == 99 ){
					// A field 1 value other than 5, 1, 2, 3 or 7 leaves copulation unchanged, but
					// the remaining state below is still set.
					if( int.Parse(skills[1]) == 5){
						copulation = 4;
					}
					if( int.Parse(skills[1]) == 1){
						copulation = 7;
					}
					if( int.Parse(skills[1]) == 2 || int.Parse(skills[1]) == 3 || int.Parse(skills[1]) == 7){
						copulation = 9;
					}
					panelToXY[1,0] = 4;
					panelToXY[1,1] = 4;
					copulation_phase = 1;
					copulation_moveFlag = true;
					// Later records in this loop then act only if their field 3 is 79.
					skill_wait_time = 79;
				}
				else if(int.Parse(skills[2]) == 100){
					panelToXY[1,0] = 4;
					panelToXY[1,1] = 4;
					copulation = 10;
					copulation_phase = 1;
					copulation_moveFlag = true;
					skill_wait_time = 79;
				}
				else{
					// Passes fields 1, 2 and 4 along with only the first target coordinates, so
					// this record needs at least five fields.
					bome_moveSetup(int.Parse(skills[1]),int.Parse(skills[2]),skill_targetX_box[0],skill_targetY_box[0],int.Parse(skills[4]));//r_move_num
				}
			}
		}
	}

	#endregion
}
