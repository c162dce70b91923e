/*
 * Handles panel matching and removal on the board. The count_check methods measure same-colour
 * runs and connected regions in panelToColor by recursion: each visited cell is set to 0 while its
 * neighbours are explored and then restored, so the grid is unchanged when they return. The
 * square_count_check methods find 2x2 blocks of one colour, and t_count_checkX spreads a combo
 * group id across matched cells of unique_flick_Color. new_panel_del empties a cell: it updates
 * the target counters, claims a free slot in the shared del_* arrays, copies the panel's look into
 * that slot's _del_panel object and wipes the panel id's movement records. target_panel_deleffect
 * builds such a slot without removing the panel, and new_panel_chenge records a panel pair along
 * the gravity direction.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour
{
    /// <summary>
    /// Records a pair of panels for an exchange along the current gravity. Row 1 of panelToXY
    /// always gets (i, j). For gravity 1 to 4 the neighbour one step toward i-1, i+1, j-1 or j+1
    /// goes into row 0, and panelToMove holds the drawable ids of (i, j) and then of that
    /// neighbour. Any other gravity value leaves panelToMove and row 0 of panelToXY unchanged. The
    /// neighbour index is not bounds-checked, so the caller must keep it on the board.
    /// </summary>
    private void new_panel_chenge(int i, int j)
    {
        int b = 0;
        int d = 0;
        panelToXY[1, 0] = i;
        panelToXY[1, 1] = j;

        switch (gravity)
        {
            case 1:
                b = panelToDrawable[i, j];
                d = panelToDrawable[(i - 1), j];
                panelToMove[0] = b;
                panelToMove[1] = d;
                panelToXY[0, 0] = (i - 1);
                panelToXY[0, 1] = j;
                // union_check is raised only when both panels have a positive unique_panel kind;
                // this method never lowers it, so it stays true until something else resets it.
                if (unique_panel[b] > 0 && unique_panel[d] > 0)
                {
                    union_check = true;
                }
            break;
            case 2:
                b = panelToDrawable[i, j];
                d = panelToDrawable[(i + 1), j];
                panelToMove[0] = b;
                panelToMove[1] = d;
                panelToXY[0, 0] = (i + 1);
                panelToXY[0, 1] = j;
                if (unique_panel[b] > 0 && unique_panel[d] > 0)
                {
                    union_check = true;
                }
            break;
            case 3:
                b = panelToDrawable[i, j];
                d = panelToDrawable[i, (j - 1)];
                panelToMove[0] = b;
                panelToMove[1] = d;
                panelToXY[0, 0] = i;
                panelToXY[0, 1] = (j - 1);
                if (unique_panel[b] > 0 && unique_panel[d] > 0)
                {
                    union_check = true;
                }
            break;
            case 4:
                b = panelToDrawable[i, j];
                d = panelToDrawable[i, (j + 1)];
                panelToMove[0] = b;
                panelToMove[1] = d;
                panelToXY[0, 0] = i;
                panelToXY[0, 1] = (j + 1);
                if (unique_panel[b] > 0 && unique_panel[d] > 0)
                {
                    union_check = true;
                }
            break;
        }
    }

    /// <summary>
    /// Creates a removal effect copy of the panel at (i, j) but leaves the panel in place: unlike
    /// new_panel_del it does not hide the live instance, does not clear panelToDrawable and does
    /// not touch the target counters. A cell with drawable id 0 is skipped entirely.
    /// </summary>
    private void target_panel_deleffect(int i, int j)
    {
        if (panelToDrawable[i, j] > 0)
        {
            bool flag = false;
            int num2 = 0;
            // flag becomes true if any target is active (gameclear_target is 1), not yet met, and
            // has the same colour as this cell. Below, only whether such a target exists is used.
            for (int m = 0; m < gameclear; m++)
            {
                if ((gameclear_target[m] == 1) && (panelToColor[i, j] == gametarget[m]) && !gameclear_check[m])
                {
                    flag = true;
                    num2 = m;
                }
            }
            bool flag2 = true;
            int index = 1;
            // Claims the first free effect slot in del_setcheck_data, scanning from index 1, so
            // slot 0 is never used. The scan here has no upper bound, so at least one free slot
            // must exist when this is called.
            while (flag2)
            {
                if (!del_setcheck_data[index])
                {
                    flag2 = false;
                    del_setcheck_data[index] = true;
                    paneldel_move[index] = 1;
                    delcheck_color[index] = panelToColor[i, j];
                    if (unique_add_panel[combocheck_data[i, j]] > 0)
                    {
                        unique_addmove_panel[index] = combocheck_data[i, j];
                    }
                    // Lag mode 2 adds a fixed 40 to this slot's delay. Otherwise, a matching
                    // target adds 5 to del_timelag_box, which is indexed by the cell's combo group
                    // id and not by the slot.
                    if (del_time_lag[i, j] == 2)
                    {
                        del_time_setlag[index] += 40;
                    }
                    else
                    {
                        if (flag)
                        {
                            del_timelag_box[combocheck_data[i, j]] += 5;
                        }
                    }
                    _del_panel[index].SetActive(true);
                }
                else
                {
                    index++;
                }
            }
            // Copies the sprite, local position and local scale of the live panel so that the
            // effect object appears exactly over it.
            if (_del_panel[index] != null)
            {
                GameObject gameObject = _instance[panelToDrawable[i, j]].transform.Find("Image").gameObject;
                GameObject obj3 = _del_panel[index].transform.Find("Image").gameObject;
                obj3.GetComponent<SpriteRenderer>().sprite = gameObject.GetComponent<SpriteRenderer>().sprite;
                _del_panel[index].transform.localPosition = _instance[panelToDrawable[i, j]].transform.localPosition;
                _del_panel[index].transform.localScale = _instance[panelToDrawable[i, j]].transform.localScale;
            }
        }
    }

    /// <summary>
    /// Removes the panel at (i, j) and turns it into an effect slot. It also updates target
    /// counters, the power list, unique-panel records, treasure drop lists and delay timings, and
    /// then clears every per-id movement record. Cells with drawable id 0 are skipped. The cell's
    /// id is zeroed at the end, so a second call on the same cell does nothing.
    /// </summary>
    private void new_panel_del(int i, int j)
    {
        if (panelToDrawable[i, j] > 0)
        {
            // panel_count counts every panel removed here. Any colour of 10 or less, including 0,
            // lowers del_fallcheck.
            panel_count++;
            if (panelToColor[i, j] <= 10)
            {
                del_fallcheck = false;
            }

            bool flag = true;
            int index = 0;
            // Because of the else-if, one panel adds at most 1 to each active target's counter. A
            // cell whose obstacle_panel is 12 counts toward a target of 12 whatever its colour.
            for (int m = 0; m < gameclear; m++)
            {
                if (gameclear_target[m] == 1)
                {
                    if ((obstacle_panel[i, j] == 12) && (gametarget[m] == 12))
                    {
                        gameclear_count_s[m] += 1;
                    }
                    else if ((panelToColor[i, j] > 0) && (panelToColor[i, j] == gametarget[m]))
                    {
                        gameclear_count_s[m] += 1;
                    }
                }
            }
            bool flag2 = false;
            int num3 = 0;
            // This is the same test as in target_panel_deleffect. flag2 is set when an unmet
            // active target has this panel's colour; it later allows the combo stagger to apply.
            for (int i2 = 0; i2 < gameclear; i2++)
            {
                if ((gameclear_target[i2] == 1) && (panelToColor[i, j] == gametarget[i2]) && !gameclear_check[i2])
                {
                    flag2 = true;
                    num3 = i2;
                }
            }
            bool flag3 = false;
            // A panel whose colour equals chara_attribute appends a 1 to powrE_setup. The slot
            // later stores powrE_count - 1, which is the position just written.
            if ((chara_attribute == panelToColor[i, j]) && (panelToColor[i, j] > 0))
            {
                powrE_setup[powrE_count] = 1;
                flag3 = true;
                powrE_count++;
            }
            bool flag4 = false;
            // delball records removed ids in removal order. setball moves forward only at the end
            // of this method, so each removal takes the next entry.
            delball[setball] = panelToDrawable[i, j];
            _instance[panelToDrawable[i, j]].SetActive(false);
            // Unique kinds 1 to 9 are stored in unique_data, and their colour in unique_color
            // except for kind 4. Kinds above 10 are handled as items further down. Kind 10 takes
            // neither branch.
            if ((unique_panel[panelToDrawable[i, j]] > 0) && (unique_panel[panelToDrawable[i, j]] < 10))
            {
                unique_flag = true;
                unique_data[i, j] = panelToDrawable[i, j];
                if (unique_panel[panelToDrawable[i, j]] != 4)
                {
                    unique_color[i, j] = panelToColor[i, j];
                }
            }
            else
            {
                if(unique_panel[panelToDrawable[i, j]] > 10)
                {
                    flag4 = true;
                }
            }
            // Cells with obstacle type 3 or 4 are passed on to obstacle_damege_panel with 2 and
            // obstacle_damage.
            if ((obstacle_type[i, j] == 3) || (obstacle_type[i, j] == 4))
            {
                obstacle_damege_panel(i, j, 2, obstacle_damage);
            }
            // This is the same free-slot search as in target_panel_deleffect, but it is bounded.
            // Past MAX_X * MAX_Y the loop breaks without claiming a slot and leaves index at MAX_X
            // * MAX_Y + 1, which is the index the copy step further down then reads.
            flag = true;
            index = 1;
            while (flag)
            {
                if (!del_setcheck_data[index])
                {
                    flag = false;
                    if (flag3)
                    {
                        del_panel_skill[index] = powrE_count - 1;
                    }
                    del_setcheck_data[index] = true;
                    delcheck_color[index] = panelToColor[i, j];                    
                    // For obstacle 12 the stored colour is replaced by 12, which matches how the
                    // target count above treats that obstacle.
                    if (obstacle_panel[i, j] == 12)
                    {
                        delcheck_color[index] = 12;
                    }
                    paneldel_move[index] = 1;
                    if (unique_add_panel[combocheck_data[i, j]] > 0)
                    {
                        unique_addmove_panel[index] = combocheck_data[i, j];
                    }
                    // del_time_number records which slot this cell's effect took.
                    del_time_number[i, j] = index;
                    // For obstacle 7 the slot gets item code 30, and obstacle_delkey receives the
                    // cell and the slot index.
                    if (obstacle_panel[i, j] == 7)
                    {
                        del_panel_item[index] = 30;
                        obstacle_delkey(i, j, index);
                    }
                    // For colours above 60, the slot records the y position of the background
                    // panel under the cell minus pW. getItem_set gets the takara_panel_in and
                    // takara_panel_nums entries chosen by takara_panel_data for this id, joined by
                    // a comma and ended with "@". The same pair without the "@" goes into
                    // takara_getItems at takara_drop_count, whose animation time starts at -1.
                    if (panelToColor[i, j] > 60)
                    {
                        del_movese_backs[index] = _bpanel[bpanel_count[i, j]].transform.localPosition.y - pW;
                        string getItem_set = this.getItem_set;
                        this.getItem_set = getItem_set + takara_panel_in[takara_panel_data[panelToDrawable[i, j]]] + "," + takara_panel_nums[takara_panel_data[panelToDrawable[i, j]]] + "@";
                        takara_getItems[takara_drop_count] = takara_panel_in[takara_panel_data[panelToDrawable[i, j]]] + "," + takara_panel_nums[takara_panel_data[panelToDrawable[i, j]]];
                        takara_anime_times[takara_drop_count] = -1;
                        takara_drop_count++;
                        del_panel_item[index] = 1;
                        if (del_item_check[i, j] == 1)
                        {
                            del_wait_box[index] = 1f;
                        }
                        // Hands the rest of the panel's movement script to the slot, from the
                        // current step (moveset_acction_box) onward, and keeps only the steps
                        // where both amount and section are non-empty.
                        del_movementdata_f[index] = movementdata_f[panelToDrawable[i, j]];
                        // Example: amount "2,3,4," and section "10,20,30," each split into four
                        // entries, the last one empty. With a current step of 1, steps 1 and 2 are
                        // copied and step 3 is skipped, which gives "3,4," and "20,30,"; then "0,"
                        // is appended to both. The loop is bounded by the section list, so the
                        // amount list must have at least as many entries.
                        string[] strArray = movese_amount[panelToDrawable[i, j]].Split(",".ToCharArray());
                        string[] strArray2 = movese_section[panelToDrawable[i, j]].Split(",".ToCharArray());
                        del_movese_amount[index] = string.Empty;
                        del_movese_section[index] = string.Empty;
                        for (int n = moveset_acction_box[panelToDrawable[i, j]]; n < strArray2.Length; n++)
                        {
                            if ((strArray[n] != string.Empty) && (strArray2[n] != string.Empty))
                            {
                                del_movese_amount[index] += strArray[n] + ",";
                                del_movese_section[index] += strArray2[n] + ",";
                            }
                        }
                        del_movese_amount[index] = del_movese_amount[index] + "0,";
                        del_movese_section[index] = del_movese_section[index] + "0,";
                    }
                    // Unique kinds above 10 become item 8, or item 9 for kind 12. The id's
                    // unique_panel entry is then reset to 0.
                    if (flag4)
                    {
                        del_panel_item[index] = 8;
                        if (unique_panel[panelToDrawable[i, j]] == 12)
                        {
                            del_panel_item[index] = 9;
                        }
                        unique_panel[panelToDrawable[i, j]] = 0;
                    }
                    else
                    {
                        // Kind 5 becomes item 5. Other positive kinds are passed on through
                        // del_unique_set. A plain panel instead clears a pending setWaveStandby
                        // mark on its cell.
                        if (unique_panel[panelToDrawable[i, j]] == 5)
                        {
                            del_panel_item[index] = 5;
                        }
                        else
                        {
                            if (unique_panel[panelToDrawable[i, j]] > 0)
                            {
                                del_unique_set[index] = unique_panel[panelToDrawable[i, j]];
                            }
                            else
                            {
                                if (setWaveStandby[i, j] == 1)
                                {
                                    setWaveStandby[i, j] = 0;
                                }
                            }
                        }
                    }
                    // Colour 11 gets the same movement hand-off and item 1 as the branch for
                    // colours above 60, but adds no treasure entries and skips the delay modes
                    // below.
                    if (panelToColor[i, j] == 11)
                    {
                        del_movese_backs[index] = _bpanel[bpanel_count[i, j]].transform.localPosition.y - pW;
                        del_panel_item[index] = 1;
                        if (del_item_check[i, j] == 1)
                        {
                            del_wait_box[index] = 1f;
                        }
                        del_movementdata_f[index] = movementdata_f[panelToDrawable[i, j]];
                        string[] strArray3 = movese_amount[panelToDrawable[i, j]].Split(",".ToCharArray());
                        string[] strArray4 = movese_section[panelToDrawable[i, j]].Split(",".ToCharArray());
                        del_movese_amount[index] = string.Empty;
                        del_movese_section[index] = string.Empty;
                        for (int num11 = moveset_acction_box[panelToDrawable[i, j]]; num11 < strArray4.Length; num11++)
                        {
                            if ((strArray3[num11] != string.Empty) && (strArray4[num11] != string.Empty))
                            {
                                del_movese_amount[index] += strArray3[num11] + ",";
                                del_movese_section[index] += strArray4[num11] + ",";
                            }
                        }
                        del_movese_amount[index] = del_movese_amount[index] + "0,";
                        del_movese_section[index] = del_movese_section[index] + "0,";
                    }
                    else
                    {
                        // Delay modes: mode 2 first grows the cell's del_time_count by 40 and then
                        // adds the new total to the slot. Nothing here resets that count, so
                        // repeated removals on the same cell add 40, then 80, then 120. Mode 3
                        // adds a flat 20. Mode 4 adds the current count without growing it. In
                        // modes 2 and 3, obstacle 4 or 8 shows the block layer on the effect with
                        // a red tint (1, 0.3, 0.3).
                        if (del_time_lag[i, j] == 2)
                        {
                            del_time_count[i, j] += 40;
                            del_time_setlag[index] += del_time_count[i, j];
                            if ((obstacle_panel[i, j] == 4) || (obstacle_panel[i, j] == 8))
                            {
                                GameObject obj4 = _instance[panelToDrawable[i, j]].transform.Find("block").gameObject;
                                GameObject obj5 = _del_panel[index].transform.Find("block").gameObject;
                                obj5.SetActive(true);
                                obj5.GetComponent<SpriteRenderer>().sprite = obj4.GetComponent<SpriteRenderer>().sprite;
                                obj5.GetComponent<SpriteRenderer>().color = new Color(1f, 0.3f, 0.3f, 1f);
                            }
                        }
                        else
                        {
                            if (del_time_lag[i, j] == 3)
                            {
                                del_time_setlag[index] += 20;
                                if ((obstacle_panel[i, j] == 4) || (obstacle_panel[i, j] == 8))
                                {
                                    GameObject obj6 = _instance[panelToDrawable[i, j]].transform.Find("block").gameObject;
                                    GameObject obj7 = _del_panel[index].transform.Find("block").gameObject;
                                    obj7.SetActive(true);
                                    obj7.GetComponent<SpriteRenderer>().sprite = obj6.GetComponent<SpriteRenderer>().sprite;
                                    obj7.GetComponent<SpriteRenderer>().color = new Color(1f, 0.3f, 0.3f, 1f);
                                }
                            }
                            else
                            {
                                if (del_time_lag[i, j] == 4)
                                {
                                    del_time_setlag[index] += del_time_count[i, j];
                                }
                            }
                        }
                    }
                    // Combo stagger: each qualifying panel in a nonzero combo group raises that
                    // group's del_conmb_time by 5 and adds the new total to its slot. Starting
                    // from 0, the first, second and third panels of a group get 5, 10 and 15.
                    // Mode-2 cells and groups whose del_movees_spFlag is set are left out.
                    if (flag2 && (!del_movees_spFlag[combocheck_data[i, j]] && (del_time_lag[i, j] != 2)))
                    {
                        if (combocheck_data[i, j] != 0)
                        {
                            del_conmb_time[combocheck_data[i, j]] += 5;
                            del_timelag_box[index] += del_conmb_time[combocheck_data[i, j]];
                        }
                    }
                    // The flag is cleared after a single panel, so it exempts only the first panel
                    // of its group that is handled here.
                    del_movees_spFlag[combocheck_data[i, j]] = false;
                    _del_panel[index].SetActive(true);
                }
                else
                {
                    index++;
                    if (index > (MAX_X * MAX_Y))
                    {
                        break;
                    }
                }
            }
            // movetime_lagcheck keeps the largest del_time_count seen for each movepos_box entry.
            if (movetime_lagcheck[movepos_box[i, j]] < del_time_count[i, j])
            {
                movetime_lagcheck[movepos_box[i, j]] = del_time_count[i, j];
            }
            // Dresses the effect object: it copies the Image sprite, position and scale, then sets
            // the block layer. Obstacle 4 or 8 copies the block and removes the obstacle from the
            // cell. obstacle_in_panel 8 copies the block but keeps it. Any other cell hides the
            // block. A red tint set by the delay modes is kept, because only the sprite is
            // replaced.
            if (_del_panel[index] != null)
            {
                GameObject obj8 = _instance[panelToDrawable[i, j]].transform.Find("Image").gameObject;
                GameObject obj9 = _del_panel[index].transform.Find("Image").gameObject;
                GameObject obj10 = _instance[panelToDrawable[i, j]].transform.Find("block").gameObject;
                GameObject obj11 = _del_panel[index].transform.Find("block").gameObject;
                obj9.GetComponent<SpriteRenderer>().sprite = obj8.GetComponent<SpriteRenderer>().sprite;
                _del_panel[index].transform.localPosition = _instance[panelToDrawable[i, j]].transform.localPosition;
                _del_panel[index].transform.localScale = _instance[panelToDrawable[i, j]].transform.localScale;
                if ((obstacle_panel[i, j] == 4) || (obstacle_panel[i, j] == 8))
                {
                    obstacle_panel[i, j] = 0;
                    obj11.GetComponent<SpriteRenderer>().sprite = obj10.GetComponent<SpriteRenderer>().sprite;
                    obj11.SetActive(true);
                }
                else
                {
                    if (obstacle_in_panel[i, j] == 8)
                    {
                        obj11.GetComponent<SpriteRenderer>().sprite = obj10.GetComponent<SpriteRenderer>().sprite;
                        obj11.SetActive(true);
                    }
                    else
                    {
                        obj11.SetActive(false);
                    }
                }
                // When the slot's colour equals gametarget1 and that value is 1 to 6, the copied
                // image is replaced by the matching sp_image. Any other value, including the 12
                // stored for obstacle cells, keeps the panel's own sprite.
                if ((delcheck_color[index] == this.gametarget1))
                {
                    if ((this.gametarget1 == 1))
                    {
                        obj9.GetComponent<SpriteRenderer>().sprite = this.sp_image1;
                    }
                    if ((this.gametarget1 == 2))
                    {
                        obj9.GetComponent<SpriteRenderer>().sprite = this.sp_image2;
                    }
                    if ((this.gametarget1 == 3))
                    {
                        obj9.GetComponent<SpriteRenderer>().sprite = this.sp_image3;
                    }
                    if ((this.gametarget1 == 4))
                    {
                        obj9.GetComponent<SpriteRenderer>().sprite = this.sp_image4;
                    }
                    if ((this.gametarget1 == 5))
                    {
                        obj9.GetComponent<SpriteRenderer>().sprite = this.sp_image5;
                    }
                    if ((this.gametarget1 == 6))
                    {
                        obj9.GetComponent<SpriteRenderer>().sprite = this.sp_image6;
                    }
                }
            }
            // Wipes every movement record indexed by this panel id, then sets the cell to 0. This
            // frees the id and makes the guard at the top reject further calls on this cell.
            panel_deleffect_flag = true;
            moveset_acction_box[panelToDrawable[i, j]] = 0;
            moveset_count_box[panelToDrawable[i, j]] = 0f;
            movementdata_f[panelToDrawable[i, j]] = 0f;
            movese_section[panelToDrawable[i, j]] = string.Empty;
            movese_amount[panelToDrawable[i, j]] = string.Empty;
            movese_moveline[panelToDrawable[i, j]] = string.Empty;
            update_movese_section[panelToDrawable[i, j]] = string.Empty;
            update_movese_amount[panelToDrawable[i, j]] = string.Empty;
            update_movese_moveline[panelToDrawable[i, j]] = string.Empty;
            stop_movese_section[panelToDrawable[i, j]] = string.Empty;
            stop_movese_amount[panelToDrawable[i, j]] = string.Empty;
            stop_movese_moveline[panelToDrawable[i, j]] = string.Empty;
            stopdata_f[panelToDrawable[i, j]] = 0f;
            moveSpeed_box[panelToDrawable[i, j]] = 0f;
            panelToDrawable[i, j] = 0;
            setball++;
        }
    }

    /// <summary>
    /// Returns the drawable id of (x, y) if the cell is a corner of any 2x2 block whose four cells
    /// share its colour and whose other three cells each pass move_count; otherwise returns 0. The
    /// four blocks are tried with (x, y) as each corner in turn. The start cell itself is not
    /// tested with move_count, and nothing is written. Example: colour 5 at (2,3), (2,4), (3,3) and
    /// (3,4), with none moving, returns the id at (2,3).
    /// </summary>
    public int square_count_check_DD(int x, int y, int combo_d)
    {
        int num = panelToColor[x, y];
        int num2 = panelToDrawable[x, y];
        bool flag = false;
        bool flag2 = false;
        int num3 = 0;
        if ((y + 1) < MAX_Y)
        {
            flag = false;
            flag2 = false;
            if ((panelToColor[x, y + 1] == num) && move_count(x, y + 1))
            {
                flag = true;
            }
            if (((x + 1) < MAX_X) && ((panelToColor[x + 1, y] == num) && move_count(x + 1, y)))
            {
                flag2 = true;
            }
            // The diagonal cell is read only after flag2 is true, and flag2 already required the x
            // bound, so short-circuit evaluation keeps that index in range.
            if ((flag && flag2) && ((panelToColor[x + 1, y + 1] == num) && move_count(x + 1, y + 1)))
            {
                num3 = num2;
            }
        }
        if ((y + 1) < MAX_Y)
        {
            flag = false;
            flag2 = false;
            if ((panelToColor[x, y + 1] == num) && move_count(x, y + 1))
            {
                flag = true;
            }
            if (((x - 1) > -1) && ((panelToColor[x - 1, y] == num) && move_count(x - 1, y)))
            {
                flag2 = true;
            }
            if ((flag && flag2) && ((panelToColor[x - 1, y + 1] == num) && move_count(x - 1, y + 1)))
            {
                num3 = num2;
            }
        }
        if ((y - 1) > -1)
        {
            flag = false;
            flag2 = false;
            if ((panelToColor[x, y - 1] == num) && move_count(x, y - 1))
            {
                flag = true;
            }
            if (((x + 1) < MAX_X) && ((panelToColor[x + 1, y] == num) && move_count(x + 1, y)))
            {
                flag2 = true;
            }
            if ((flag && flag2) && ((panelToColor[x + 1, y - 1] == num) && move_count(x + 1, y - 1)))
            {
                num3 = num2;
            }
        }
        if ((y - 1) > -1)
        {
            flag = false;
            flag2 = false;
            if ((panelToColor[x, y - 1] == num) && move_count(x, y - 1))
            {
                flag = true;
            }
            if (((x - 1) > -1) && ((panelToColor[x - 1, y] == num) && move_count(x - 1, y)))
            {
                flag2 = true;
            }
            if ((flag && flag2) && ((panelToColor[x - 1, y - 1] == num) && move_count(x - 1, y - 1)))
            {
                num3 = num2;
            }
        }
        return num3;
    }

    /// <summary>
    /// Performs the same 2x2 test as square_count_check_DD but without the move_count filter. A
    /// block still counts if one of its other three cells is moving (movementdata_f above 0), but
    /// that raises color_move_check. With combo_d set to 1, the four cells of each block are merged
    /// into one combo group. The result is num2 as it stands after the last block found, or 0 if no
    /// block is found.
    /// </summary>
    public int square_count_check(int x, int y, int combo_d)
    {
        int num = panelToColor[x, y];
        int num2 = panelToDrawable[x, y];
        bool flag = false;
        bool flag2 = false;
        int num3 = 0;
        if ((y + 1) < MAX_Y)
        {
            flag = false;
            flag2 = false;
            if (panelToColor[x, y + 1] == num)
            {
                flag = true;
            }
            if (((x + 1) < MAX_X) && (panelToColor[x + 1, y] == num))
            {
                flag2 = true;
            }
            if ((flag && flag2) && (panelToColor[x + 1, y + 1] == num))
            {
                if (movementdata_f[panelToDrawable[x, y + 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x + 1, y]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x + 1, y + 1]] > 0f)
                {
                    color_move_check = true;
                }
                // Choosing the group: the id starts as the drawable id of (x, y), or as the value
                // left by an earlier block in this call. Each positive combocheck_data among the
                // start, side, vertical and diagonal cells then overrides it, in that order, and
                // the final value is written to all four cells. Example: group ids 0, 7, 0, 3 give
                // 3 for all four; if all are 0, the start cell's drawable id is used.
                if (combo_d == 1)
                {
                    if (combocheck_data[x, y] > 0)
                    {
                        num2 = combocheck_data[x, y];
                    }
                    if (combocheck_data[x + 1, y] > 0)
                    {
                        num2 = combocheck_data[x + 1, y];
                    }
                    if (combocheck_data[x, y + 1] > 0)
                    {
                        num2 = combocheck_data[x, y + 1];
                    }
                    if (combocheck_data[x + 1, y + 1] > 0)
                    {
                        num2 = combocheck_data[x + 1, y + 1];
                    }
                    combocheck_data[x, y] = num2;
                    combocheck_data[x + 1, y] = num2;
                    combocheck_data[x, y + 1] = num2;
                    combocheck_data[x + 1, y + 1] = num2;
                }
                num3 = num2;
            }
        }
        if ((y + 1) < MAX_Y)
        {
            flag = false;
            flag2 = false;
            if (panelToColor[x, y + 1] == num)
            {
                flag = true;
            }
            if (((x - 1) > -1) && (panelToColor[x - 1, y] == num))
            {
                flag2 = true;
            }
            if ((flag && flag2) && (panelToColor[x - 1, y + 1] == num))
            {
                if (movementdata_f[panelToDrawable[x, y + 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x - 1, y]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x - 1, y + 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (combo_d == 1)
                {
                    if (combocheck_data[x, y] > 0)
                    {
                        num2 = combocheck_data[x, y];
                    }
                    if (combocheck_data[x - 1, y] > 0)
                    {
                        num2 = combocheck_data[x - 1, y];
                    }
                    if (combocheck_data[x, y + 1] > 0)
                    {
                        num2 = combocheck_data[x, y + 1];
                    }
                    if (combocheck_data[x - 1, y + 1] > 0)
                    {
                        num2 = combocheck_data[x - 1, y + 1];
                    }
                    combocheck_data[x, y] = num2;
                    combocheck_data[x - 1, y] = num2;
                    combocheck_data[x, y + 1] = num2;
                    combocheck_data[x - 1, y + 1] = num2;
                }
                num3 = num2;
            }
        }
        if ((y - 1) > -1)
        {
            flag = false;
            flag2 = false;
            if (panelToColor[x, y - 1] == num)
            {
                flag = true;
            }
            if (((x + 1) < MAX_X) && (panelToColor[x + 1, y] == num))
            {
                flag2 = true;
            }
            if ((flag && flag2) && (panelToColor[x + 1, y - 1] == num))
            {
                if (movementdata_f[panelToDrawable[x, y - 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x + 1, y]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x + 1, y - 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (combo_d == 1)
                {
                    if (combocheck_data[x, y] > 0)
                    {
                        num2 = combocheck_data[x, y];
                    }
                    if (combocheck_data[x + 1, y] > 0)
                    {
                        num2 = combocheck_data[x + 1, y];
                    }
                    if (combocheck_data[x, y - 1] > 0)
                    {
                        num2 = combocheck_data[x, y - 1];
                    }
                    if (combocheck_data[x + 1, y - 1] > 0)
                    {
                        num2 = combocheck_data[x + 1, y - 1];
                    }
                    combocheck_data[x, y] = num2;
                    combocheck_data[x + 1, y] = num2;
                    combocheck_data[x, y - 1] = num2;
                    combocheck_data[x + 1, y - 1] = num2;
                }
                num3 = num2;
            }
        }
        if ((y - 1) > -1)
        {
            flag = false;
            flag2 = false;
            if (panelToColor[x, y - 1] == num)
            {
                flag = true;
            }
            if (((x - 1) > -1) && (panelToColor[x - 1, y] == num))
            {
                flag2 = true;
            }
            if ((flag && flag2) && (panelToColor[x - 1, y - 1] == num))
            {
                if (movementdata_f[panelToDrawable[x, y - 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x - 1, y]] > 0f)
                {
                    color_move_check = true;
                }
                if (movementdata_f[panelToDrawable[x - 1, y - 1]] > 0f)
                {
                    color_move_check = true;
                }
                if (combo_d == 1)
                {
                    if (combocheck_data[x, y] > 0)
                    {
                        num2 = combocheck_data[x, y];
                    }
                    if (combocheck_data[x - 1, y] > 0)
                    {
                        num2 = combocheck_data[x - 1, y];
                    }
                    if (combocheck_data[x, y - 1] > 0)
                    {
                        num2 = combocheck_data[x, y - 1];
                    }
                    if (combocheck_data[x - 1, y - 1] > 0)
                    {
                        num2 = combocheck_data[x - 1, y - 1];
                    }
                    combocheck_data[x, y] = num2;
                    combocheck_data[x - 1, y] = num2;
                    combocheck_data[x, y - 1] = num2;
                    combocheck_data[x - 1, y - 1] = num2;
                }
                num3 = num2;
            }
        }
        return num3;
    }

    /// <summary>
    /// Returns true only when the cell holds a panel (drawable id above 0) whose movementdata_f is
    /// 0 or less. Empty cells and moving panels both give false.
    /// </summary>
    private bool move_count(int x, int y)
    {
        bool flag = true;
        int num = panelToDrawable[x, y];
        if (num > 0)
        {
            if (movementdata_f[num] > 0f)
            {
                flag = false;
            }
            else
            {
                flag = true;
            }
        }
        else
        {
            flag = false;
        }
        return flag;
    }

    /// <summary>
    /// Returns the length of the horizontal same-colour run through (x, y), for colours 1 to 9
    /// only; any other colour returns 1. The cell is set to 0 while recursing so that a neighbour
    /// cannot walk back into it, and restored afterwards. Example: colours 4, 4, 4 in a row,
    /// starting in the middle: each side returns 1 because its way back is blanked, so the total is
    /// 3.
    /// </summary>
    public int count_checkX_b(int x, int y, int delocount)
    {
        int num = panelToColor[x, y];
        int num2 = 1;
        if ((num > 0) && (num < 10))
        {
            panelToColor[x, y] = 0;
            if (((x + 1) < MAX_X) && (panelToColor[x + 1, y] == num))
            {
                num2 += count_checkX_b(x + 1, y, delocount);
            }
            if (((x - 1) >= 0) && (panelToColor[x - 1, y] == num))
            {
                num2 += count_checkX_b(x - 1, y, delocount);
            }
            panelToColor[x, y] = num;
        }
        return num2;
    }

    /// <summary>
    /// Vertical version of count_checkX_b. It walks y+1 and y-1 with the same colour range and the
    /// same blank-and-restore rule.
    /// </summary>
    public int count_checkY_b(int x, int y)
    {
        int num = panelToColor[x, y];
        int num2 = 1;
        if ((num > 0) && (num < 10))
        {
            panelToColor[x, y] = 0;
            if (((y + 1) < MAX_Y) && (panelToColor[x, y + 1] == num))
            {
                num2 += count_checkY_b(x, y + 1);
            }
            if (((y - 1) >= 0) && (panelToColor[x, y - 1] == num))
            {
                num2 += count_checkY_b(x, y - 1);
            }
            panelToColor[x, y] = num;
        }
        return num2;
    }

    /// <summary>
    /// Works like count_checkX_b, but the run stops at any neighbour that fails move_count, so an
    /// empty cell or a panel still moving splits a run. The start cell is counted without that
    /// test.
    /// </summary>
    public int count_checkX(int x, int y, int delocount)
    {
        int num = panelToColor[x, y];
        int num2 = 1;
        if ((num > 0) && (num < 10))
        {
            panelToColor[x, y] = 0;
            if (((x + 1) < MAX_X) && ((panelToColor[x + 1, y] == num) && move_count(x + 1, y)))
            {
                num2 += count_checkX(x + 1, y, delocount);
            }
            if (((x - 1) >= 0) && ((panelToColor[x - 1, y] == num) && move_count(x - 1, y)))
            {
                num2 += count_checkX(x - 1, y, delocount);
            }
            panelToColor[x, y] = num;
        }
        return num2;
    }

    /// <summary>
    /// Vertical version of count_checkX: it counts along y and stops at empty or moving neighbours.
    /// </summary>
    public int count_checkY(int x, int y)
    {
        int num = panelToColor[x, y];
        int num2 = 1;
        if ((num > 0) && (num < 10))
        {
            panelToColor[x, y] = 0;
            if (((y + 1) < MAX_Y) && ((panelToColor[x, y + 1] == num) && move_count(x, y + 1)))
            {
                num2 += count_checkY(x, y + 1);
            }
            if (((y - 1) >= 0) && ((panelToColor[x, y - 1] == num) && move_count(x, y - 1)))
            {
                num2 += count_checkY(x, y - 1);
            }
            panelToColor[x, y] = num;
        }
        return num2;
    }

    /// <summary>
    /// Spreads a combo group id over a four-way region of equal unique_flick_Color. A cell joins,
    /// and the spread continues through it, only when its panelToColor gives a vertical or
    /// horizontal run of 3 or more or a 2x2 block. square_count_check is called with combo_d 0, so
    /// it merges nothing but may raise color_move_check. The return value is always ptd: num3
    /// starts as ptd and is only reassigned from recursive calls that return it unchanged.
    /// </summary>
    public int t_count_checkX(int x, int y, int delocount, int ptd, int d)
    {
        int num = unique_flick_Color[x, y];
        int num2 = 1;
        int num3 = ptd;
        int num4 = this.count_checkY(x, y);
        int num5 = this.count_checkX(x, y, 0);
        int num6 = this.square_count_check(x, y, 0);
        if (((num4 >= 3) || (num5 >= 3)) || (num6 > 0))
        {
            // Setting the flick colour to 0 stops neighbours from re-entering this cell. It is
            // restored before returning.
            unique_flick_Color[x, y] = 0;
            if (((x + 1) < MAX_X) && (unique_flick_Color[x + 1, y] == num))
            {
                // panel_back_num takes the group id of the most recent matching neighbour that
                // already has one. It is shared state and is not reset here, so a value from an
                // earlier call carries into this one.
                if ((combocheck_data[x + 1, y] > 0) && (panel_back_num != combocheck_data[x + 1, y]))
                {
                    panel_back_num = combocheck_data[x + 1, y];
                }
                // color_move_check is raised when a neighbour is moving and this cell's run along
                // the same axis is 3 or more.
                if ((movementdata_f[panelToDrawable[x + 1, y]] > 0f) && (num5 >= 3))
                {
                    color_move_check = true;
                }
                num3 = this.t_count_checkX(x + 1, y, delocount, num3, d);
            }
            if (((x - 1) >= 0) && (unique_flick_Color[x - 1, y] == num))
            {
                if ((combocheck_data[x - 1, y] > 0) && (panel_back_num != combocheck_data[x - 1, y]))
                {
                    panel_back_num = combocheck_data[x - 1, y];
                }
                if ((movementdata_f[panelToDrawable[x - 1, y]] > 0f) && (num5 >= 3))
                {
                    color_move_check = true;
                }
                num3 = this.t_count_checkX(x - 1, y, delocount, num3, d);
            }
            if (((y + 1) < MAX_Y) && (unique_flick_Color[x, y + 1] == num))
            {
                if ((combocheck_data[x, y + 1] > 0) && (panel_back_num != combocheck_data[x, y + 1]))
                {
                    panel_back_num = combocheck_data[x, y + 1];
                }
                if ((movementdata_f[panelToDrawable[x, y + 1]] > 0f) && (num4 >= 3))
                {
                    color_move_check = true;
                }
                num3 = this.t_count_checkX(x, y + 1, delocount, num3, d);
            }
            if (((y - 1) >= 0) && (unique_flick_Color[x, y - 1] == num))
            {
                if ((combocheck_data[x, y - 1] > 0) && (panel_back_num != combocheck_data[x, y - 1]))
                {
                    panel_back_num = combocheck_data[x, y - 1];
                }
                if ((movementdata_f[panelToDrawable[x, y - 1]] > 0f) && (num4 >= 3))
                {
                    color_move_check = true;
                }
                num3 = this.t_count_checkX(x, y - 1, delocount, num3, d);
            }
            // This step runs after the neighbours have been explored, so panel_back_num may
            // already hold a group found deeper in the region. Only cells whose flick colour
            // equals delocount and that have no group yet are assigned. total_panel counts them
            // when d is 0, and ptd is the fallback id.
            if ((delocount == num) && (combocheck_data[x, y] == 0))
            {
                if (d == 0)
                {
                    total_panel++;
                }
                if (panel_back_num > 0)
                {
                    combocheck_data[x, y] = panel_back_num;
                }
                else
                {
                    combocheck_data[x, y] = ptd;
                }
            }
            unique_flick_Color[x, y] = num;
        }
        return num3;
    }

    /// <summary>
    /// Returns the size of the four-way connected region that shares the colour of (x, y), with no
    /// colour range test and no movement test. It uses the same blank-and-restore recursion.
    /// Example: an L of three equal cells returns 3.
    /// </summary>
    private int count_check(int x, int y)
    {
        int num = panelToColor[x, y];
        int num2 = 1;
        panelToColor[x, y] = 0;
        if (((x + 1) < MAX_X) && (panelToColor[x + 1, y] == num))
        {
            num2 += count_check(x + 1, y);
        }
        if (((x - 1) >= 0) && (panelToColor[x - 1, y] == num))
        {
            num2 += count_check(x - 1, y);
        }
        if (((y + 1) < MAX_Y) && (panelToColor[x, y + 1] == num))
        {
            num2 += count_check(x, y + 1);
        }
        if (((y - 1) >= 0) && (panelToColor[x, y - 1] == num))
        {
            num2 += count_check(x, y - 1);
        }
        panelToColor[x, y] = num;
        return num2;
    }

    /// <summary>
    /// Counts (x, y) plus the four-way connected cells whose colour equals colors. The start cell
    /// is counted whatever its own colour. Each visited cell is set to 0 while recursing and
    /// restored afterwards. Example: a start colour of 2 with colors 5 and two connected 5s beside
    /// it returns 3.
    /// </summary>
    private int count_color_check(int x, int y, int colors)
    {
        int num = panelToColor[x, y];
        int num2 = 1;
        panelToColor[x, y] = 0;
        if (((x + 1) < MAX_X) && (panelToColor[x + 1, y] == colors))
        {
            num2 += count_color_check(x + 1, y, colors);
        }
        if (((x - 1) >= 0) && (panelToColor[x - 1, y] == colors))
        {
            num2 += count_color_check(x - 1, y, colors);
        }
        if (((y + 1) < MAX_Y) && (panelToColor[x, y + 1] == colors))
        {
            num2 += count_color_check(x, y + 1, colors);
        }
        if (((y - 1) >= 0) && (panelToColor[x, y - 1] == colors))
        {
            num2 += count_color_check(x, y - 1, colors);
        }
        panelToColor[x, y] = num;
        return num2;
    }
}
