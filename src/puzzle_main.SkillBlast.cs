/*
 * Resolves skill blasts on the puzzle grid and refreshes a few counters on screen. bome_moveSetup
 * picks one of five behaviours by setType: clear a single cell (6), sweep one or three rows (2) or
 * columns (3), choose and hit target cells for a tapped player skill (1), or blast a square area
 * whose outer ring is marked for impulse (5). Every path clears cells through new_panel_del,
 * zeroes panelToColor, sends obstacles through obstacle_damege_panel, passes unique panels to
 * unique_disposal and adds to score_count. The line and area paths also write delays into
 * del_time_setlag and del_time_count for timed deletion to read. The skill_arrow_target strings
 * ("x,y,index") are written by setTypes 1, 2 and 3, while setType 5 reads whatever entries are
 * present and then empties them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public partial class puzzle_main : MonoBehaviour {

    /// <summary>
    /// x and y are grid coordinates and power sets the number of lines or the area size. bome_count
    /// is the number of targets for setTypes 1 and 5, and setTypes 2 and 3 overwrite it. Inside the
    /// target loops x and y are reassigned from parsed target strings, so later code in the same
    /// branch works on the last parsed target.
    /// </summary>
    private void bome_moveSetup(int setType,int power,int x,int y,int bome_count)
    {
        // This runs before any branch. Every setType therefore sees unique_data at the origin
        // already replaced by skill_target_pNum[0], and the unique_panel checks on (x,y) below
        // test that value.
        unique_data[x,y] = skill_target_pNum[0];
        if(setType==6)
        {
            // The hammer effect is placed on the panel object drawn at (x,y), found through
            // panelToDrawable.
            hunmerE[0].transform.localPosition = _instance[panelToDrawable[x,y]].transform.localPosition;
            hunmerE[0].gameObject.SetActive(true);
            hunmerE[0].Play();
            // result starts true so that a plain cell is cleared. For an obstacle cell, the return
            // value of obstacle_damege_panel decides whether it is cleared as well, and
            // set_timelag is put back to 0 afterwards so later damage calls start with no lag.
            bool result = true;
            if(obstacle_panel[x,y]>0)
            {
                result = obstacle_damege_panel(x,y,2,power);
                set_timelag = 0;
            }
            if(result)
            {
                new_panel_del(x,y);
                panelToColor[x,y] = 0;
                if(unique_panel[unique_data[x,y]]>0)
                {
                    unique_disposal(x,y,0);
                }
            }
        }
        if(setType == 2)
        {
            // These keep the origin because x and y are overwritten when targets are parsed below.
            // The painting test in the row sweep reads the origin through them.
            int height_num = x;
            int width_num = y;
            // The origin is handled before the sweep. A unique panel is cleared and disposed.
            // Otherwise, a clearable cell (colour below 10, drawable present, obstacle_type not 2,
            // no unique_effect, unique_panel not 6) is damaged or cleared. The sweep itself then
            // skips this cell.
            if(unique_panel[unique_data[x,y]]>0)
            {
                new_panel_del(x,y);
                panelToColor[x,y] = 0;
                unique_disposal(x,y,0);
            }
            else if(panelToColor[x,y]<10&&panelToDrawable[x,y]>0&&obstacle_type[x,y]!=2&&unique_effect[x,y]==0&&unique_panel[panelToDrawable[x,y]]!=6)
            {
                bool result = true;
                if(obstacle_panel[x,y]>0)
                {
                    result = obstacle_damege_panel(x,y,2,obstacle_damage);
                    set_timelag = 0;
                }
                if(result)
                {
                    new_panel_del(x,y);
                    panelToColor[x,y] = 0;
                }
            }
            // Power 3 sweeps three rows: y, y+1 and y-1. Neighbours past the board edge are
            // skipped, and their skill_arrow_target slots are left empty.
            if(power==3)
            {
                if(menu.player_se)
                {
                    vhbomb_3lines.PlayOneShot(vhbomb_3lines.clip);
                }
                bome_count = power;
                // Each target is stored as "x,y,bpanel_count" so the loops below can recover the
                // cell and the effect index with Split, and an empty string marks a skipped row.
                // For example, power 3 at (2,0) stores "2,0,n" and "2,1,m", and slot 2 is empty
                // because y-1 is -1.
                skill_arrow_target[0] = x + "," + y + "," + bpanel_count[x,y];
                if(y+1<=MAIN_MOVE_MAX_Y)
                {
                    skill_arrow_target[1] = x + "," + (y+1) + "," + bpanel_count[x,y+1];
                }
                else
                {
                    skill_arrow_target[1] = string.Empty;
                }
                if(y-1>=0)
                {
                    skill_arrow_target[2] = x + "," + (y-1) + "," + bpanel_count[x,y-1];
                }
                else
                {
                    skill_arrow_target[2] = string.Empty;
                }
            }
            else
            {
                if(menu.player_se)
                {
                    vh_bomb05.PlayOneShot(vh_bomb05.clip);
                }
                // Any power other than 3 sweeps only the origin row.
                bome_count = 1;
                skill_arrow_target[0] = x + "," + y + "," + bpanel_count[x,y];
            }    
            // For each non-empty target row, the setFire effect indexed by the stored third field
            // is shown at the row's position. Then w_count walks every column of that row.
            for(int i=0; i<bome_count; i++)
            {
                if(skill_arrow_target[i]!=string.Empty)
                {
                    string[] target_split = skill_arrow_target[i].Split(',');
                    x = int.Parse(target_split[0]);
                    y = int.Parse(target_split[1]);
                    setFire[int.Parse(target_split[2])].gameObject.SetActive(true);
                    setFire[int.Parse(target_split[2])].transform.localPosition = new Vector3(setPanelPos[x],setPanelPos[y],0);
                    setFire[int.Parse(target_split[2])].transform.localEulerAngles = new Vector3(0,-90,0);
                    setFire[int.Parse(target_split[2])].Play();
                    for(int w_count = 0;w_count<MAX_X;w_count++)
                    {
                        // In the origin row (i is 0) the origin cell is skipped because it was
                        // already handled above. In the neighbour rows (i above 0) every cell is
                        // processed.
                        if(x!=w_count||i>0)
                        {
                            // Painting spreads along the row. When the origin cell is painted 1 or
                            // 2, each unpainted cell in the swept row whose obstacle_type is not 2
                            // becomes 1, and painting_flag is raised.
                            if(painting_panel[height_num,width_num]==2||painting_panel[height_num,width_num]==1)
                            {
                                if(painting_panel[w_count,y]==0&&obstacle_type[w_count,y]!=2)
                                {
                                    painting_panel[w_count,y] = 1;
                                    painting_flag = true;
                                }
                            }
                            if(panelToColor[w_count,y]<10&&panelToDrawable[w_count,y]>0&&obstacle_type[w_count,y]!=2&&unique_effect[w_count,y]==0&&unique_panel[panelToDrawable[w_count,y]]!=6)
                            {
                                bool result = true;
                                int delay = 0;
                                // The delay is 4 times the horizontal distance from x. For x 3,
                                // column 0 gives 12 and column 5 gives 8. The value is used as
                                // set_timelag during obstacle damage and stored in del_time_setlag
                                // for the cell, so the clear spreads outward from the blast.
                                if(x>w_count)
                                {
                                    delay = (x-w_count) * 4;
                                }
                                else
                                {
                                    delay = (w_count-x) * 4;
                                }
                                if(obstacle_panel[w_count,y]>0)
                                {
                                    set_timelag = delay;
                                    result = obstacle_damege_panel(w_count,y,2,obstacle_damage);
                                    set_timelag = 0;
                                }
                                // A cell whose combocheck_data entry is marked in unique_add_panel
                                // is kept, even when obstacle damage reported success.
                                if(unique_add_panel[combocheck_data[w_count,y]]>0)
                                {
                                    result = false;
                                }                                
                                if(result)
                                {
                                    // Each cleared cell adds 60 to the score, and its
                                    // unique_add_panel mark is zeroed before deletion.
                                    score_count+=60f;
                                    unique_add_panel[panelToDrawable[w_count,y]] = 0;
                                    new_panel_del(w_count,y);                                
                                    panelToColor[w_count,y] = 0;
                                    del_time_setlag[del_time_number[w_count,y]] = delay;
                                    if(unique_panel[unique_data[w_count,y]]>0)
                                    {
                                        unique_disposal(w_count,y,0);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This is the second pass. It puts back unique_data at each target cell from the
            // stored third field, then disposes any unique panel still present in row y. The
            // disposal runs only after every row has been cleared.
            for(int i=0; i<bome_count; i++)
            {
                if(skill_arrow_target[i]!=string.Empty)
                {
                    string[] target_split = skill_arrow_target[i].Split(',');
                    x = int.Parse(target_split[0]);
                    y = int.Parse(target_split[1]);
                    unique_data[x,y] = int.Parse(target_split[2]);
                }
                for(int w_count = 0;w_count<MAX_X;w_count++)
                {
                    if(unique_panel[unique_data[w_count,y]]>0)
                    {
                        unique_disposal(w_count,y,0);
                    }
                }
            }
        }

        // This mirrors setType 2 for columns. Power 3 takes columns x, x+1 and x-1 and leaves
        // slots empty for neighbours past the board edge, and any other power takes column x only.
        if(setType == 3)
        {
            if(power == 3)
            {
                if(menu.player_se)
                {
                    vhbomb_3lines.PlayOneShot(vhbomb_3lines.clip);
                }
                bome_count = power;
                skill_arrow_target[0] = x + "," + y + "," + bpanel_count[x,y];
                if(x+1<=MAIN_MOVE_MAX_X)
                {
                    skill_arrow_target[1] = (x+1) + "," + y + "," + bpanel_count[x+1,y];
                }
                else
                {
                    skill_arrow_target[1] = string.Empty;
                }
                if(x-1>=0)
                {
                    skill_arrow_target[2] = (x-1) + "," + y + "," + bpanel_count[x-1,y];
                }
                else
                {
                    skill_arrow_target[2] = string.Empty;
                }
            }
            else
            {
                if(menu.player_se)
                {
                    vh_bomb05.PlayOneShot(vh_bomb05.clip);
                }
                bome_count = 1;
                skill_arrow_target[0] = x + "," + y + "," + bpanel_count[x,y];
            }
            for(int i=0; i<bome_count; i++)
            {
                if(skill_arrow_target[i]!=string.Empty)
                {
                    string[] target_split = skill_arrow_target[i].Split(',');
                    x = int.Parse(target_split[0]);
                    y = int.Parse(target_split[1]);
                    setFire[int.Parse(target_split[2])].gameObject.SetActive(true);
                    setFire[int.Parse(target_split[2])].transform.localPosition = new Vector3(setPanelPos[x],setPanelPos[y],0);
                    // The rotation here differs from the row sweep's (0,-90,0).
                    setFire[int.Parse(target_split[2])].transform.localEulerAngles = new Vector3(90,-90,0);
                    setFire[int.Parse(target_split[2])].Play();
                }
                // The walk runs only for a non-empty target, and h_count steps along y within
                // column x. Unlike the row sweep, the painting source is the current target cell
                // rather than the origin.
                if(skill_arrow_target[i]!=string.Empty)
                for(int h_count = 0;h_count<MAX_X;h_count++)
                {
                    if(painting_panel[x,y]==2||painting_panel[x,y]==1)
                    {
                        if(painting_panel[x,h_count]==0&&obstacle_type[x,h_count]!=2)
                        {
                            painting_panel[x,h_count] = 1;
                            painting_flag = true;
                        }
                    }
                    if(panelToColor[x,h_count]<10&&panelToDrawable[x,h_count]>0&&obstacle_type[x,h_count]!=2&&unique_effect[x,h_count]==0&&unique_panel[panelToDrawable[x,h_count]]!=6)
                    {
                        bool result = true;
                        if(obstacle_panel[x,h_count]>0)
                        {
                            // No set_timelag is set around this damage call, unlike in the row
                            // sweep.
                            result = obstacle_damege_panel(x,h_count,2,obstacle_damage);
                        }
                        if(unique_add_panel[combocheck_data[x,h_count]]>0)
                        {
                            result = false;
                        }                                
                        if(result)
                        {
                            // The delay is 4 times the difference between x and h_count. It is
                            // added to the target cell's own del_time_setlag at the end of the
                            // step. For example, lag 10 with x 2 and h_count 5 gives 10 + 12 = 22.
                            int delay = 0;
                            if(x>h_count)
                            {
                                delay = (x-h_count) * 4;
                            }
                            else
                            {
                                delay = (h_count-x) * 4;
                            }
                            unique_add_panel[panelToDrawable[x,h_count]] = 0;
                            score_count+=60f;
                            new_panel_del(x,h_count);                                
                            panelToColor[x,h_count] = 0;
                            if(unique_panel[unique_data[x,h_count]]>0)
                            {
                                unique_disposal(x,h_count,0);
                            }
                            del_time_setlag[del_time_number[x,h_count]] = del_time_setlag[del_time_number[x,y]] + delay;
                        }
                    }
                }
            }
            // This second pass matches the row version: it restores unique_data at each target
            // from its stored field, then disposes unique panels along column x.
            for(int i=0; i<bome_count; i++)
            {
                if(skill_arrow_target[i]!=string.Empty)
                {
                    string[] target_split = skill_arrow_target[i].Split(',');
                    x = int.Parse(target_split[0]);
                    y = int.Parse(target_split[1]);
                    unique_data[x,y] = int.Parse(target_split[2]);
                }
                for(int h_count = 0;h_count<MAX_X;h_count++)
                {
                    if(unique_panel[unique_data[x,h_count]]>0)
                    {
                        unique_disposal(x,h_count,0);
                    }
                }
            }
        }

        //プレイヤータップスキル
        if (setType == 1)
        {
            // Each of the bome_count shots builds candidate lists from the whole board and picks
            // one target cell by priority. It then clears or damages that cell and records it in
            // skill_arrow_target[i]. count indexes the clearable cells stored in cnx_data and
            // cny_data, and the cs, cx, cxs, cs_t and cs_y arrays hold indices into that list.
            for (int i = 0; i < bome_count; i++)
            {
                int count = 0;
                int[] cy_data = new int[MAIN_PANEL];
                int[] cny_data = new int[MAIN_PANEL];
                int[] cnx_data = new int[MAIN_PANEL];
                int cx_count = 0;
                int[] cx_panel = new int[MAIN_PANEL];
                int cs_count = 0;
                int[] cs_panel = new int[MAIN_PANEL];
                int cxs_count = 0;
                int[] cxs_panel = new int[MAIN_PANEL];
                int[] cc_panel = new int[MAIN_PANEL];
                int[] cc_data = new int[MAIN_PANEL];
                int cs_t_count = 0;
                int[] cs_t_panel = new int[MAIN_PANEL];
                int cs_y_count = 0;
                int[] cs_y_panel = new int[MAIN_PANEL];
                int c_count = 0;
                int sclear = 0;
                int[] gimmick_get = new int[3];
                int gim_select = 0;
                int em_c = -1;
                // This collects the unfinished goals among the three. Goal kinds 1 and 2 are
                // compared against gameclear_count_s, and kinds 3 and 4 against gameclear_count_e.
                // A kind-1 goal whose gametarget is 12 is kept in em_c and always overrides the
                // random choice.
                for (int c = 0; c < 3; c++)
                {
                    if (gameclear_target[c] == 1 && gameclear_count_s[c] < gametarget_count[c])
                    {
                        gimmick_get[gim_select] = c;
                        gim_select++;
                        if (gametarget[c] == 12)
                        {
                            em_c = c;
                        }
                    }
                    if (gameclear_target[c] == 2 && gameclear_count_s[c] < gametarget_count[c])
                    {
                        gimmick_get[gim_select] = c;
                        gim_select++;

                    }
                    if (gameclear_target[c] == 3 && gameclear_count_e[c] < gametarget_count[c])
                    {
                        gimmick_get[gim_select] = c;
                        gim_select++;
                    }
                    if (gameclear_target[c] == 4 && gameclear_count_e[c] < gametarget_count[c])
                    {
                        gimmick_get[gim_select] = c;
                        gim_select++;
                    }
                }
                // Random.Range with int arguments excludes the upper bound. When no goal is
                // unfinished, gim_select is 0, Range returns 0, and sclear falls back to
                // gimmick_get[0], which is goal 0.
                int s_no = UnityEngine.Random.Range(0, gim_select);
                sclear = gimmick_get[s_no];
                if(em_c>=0)
                {
                    sclear = em_c;
                }
                for (int x_count = MAIN_MOVE_MIN_X; x_count < MAX_X; x_count++)
                {
                    for (int y_count = MAIN_MOVE_MIN_Y; y_count < MAX_Y; y_count++)
                    {
                        // Cells with a colour above 10 are collected into cc_panel and cc_data
                        // only when the selected goal's kind is 3. They are used later, when no
                        // obstacle candidate exists.
                        if (panelToColor[x_count, y_count] > 10 && gameclear_target[sclear] == 3)
                        {
                            cc_panel[c_count] = x_count;
                            cc_data[c_count] = y_count;
                            c_count++;
                        }
                        // Only clearable cells enter the main list, and each one gets the current
                        // count as its index.
                        if (panelToColor[x_count, y_count] < 10 && panelToDrawable[x_count, y_count] > 0 && unique_panel[panelToDrawable[x_count, y_count]] != 6 && obstacle_type[x_count, y_count] != 2)
                        {
                            cy_data[count] = panelToDrawable[x_count, y_count];
                            cnx_data[count] = x_count;
                            cny_data[count] = y_count;
                            // cs_t collects cells that serve a kind-1 goal. With gametarget 12
                            // these are cells whose obstacle value is 8 or 9, and otherwise cells
                            // whose colour equals gametarget.
                            if (gameclear_target[sclear] == 1)
                            {
                                //ゴールド
                                if(gametarget[sclear]==12)
                                {
                                    if(obstacle_panel[x_count,y_count]==8||obstacle_panel[x_count,y_count]==9)
                                    {
                                        cs_t_panel[cs_t_count] = count;
                                        cs_t_count++;
                                    }
                                }
                                else if (panelToColor[x_count, y_count] == gametarget[sclear])
                                {
                                    cs_t_panel[cs_t_count] = count;
                                    cs_t_count++;
                                }
                            }
                            // cs_y collects unpainted, paintable cells whenever the cell at
                            // targetX,targetY is painted.
                            if (painting_panel[targetX, targetY] > 0 && obstacle_type[x_count, y_count] != 2 && painting_panel[x_count, y_count] == 0)
                            {
                                cs_y_panel[cs_y_count] = count;
                                cs_y_count++;
                            }
                            // Obstacle value 7 goes to cxs, the highest-priority list. Other
                            // obstacles qualify according to the goal's gametarget, and when that
                            // gametarget is none of 1, 2, 3, 4 or 10, obs_get stays false and any
                            // obstacle qualifies. Qualifying cells in row MAIN_MOVE_MAX_Y are also
                            // put into cx.
                            if (obstacle_panel[x_count, y_count] > 0)
                            {
                                bool obs_get = false;
                                bool obs_result = false;
                                if (obstacle_panel[x_count, y_count] == 7) //その他障害物
                                {
                                    obs_result = false;
                                    cxs_panel[cxs_count] = count;
                                    cxs_count++;
                                }
                                else
                                {
                                    //クリアギミックは　チェリー
                                    if (gametarget[sclear] == 1)
                                    {
                                        //通常ブロック_全体　利用
                                        if (obstacle_panel[x_count, y_count] == 3)
                                        {
                                            obs_result = true;
                                        }
                                        if (obstacle_panel[x_count, y_count] == 4 && obstacle_in_panel[x_count, y_count] == 11)//通常ブロック_上
                                        {
                                            obs_result = true;
                                        }
                                        obs_get = true;
                                    }
                                    //クリアギミックは　フルーツ×２
                                    if (gametarget[sclear] == 2)
                                    {
                                        //通常ブロック_上
                                        if (obstacle_panel[x_count, y_count] == 4)
                                        {
                                            obs_result = true;
                                        }
                                        obs_get = true;
                                    }
                                    //クリアギミックは　レンガ
                                    if (gametarget[sclear] == 3)
                                    {
                                        //リザード
                                        if (obstacle_panel[x_count, y_count] == 7)
                                        {
                                            obs_result = true;
                                        }
                                        obs_get = true;
                                    }
                                    //クリアギミックは　フルーツ　×４
                                    if (gametarget[sclear] == 4)
                                    {
                                        //ミミービッツ
                                        if (obstacle_panel[x_count, y_count] == 9)
                                        {
                                            obs_result = true;
                                        }
                                        if (obstacle_panel[x_count, y_count] == 4 && obstacle_in_panel[x_count, y_count] == 8)//通常ブロック_下
                                        {
                                            obs_result = true;
                                        }
                                        obs_get = true;
                                    }
                                    //クリアギミックは　毒リンゴ
                                    if (gametarget[sclear] == 10)
                                    {
                                        //棺桶
                                        if (obstacle_panel[x_count, y_count] == 10)
                                        {
                                            obs_result = true;
                                        }
                                        obs_get = true;
                                    }
                                }

                                if (!obs_get)
                                {
                                    obs_result = true;
                                }
                                if (obs_result)
                                {
                                    cs_panel[cs_count] = count;
                                    cs_count++;
                                    if (MAIN_MOVE_MAX_Y == y_count)
                                    {
                                        cx_panel[cx_count] = count;
                                        cx_count++;
                                    }
                                }
                            }
                            count++;
                        }
                    }
                }
                // ck_count is redrawn while it is 0, giving up after eleven redraws. With one or
                // no candidates it stays 0, and the whole selection below is skipped, so this shot
                // records no target.
                int ck_count = UnityEngine.Random.Range(0, count);
                int c_count2 = 0;
                while (ck_count == 0)
                {
                    ck_count = UnityEngine.Random.Range(0, count);
                    c_count2++;
                    if (c_count2 > 10)
                    {
                        break;
                    }
                }
                if (ck_count > 0)
                {
                    // The order of preference is: obstacle 7 cells, then qualifying obstacles in
                    // the MAIN_MOVE_MAX_Y row, then other qualifying obstacles, then a neighbour
                    // of a high-colour cell, then goal cells, then paintable cells. If none
                    // applies, the random ck_count stands.
                    bool sk_check = false;
                    if (cxs_count > 0)
                    {
                        int cxco = UnityEngine.Random.Range(0, cxs_count);
                        ck_count = cxs_panel[cxco];
                        sk_check = true;
                    }
                    else if (!sk_check && cs_count > 0)
                    {
                        if (cx_count > 0)
                        {
                            int cyY = UnityEngine.Random.Range(0, cx_count);
                            ck_count = cx_panel[cyY];
                            sk_check = true;
                        }
                        else
                        {
                            int cyco = UnityEngine.Random.Range(0, cs_count);
                            ck_count = cs_panel[cyco];
                            sk_check = true;
                        }
                    }
                    // A random high-colour cell is chosen, and its move_panel value picks the
                    // neighbour to hit: 1 takes x-1, 2 takes x+1, 3 takes y+1, and 4 searches
                    // downward. A neighbour counts only if it is inside the board, its
                    // unique_panel is not 6 and its obstacle_type is not 2.
                    if (!sk_check && c_count > 0)
                    {
                        //棺桶　カット
                        int cc_rnd = UnityEngine.Random.Range(0, c_count);
                        int c_panel_x = cc_panel[cc_rnd];
                        int c_panel_y = cc_data[cc_rnd];
                        int c_panel_e_x = 0;
                        int c_panel_e_y = 0;
                        //お店ギミック　
                        if (move_panel[cc_panel[cc_rnd], cc_data[cc_rnd]] == 1 && c_panel_x - 1 >= 0 && unique_panel[panelToDrawable[c_panel_x - 1, c_panel_y]] != 6 && obstacle_type[c_panel_x - 1, c_panel_y] != 2)
                        {
                            sk_check = true;
                            c_panel_e_x = c_panel_x - 1;
                            c_panel_e_y = c_panel_y;
                        }
                        if (move_panel[cc_panel[cc_rnd], cc_data[cc_rnd]] == 2 && c_panel_x + 1 <= MAIN_MOVE_MAX_X && unique_panel[panelToDrawable[c_panel_x + 1, c_panel_y]] != 6 && obstacle_type[c_panel_x + 1, c_panel_y] != 2)
                        {
                            sk_check = true;
                            c_panel_e_x = c_panel_x + 1;
                            c_panel_e_y = c_panel_y;
                        }
                        if (move_panel[cc_panel[cc_rnd], cc_data[cc_rnd]] == 3 && c_panel_y + 1 <= MAIN_MOVE_MAX_Y && unique_panel[panelToDrawable[c_panel_x, c_panel_y + 1]] != 6 && obstacle_type[c_panel_x, c_panel_y + 1] != 2)
                        {
                            sk_check = true;
                            c_panel_e_x = c_panel_x;
                            c_panel_e_y = c_panel_y + 1;
                        }
                        if (move_panel[cc_panel[cc_rnd], cc_data[cc_rnd]] == 4)
                        {
                            bool c_lo = true;
                            // The search walks down y one cell at a time until a clearable cell is
                            // found, or stops at row 0 without a choice. For example, from (3,4),
                            // if (3,3) is blocked and (3,2) is clearable, the target is (3,2).
                            while (c_lo)
                            {
                                if (c_panel_y - 1 >= 0)
                                {
                                    if (panelToDrawable[c_panel_x, c_panel_y - 1] > 0 && unique_panel[panelToDrawable[c_panel_x, c_panel_y - 1]] != 6 && obstacle_type[c_panel_x, c_panel_y - 1] != 2 && panelToColor[c_panel_x, c_panel_y - 1] < 10)
                                    {
                                        sk_check = true;
                                        c_panel_e_x = c_panel_x;
                                        c_panel_e_y = c_panel_y - 1;
                                        c_lo = false;
                                    }
                                    else
                                    {
                                        c_panel_y = c_panel_y - 1;
                                    }
                                }
                                else
                                {
                                    c_lo = false;
                                }
                            }
                        }
                        // The chosen neighbour is written into slot 0 and ck_count points at it.
                        // Reusing slot 0 is possible because once sk_check is set, no later step
                        // reads another candidate index.
                        if (sk_check)
                        {
                            ck_count = 0;
                            cnx_data[0] = c_panel_e_x;
                            cny_data[0] = c_panel_e_y;
                        }
                    }
                    if (!sk_check && cs_t_count > 0)
                    {
                        int s_rand = UnityEngine.Random.Range(0, cs_t_count);
                        ck_count = cs_t_panel[s_rand];
                        sk_check = true;
                    }

                    if (!sk_check && cs_y_count > 0)
                    {
                        int cr_rand = UnityEngine.Random.Range(0, cs_y_count);
                        ck_count = cs_y_panel[cr_rand];
                        sk_check = true;
                    }

                    // For the target cell, the unique_add_panel mark is cleared and the cell is
                    // painted 4 if the shooter's cell is painted and the target is not. shot_data,
                    // shot_setX and shot_setY record the shooter position (x,y) for the shot
                    // effect.
                    int tx = cnx_data[ck_count];
                    int ty = cny_data[ck_count];
                    unique_add_panel[panelToDrawable[tx,ty]] = 0;
                    if (painting_panel[x, y] > 0 && painting_panel[tx,ty] == 0)
                    {
                        painting_panel[tx,ty] = 4;
                    }
                    shot_data[tx,ty] = 1;
                    shot_setX[tx,ty] = x;
                    shot_setY[tx,ty] = y;
                    shot_flag = true;
                    bool shot_check = true;
                    skill_arrow_target[i] = tx + "," + ty + "," + panelToDrawable[tx,ty];
                    // An obstacle cell whose obstacle_type is not 2 is not cleared directly.
                    // Obstacle values of 3 and above take damage with the shooter's lag, and
                    // values 1 and 2 get neither damage nor clearing here.
                    if (obstacle_panel[tx, ty] > 0 && obstacle_type[tx, ty] != 2)
                    {
                        shot_check = false;
                        if (obstacle_panel[tx, ty] >= 3)
                        {
                            del_time_count[tx, ty] += del_time_setlag[del_time_number[x, y]];
                            shot_lag[tx, ty] = del_time_number[x, y];
                            del_time_lag[tx, ty] = 2;
                            obstacle_damege_panel(tx, ty, 2, obstacle_damage);
                        }

                    }
                    // A plain target scores 60 and is deleted, with lag taken from the shooter
                    // cell's del_time_setlag and shot_lag pointing at the shooter's
                    // del_time_number.
                    if (shot_check)
                    {
                        score_count += 60f;
                        del_time_lag[tx, ty] = 2;
                        del_time_count[tx, ty] += del_time_setlag[del_time_number[x, y]];
                        shot_lag[tx, ty] = del_time_number[x, y];
                        new_panel_del(tx, ty);
                        panelToColor[tx, ty] = 0;
                        if (unique_panel[unique_data[tx, ty]] > 0)
                        {
                            unique_disposal(tx, ty, 0);
                        }
                    }

                }
            }
        }
        if(setType == 5)
        {
            // These keep the origin so that every effect is placed there while x and y move to
            // each parsed target. Only power 3 and power 5 play a sound.
            int height_num = x;
            int width_num = y;
            if(power == 3)
            {
                if(menu.player_se)
                {
                    bomb03.PlayOneShot(bomb03.clip);
                }
            }
            if(power == 5)
            {
                if(menu.player_se)
                {
                    bomb_bomb01.PlayOneShot(bomb_bomb01.clip);
                }
            }
            // A present target string supplies x and y and is then emptied. An empty slot reuses
            // the current x and y. Either way, the effect objects are indexed by bpanel_count of
            // (x,y) and placed at the origin.
            for(int i=0; i<bome_count; i++)
            {
                if(skill_arrow_target[i]!=string.Empty)
                {
                    string[] target_split = skill_arrow_target[i].Split(',');
                    x = int.Parse(target_split[0]);
                    y = int.Parse(target_split[1]);
                    skill_arrow_target[i] = string.Empty;
                    setBom[bpanel_count[x,y]].transform.localPosition = new Vector3(setPanelPos[height_num],setPanelPos[width_num],0);
                    setWave[bpanel_count[x,y]].transform.localPosition = new Vector3(setPanelPos[height_num],setPanelPos[width_num],0);
                }
                else
                {
                    setBom[bpanel_count[x,y]].transform.localPosition = new Vector3(setPanelPos[height_num],setPanelPos[width_num],0);
                    setWave[bpanel_count[x,y]].transform.localPosition = new Vector3(setPanelPos[height_num],setPanelPos[width_num],0);
                }
                setWaveCount[x,y] = 1;
                setWaveNum[x,y] = bpanel_count[x,y];
                setBom[bpanel_count[x,y]].gameObject.SetActive(true);
                setBom[bpanel_count[x,y]].Play();
                // The explosion is scaled by pW*power/w, and the wave is pushed 25 units back
                // along z.
                setBom[bpanel_count[x,y]].transform.localScale = new Vector3(pW*power/w,pW*power/w,pW*power/w);
                setWave[bpanel_count[x,y]].gameObject.SetActive(true);
                setWave[bpanel_count[x,y]].transform.localPosition -= new Vector3(0,0,25);
                // The area spans offsets from (power-1)/-2 - 1 up to (power-1)/2 + 1, and the
                // initial values -2 and 3 are overwritten. C# integer division truncates toward
                // zero. For example, power 3 gives -2..2, a 5x5 square, and power 5 gives -3..3, a
                // 7x7 square. The outermost ring is marked for impulse and the inner
                // power-by-power square is cleared.
                int bx_count = -2;
                bx_count = (power-1)/-2 - 1;

                int by_count = 3;
                by_count = (power-1)/2 + 2;

                int bx_counts = -2;
                bx_counts = (power-1)/-2 - 1;

                int by_counts = 3;
                by_counts = (power-1)/2 + 2;

                for(int bx = bx_count;bx<by_count;bx++)
                {
                    for(int by = bx_counts;by<by_counts;by++)
                    {
                        if(bx+x>=0&&bx+x<MAX_X&&by+y>=0&&by+y<MAX_Y&&obstacle_type[x+bx,y+by]!=2)
                        {
                            // Ring cells that are drawable and not yet marked get their drawable
                            // stored. Their impulse_times is lowered by 16 plus the origin's
                            // del_time_count, and impulse_check_box records the position: corners
                            // 6, 7, 8 and 5, and sides 2, 1, 3 and 4. A cell already marked 1 to 8
                            // becomes 9, and values of 9 and above are left as they are.
                            if(bx_count==bx||by_count-1==bx||bx_counts==by||by_counts-1==by)
                            {
                                if(panelToDrawable[x+bx,y+by]>0)
                                {
                                    if(impulse_check_box[x+bx,y+by]==0)
                                    {
                                        impulse_number_box[x+bx,y+by] = panelToDrawable[x+bx,y+by];
                                        impulse_times[x+bx,y+by] = impulse_times[x+bx,y+by] - 16 - del_time_count[x,y];
                                        if(bx_count==bx&&bx_counts==by)
                                        {
                                            impulse_check_box[x+bx,y+by] = 6;
                                        }
                                        else if(bx_count==bx&&by_counts-1==by)
                                        {
                                            impulse_check_box[x+bx,y+by] = 7;
                                        }
                                        else if(by_count-1==bx&&by_counts-1==by)
                                        {
                                            impulse_check_box[x+bx,y+by] = 8;
                                        }
                                        else if(by_count-1==bx&&bx_counts==by)
                                        {
                                            impulse_check_box[x+bx,y+by] = 5;
                                        }
                                        else if(bx_count==bx)
                                        {
                                            impulse_check_box[x+bx,y+by] = 2;
                                        }
                                        else if(by_count-1==bx)
                                        {
                                            impulse_check_box[x+bx,y+by] = 1;
                                        }
                                        else if(by_counts-1==by)
                                        {
                                            impulse_check_box[x+bx,y+by] = 3;
                                        }
                                        else if(bx_counts==by)
                                        {
                                            impulse_check_box[x+bx,y+by] = 4;
                                        }
                                        impulse_check_flag = true;
                                    }
                                    else if(impulse_check_box[x+bx,y+by]<9)
                                    {
                                        impulse_check_box[x+bx,y+by] = 9;
                                        impulse_check_flag = true;
                                    }
                                }
                            }
                            else
                            {
                                // Inside the ring, an unpainted cell becomes painted when the
                                // target cell is painted. painting_flag is raised even if nothing
                                // changed.
                                if(painting_panel[x,y]>0)
                                {
                                    if(painting_panel[x+bx,y+by]==0)
                                    {
                                        painting_panel[x+bx,y+by] = 1;
                                    }                                            
                                    painting_flag = true;
                                }
                            
                                if(panelToColor[x+bx,y+by]<10&&unique_panel[panelToDrawable[x+bx,y+by]]!=6&&panelToDrawable[x+bx,y+by]>0&&obstacle_type[x+bx,y+by]!=2) 
                                {
                                    bool result = true;
                                    // Obstacle cells get del_movees_spFlag and end with
                                    // del_time_lag 4. Their del_time_count grows by their own
                                    // del_time_setlag plus 20 before damage is applied.
                                    if(obstacle_panel[x+bx,y+by]>0)
                                    {   
                                        del_time_lag[x+bx,y+by] = 3;
                                        del_movees_spFlag[panelToDrawable[x+bx,y+by]] = true;
                                        del_time_lag[x+bx,y+by] = 4;
                                        del_time_count[x+bx,y+by] += del_time_setlag[del_time_number[x+bx,y+by]] + 20;
                                        result = obstacle_damege_panel(x+bx,y+by,2,obstacle_damage);
                                    }
                                    // As in the line sweeps, a cell whose combocheck_data entry is
                                    // marked in unique_add_panel is not cleared.
                                    if(unique_add_panel[combocheck_data[x+bx,y+by]]>0)
                                    {
                                        result = false;
                                    }     
                                    if(result)
                                    {
                                        score_count+=60f;
                                        unique_add_panel[panelToDrawable[x+bx,y+by]] = 0;
                                        del_movees_spFlag[panelToDrawable[x+bx,y+by]] = true;
                                        // Cleared cells are flagged in setWaveStandby and get
                                        // del_time_lag 4, and their del_time_count grows by their
                                        // own lag plus 20.
                                        setWaveStandby[x+bx,y+by] = 1;
                                        del_time_lag[x+bx,y+by] = 4;
                                        del_time_count[x+bx,y+by] += del_time_setlag[del_time_number[x+bx,y+by]] + 20;
                                        new_panel_del(x+bx,y+by);
                                        panelToColor[x+bx,y+by] = 0;
                                        if(unique_panel[unique_data[x+bx,y+by]]>0)
                                        {
                                            unique_disposal(x+bx,y+by,0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }         
        }
    }
    /// <summary>
    /// With select_num 1, the control timer stops, a panel moved during control goes back to its
    /// saved x and y (keeping its z), and control_panel is hidden. With select_num 2, the rest of
    /// the control selection is cleared. Any other value does nothing.
    /// </summary>
    private void control_panel_reset(int select_num)
    {
        if(select_num==1)
        {
            control_time = 0;
            if(control_pm_time>0&&control_number>0)
            {
                // The panel is restored only while control_pm_time and control_number are both
                // above 0.
                _instance[control_number].transform.localPosition = new Vector3(control_pm_backX,control_pm_backY,_instance[control_number].transform.localPosition.z);
            }
            control_pm_time = 0;
            control_panel.SetActive(false);
        }
        if(select_num == 2)
        {
            control_way = 0;
            control_number = 0;
            control_pm_backX = 0;
            control_pm_backY = 0;
            control_setup = false;
            union_flag = false;
            unique_control = 0;
        }
    }
    /// <summary>
    /// flick_count is split into decimal digits, lowest first, as many as start.Digit returns. For
    /// example, 37 gives dm [7,3], so num_1 shows 7 and num_2 shows 3. Positions past the digit
    /// count are set to the image at index 0 but keep their active state.
    /// </summary>
    private void setFlick_check()
    {
        int ten = start.Digit(flick_count);
        int aster = flick_count;
        int [] dm = new int[12];
        for(int i=0;i<ten;i++)
        {
            dm[i] = aster%10;
            aster/=10;
        }
        for(int i=0;i<2;i++)
        {
            GameObject child = set_flick.transform.Find("num_"+(i+1)).gameObject;
            if(i<ten)
            {
                child.SetActive(true);   
                child.GetComponent<Image>().sprite = num_images[dm[i]];
            }
            else
            {
                child.GetComponent<Image>().sprite = num_images[0];
            }
        }
    }
    /// <summary>
    /// The same digit split is used for coins, across eight children num_1 to num_8. For example,
    /// 1205 fills num_1 to num_4 with 5, 0, 2 and 1 and hides num_5 to num_8. dm holds 12 digits.
    /// </summary>
    public void setGia_check(int coins)
    {
        int ten = start.Digit(coins);
        int aster = coins;
        int [] dm = new int[12];
        for(int i=0;i<ten;i++)
        {
            dm[i] = aster%10;
            aster/=10;
        }
        for(int i=0;i<8;i++)
        {
            GameObject child = set_gia.transform.Find("num_"+(i+1)).gameObject;
            if(i<ten)
            {
                child.SetActive(true);                    
                child.GetComponent<Image>().sprite = num_images[dm[i]];
            }
            else
            {
                child.SetActive(false);
            }
        }
    }
    /// <summary>
    /// This advances each active ball in slots 1 to 32, and slot 0 is never touched. eb_pos is
    /// captured at tick 0, and for ticks 0 to 29 the ball moves by one thirtieth of the offset.
    /// After 30 steps it has moved the whole offset, so it ends at get_deedbox's position minus
    /// del_Panel_setting's, provided those do not move meanwhile.
    /// </summary>
    private void eb_giapower_setup()
    {
        for(int i=1;i<33;i++)
        {
            if(ErekiBall_giapower[i].gameObject.activeSelf)
            {
                if(eb_giapower_time[i]< 30)
                {
                    if(eb_giapower_time[i]==0)
                    {
                        eb_pos[i] = ErekiBall_giapower[i].transform.localPosition;
                    }
                    float eb_x = 0;
                    float eb_y = 0;
                   
                    eb_x = eb_pos[i].x+del_Panel_setting.transform.localPosition.x-get_deedbox.transform.localPosition.x;
                    eb_y = eb_pos[i].y+del_Panel_setting.transform.localPosition.y-get_deedbox.transform.localPosition.y;
                    
                    ErekiBall_giapower[i].transform.localPosition -= new Vector3(eb_x/30,eb_y/30,0);
                }
                eb_giapower_time[i]++;
              
                // The ball then waits until its counter passes 50, which happens on the 51st call.
                // At that point one coin is added, the coin display refreshes, and the slot is
                // reset and hidden, lowering eb_giapower_count.
                if(eb_giapower_time[i]>50)
                {
                    getcoin++;
                    getCoin_setup(getcoin);
                    eb_giapower_time[i] = 0;
                    ErekiBall_giapower[i].gameObject.SetActive(false);
                    eb_giapower_count--; 
                }
            }
        }
    }
    /// <summary>
    /// The score is truncated to an int and split into digits, lowest first, shown on num_1 to
    /// num_6. Positions past the digit count are left untouched, neither hidden nor reset, and
    /// digits beyond the sixth are not shown.
    /// </summary>
    private void setScore_check()
    {
        int ten = start.Digit((int)score_count);
        int aster = (int)score_count;
        int [] dm = new int[12];
        for(int i=0;i<ten;i++)
        {
            dm[i] = aster%10;
            aster/=10;
        }
        for(int i=0;i<6;i++)
        {
            GameObject child = set_score.transform.Find("num_"+(i+1)).gameObject;
            if(i<ten)
            {
                child.SetActive(true);
                child.GetComponent<Image>().sprite = num_images[dm[i]];
            }
        }
    }
}
