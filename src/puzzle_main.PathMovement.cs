/*
 * Moves panels one step at a time along the board's movement paths and refills empty path cells
 * with recycled panel objects. Each path in movepos_root is a string of '@'-separated "x,y" cells,
 * and panelToDrawable maps each cell to the drawable id on it, with 0 meaning empty.
 * panel_obj_movement walks every path, moves occupied cells through panelobj_move_check (which
 * reports back through obstacle_setcheck), fills empty spawn cells, and collects each panel's
 * motion as comma-separated section, amount and moveline strings that are merged into the movese_*
 * strings at the end of the call. panelobj_search and panel_search count empty cells per path, and
 * panel_search also prepares new panels from ids popped off the delball and back_delpanel stacks.
 * panel_movefist_check and panel_warp_check append motion records to the shared checks_* strings,
 * move_return cuts a panel's recorded motion at its first end marker, and give_upset runs the
 * give-up confirmation dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.Advertisements;

public partial class puzzle_main : MonoBehaviour
{
/// <summary>
/// Performs one movement step over all paths. On the first call (obj_select 0) it records each
/// panel's start offset and sets obj_select to 2, so the same call then runs the move pass, which
/// repeats until every path has been walked to its end. It then clears the per-panel pending
/// strings and counters that the rest of the class reads fresh for the next step.
/// </summary>
private void panel_obj_movement()
{
        // Set to 1 for a drawable id once it has moved or been spawned in this call, so that no
        // panel is moved twice in one step.
        int[] obj_moveloop = new int[MAIN_PANEL];
        // Per-drawable selection state for this call: 2 means a move was allowed by the obstacle
        // check, and 1 means the move was then committed.
        int[] obj_moveloop_select = new int[MAIN_PANEL];
        for (int p_num = 0; p_num < MAIN_PANEL; p_num++)
        {
            obj_moveloop[p_num] = 0;
            obj_moveloop_select[p_num] = 0;
        }
        // The combo check buffer is cleared over the whole movable region before any panel changes
        // cells.
        for (int x = MAIN_MOVE_MIN_X; x < MAX_X; x++)
        {
            for (int y = MAIN_MOVE_MIN_Y; y < MAX_Y; y++)
            {
                combocheck_data[x, y] = 0;
            }
        }
        int movecount = 0;
        // Setup pass, which only runs while obj_select is 0.
        if (obj_select == 0)
        {
            bool pat_move_den = false;
            paneltST_flag = true;
            if (pat_move_den == false)
            {
                // Fills paneltowrD with the number of empty, non-obstacle cells on each path; the
                // spawn branch below uses this as the lead for new panels.
                panelobj_search();
                for (int p_num = 0; p_num < MAIN_PANEL; p_num++)
                {
                    panelmove_start[p_num] = 0;
                    panelmove_second[p_num] = 0;
                    move_stop_count[p_num] = 0;
                }
                for (int sab = 0; sab < max_movepostion; sab++)
                {
                    back_outp_nums[sab] = 0;
                }
                // For each path, panelmove_start of an occupied cell becomes the number of empty
                // cells met before it. Example: cells occupied, empty, occupied give the first
                // panel 0 and the third panel 1. Obstacle cells change neither value.
                for (int movei = 1; movei < max_movepostion; movei++)
                {
                    int p_num2 = 0;
                    for (int counts = 0; counts < mpb_max; counts++)
                    {
                        // Entries past the end of the split array, and empty entries such as the
                        // one after a trailing '@', are skipped by the length and empty checks.
                        string[] movepos_data = movepos_root[movei].Split("@"[0]);
                        if (movepos_data.Length > counts && movepos_data[counts] != string.Empty)
                        {
                            string[] movepos_split = movepos_data[counts].Split(","[0]);
                            int wn = int.Parse(movepos_split[0]);
                            int hd = int.Parse(movepos_split[1]);
                            int movenum_per = panelToDrawable[wn, hd];
                            box_xNum = wn;
                            box_yNum = hd;
                            if (obstacle_block[wn, hd] != 1)
                            {
                                if (movenum_per > 0)
                                {
                                    panelmove_start[movenum_per] = p_num2;
                                }
                                else
                                {
                                    p_num2 = p_num2 + 1;
                                }
                            }
                        }
                    }
                }
                // Switches to the move pass, which the next block then runs within this same call.
                obj_select = 2;
            }
        }
        int start_move = 0;
        int[,] moveBackup = new int[10, 10];
        // Stays true only if no panel moves or spawns in this step; both branches below clear it.
        move_end = true;
        // Marks each path whose last entry has been reached in the move pass; the while loop ends
        // once every path is marked.
        int[] movefinish = new int[max_movepostion];
        if (obj_select == 2)
        {
            for (int sab = 0; sab < max_movepostion; sab++)
            {
                back_outp_nums[sab] = 0;
            }
            bool movebreak = true;
            // Each pass of this loop moves at most one panel per path and then breaks out of that
            // path. The next pass resumes at the cell saved in back_outp_nums, so panels move in
            // path order while each one still moves only once.
            while (movebreak == true)
            {
                movebreak = false;
                for (int movei = 1; movei < max_movepostion; movei++)
                {
                    string[] movepos_data = movepos_root[movei].Split("@"[0]);
                    start_move = 0;
                    // Any path that is not yet finished forces one more pass of the while loop.
                    if (movefinish[movei] == 1)
                    {
                    }
                    else
                    {
                        movebreak = true;
                    }
                    // Resumes where the last move on this path broke off; starts at 0 on the first
                    // pass.
                    for (int counts = back_outp_nums[movei]; counts < movepos_data.Length; counts++)
                    {
                        if (movepos_data[counts] != string.Empty)
                        {
                            string[] movepos_split = movepos_data[counts].Split(","[0]);
                            int wn = int.Parse(movepos_split[0]);
                            int hd = int.Parse(movepos_split[1]);
                            int movenum_per = panelToDrawable[wn, hd];
                            box_xNum = wn;
                            box_yNum = hd;
                            bool moveread = false;
                            obstacle_setcheck = false;
                            // Move branch: the cell holds a panel, is not an obstacle, and that
                            // panel has not yet moved in this call.
                            if (movenum_per > 0 && obstacle_block[wn, hd] != 1 && obj_moveloop[movenum_per] == 0)
                            {
                                bool forced = true;
                                forced = false;//共用無しかつ落下ブロックの安置の場合は強制落下無し
                                // Only direction code 4 is handled here, and its neighbour is at
                                // hd - 1. A cell qualifies if that row is still inside the movable
                                // region or if the cell has a link ("x,y") in move_panel_link.
                                if (move_panel[box_xNum, box_yNum] == 4)
                                {
                                    bool move_link = false;
                                    if (move_panel_link[wn, hd] != string.Empty && 0 <= move_panel_link[wn, hd].IndexOf(','))
                                    {
                                        move_link = true;
                                    }
                                    if (box_yNum - 1 >= MAIN_MOVE_MIN_Y || move_link == true)
                                    {
                                        moveread = true;
                                        forced = true;
                                        if (movementdata_f[movenum_per] > 0f && obj_moveloop_select[movenum_per] == 0)
                                        {
                                            obj_moveloop_select[movenum_per] = 2;
                                        }
                                        // When the cell at hd - 1 is an obstacle and there is no
                                        // link, the panel's second-phase counter is reset to 0.
                                        if (box_yNum - 1 >= MAIN_MOVE_MIN_Y && obstacle_block[wn, hd - 1] == 1 && move_link == false)
                                        {
                                            panelmove_second[movenum_per] = 0;
                                        }
                                        if (panelmove_second[movenum_per] > 0)
                                        {
                                            panelobj_move_check(box_xNum, box_yNum, 0, -1, 2);
                                        }
                                        else
                                        {
                                            panelobj_move_check(box_xNum, box_yNum, 0, -1, 2);
                                        }
                                        // panelobj_move_check sets obstacle_setcheck to true when
                                        // the move can go ahead; if it stays false, the panel
                                        // stays in place for this step.
                                        if (obstacle_setcheck == false)
                                        {
                                            forced = false;
                                            moveread = false;
                                        }
                                        if (obj_moveloop_select[movenum_per] == 0 && obstacle_setcheck == true)
                                        {
                                            obj_moveloop_select[movenum_per] = 2;
                                        }
                                    }
                                    else
                                    {
                                        forced = false;//共用無しかつ落下ブロックの安置の場合は強制落下無し
                                    }
                                }
                                // Item panels (color above 10) that are marked in stage_item_shoot
                                // are removed instead of moved. Their pending motion is closed
                                // with end markers "0" and "100" and merged at once, because the
                                // pending strings are cleared right after. Those markers are what
                                // move_return later cuts at.
                                if (panelToColor[box_xNum, box_yNum] > 10 && stage_item_shoot[box_xNum, box_yNum] == 1)
                                {
                                    itemPanelDels = true;
                                    movese_section[movenum_per] += update_movese_section[movenum_per] + "0,";
                                    movese_amount[movenum_per] += update_movese_amount[movenum_per] + "0,";
                                    movese_moveline[movenum_per] += update_movese_moveline[movenum_per] + "100,";
                                    update_movese_section[movenum_per] = string.Empty;
                                    update_movese_amount[movenum_per] = string.Empty;
                                    update_movese_moveline[movenum_per] = string.Empty;
                                    del_item_check[box_xNum, box_yNum] = 1;
                                    new_panel_del(box_xNum, box_yNum);
                                    movecount = 1;
                                    moveread = false;
                                }
                                // Commits the move: notes the step at which the panel first moved,
                                // marks it as moving, saves the resume index, and sets counts past
                                // the end so the path loop stops after this one panel.
                                if (moveread == true && obstacle_setcheck == true)
                                {
                                    movecount = 1;
                                    // panel_post_checkbox keeps only the first test_count value
                                    // seen for a panel, because it is written only while it is
                                    // still 0.
                                    if (panel_post_checkbox[movenum_per] == 0)
                                    {
                                        panel_post_checkbox[movenum_per] = test_count;
                                    }
                                    // A panel that had movementdata_f at 0 is started here;
                                    // movetime_tractus is incremented under the index that
                                    // movepos_box gives for the panel's cell.
                                    if (obj_moveloop_select[movenum_per] == 2 && movementdata_f[movenum_per] == 0f)
                                    {
                                        obj_moveloop_select[movenum_per] = 1;
                                        movementdata_f[movenum_per] = 1f;
                                        movetime_tractus[movepos_box[wn, hd]] += 1;
                                    }
                                    else if (obj_moveloop_select[movenum_per] == 2)
                                    {
                                        obj_moveloop_select[movenum_per] = 1;
                                    }
                                    move_end = false;
                                    back_outp_nums[movei] = counts;
                                    // Setting counts to the array length also keeps the finish
                                    // check below from marking this path as finished. Because of
                                    // that, a path is finished only in a pass where its last entry
                                    // is reached without a move.
                                    counts = movepos_data.Length;
                                    obj_moveloop[movenum_per] = 1;
                                }
                            }
                            else if (add_pset_box[wn, hd] == 1 && movenum_per == 0 && obstacle_block[wn, hd] != 1)
                            {
                                // Spawn branch for an empty spawn cell. Slot 1 of panel_add_box
                                // holds the next id waiting to be placed; when it is empty, an id
                                // is popped from delball first and from back_delpanel only if none
                                // was found there.
                                if (panel_add_box[1] == 0)
                                {
                                    if (setball > 0 && delball[setball-1] > 0)
                                    {
                                        movenum_per = delball[setball - 1];
                                        delball[setball-1] = 0;
                                        setball -= 1;
                                    }
                                    if (back_delcount > 0 && movenum_per == 0 && back_delpanel[back_delcount-1] > 0)
                                    {
                                        movenum_per = back_delpanel[back_delcount - 1];
                                        back_delpanel[back_delcount - 1] = 0;
                                        back_delcount -= 1;
                                    }
                                    if (movenum_per > 0)
                                    {
                                        panel_add_box[1] = movenum_per;
                                        _instance[movenum_per].SetActive(false);
                                        _instance[movenum_per].transform.eulerAngles = new Vector3(0f, 0f, 0f);
                                        _instance[movenum_per].transform.localScale = new Vector3(Scale, Scale, Scale);
                                        GameObject newmovepanel_block_obj = (GameObject)_instance[movenum_per].transform.Find("block").gameObject;
                                        newmovepanel_block_obj.SetActive(false);
                                        int newmovepanel_nums = 0;
                                        int[] newmoveColorNum = new int[COLOR_SET];
                                        // Field 16 of the stage data lists a count for each color,
                                        // separated by '@'. Each nonzero entry at position i puts
                                        // color i+1 into newmoveColorNum from index 1 onward.
                                        // Example: "3@0@2" stores colors 1 and 3 at indices 1 and
                                        // 2.
                                        string[] stage_datas = menu.stage_data.Split(","[0]);
                                        //使用できるブロック数を取得する
                                        string[] stage_drowpanel_datas = stage_datas[16].Split("@"[0]);
                                        int new_stage_drowpanel_datas = 1;
                                        for (int new_stage_i = 0; new_stage_i < stage_drowpanel_datas.Length; new_stage_i++)
                                        {
                                            if (stage_drowpanel_datas[new_stage_i] != string.Empty && int.Parse(stage_drowpanel_datas[new_stage_i]) > 0)
                                            {
                                                newmoveColorNum[new_stage_drowpanel_datas] = new_stage_i + 1;
                                                new_stage_drowpanel_datas += 1;
                                            }
                                        }
                                        // Color 6 is added as one more choice when plus_color is
                                        // set.
                                        if (plus_color == true)
                                        {
                                            newmoveColorNum[new_stage_drowpanel_datas] = 6;
                                        }
                                        // After color_shuffle, index 1 gives the new color; a 0
                                        // there (no usable entry) falls back to color 1.
                                        color_shuffle(newmoveColorNum, COLOR_SET);
                                        newmovepanel_nums = newmoveColorNum[1];
                                        if (newmovepanel_nums == 0)
                                        {
                                            newmovepanel_nums = 1;
                                        }
                                        new_panelToColor[movenum_per] = newmovepanel_nums;
                                        GameObject newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                        newmove_panel_image.transform.localPosition = new Vector3(0f, 1f, 0f);
                                        if (new_panelToColor[movenum_per] == 1)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image1;
                                        }
                                        if (new_panelToColor[movenum_per] == 2)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image2;
                                        }
                                        if (new_panelToColor[movenum_per] == 3)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image3;
                                        }
                                        if (new_panelToColor[movenum_per] == 4)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image4;
                                        }
                                        if (new_panelToColor[movenum_per] == 5)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image5;
                                        }
                                        if (new_panelToColor[movenum_per] == 6)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image6;
                                        }
                                        if (new_panelToColor[movenum_per] == 11)
                                        {
                                            newmove_panel_image = (GameObject)_instance[movenum_per].transform.Find("Image").gameObject;
                                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image11;
                                        }
                                        // The panel object is put at the cell's position only when
                                        // the cell's direction code is 4; the placement further
                                        // down sets the position in every case.
                                        if (move_panel[wn, hd] == 4)
                                        {
                                            _instance[movenum_per].transform.localPosition = new Vector3(setPanelPos[wn], setPanelPos[hd], 0f);
                                        }
                                    }
                                }
                                // Places the queued id into the grid at this cell and copies its
                                // color, then shifts the rest of panel_add_box down by one slot.
                                if (panel_add_box[1] > 0)
                                {
                                    movenum_per = panel_add_box[1];
                                    if (movenum_per > 0)
                                    {
                                        panelToDrawable[wn, hd] = movenum_per;
                                        panelToColor[wn, hd] = new_panelToColor[movenum_per];
                                        panel_add_box[1] = 0;
                                        bool panel_add_boxes = true;
                                        // The shift starts at slot 2 and stops at the first empty
                                        // slot or after slot 82, so slot 1 always receives the
                                        // next waiting id.
                                        int panel_box_w = 2;
                                        while (panel_add_boxes == true)
                                        {
                                            if (panel_add_box[panel_box_w] > 0)
                                            {
                                                panel_add_box[panel_box_w - 1] = panel_add_box[panel_box_w];
                                                panel_add_box[panel_box_w] = 0;
                                                panel_box_w += 1;
                                                if (panel_box_w > 82)
                                                {
                                                    panel_add_boxes = false;
                                                }
                                            }
                                            else
                                            {
                                                panel_add_boxes = false;
                                            }
                                        }
                                        move_end = false;
                                        _instance[movenum_per].transform.localPosition = new Vector3(setPanelPos[wn], setPanelPos[hd], 0f);
                                        // Cells that have already spawned get a longer lead-in.
                                        // The amount is bpW * (1 + 0.1 * back_newpanel_setup); for
                                        // example, a bpW of 10 with a setup count of 2 gives 12.
                                        if (back_newpanel_setup[wn, hd] >= 0)
                                        {
                                            update_movese_section[movenum_per] += "4" + move_panel[wn, hd] + ",";
                                            update_movese_amount[movenum_per] += string.Empty + (bpW + (bpW * (back_newpanel_setup[wn, hd] * 0.1f))) + ",";
                                            update_movese_moveline[movenum_per] += wn + ":" + hd + ",";
                                        }
                                        // The new panel's second-phase counter takes the path's
                                        // remaining empty-cell count, which is then lowered by
                                        // one, so each later spawn on the same path gets a smaller
                                        // value.
                                        panelmove_second[movenum_per] = paneltowrD[movei];
                                        if (paneltowrD[movei] > 0)
                                        {
                                            paneltowrD[movei] -= 1;
                                        }
                                        movementdata_f[movenum_per] = 1f;
                                        update_movese_section[movenum_per] += "5" + move_panel[wn, hd] + ",";
                                        update_movese_amount[movenum_per] += string.Empty + bpW + ",";
                                        update_movese_moveline[movenum_per] += wn + ":" + hd + ",";
                                        // Counts spawns at this cell, which lengthens the lead-in
                                        // of the next spawn here.
                                        back_newpanel_setup[wn, hd] += 1;
                                        obj_moveloop[movenum_per] = 1;
                                    }
                                }
                            }
                            // The path is finished only when its last entry is processed in a pass
                            // where no move broke the loop.
                            if (counts == movepos_data.Length - 1)
                            {
                                movefinish[movei] = 1;
                                if (back_outp_nums[movei] > 0)
                                {
                                    if (start_move > 5)
                                    {
                                    }
                                }
                                else
                                {
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Reached when obj_select was neither 0 nor 2 at entry, because a 0 has already been
            // changed to 2 above.
            movecount = 2;
        }
        // obstacle_runs ends up false if any panel on any path still has movementdata_f above 0.
        bool obstacle_runs = true;//移動が無ければ終了
        bool obstacle_run = true;//移動が無ければ終了
        for (int movei = 1; movei < max_movepostion; movei++)
        {
            int runs2 = 0;
            for (int counts = 0; counts < mpb_max; counts++)
            {
                string[] movepos_data = movepos_root[movei].Split("@"[0]);
                if (movepos_data.Length > counts && movepos_data[counts] != string.Empty)
                {
                    string[] movepos_split = movepos_data[counts].Split(","[0]);
                    int wn = int.Parse(movepos_split[0]);
                    int hd = int.Parse(movepos_split[1]);
                    int movenum_per = panelToDrawable[wn, hd];
                    box_xNum = wn;
                    box_yNum = hd;
                    if (movenum_per > 0)
                    {
                        if (movementdata_f[movenum_per] > 0f)
                        {
                            obstacle_runs = false;
                        }
                    }
                }
            }
        }
        if (obstacle_runs == true && paneltST_flag == true)
        {
        }
        if (obj_select == 4)
        {
        }
        // test_count is the step number that panel_post_checkbox records.
        test_count += 1;
        for (int movenum = 0; movenum < MAIN_PANEL; movenum++)
        {
            // Pending motion is merged only when all three strings are non-empty, so that section,
            // amount and moveline stay in step.
            if (update_movese_section[movenum] != string.Empty && update_movese_amount[movenum] != string.Empty && update_movese_moveline[movenum] != string.Empty)
            {
                movese_section[movenum] += update_movese_section[movenum];
                movese_amount[movenum] += update_movese_amount[movenum];
                movese_moveline[movenum] += update_movese_moveline[movenum];
            }
            // These per-panel values hold only for a single step, so they are cleared for every
            // panel whether or not anything was merged.
            update_movese_section[movenum] = string.Empty;
            update_movese_amount[movenum] = string.Empty;
            update_movese_moveline[movenum] = string.Empty;
            newpanel_Line[movenum] = 0f;
            dellpanel_counts[movenum] = 0;
            enmpt_panel[movenum] = 0;
            movetime_lagcheck[movenum] = 0;
        }
}
/// <summary>
/// For each path, counts empty cells that are not obstacles into paneltowrD, and increments
/// Delay_check for every moving panel whose current motion token is "44" or "54", which are the
/// "4"/"5" records of direction 4. Delay_check is not cleared here; panel_search resets it.
/// </summary>
private void panelobj_search()
{
        for (int movei = 1; movei < max_movepostion; movei++)
        {
            paneltowrD[movei] = 0;
        }
        int[] panelend = new int[max_movepostion];
        // Entries are scanned from the far end (mpb_max) toward index 0; indices past a path's
        // length are skipped.
        for (int counts = mpb_max; counts > -1; counts += -1)
        {
            for (int movei = 1; movei < max_movepostion; movei++)
            {
                string[] movepos_data = movepos_root[movei].Split("@"[0]);
                if (movepos_data.Length > counts && movepos_data[counts] != string.Empty)
                {
                    string[] movepos_split = movepos_data[counts].Split(","[0]);
                    int wnw = int.Parse(movepos_split[0]);
                    int wdh = int.Parse(movepos_split[1]);
                    int movenum_per = panelToDrawable[wnw, wdh];
                    // moveset_acction_box is the index of the panel's current token in
                    // movese_section; the bounds check skips panels that have already played past
                    // their last token.
                    if (movenum_per > 0 && movementdata_f[movenum_per] > 0f)
                    {
                        string[] movesection_per = movese_section[movenum_per].Split(","[0]);
                        if (moveset_acction_box[movenum_per] < movesection_per.Length)
                        {
                            if (movesection_per[moveset_acction_box[movenum_per]] == "44" || movesection_per[moveset_acction_box[movenum_per]] == "54")
                            {
                                Delay_check[movei] += 1;
                            }
                        }
                    }
                    // Obstacles are skipped but do not stop the count, so empty cells on both
                    // sides of an obstacle are counted. panel_search handles this case
                    // differently.
                    if (obstacle_block[wnw, wdh] == 1)
                    {
                        continue;
                    }
                    if (panelToDrawable[wnw, wdh] == 0)
                    {
                        paneltowrD[movei] += 1;
                    }
                }
            }
        }
}
/// <summary>
/// Works out how many panels each path is missing and gets that many recycled panel objects ready
/// for it. Ids prepared on the last call, kept in outpanel_box, are first pushed back onto the
/// back_delpanel stack, and fresh ones are then popped.
/// </summary>
private void panel_search()
{
        for (int movenum = 0; movenum < MAIN_PANEL; movenum++)
        {
            paneltowr_second[movenum] = 0;
            new_panelToDrawable[movenum] = 0;
            Delay_check[movenum] = 0;
        }
        for (int movei = 1; movei < max_movepostion; movei++)
        {
            int delR = 0;
            // Returns the ids held from the previous call so they can be handed out again below.
            if (paneltowr[movei] > 0)
            {
                for (int counts = 0; counts < paneltowr[movei]; counts++)
                {
                    if (outpanel_box[movei, counts] > 0)
                    {
                        back_delpanel[back_delcount] = outpanel_box[movei, counts];
                        outpanel_box[movei, counts] = 0;
                        back_delcount += 1;
                    }
                }
            }
            paneltowr[movei] = 0;
        }
        int[] obstacle_end = new int[max_movepostion];
        // Scans from the far end of each path. Once an obstacle has been seen, empty cells nearer
        // the start are no longer counted. Example: with indices 0 to 4, an obstacle at 2 and
        // empty cells at 4, 3 and 0, paneltowr is 2.
        for (int counts = mpb_max; counts > -1; counts += -1)
        {
            for (int movei = 1; movei < max_movepostion; movei++)
            {
                string[] movepos_data = movepos_root[movei].Split("@"[0]);
                if (movepos_data.Length > counts && movepos_data[counts] != string.Empty)
                {
                    string[] movepos_split = movepos_data[counts].Split(","[0]);
                    int wnw = int.Parse(movepos_split[0]);
                    int wdh = int.Parse(movepos_split[1]);
                    int movenum_per = panelToDrawable[wnw, wdh];
                    if (movenum_per > 0 && movementdata_f[movenum_per] > 0f)
                    {
                        string[] movesection_per = movese_section[movenum_per].Split(","[0]);
                        if (moveset_acction_box[movenum_per] < movesection_per.Length)
                        {
                            if (movesection_per[moveset_acction_box[movenum_per]] == "44" || movesection_per[moveset_acction_box[movenum_per]] == "54")
                            {
                                Delay_check[movei] += 1;
                            }
                        }
                    }
                    if (obstacle_block[wnw, wdh] == 1)
                    {
                        obstacle_end[movei] = 1;
                    }
                    else if (panelToDrawable[wnw, wdh] == 0 && obstacle_end[movei] != 1)
                    {
                        // Only empty cells beyond the first obstacle found from the far end add to
                        // this path's missing count.
                        paneltowr[movei] += 1;
                    }
                }
            }
        }
        for (int movei = 1; movei < max_movepostion; movei++)
        {
            // Refill happens only for paths that have an entry in add_panel_set, which is indexed
            // from 0, so path movei uses entry movei-1.
            if (paneltowr[movei] > 0 && add_panel_set[movei-1] != string.Empty)
            {
                for (int counts = 0; counts < paneltowr[movei]; counts++)
                {
                    int newmovenum = 0;
                    // The same order as the spawn branch: delball is tried first, then
                    // back_delpanel. If both are empty, that slot gets no panel.
                    if (setball > 0 && delball[setball-1] > 0)
                    {
                        newmovenum = delball[setball - 1];
                        delball[setball-1] = 0;
                        setball -= 1;
                    }
                    if (back_delcount > 0 && newmovenum == 0 && back_delpanel[back_delcount-1] > 0)
                    {
                        newmovenum = back_delpanel[back_delcount - 1];
                        back_delpanel[back_delcount - 1] = 0;
                        back_delcount -= 1;
                    }
                    if (newmovenum > 0)
                    {
                        _instance[newmovenum].SetActive(false);
                        _instance[newmovenum].transform.eulerAngles = new Vector3(0f, 0f, 0f);
                        _instance[newmovenum].transform.localScale = new Vector3(Scale, Scale, Scale);
                        // The remaining count for each new panel goes down as panels are added:
                        // with 3 missing, the panels get 3, 2 and 1.
                        paneltowr_second[newmovenum] = paneltowr[movei] - counts;
                        moveCount_b[newmovenum] = 0f;
                        GameObject newmovepanel_block_obj = (GameObject)_instance[newmovenum].transform.Find("block").gameObject;
                        newmovepanel_block_obj.SetActive(false);
                        int newcolor = 0;
                        // The int overload of Random.Range excludes its upper bound, so colors run
                        // from 1 to COLOR_SET - 1.
                        newcolor = Random.Range(1, COLOR_SET);
                        new_panelToColor[newmovenum] = newcolor;
                        GameObject newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                        newmove_panel_image.transform.localPosition = new Vector3(0f, 1f, 0f);
                        if (new_panelToColor[newmovenum] == 1)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image1;
                        }
                        if (new_panelToColor[newmovenum] == 2)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image2;
                        }
                        if (new_panelToColor[newmovenum] == 3)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image3;
                        }
                        if (new_panelToColor[newmovenum] == 4)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image4;
                        }
                        if (new_panelToColor[newmovenum] == 5)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image5;
                        }
                        if (new_panelToColor[newmovenum] == 6)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image6;
                        }
                        if (new_panelToColor[newmovenum] == 11)
                        {
                            newmove_panel_image = (GameObject)_instance[newmovenum].transform.Find("Image").gameObject;
                            newmove_panel_image.GetComponent<SpriteRenderer>().sprite = sp_image11;
                        }
                        // add_panel_set holds comma-separated fields. Field 2 is the spawn column,
                        // and field 1 is counted from the top, so the row is MAIN_MOVE_MAX_Y minus
                        // that value.
                        string[] add_panel_datas = add_panel_set[movei-1].Split(","[0]);
                        int add_panel_datasw = int.Parse(add_panel_datas[2]);
                        int add_panel_datash = MAIN_MOVE_MAX_Y - int.Parse(add_panel_datas[1]);
                        if (move_panel[add_panel_datasw, add_panel_datash] == 4)
                        {
                            _instance[newmovenum].transform.localPosition = new Vector3(setPanelPos[add_panel_datasw], setPanelPos[add_panel_datash], 0f);
                        }
                        newpanel_setup[add_panel_datasw, add_panel_datash] = 0;
                        // Keeps the id so that the next call to panel_search can put it back on
                        // back_delpanel.
                        outpanel_box[movei, counts] = newmovenum;
                    }
                }
            }
        }
}
/// <summary>
/// Cuts panel p_num's recorded motion at its first end marker, but only when the moveline string
/// contains ",100". Each string keeps what comes before its first marker, plus a trailing comma.
/// Example: moveline "3:4,3:3,100," becomes "3:4,3:3,".
/// </summary>
private void move_return(int p_num, int x, int y)
{
        // Replacing the markers with '@' lets Split separate the part before the first marker from
        // the rest.
        string test_section = movese_section[p_num].Replace(",0", "@");
        string test_amount = movese_amount[p_num].Replace(",0", "@");
        string test_moveline = movese_moveline[p_num].Replace(",100", "@");
        if (0 <= test_moveline.IndexOf('@'))
        {
            string[] test_sections = test_section.Split("@"[0]);
            string[] test_amounts = test_amount.Split("@"[0]);
            string[] test_movelines = test_moveline.Split("@"[0]);
            movese_section[p_num] = test_sections[0]+",";
            movese_amount[p_num] = test_amounts[0] + ",";
            movese_moveline[p_num] = test_movelines[0] + ",";
        }
}
/// <summary>
/// Finds the first path, starting at index 0, that contains cell (x, y). It adds the number of
/// entries from that cell to the end of the path to that path's movetime_tractus, then stops
/// searching.
/// </summary>
private void moveitem_setlag(int x, int y)
{
        bool bre = false;
        for (int movei = 0; movei < max_movepostion; movei++)
        {
            string[] movepos_data = movepos_root[movei].Split("@"[0]);
            for (int counts = 0; counts < movepos_data.Length; counts++)
            {
                if (movepos_data[counts] != string.Empty)
                {
                    string[] movepos_split = movepos_data[counts].Split(","[0]);
                    if (x == int.Parse(movepos_split[0]) && y == int.Parse(movepos_split[1]))
                    {
                        // Example: a path that splits into 6 entries, with the cell at index 2,
                        // adds 4. The count includes an empty trailing entry if the path string
                        // ends with '@'.
                        movetime_tractus[movei] += (movepos_data.Length-counts);
                        bre = true;
                        break;
                    }
                }
            }
            if (bre == true)
            {
                break;
            }
        }
}
/// <summary>
/// ギブアップ機能
/// </summary>
public void give_upset(int select_num)
{
        // The first call opens the dialog and sets give_up_flag. Later calls confirm when
        // select_num is 1 and cancel for any other value, and the cancel path clears the flag
        // again.
        if (give_up_flag == false)
        {
            // The confirmation question is shown unless operation_flaf is set and unlimited mode
            // is off; in that case only give_up_text is shown.
            if (operation_flaf == false || menu.unlimi_flag == true)
            {
                GameObject give_up_check = (GameObject)setting_menu.transform.Find("give_up_checkt").gameObject;
                give_up_check.GetComponent<Text>().text = "ギブアップしますか？";
                give_up_check.SetActive(true);
            }
            else
            {
                GameObject give_up_check = (GameObject)setting_menu.transform.Find("give_up_text").gameObject;
                give_up_check.SetActive(true);
            }
            if (operation_flaf == false)
            {
            }
            else
            {
                // When operation_flaf is set, the life display is shown instead of the question.
                // The size of its number sprite is based on w, and that base is multiplied by w/h
                // when w/h is above 0.7.
                float nu = w;
                if (w / h > 0.7f) { nu = w * (w / h); }
                GameObject give_up_check = (GameObject)setting_menu.transform.Find("give_up_checkt").gameObject;
                give_up_check.SetActive(false);
                life_point.SetActive(true);
                life_point.transform.localPosition = new Vector3(0f, 0f, 0f);
                life_point.transform.localScale = new Vector3(1f, 1f, 1f);
                GameObject life_point_num_image = (GameObject)life_point.transform.Find("num_1").gameObject;
                if (menu.unlimi_flag == false)
                {
                    life_point.GetComponent<Image>().sprite = life_pointImage1;
                    life_point_num_image.GetComponent<Image>().sprite = num_images[life_point_num];
                    life_point_num_image.GetComponent<RectTransform>().sizeDelta = new Vector2(0.05f * nu, 0.08f * nu);
                }
                else
                {
                    life_point.GetComponent<Image>().sprite = life_pointImage2;
                    life_point_num_image.GetComponent<Image>().sprite = unlimi_img;
                    life_point_num_image.GetComponent<RectTransform>().sizeDelta = new Vector2(0.082f * nu, 0.041f * nu);
                }
            }
            if (menu.player_se == true)
            {
                select01.PlayOneShot(select01.clip);
            }
            setting_menu.GetComponent<Image>().sprite = setting_img3;
            GameObject give_up_yes_butt = (GameObject)setting_menu.transform.Find("give_up_yes").gameObject;
            GameObject give_up_no_butt = (GameObject)setting_menu.transform.Find("give_up_no").gameObject;
            give_up_yes_butt.SetActive(true);
            give_up_no_butt.SetActive(true);
            GameObject bgm_set = (GameObject)setting_menu.transform.Find("bgm_set").gameObject;
            GameObject se_set = (GameObject)setting_menu.transform.Find("se_set").gameObject;
            GameObject gameout_set = (GameObject)setting_menu.transform.Find("gameout_set").gameObject;
            bgm_set.SetActive(false);
            se_set.SetActive(false);
            gameout_set.SetActive(false);
            // The background behind the dialog is dimmed to 80% black.
            setting_back.GetComponent<Image>().color = new Color(0, 0, 0, 0.8f);
            setting_back.SetActive(true);
            give_up_flag = true;
        }
        else if (select_num == 1)
        {
            // Every confirmed give-up adds to total_failure, whichever branch follows.
            total_failure+=1;
            if (operation_flaf == false)
            {
                //失敗
                door_animation.door_anima = true;
                door_animation.Aselectnum = 2;
                switchcount = 27;
                setting_menu.SetActive(false);
                string cha = string.Empty;
                for(int cha_i = 0;cha_i < menu.chara_data_count; cha_i++)
                {
                    if (menu.chara_database_status[cha_i] != string.Empty)
                    {
                        string[] rod_charadatas = menu.chara_database_status[cha_i].Split(',');
                        int rod_charaid = int.Parse(rod_charadatas[0]);
                        if (rod_charaid == menu.player_chara_id)
                        {
                            cha = rod_charadatas[0] + "," + rod_charadatas[1] + "," + chara_requirement + "," + rod_charadatas[3] + "," + rod_charadatas[4] + "," + rod_charadatas[5] + "," + rod_charadatas[6] + ",";
                            menu.chara_database_status[cha_i] = cha;
                        }
                    }
                }
                string setdata_uris = string.Empty;
                // chara_save_flag stays set while the HttpPost coroutine runs; when debug is not
                // 0, no request is sent and the flag is cleared at once.
                chara_save_flag = true;
                Dictionary<string, string> post = new Dictionary<string, string>();
                post.Add("uuid", start.gameids);
                post.Add("charaD", cha);
                setdata_uris = "http://game-server.example/setup/returns/chara_datas_save.php";
                if (debug == 0)
                {
                    StartCoroutine(HttpPost(setdata_uris, post));
                }
                else
                {
                    chara_save_flag = false;
                }
            }
            else
            {
                if (menu.player_se == true)
                {
                    select01.PlayOneShot(select01.clip);
                }
                // When operation_flaf is set, a confirmed give-up sets a 120 wait and switchcount
                // 26 instead of the failure door animation, and hides the yes/no buttons.
                wait_time = 120;
                switchcount = 26;
                GameObject give_up_yes_butt = (GameObject)setting_menu.transform.Find("give_up_yes").gameObject;
                GameObject give_up_no_butt = (GameObject)setting_menu.transform.Find("give_up_no").gameObject;
                give_up_yes_butt.SetActive(false);
                give_up_no_butt.SetActive(false);
            }
            if (menu.player_se == true)
            {
            }
        }
        else
        {
            // Cancel restores the settings menu as it was before the dialog opened and clears
            // give_up_flag so the next call opens the dialog again.
            if (menu.player_se == true)
            {
                menu_back05.PlayOneShot(menu_back05.clip);
            }
            setting_menu.GetComponent<Image>().sprite = setting_img2;
            GameObject give_up_check0 = (GameObject)setting_menu.transform.Find("give_up_text").gameObject;
            give_up_check0.SetActive(false);
            GameObject give_up_check = (GameObject)setting_menu.transform.Find("give_up_checkt").gameObject;
            give_up_check.SetActive(false);
            GameObject bgm_set = (GameObject)setting_menu.transform.Find("bgm_set").gameObject;
            GameObject se_set = (GameObject)setting_menu.transform.Find("se_set").gameObject;
            GameObject gameout_set = (GameObject)setting_menu.transform.Find("gameout_set").gameObject;
            bgm_set.SetActive(true);
            se_set.SetActive(true);
            gameout_set.SetActive(true);
            GameObject give_up_yes_butt = (GameObject)setting_menu.transform.Find("give_up_yes").gameObject;
            GameObject give_up_no_butt = (GameObject)setting_menu.transform.Find("give_up_no").gameObject;
            give_up_yes_butt.SetActive(false);
            give_up_no_butt.SetActive(false);
            life_point.SetActive(false);
            setting_back.SetActive(false);
            give_up_flag = false;
        }
}
/// <summary>
/// Adds motion records for a panel at (x, y) to checks_section and checks_amount and sets
/// obstacle_setcheck. It calls itself with the same cell, and each call lowers counts by one until
/// the bound check fails or counts reaches 0. Example: counts 3 adds two "4" records and then one
/// "5" record; counts 0 or 1 adds a single "5".
/// </summary>
private void panel_movefist_check(int x, int y, int counts)
{
        bool moveread = false;
        int start = 1;
        // counts is lowered before use, so the "4" record below is written only while more than
        // one step remains.
        if (counts > 0)
        {
            counts -= 1;
            start = counts - 1;
        }
        // A cell whose stop counter is already above 0 has it incremented again.
        if (obstacle_stopCheck[x, y] > 0)
        {
            if (counts == 0)
            {
            }
            if (y < MAX_Y)
            {
                obstacle_stopCheck[x, y] += 1;
            }
        }
        moveread = true;
        obstacle_setcheck = true;
        // Each section token is the record type followed by the cell's direction code, so
        // direction 4 gives "44" or "54", the tokens that the search methods look for.
        if (counts > 0)
        {
            checks_section += "4" + move_panel[x,y] + ",";
            checks_amount += string.Empty + bpW + ",";
        }
        else
        {
            checks_section += "5" + move_panel[x,y] + ",";
            checks_amount += string.Empty + bpW + ",";
        }

        // Each direction code has its own bound check: code 1 tests x-1, code 2 tests x+1, code 3
        // tests y+1 and code 4 tests y-1. The recursion stops when that neighbour would leave the
        // region.
        if (move_panel[x,y] == 1 && x - 1 > MAIN_MOVE_MIN_X && counts > 0)
        {
            panel_movefist_check(x, y, counts);
        }
        if (move_panel[x,y] == 2 && x + 1 < MAIN_MOVE_MAX_X && counts > 0)
        {
            panel_movefist_check(x, y, counts);
        }
        if (move_panel[x,y] == 3 && y + 1 < MAIN_MOVE_MAX_Y && counts > 0)
        {
            panel_movefist_check(x, y, counts);
        }
        if (move_panel[x,y] == 4 && y - 1 > 0 && counts > 0)
        {
            panel_movefist_check(x, y, counts);
        }
}
/// <summary>
/// Moves a panel from (x, y) to the cell named in move_panel_link, if the cell's direction code is
/// 4 and the target is empty, and records the jump. When the jump cannot happen on the first step
/// (counts 0), the cell's stop counter is incremented instead.
/// </summary>
private void panel_warp_check(int x, int y, int counts)
{
        // Expects the link to be "x,y"; panel_obj_movement treats a cell as linked only when the
        // link string contains a comma.
        string[] warpcheck_datas = move_panel_link[x, y].Split(","[0]);
        int warp_x = int.Parse(warpcheck_datas[0]);
        int warp_y = int.Parse(warpcheck_datas[1]);
        if (move_panel[x, y] == 4 && panelToDrawable[warp_x, warp_y] == 0)
        {
            checks_section += "7" + move_panel[x, y] + ",";
            checks_amount += string.Empty + bpW + ",";
            checks_moveline += warp_x + ":" + warp_y + ",";

            // The panel's id, color and target move to the warp cell, the source cell is cleared,
            // and box_xNum/box_yNum follow the panel so later checks use its new position.
            panelToDrawable[warp_x, warp_y] = panelToDrawable[x, y];
            panelToColor[warp_x, warp_y] = panelToColor[x, y];
            panelToTarget[warp_x, warp_y] = panelToColor[x, y];
            box_xNum = warp_x;
            box_yNum = warp_y;
            panelToDrawable[x, y] = 0;
            panelToColor[x, y] = 0;
            obstacle_setcheck = true;
            
            // The "6" record stores the destination as "x.y" in the amount field instead of a
            // distance, and the "5" record that follows carries the usual bpW amount.
            checks_section += "6" + move_panel[warp_x, warp_y] + ",";
            checks_amount += string.Empty + warp_x +"." + warp_y +",";

            checks_section += "5" + move_panel[warp_x, warp_y] + ",";
            checks_amount += string.Empty + bpW + ",";
        }
        else
        {
            // A blocked warp counts as a stop only on the first step.
            if (counts == 0) { obstacle_stopCheck[x, y] += 1; }
        }
}

}
