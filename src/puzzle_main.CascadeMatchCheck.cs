/*
 * Resolves a swap between the two cells recorded in panelToXY, simulates how pieces fall, plays
 * the round-start banner animation frame by frame, and scans the board for matches to score, pick
 * special pieces and delete matched cells. Every method works on shared [x, y] grids:
 * panelToDrawable holds a piece id per cell (0 is treated as empty) and panelToColor its colour.
 * unique_panel holds special types keyed by piece id, combocheck_data holds a match-group id per
 * cell, and unique_add_panel holds the special type to create, keyed by group id. In
 * next_color_check the order is fixed: detect and group matches, score the groups, choose specials
 * by priority, delete, then spread painting and clear the per-group marks.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour {

    //--------------------
    //キューブ同士のくっつけあい判定用関数
    //--------------------
    private void check_unique_set()
    {
        // Counts special pieces fired in the else branch below; at the end it decides whether
        // flick_moveTime becomes 20 or 30.
        int t_set_count = 0;

        // Takes a snapshot of the colours in the movable area into unique_flick_Color before any
        // cell below is deleted or recoloured.
        for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
        {
            for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
            {
                unique_flick_Color[i, j] = panelToColor[i, j];
            }
        }
        // The pair result and its move flag are reset on every call, so a swap that is not a
        // special pair leaves copulation at 0.
        copulation = 0;
        copulation_moveFlag = false;

        // Row 1 of panelToXY gives one cell of the swapped pair (set here) and row 0 the other
        // (old), each as [x, y].
        int seti = panelToXY[1, 0];
        int setj = panelToXY[1, 1];
        int oldi = panelToXY[0, 0];
        int oldj = panelToXY[0, 1];
        // unique_panel is indexed by the piece id from panelToDrawable, not by position, so a
        // special type travels with its piece. This branch runs only when both swapped pieces are
        // special.
        if (unique_panel[panelToDrawable[seti, setj]] > 0 && unique_panel[panelToDrawable[oldi, oldj]] > 0)
        {
            int unique_set1 = unique_panel[panelToDrawable[seti, setj]];
            int unique_set2 = unique_panel[panelToDrawable[oldi, oldj]];
            // In this branch painting spreads only from the old cell to the set cell: old must be
            // painted (2) and set unpainted (0), and set becomes 1.
            if (painting_panel[panelToXY[0, 0], panelToXY[0, 1]] == 2 && painting_panel[seti, setj] == 0)
            {
                painting_panel[seti, setj] = 1;
                painting_flag = true;
            }

            // Character types 1, 2 and 3 map to animations 20, 21 and 22. If animation 13 is
            // running, the new one is stored in chara_back_anime_sesshon and the running one is
            // not replaced.
            chara_anime_movetime = 0;
            if (chara_type == 1)
            {
                if (chara_anime_sesshon == 13)
                {
                    chara_back_anime_sesshon = 20;
                }
                else
                {
                    chara_anime_sesshon = 20;
                }
            }
            if (chara_type == 2)
            {
                if (chara_anime_sesshon == 13)
                {
                    chara_back_anime_sesshon = 21;
                }
                else
                {
                    chara_anime_sesshon = 21;
                }
            }
            if (chara_type == 3)
            {
                if (chara_anime_sesshon == 13)
                {
                    chara_back_anime_sesshon = 22;
                }
                else
                {
                    chara_anime_sesshon = 22;
                }
            }
            // Blurring mode 1 marks the special-pair path; the combo path in next_color_check uses
            // 2 before the same call.
            get_gia_blurring = 1;
            get_gia_system();
            player_chara_anime = true;
            copulation_moveFlag = true;
            copulation_moveTime = 0;
            copulation_phase = 1;

            // The rule blocks below run in sequence, and a later match overwrites copulation, so
            // their order decides the result. Two pieces of type 2 or 3 give 1. Pairs no block
            // covers, such as 7 with 7 or 7 with 2, leave 0.
            if ((unique_set1 == 2 || unique_set1 == 3) && (unique_set2 == 2 || unique_set2 == 3))
            {
                copulation = 1;
            }

            // With a type 5 piece the partner decides the result: 2 or 3 gives 2, 1 gives 3, 4
            // gives 4, 7 gives 5, and a second 5 gives 11. Example: 5 with 1 sets 3 here, and the
            // type 1 block below matches none of its cases, so 3 stands.
            if (unique_set1 == 5 || unique_set2 == 5)
            {
                if (unique_set1 == 2 || unique_set1 == 3)
                {
                    copulation = 2;
                }
                if (unique_set2 == 2 || unique_set2 == 3)
                {
                    copulation = 2;
                }
                if (unique_set1 == 1 || unique_set2 == 1)
                {
                    copulation = 3;
                }
                if (unique_set1 == 4 || unique_set2 == 4)
                {
                    // For 5 with 4 the target starts as the piece id of the type 4 piece. The
                    // del_time_number step after the deletions replaces it.
                    copulation = 4;
                    if (unique_set1 == 4)
                    {
                        copulation_Target_color = panelToDrawable[seti, setj];
                    }
                    if (unique_set2 == 4)
                    {
                        copulation_Target_color = panelToDrawable[oldi, oldj];
                    }
                }
                if (unique_set1 == 7 || unique_set2 == 7)
                {
                    copulation = 5;
                    if (unique_set1 == 4)
                    {
                        copulation_Target_color = panelToColor[seti, setj];
                    }
                    if (unique_set2 == 4)
                    {
                        copulation_Target_color = panelToColor[oldi, oldj];
                    }
                }
                if (unique_set1 == 5 && unique_set2 == 5)
                {
                    copulation = 11;
                }
            }

            // With a type 1 piece: 2 or 3 gives 6, and the target is that type number itself (2 or
            // 3). 4 gives 7 with the partner's colour as target, 7 gives 8, and two type 1 pieces
            // give 12.
            if (unique_set1 == 1 || unique_set2 == 1)
            {                
                if (unique_set1 == 2 || unique_set1 == 3)
                {
                    copulation = 6;
                    copulation_Target_color = unique_set1;
                }
                if (unique_set2 == 2 || unique_set2 == 3)
                {
                    copulation = 6;
                    copulation_Target_color = unique_set2;
                }
                if (unique_set1 == 4 || unique_set2 == 4)
                {
                    copulation = 7;
                    if (unique_set1 == 4)
                    {
                        copulation_Target_color = panelToColor[oldi, oldj];
                    }
                    if (unique_set2 == 4)
                    {
                        copulation_Target_color = panelToColor[seti, setj];
                    }
                }
                if (unique_set1 == 7 || unique_set2 == 7)
                {
                    copulation = 8;
                }
                if (unique_set1 == 1 && unique_set2 == 1)
                {
                    copulation = 12;
                }
            }            

            // The type 4 block runs last. A 2 or 3 partner gives 9, with the colour of that
            // partner's cell as target. A 7 partner or a second 4 gives 10. Example: 4 with 7
            // matches no earlier block, so this one sets 10.
            if (unique_set1 == 4 || unique_set2 == 4)
            {
                if (unique_set1 == 2 || unique_set1 == 3)
                {
                    copulation = 9;
                    copulation_Target_color = panelToColor[seti, setj];
                }
                if (unique_set2 == 2 || unique_set2 == 3)
                {
                    copulation = 9;
                    copulation_Target_color = panelToColor[oldi, oldj];
                }
                if (unique_set1 == 7 || unique_set2 == 7)
                {
                    copulation = 10;
                }
                if (unique_set1 == 4 && unique_set2 == 7)
                {
                    copulation = 10;
                }
                if (unique_set1 == 7 && unique_set2 == 4)
                {
                    copulation = 10;
                }
                if (unique_set1 == 4 && unique_set2 == 4)
                {
                    copulation = 10;
                }
            }

            // Both pieces are marked 11 before deletion. For the 5 with 5 pair the old piece gets
            // 12 instead, so the two carry different marks.
            unique_panel[panelToDrawable[seti, setj]] = 11;
            unique_panel[panelToDrawable[oldi, oldj]] = 11;

            if (copulation == 11)
            {
                unique_panel[panelToDrawable[oldi, oldj]] = 12;
            }

            // The set cell is deleted first, then the old cell. Both deletions come before
            // del_time_number is read below.
            new_panel_del(seti, setj);
            new_panel_del(oldi, oldj);

            // For results 4, 7 and 9 the target becomes del_time_number at the type 4 piece's
            // cell. Example: 1 at set and 4 at old first takes the set cell's colour as target,
            // then this replaces it with del_time_number[oldi, oldj].
            if (copulation == 4 || copulation == 7 || copulation == 9)
            {
                if (unique_set1 == 4)
                {
                    copulation_Target_color = del_time_number[seti, setj];
                }
                if (unique_set2 == 4)
                {
                    copulation_Target_color = del_time_number[oldi, oldj];
                }
            }
        }
        else
        {
            // At most one of the two pieces is special here. Each cell is handled in turn, the set
            // cell first, then the old cell.
            int seti1 = panelToXY[1, 0];
            int setj1 = panelToXY[1, 1];
            // An empty cell (id 0) is skipped entirely, including the match checks.
            if (panelToDrawable[seti1, setj1] > 0)
            {
                if (unique_panel[panelToDrawable[seti1, setj1]] > 0)
                {
                    // A type 4 special raises color_bom_acthion before it is deleted.
                    if (unique_panel[panelToDrawable[seti1, setj1]] == 4)
                    {
                        color_bom_acthion = true;
                    }
                    // The special takes its partner's colour into unique_color. Since only one of
                    // the pair can be special, the partner's colour has not been cleared yet.
                    unique_color[seti1, setj1] = panelToColor[panelToXY[0, 0], panelToXY[0, 1]];
                    if (painting_panel[panelToXY[0, 0], panelToXY[0, 1]] == 2 && painting_panel[seti1, setj1] == 0)
                    {
                        painting_panel[seti1, setj1] = 1;
                        painting_flag = true;
                    }
                    // The special's own colour is saved in unique_back_color before its cell
                    // colour is set to 0.
                    unique_back_color[seti1, setj1] = panelToColor[seti1, setj1];
                    new_panel_del(seti1, setj1);
                    panelToColor[seti1, setj1] = 0;
                    // This lookup goes through unique_data rather than panelToDrawable and runs
                    // after the deletion; type 7 triggers unique_operation(0).
                    if (unique_panel[unique_data[seti1, setj1]] == 7)
                    {
                        unique_operation(0);
                    }
                    // Each fired special sets the flick timer to 20 and counts toward t_set_count.
                    flick_moveTime = 20;
                    t_set_count++;
                }
                // Runs in both axes and a square check are measured at the cell. Their values only
                // choose which follow-up grouping call runs; panel_back_num is reset before the
                // square check.
                int checkj = count_checkY(seti1, setj1);
                int checki = count_checkX(seti1, setj1, delcheck_ball);
                int T_check = 0;
                panel_back_num = 0;
                int sq_check = square_count_check(seti1, setj1, 0);
                // When a square is found, a cell already in a group (combocheck_data > 0) is left
                // alone. Otherwise square_count_check runs again in mode 1.
                if (sq_check > 0)
                {
                    if (combocheck_data[seti1, setj1] > 0)
                    {
                        sq_check = 0;
                    }
                    else
                    {
                        sq_check = square_count_check(seti1, setj1, 1);
                    }
                }
                else
                {
                    // A line of 3 is considered only when no square was found, and only for a cell
                    // not already grouped.
                    if (checkj >= 3 || checki >= 3)
                    {
                        if (combocheck_data[seti1, setj1] > 0)
                        {

                        }
                        else
                        {
                            T_check = t_count_checkX(seti1, setj1, panelToColor[seti1, setj1], panelToDrawable[seti1, setj1], 0);
                        }
                    }
                }
            }
            // The old cell gets the same treatment with the roles swapped. The set cell's colour
            // read for unique_color was cleared only if the set piece was special, and in that
            // case this cell is not special.
            seti1 = panelToXY[0, 0];
            setj1 = panelToXY[0, 1];
            if (panelToDrawable[seti1, setj1] > 0)
            {
                if (unique_panel[panelToDrawable[seti1, setj1]] > 0)
                {
                    if (unique_panel[panelToDrawable[seti1, setj1]] == 4)
                    {
                        color_bom_acthion = true;
                    }
                    unique_color[seti1, setj1] = panelToColor[panelToXY[1, 0], panelToXY[1, 1]];
                    unique_back_color[seti1, setj1] = panelToColor[seti1, setj1];
                    if (painting_panel[panelToXY[1, 0], panelToXY[1, 1]] == 2 && painting_panel[seti1, setj1] == 0)
                    {
                        painting_panel[seti1, setj1] = 1;
                        painting_flag = true;
                    }
                    new_panel_del(seti1, setj1);
                    panelToColor[seti1, setj1] = 0;
                    if (unique_panel[unique_data[seti1, setj1]] == 7)
                    {
                        unique_operation(0);
                    }
                    flick_moveTime = 20;
                    t_set_count++;
                }
                int checkj = count_checkY(seti1, setj1);
                int checki = count_checkX(seti1, setj1, delcheck_ball);
                int T_check = 0;
                panel_back_num = 0;
                int sq_check = square_count_check(seti1, setj1, 0);
                if (sq_check > 0)
                {
                    if (combocheck_data[seti1, setj1] > 0)
                    {
                        sq_check = 0;
                    }
                    else
                    {
                        sq_check = square_count_check(seti1, setj1, 1);
                    }
                }
                else
                {
                    if (checkj >= 3 || checki >= 3)
                    {
                        if (combocheck_data[seti1, setj1] > 0)
                        {

                        }
                        else
                        {
                            T_check = t_count_checkX(seti1, setj1, panelToColor[seti1, setj1], panelToDrawable[seti1, setj1], 0);
                        }
                    }
                }
            }
        }

        // With no special fired the timer is 30 instead of 20.
        if (t_set_count == 0)
        {
            flick_moveTime = 30;
        }
    }
    //--------------------
    public int panel_moveway_Check(int seti, int setj, int gravity)
    {
        // Counts, without moving any piece, how many steps a piece at (seti, setj) can travel
        // toward lower y. gravity is only used to index movementdata_count and is passed on to the
        // recursion.
        int move_count_num = 0;
        // Row 0 is the floor, so a piece there returns 0.
        if (setj - 1 >= 0)
        {
            bool move_other_check = false;
            // A cell flagged in obstacle_moveCheck tries left-down first, then right-down. It
            // falls straight down only if neither diagonal was taken, even when the cell directly
            // below is empty.
            if (obstacle_moveCheck[seti, setj] > 0 && seti > 0)
            {
                if (panelToDrawable[seti - 1, setj - 1] == 0)
                {
                    // Each diagonal step appends one record at direction_movecount. direction_move
                    // holds the starting row and movecheck holds 2 for left or 3 for right.
                    // direction_stop holds how many earlier records already landed on that cell,
                    // so a second piece sliding into it gets 1.
                    movementdata_count[gravity]++;
                    direction_move[direction_movecount] = setj;
                    // direction_fall is set to 1 only when the cell below the landing cell is
                    // open: setj - 2 at least 1, not obstacle_block 1, and empty.
                    if (setj - 2 > 0 && obstacle_block[seti - 1, setj - 2] != 1 && panelToDrawable[seti - 1, setj - 2] == 0)
                    {
                        direction_fall[direction_movecount] = 1;
                    }
                    direction_stop[direction_movecount] = obstacle_stopCheck[seti - 1, setj - 1];
                    direction_movecheck[direction_movecount] = 2;
                    direction_movecount++;
                    obstacle_stopCheck[seti - 1, setj - 1]++;
                    move_count_num++;
                    // Recursion adds the steps from the landing cell, so the result is the whole
                    // path length. Example: no move flag, with (3,4) and (3,3) empty and (3,2)
                    // filled, gives 1 + (1 + 0) = 2.
                    move_count_num += panel_moveway_Check(seti - 1, setj - 1, gravity);
                    // obstacle_setcheck is raised whenever any diagonal step is recorded.
                    obstacle_setcheck = true;
                    move_other_check = true;
                }
            }
            // Right-down mirrors left-down with record code 3.
            if (move_other_check == false)
            {
                if (obstacle_moveCheck[seti, setj] > 0 && seti < MAX_X)
                {
                    if (panelToDrawable[seti + 1, setj - 1] == 0)
                    {
                        movementdata_count[gravity]++;
                        direction_move[direction_movecount] = setj;
                        if (setj - 2 > 0 && obstacle_block[seti + 1, setj - 2] != 1 && panelToDrawable[seti + 1, setj - 2] == 0)
                        {
                            direction_fall[direction_movecount] = 1;
                        }
                        direction_stop[direction_movecount] = obstacle_stopCheck[seti + 1, setj - 1];
                        direction_movecheck[direction_movecount] = 3;
                        direction_movecount++;
                        obstacle_stopCheck[seti + 1, setj - 1]++;
                        move_count_num++;
                        move_count_num += panel_moveway_Check(seti + 1, setj - 1, gravity);
                        obstacle_setcheck = true;
                        move_other_check = true;
                    }
                }
            }
            if (move_other_check == false)
            {
                // A straight fall is counted but adds no direction record and leaves
                // movementdata_count untouched.
                if (panelToDrawable[seti, setj - 1] == 0)
                {
                    move_count_num++;
                    move_count_num += panel_moveway_Check(seti, setj - 1, gravity);
                }
            }
        }
        return move_count_num;
    }

    //--------------------
    private void round_setting()
    {
        // Frame 0 resets both banner images to opaque, places the round image at x = w, picks its
        // sprite by raund_clear_num, and collapses ready_go to zero height at a 504 by 206 size
        // scaled by w / 1080.
        if (round_wait_time == 0)
        {
            round_img.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            round_obj.transform.localPosition = new Vector3(w, h / 2 * 0.227f, 0);
            round_img.GetComponent<Image>().sprite = start_round_img[raund_clear_num];
            round_obj.SetActive(true);

            ready_go.transform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
            ready_go.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            ready_go.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 504, w / 1080 * 206);
        }

        // Frame 0 also takes the first slide step. Twenty steps of w / 20 over frames 0 to 19
        // bring x from w to exactly 0.
        if (round_wait_time < 20)
        {
            round_obj.transform.localPosition -= new Vector3(w / 20, 0, 0);
        }
        else if (round_wait_time < 30)
        {
            // Frames 20 to 29 switch to the ready sprite and grow its y scale by 0.1 per frame,
            // reaching 1.0. Over those 10 frames it rises by half of its scaled 206 height.
            if (round_wait_time == 20)
            {
                ready_go.GetComponent<Image>().sprite = ready_img;
            }
            ready_go.transform.localScale += new Vector3(0.0f, 0.1f, 0.0f);
            ready_go.transform.localPosition += new Vector3(0, w / 1080 * 206 / 2 / 10, 0);
        }
        else if (round_wait_time > 50 && round_wait_time <= 70)
        {
            // Frames 51 to 70 fade the round image by 0.05 alpha per frame, from 1 to 0 over 20
            // frames.
            Image alpera = round_img.GetComponent<Image>();
            alpera.color -= new Color(0, 0, 0, 0.05f);
        }
        else if (round_wait_time > 80 && round_wait_time < 111)
        {
            // Frame 81 swaps in the go sprite at a 504 by 311 scaled size with zero scale. Scale
            // then grows 0.1 per frame until frame 110, ending at 3.0.
            if (round_wait_time == 81)
            {
                ready_go.GetComponent<Image>().sprite = go_img;
                ready_go.GetComponent<RectTransform>().sizeDelta = new Vector2(w / 1080 * 504, w / 1080 * 311);
                ready_go.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
            }
            ready_go.transform.localScale += new Vector3(0.1f, 0.1f, 0.0f);
            // Frames 91 to 110 fade the go sprite to alpha 0 over 20 frames.
            if (round_wait_time > 90)
            {
                Image alpera = ready_go.GetComponent<Image>();
                alpera.color -= new Color(0, 0, 0, 0.05f);
            }
        }
        else if (round_wait_time > 140)
        {
            // Past frame 140 the round object is hidden on every call. Frames 30 to 50, 71 to 80
            // and 111 to 140 only advance the counter.
            round_obj.SetActive(false);
        }

        // One call is one frame; setting round_wait_time back to 0 replays the whole sequence.
        round_wait_time++;
    }
    //--------------------

    //--------------------
    public int panel_setCheck(int seti, int setj, int gravity)
    {
        // Moves the piece step by step in the gravity direction until it is blocked: 1 is +x, 2 is
        // -x, 3 is +y, and 4 is -y with diagonal slides. Returns the number of steps taken.
        int move_count = 0;
        if (gravity == 1)
        {
            if (seti + 1 < MAX_X)
            {
                if (panelToDrawable[seti + 1, setj] == 0)
                {
                    // Each step copies the id and colour to the next cell, records the id in
                    // panelToTarget there, and clears id and colour at the old cell. box_xNum and
                    // box_yNum end on the last landing cell; if no step is taken they are
                    // unchanged. Example: gravity 1 from (2,4), with (3,4) and (4,4) empty and
                    // (5,4) filled, returns 2 and leaves box at (4,4).
                    panelToDrawable[seti + 1, setj] = panelToDrawable[seti, setj];
                    panelToColor[seti + 1, setj] = panelToColor[seti, setj];
                    panelToTarget[seti + 1, setj] = panelToDrawable[seti, setj];
                    box_xNum = seti + 1;
                    box_yNum = setj;
                    panelToDrawable[seti, setj] = 0;
                    panelToColor[seti, setj] = 0;
                    move_count++;
                    move_count += panel_setCheck(seti + 1, setj, gravity);
                }
            }
        }
        if (gravity == 2)
        {
            if (seti - 1 >= 0)
            {
                if (panelToDrawable[seti - 1, setj] == 0)
                {
                    panelToDrawable[seti - 1, setj] = panelToDrawable[seti, setj];
                    panelToColor[seti - 1, setj] = panelToColor[seti, setj];
                    panelToTarget[seti - 1, setj] = panelToDrawable[seti, setj];
                    box_xNum = seti - 1;
                    box_yNum = setj;
                    panelToDrawable[seti, setj] = 0;
                    panelToColor[seti, setj] = 0;
                    move_count++;
                    move_count += panel_setCheck(seti - 1, setj, gravity);
                }
            }
        }
        if (gravity == 3)
        {
            if (setj + 1 < MAX_Y)
            {
                if (panelToDrawable[seti, setj + 1] == 0)
                {
                    panelToDrawable[seti, setj + 1] = panelToDrawable[seti, setj];
                    panelToColor[seti, setj + 1] = panelToColor[seti, setj];
                    panelToTarget[seti, setj + 1] = panelToDrawable[seti, setj];
                    box_xNum = seti;
                    box_yNum = setj + 1;
                    panelToDrawable[seti, setj] = 0;
                    panelToColor[seti, setj] = 0;
                    move_count++;
                    move_count += panel_setCheck(seti, setj + 1, gravity);
                }
            }
        }
        // For gravity 4, diagonals are tried only when the cell directly below is occupied, left
        // before right. obstacle_moveCheck is read at the piece's current cell, so the flag
        // belongs to the cell, not the piece.
        if (gravity == 4)
        {
            if (setj - 1 >= 0)
            {
                bool move_other_check = false;
                if (panelToDrawable[seti, setj - 1] > 0)
                {
                    if (seti > 0 && obstacle_moveCheck[seti, setj] > 0)
                    {
                        if (panelToDrawable[seti - 1, setj - 1] == 0)
                        {
                            panelToDrawable[seti - 1, setj - 1] = panelToDrawable[seti, setj];
                            panelToColor[seti - 1, setj - 1] = panelToColor[seti, setj];
                            panelToTarget[seti - 1, setj - 1] = panelToDrawable[seti, setj];
                            box_xNum = seti - 1;
                            box_yNum = setj - 1;
                            panelToDrawable[seti, setj] = 0;
                            panelToColor[seti, setj] = 0;
                            move_count++;
                            move_other_check = true;
                            move_count += panel_setCheck(seti - 1, setj - 1, gravity);
                        }
                    }
                    if (seti < MAX_X && move_other_check == false)
                    {
                        if (obstacle_moveCheck[seti, setj] > 0)
                        {
                            if (panelToDrawable[seti + 1, setj - 1] == 0)
                            {
                                panelToDrawable[seti + 1, setj - 1] = panelToDrawable[seti, setj];
                                panelToColor[seti + 1, setj - 1] = panelToColor[seti, setj];
                                panelToTarget[seti + 1, setj - 1] = panelToDrawable[seti, setj];
                                box_xNum = seti + 1;
                                box_yNum = setj - 1;
                                panelToDrawable[seti, setj] = 0;
                                panelToColor[seti, setj] = 0;
                                move_count++;
                                move_other_check = true;
                                move_count += panel_setCheck(seti + 1, setj - 1, gravity);
                            }
                        }
                    }
                }
                // When no diagonal was taken, the piece falls straight down if the cell below is
                // empty.
                if (move_other_check == false)
                {
                    if (panelToDrawable[seti, setj - 1] == 0)
                    {
                        panelToDrawable[seti, setj - 1] = panelToDrawable[seti, setj];
                        panelToColor[seti, setj - 1] = panelToColor[seti, setj];
                        panelToTarget[seti, setj - 1] = panelToDrawable[seti, setj];
                        box_xNum = seti;
                        box_yNum = setj - 1;
                        panelToDrawable[seti, setj] = 0;
                        panelToColor[seti, setj] = 0;
                        move_count++;
                        move_count += panel_setCheck(seti, setj - 1, gravity);
                    }
                }
            }
        }
        return move_count;
    }
    //--------------------

    //--------------------
    private void check_color_set_unique()
    {
        // Raises unique_add_flag if any group has a pending special type; this method never lowers
        // it.
        for (int i = 0; i < MAIN_PANEL; i++)
        {
            if (unique_add_panel[i] > 0)
            {
                unique_add_flag = true;
            }
        }
    }
    //--------------------

    private void next_color_check()
    {
        for (int k = MAIN_MOVE_MIN_X; k < MAX_X; k++)
        {
            for (int l = MAIN_MOVE_MIN_Y; l < MAX_Y; l++)
            {
                panelToDrawable[k, l] = panelToDrawable[k, l];
                panelToColor[k, l] = panelToColor[k, l];
            }
        }
        // Takes a snapshot of the colours into unique_flick_Color before matched cells are deleted
        // below.
        for (int m = MAIN_MOVE_MIN_X; m < MAX_X; m++)
        {
            for (int n = MAIN_MOVE_MIN_Y; n < MAX_Y; n++)
            {
                unique_flick_Color[m, n] = panelToColor[m, n];
            }
        }

        //--------------------
        //色付処理
        //--------------------

        int combo_num = 0;
        // Counts cells found in a match during the first pass; every step after that pass runs
        // only when this is above 0.
        int total_check = 0;
        for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
        {
            for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
            {
                // Only cells where move_count(i, j) is true, that hold a piece, and whose colour
                // is 1 to 10 are checked. Item cells above 10 are handled later.
                if (move_count(i, j) == true && panelToColor[i, j] > 0 && panelToDrawable[i, j] > 0 && panelToColor[i, j] < 11)
                {
                    int checkj = count_checkY(i, j);
                    int checki = count_checkX(i, j, delcheck_ball);
                    combo_num = 0;
                    panel_back_num = 0;
                    // A run of 4 or more through the cell outranks a square, so a square counts
                    // only when neither run reaches 4.
                    int sq_check = square_count_check_DD(i, j, 0);
                    bool T_conbo_other = false;
                    if (checkj >= 4 || checki >= 4)
                    {
                        T_conbo_other = true;
                    }
                    if (sq_check > 0 && T_conbo_other == false)
                    {
                        total_check++;
                        // A cell already in a group is not regrouped. Otherwise square_count_check
                        // in mode 1 runs on it.
                        if (combocheck_data[i, j] > 0)
                        {
                            sq_check = 0;
                        }
                        else
                        {
                            sq_check = square_count_check(i, j, 1);
                        }
                        // Every matched cell goes through obstacle_panel_check. While
                        // last_count_flag is set, chain_count grows, and the first time it passes
                        // 10 one colour is added; the plus_color latch stops any repeat.
                        obstacle_panel_check(i, j);
                        if (last_count_flag == true)
                        {
                            chain_count++;
                            if (plus_color == false && chain_count > 10)
                            {
                                COLOR_SET++;
                                plus_color = true;
                            }
                        }
                    }
                    else
                    {
                        // Runs of 3 group through t_count_checkX, with the same obstacle and chain
                        // handling.
                        if (checkj >= 3 || checki >= 3)
                        {
                            total_check++;
                            if (combocheck_data[i, j] > 0)
                            {

                            }
                            else
                            {
                                combo_num = t_count_checkX(i, j, panelToColor[i, j], panelToDrawable[i, j], 0);
                            }
                            obstacle_panel_check(i, j);
                            if (last_count_flag == true)
                            {
                                chain_count++;
                                if (plus_color == false && chain_count > 10)
                                {
                                    COLOR_SET++;
                                    plus_color = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        if (total_check > 0)
        {
            // Tallies cells per group id; ids serve directly as indices into an array of
            // MAIN_PANEL entries.
            int[] conbo_check = new int[MAIN_PANEL];
            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    if (combocheck_data[i, j] > 0)
                    {
                        conbo_check[combocheck_data[i, j]]++;
                    }
                }
            }
            for (int i = 0; i < MAIN_PANEL; i++)
            {
                // conbo_num is a field and is not reset here, so the multiplier climbs with each
                // group and across calls. Example: starting from 0, a group of 3 adds 60 × 1, then
                // a group of 4 adds 120 × 2 = 240. Groups of 1 or 2 raise the multiplier but add
                // no score.
                if (conbo_check[i] > 0)
                {
                    conbo_num++;
                    if (conbo_check[i] == 3)
                    {
                        score_count += 60 * conbo_num;
                    }
                    if (conbo_check[i] == 4)
                    {
                        score_count += 120 * conbo_num;
                    }
                    if (conbo_check[i] >= 5)
                    {
                        score_count += 200 * conbo_num;
                    }
                }
            }
            // The score is pushed only after every group has been added.
            setScore_check();
            // A combo count of 7 or more plays the character animation with blurring mode 2, only
            // while clear_setnum is below 2. The conbo_finish latch limits it to once.
            if (conbo_finish == false)
            {
                if (clear_setnum < 2)
                {
                    if (conbo_num >= 7)
                    {
                        chara_anime_movetime = 0;
                        if (chara_type == 1)
                        {
                            if (chara_anime_sesshon == 13)
                            {
                                chara_back_anime_sesshon = 20;
                            }
                            else
                            {
                                chara_anime_sesshon = 20;
                            }
                        }
                        if (chara_type == 2)
                        {
                            if (chara_anime_sesshon == 13)
                            {
                                chara_back_anime_sesshon = 21;
                            }
                            else
                            {
                                chara_anime_sesshon = 21;
                            }
                        }
                        if (chara_type == 3)
                        {
                            if (chara_anime_sesshon == 13)
                            {
                                chara_back_anime_sesshon = 22;
                            }
                            else
                            {
                                chara_anime_sesshon = 22;
                            }
                        }
                        get_gia_blurring = 2;
                        get_gia_system();
                        player_chara_anime = true;
                        conbo_finish = true;
                    }
                }
            }
            // The four passes below write a special type for a group only while its entry is still
            // 0, so pass order is priority. A run of 5 or more gives 4; runs of 3 or more on both
            // axes give 5; an x run of 4 or more gives 3, else a y run of 4 or more gives 2; a
            // square gives 1.
            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    if (move_count(i, j) == true && panelToColor[i, j] > 0 && panelToDrawable[i, j] > 0 && panelToColor[i, j] < 11)
                    {
                        int checkj = count_checkY(i, j);
                        int checki = count_checkX(i, j, delcheck_ball);
                        if (checkj >= 5 || checki >= 5)
                        {
                            if (unique_add_panel[combocheck_data[i, j]] == 0)
                            {
                                unique_add_panel[combocheck_data[i, j]] = 4;
                                unique_add_flag = true;
                            }
                        }
                    }
                }
            }

            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    if (move_count(i, j) == true && panelToColor[i, j] > 0 && panelToDrawable[i, j] > 0 && panelToColor[i, j] < 11)
                    {
                        int checkj = count_checkY(i, j);
                        int checki = count_checkX(i, j, delcheck_ball);
                        if ((checkj >= 3 && checki >= 3) && unique_add_panel[combocheck_data[i, j]] == 0)
                        {
                            unique_add_panel[combocheck_data[i, j]] = 5;
                            unique_add_flag = true;
                        }
                    }
                }
            }

            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    if (move_count(i, j) == true && panelToColor[i, j] > 0 && panelToDrawable[i, j] > 0 && panelToColor[i, j] < 11)
                    {
                        int checkj = count_checkY(i, j);
                        int checki = count_checkX(i, j, delcheck_ball);
                        // A cell with runs of 4 or more on both axes gets 3, because the x test
                        // comes first.
                        if (checkj >= 4 || checki >= 4)
                        {
                            if ((checki >= 4 && unique_add_panel[combocheck_data[i, j]] == 0))
                            {
                                unique_add_panel[combocheck_data[i, j]] = 3;
                                unique_add_flag = true;
                            }
                            else
                            {
                                if ((checkj >= 4 && unique_add_panel[combocheck_data[i, j]] == 0))
                                {
                                    unique_add_panel[combocheck_data[i, j]] = 2;
                                    unique_add_flag = true;
                                }
                            }
                        }
                    }
                }
            }

            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    if (move_count(i, j) == true && panelToColor[i, j] > 0 && panelToDrawable[i, j] > 0 && panelToColor[i, j] < 11)
                    {
                        // Uses the same _DD square check as the detection pass.
                        int sq_check = square_count_check_DD(i, j, 0);
                        if (sq_check > 0)
                        {
                            if (unique_add_panel[combocheck_data[i, j]] == 0)
                            {
                                unique_add_panel[combocheck_data[i, j]] = 1;
                                unique_add_flag = true;
                            }
                        }
                    }
                }
            }

            // Set when any cell is deleted the ordinary way; it later raises conbo_flag.
            bool target_del_flag = false;
            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    // Deletion candidates are grouped cells holding a piece with colour 1 to 9,
                    // re-measured with the _b counters.
                    if (move_count(i, j) == true && panelToDrawable[i, j] > 0 && combocheck_data[i, j] > 0)
                    {
                        if (panelToColor[i, j] > 0)
                        {
                            if (panelToColor[i, j] < 10)
                            {
                                int checkj = count_checkY_b(i, j);
                                int checki = count_checkX_b(i, j, delcheck_ball);
                                int sq_check = square_count_check(i, j, 0);
                                if (sq_check > 0 || checkj >= 3 || checki >= 3)
                                {
                                    // Obstacle type 3 cells are damaged instead of deleted.
                                    if (obstacle_type[i, j] == 3)
                                    {
                                        obstacle_damege_panel(i, j, 1, obstacle_damage);
                                    }
                                    else
                                    {
                                        // When its group earns a special, the cell whose piece id
                                        // equals the group id goes to target_panel_deleffect;
                                        // every other matched cell goes to new_panel_del.
                                        if (combocheck_data[i, j] == panelToDrawable[i, j] && unique_add_panel[combocheck_data[i, j]] > 0)
                                        {
                                            target_panel_deleffect(i, j);
                                        }
                                        else
                                        {
                                            new_panel_del(i, j);
                                            target_del_flag = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Cells that are not deletion candidates still take damage when they are
                        // torn and of obstacle type 1.
                        if (obstacle_damege_torn[i, j] == 1 && obstacle_type[i, j] == 1)
                        {
                            obstacle_damege_panel(i, j, 1, obstacle_damage);
                        }
                    }
                    // Item cells (colour above 10, stage_item_shoot 1) are removed on any call
                    // that found a match. Their movese entries for that piece id are reset to "0",
                    // empty and "0", and del_item_check is raised only for the duration of the
                    // delete call.
                    if (stage_item_shoot[i, j] == 1 && panelToColor[i, j] > 10)
                    {
                        if (total_check > 0)
                        {
                            itemPanelDels = true;
                            del_item_check[i, j] = 1;
                            movese_amount[panelToDrawable[i, j]] = 0.ToString();
                            movese_section[panelToDrawable[i, j]] = string.Empty;
                            movese_moveline[panelToDrawable[i, j]] = 0.ToString();
                            new_panel_del(i, j);
                            del_item_check[i, j] = 0;
                        }
                    }
                    // A group containing a painted cell (2) is marked in painting_combocheck.
                    if (combocheck_data[i, j] > 0)
                    {
                        if (painting_panel[i, j] == 2)
                        {
                            painting_combocheck[combocheck_data[i, j]] = 1;
                        }
                    }
                }
            }
            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    // A cell that still holds a piece with colour 0, on obstacle type 0 with an
                    // obstacle colour, has obstacle_in_panel cleared.
                    if (panelToDrawable[i, j] > 0 && panelToColor[i, j] == 0)
                    {
                        if (obstacle_type[i, j] == 0)
                        {
                            if (obstacle_color[i, j] > 0)
                            {
                                obstacle_in_panel[i, j] = 0;
                            }
                        }
                    }
                    // Painting spreads to every unpainted cell of a marked group.
                    if (painting_panel[i, j] == 0 && painting_combocheck[combocheck_data[i, j]] == 1)
                    {
                        painting_panel[i, j] = 1;
                        painting_flag = true;
                    }
                }
            }
            // This loop must follow the spread, because it clears painting_combocheck for ids 1 up
            // to the cell count of the movable area. It also clears the colour of every empty
            // cell.
            int panel_xy_num = 1;
            for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
            {
                for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                {
                    if (panelToDrawable[i, j] == 0)
                    {
                        panelToColor[i, j] = 0;
                    }
                    painting_combocheck[panel_xy_num] = 0;
                    panel_xy_num++;
                }
            }
            // conbo_flag is raised and obj_select reset to 0 only when an ordinary deletion
            // happened.
            if (target_del_flag == true)
            {
                conbo_flag = true;
                obj_select = 0;
                for (int i = MAIN_MOVE_MIN_X; i < MAX_X; i++)
                {
                    for (int j = MAIN_MOVE_MIN_Y; j < MAX_Y; j++)
                    {
                        panelToDrawable[i, j] = panelToDrawable[i, j];
                        panelToColor[i, j] = panelToColor[i, j];
                    }
                }
            }
        }
    }
    //--------------------

}
