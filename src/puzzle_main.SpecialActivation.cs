/*
 * Resolves a triggered special panel at board cell (x, y). With select_unique 1 it handles only a
 * type-6 item as a 3×3 burst. Otherwise it reads the item type from unique_panel through
 * unique_data and runs one of several effects: a targeted shot chosen from the clear objectives, a
 * row or column blast, a board-wide colour match, a 5×5 splash or a colour conversion. Every
 * branch works on the partial class's shared board arrays and delay tables, and deletes cells
 * through new_panel_del, while obstacle_damege_panel decides whether an obstacle-covered cell
 * survives. Specials caught in an effect are resolved by a recursive call with select_unique 0,
 * and each branch zeroes its item's unique_panel entry before doing its work so that a chained
 * call cannot fire the same item again.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class puzzle_main : MonoBehaviour
{
    /*********************
     * スペシャルアイテム処理
     ******************/
    //固定
    void unique_disposal(int x, int y, int select_unique)
    {
        // select_unique 1 is the path for a type-6 item, looked up by the panel's drawable id. Any
        // other value falls to the else branch, which looks the item up through unique_data
        // instead. With select_unique 1 and an entry other than 6, the call does nothing.
        if (select_unique == 1)
        {
            if (unique_panel[panelToDrawable[x, y]] == 6)
            {

                // setWaveCount and setWaveNum record at this cell that a wave effect is running
                // and which effect object it uses, indexed by the same drawable id as setWave.
                setWaveCount[x, y] = 1;
                setWaveNum[x, y] = panelToDrawable[x, y];

                setWave[panelToDrawable[x, y]].transform.localPosition = _instance[panelToDrawable[x, y]].transform.localPosition;
                // The effect is placed at the panel's local position and then moved 25 units back
                // along z, so it sits at a different depth from the panel.
                setWave[panelToDrawable[x, y]].transform.localPosition -= new Vector3(0, 0, 25);
                setWave[panelToDrawable[x, y]].gameObject.SetActive(true);    //表示ＯＮ

                // The entry is zeroed before any deletion so that a recursive call reached from a
                // neighbour no longer sees this item as special.
                unique_panel[panelToDrawable[x, y]] = 0;

                new_panel_del(x, y);

                panelToColor[x, y] = 0;

                // Both offsets run from -1 to 1, so the loops visit the 3×3 block around (x, y),
                // the centre included. At a board corner only the 4 in-range cells pass the bounds
                // test.
                for (int i2 = -1; i2 < 2; i2++)
                {
                    for (int i3 = -1; i3 < 2; i3++)
                    {
                        // The bounds test must come first in the && chain, because obstacle_type
                        // is indexed with the offset cell. Cells whose obstacle_type is 2 are left
                        // untouched by both painting and deletion.
                        if (i2 + x >= 0 && i2 + x < MAX_X && i3 + y >= 0 && i3 + y < MAX_Y && obstacle_type[x + i2, y + i3] != 2)
                        {
                            // Painting spreads only when the origin cell's painting value is
                            // exactly 2, and only onto cells still at 0. painting_flag marks that
                            // painting_panel changed.
                            if (painting_panel[x, y] == 2 && painting_panel[x + i2, y + i3] == 0)
                            {
                                painting_panel[x + i2, y + i3] = 1;
                                painting_flag = true;
                            }
                            // A neighbour is a deletion target only if it holds a plain colour
                            // (below 10), has a drawable panel, and is not itself a type-6 item.
                            if (panelToColor[x + i2, y + i3] < 10 && unique_panel[panelToDrawable[x + i2, y + i3]] != 6 && panelToDrawable[x + i2, y + i3] > 0)
                            {
                                bool del_flag6 = true;
                                if (obstacle_panel[x + i2, y + i3] > 0)
                                {
                                    // For a covered cell the obstacle takes the hit first, and the
                                    // bool returned by obstacle_damege_panel decides whether the
                                    // panel underneath is deleted in this pass.
                                    del_flag6 = obstacle_damege_panel(x + i2, y + i3, 2, obstacle_damage);
                                }
                                if (del_flag6 == true)
                                {
                                    unique_add_panel[panelToDrawable[x + i2, y + i3]] = 0;

                                    new_panel_del(x + i2, y + i3);

                                    panelToColor[x + i2, y + i3] = 0;

                                    // A deleted neighbour that carries another special is resolved
                                    // at once through the select_unique 0 path. Chains therefore
                                    // run depth-first before the loop moves on to the next
                                    // neighbour.
                                    if (unique_panel[unique_data[x + i2, y + i3]] > 0)
                                    {
                                        unique_disposal(x + i2, y + i3, 0);
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
        else
        {
            //特殊アイテム用範囲
            if (unique_panel[unique_data[x, y]] == 1)
            {
                // Type 1 fires one shot at a single cell picked by priority from the board. Both
                // the item entry and the cell's link to it are cleared first.
                unique_panel[unique_data[x, y]] = 0;
                unique_data[x, y] = 0;

                // The candidate lists are parallel arrays sized MAIN_PANEL. a3 counts plain
                // candidate panels, array9 and array10 hold their x and y, and array8 holds their
                // drawable id. Each hit list stores a candidate's a3 index and has its own
                // counter.
                int a3 = 0;
                int[] array8 = new int[MAIN_PANEL];
                int[] array9 = new int[MAIN_PANEL];
                int[] array10 = new int[MAIN_PANEL];
                int[] array11 = new int[MAIN_PANEL];
                int hit_count = 0;
                int[] array13 = new int[MAIN_PANEL];
                int hit_count_C = 0;
                int[] array15 = new int[MAIN_PANEL];
                int hit_countB = 0;
                int[] array17 = new int[MAIN_PANEL];
                int hit_countC = 0;
                int[] array19 = new int[MAIN_PANEL];
                int[] array20 = new int[MAIN_PANEL];
                int hit_countD = 0;
                int[] array22 = new int[MAIN_PANEL];
                int hit_countFC = 0;


                int[] array24 = new int[3];              //クリアー項目の３つを記録する配列
                int array24_set = 0;                     //記録した数

                int flag9 = -1;//１２番
                // Gathers the objective slots that are still unfinished: targets 1 and 2 are
                // compared with gameclear_count_s, and targets 3 and 4 with gameclear_count_e. A
                // slot can match at most one of the four tests, so the three passes add at most
                // three entries and array24 cannot overflow.
                for (int i9 = 0; i9 < 3; i9++)
                {
                    if (gameclear_target[i9] == 1 && gameclear_count_s[i9] < gametarget_count[i9])
                    {
                        array24[array24_set] = i9;
                        array24_set++;

                        if (gametarget[i9] == 12)//もしカウンターが総合的なものであれば
                        {
                            flag9 = i9;
                        }

                    }
                    if (gameclear_target[i9] == 2 && gameclear_count_s[i9] < gametarget_count[i9])
                    {
                        array24[array24_set] = i9;
                        array24_set++;
                    }
                    if (gameclear_target[i9] == 3 && gameclear_count_e[i9] < gametarget_count[i9])
                    {
                        array24[array24_set] = i9;
                        array24_set++;
                    }
                    if (gameclear_target[i9] == 4 && gameclear_count_e[i9] < gametarget_count[i9])
                    {
                        array24[array24_set] = i9;
                        array24_set++;
                    }
                }

                // One unfinished objective is picked at random. If none are unfinished,
                // Random.Range(0, 0) returns 0 and bet9 becomes array24[0], which is still its
                // default 0.
                int menber9 = Random.Range(0, array24_set);
                int bet9 = array24[menber9];//

                // An unfinished count-type objective (gametarget 12) always wins over the random
                // pick.
                if (flag9 >= 0)//総合的なデータがあればその番号をいれる
                {
                    bet9 = flag9;
                }

                // Scans the movable area once, filling every candidate list in the same pass.
                for (int i3 = MAIN_MOVE_MIN_X; i3 < MAX_X; i3++)
                {
                    for (int i4 = MAIN_MOVE_MIN_Y; i4 < MAX_Y; i4++)
                    {
                        // Moving panels (colour above 10) are collected only when the chosen
                        // objective's clear type is 3. Their coordinates go into array19 and
                        // array20.
                        if (panelToColor[i3, i4] > 10 && gameclear_target[bet9] == 3)//ムーブ系
                        {
                            array19[hit_countFC] = i3;
                            array20[hit_countFC] = i4;
                            hit_countFC++;
                        }
                        // Plain candidates hold a plain colour and a drawable panel, are not a
                        // type-6 item, and are not obstacle_type 2. Only these cells receive an a3
                        // index.
                        if (panelToColor[i3, i4] < 10 && panelToDrawable[i3, i4] > 0 && unique_panel[panelToDrawable[i3, i4]] != 6 && obstacle_type[i3, i4] != 2)
                        {
                            array8[a3] = panelToDrawable[i3, i4];
                            array9[a3] = i3;
                            array10[a3] = i4;

                            // For clear type 1, a candidate counts as a hit in one of two ways. If
                            // the objective is type 12, the cell must hold obstacle 8 or 9.
                            // Otherwise the panel's colour must equal the target value.
                            if (gameclear_target[bet9] == 1)
                            {
                                if (gametarget[bet9] == 12)
                                {
                                    if (obstacle_panel[i3, i4] == 8 || obstacle_panel[i3, i4] == 9)//あたり
                                    {
                                        array13[hit_count] = a3;   //先頭
                                        hit_count++;
                                    }
                                }
                                else
                                {
                                    if (panelToColor[i3, i4] == gametarget[bet9])//あたり
                                    {
                                        array13[hit_count] = a3;   //先頭
                                        hit_count++;
                                    }
                                }
                            }

                            // When the firing cell is painted, every unpainted candidate is
                            // recorded so that the shot can extend the painting.
                            if (painting_panel[x, y] > 0 && obstacle_type[i3, i4] != 2 && painting_panel[i3, i4] == 0)
                            {
                                array11[hit_count_C] = a3;
                                hit_count_C++;
                            }
                            // This block runs for covered cells, or for every candidate when a
                            // type-12 objective exists. It decides whether the cell goes into the
                            // block list (array22) or the obstacle lists (array15 and array17).
                            if (obstacle_panel[i3, i4] > 0 || flag9 >= 0)//色揃えで該当するコマがあれば
                            {
                                bool false1021 = false;
                                bool false1022 = false;

                                // Obstacle 7 always goes to array22, which is checked first when
                                // the target is picked, whatever the objective.
                                if (obstacle_panel[i3, i4] == 7)//ブロックはたたき消さない
                                {
                                    false1022 = false;
                                    array22[hit_countD] = a3;
                                    hit_countD++;
                                }
                                else
                                {
                                    // false1021 records that one of the gametarget rules below
                                    // applied, and false1022 records whether the cell is worth
                                    // hitting for that objective. For example, gametarget 2 marks
                                    // only obstacle 4 as worth hitting. Gametarget 4, or any
                                    // type-12 objective, marks obstacle 9, or obstacle 4 holding
                                    // 8.
                                    if (gametarget[bet9] == 1)
                                    {
                                        if (obstacle_panel[i3, i4] == 3)//凍らせて叩くかどうか。凍っても叩く
                                        {
                                            false1022 = true;
                                        }
                                        if (obstacle_panel[i3, i4] == 4 && obstacle_in_panel[i3, i4] == 11)//凍ってないので叩かない
                                        {
                                            false1022 = true;
                                        }
                                        false1021 = true;
                                    }
                                    if (gametarget[bet9] == 2)
                                    {
                                        if (obstacle_panel[i3, i4] == 4)//凍らせて叩くかどうか。凍っても叩く
                                        {
                                            false1022 = true;
                                        }
                                        false1021 = true;
                                    }
                                    if (gametarget[bet9] == 3)
                                    {
                                        if (obstacle_panel[i3, i4] == 7)//ただたたきつけるかどうかだけ
                                        {
                                            false1022 = true;
                                        }
                                        false1021 = true;
                                    }
                                    if (gametarget[bet9] == 4 || flag9 >= 0)
                                    {
                                        if (obstacle_panel[i3, i4] == 9)//凍らせて叩くかどうか。凍っても叩く
                                        {
                                            false1022 = true;
                                        }
                                        if (obstacle_panel[i3, i4] == 4 && obstacle_in_panel[i3, i4] == 8)//凍ってないので叩かない
                                        {
                                            false1022 = true;
                                        }
                                        false1021 = true;
                                    }
                                    if (gametarget[bet9] == 10)
                                    {
                                        if (obstacle_panel[i3, i4] == 10)//ただたたきつけるかどうかだけ
                                        {
                                            false1022 = true;
                                        }
                                        false1021 = true;
                                    }
                                }



                                // If the objective's gametarget has no rule above, any covered
                                // cell counts as worth hitting.
                                if (false1021 == false)//条件にない場合はどうせたたく
                                {
                                    false1022 = true;
                                }


                                if (false1022 == true)
                                {

                                    // Only clear type 4 or a type-12 objective fills array15.
                                    // Cells on row MAIN_MOVE_MAX_Y are also copied into array17,
                                    // which is preferred over array15.
                                    if (gameclear_target[bet9] == 4 || flag9 >= 0)
                                    {
                                        array15[hit_countB] = a3;   //先頭
                                        hit_countB++;

                                        if (MAIN_MOVE_MAX_Y == i4)
                                        {
                                            array17[hit_countC] = a3;
                                            hit_countC++;
                                        }
                                    }
                                }
                            }
                            // a3 advances only for plain candidates, so the indices stored in the
                            // hit lists line up with array8, array9 and array10.
                            a3++;
                        }
                    }
                }


                // A random candidate index is drawn, then redrawn up to 11 more times while it is
                // 0. With a3 of 0 or 1, Random.Range always returns 0, the loop gives up and the
                // shot is skipped. With a3 of 2, all 12 draws come up 0 about once in 4096 calls.
                int menber6 = Random.Range(0, a3);
                int ENUM = 0;//エラーが出たときの回避用
                while (menber6 == 0)
                {
                    menber6 = Random.Range(0, a3);
                    ENUM++;
                    if (ENUM > 10)
                    {
                        break;
                    }
                }

                // Everything below, including the priority lists, runs only when the random draw
                // produced a non-zero index.
                if (menber6 > 0)
                {
                    bool false1 = false;

                    // The final target is chosen in this priority order: block cells (array22),
                    // then bottom-row obstacle cells (array17), then any obstacle cell (array15),
                    // then a cell found from a moving panel's direction, then objective hits
                    // (array13), then a paintable cell (array11). If none of these apply, the
                    // random draw stands.
                    if (hit_countD > 0)
                    {
                        int menber1 = Random.Range(0, hit_countD);
                        menber6 = array22[menber1];
                        false1 = true;
                    }
                    else if (false1 == false && hit_countB > 0)
                    {

                        if (hit_countC > 0)
                        {
                            int menberC = Random.Range(0, hit_countC);
                            menber6 = array17[menberC];
                            false1 = true;
                        }
                        else
                        {
                            int menberC = Random.Range(0, hit_countB);
                            menber6 = array15[menberC];
                            false1 = true;
                        }
                    }



                    if (false1 == false && hit_countFC > 0)
                    {
                        int menberED = Random.Range(0, hit_countFC);
                        int C6 = array19[menberED];
                        int C7 = array20[menberED];
                        int false6 = 0;
                        int false7 = 0;

                        // move_panel values 1, 2 and 3 pick the neighbour at x-1, x+1 or y+1 of
                        // the moving panel. Each is taken only if it is in range, is not a type-6
                        // item and is not obstacle_type 2.
                        if (move_panel[array19[menberED], array20[menberED]] == 1 && C6 - 1 >= 0 && unique_panel[panelToDrawable[C6 - 1, C7]] != 6 && obstacle_type[C6 - 1, C7] != 2)
                        {
                            false1 = true;
                            false6 = C6 - 1;
                            false7 = C7;
                        }
                        if (move_panel[array19[menberED], array20[menberED]] == 2 && C6 + 1 <= MAIN_MOVE_MAX_X && unique_panel[panelToDrawable[C6 + 1, C7]] != 6 && obstacle_type[C6 + 1, C7] != 2)
                        {
                            false1 = true;
                            false6 = C6 + 1;
                            false7 = C7;
                        }
                        if (move_panel[array19[menberED], array20[menberED]] == 3 && C7 + 1 <= MAIN_MOVE_MAX_Y && unique_panel[panelToDrawable[C6, C7 + 1]] != 6 && obstacle_type[C6, C7 + 1] != 2)
                        {
                            false1 = true;
                            false6 = C6;
                            false7 = C7 + 1;
                        }
                        // move_panel 4 walks from the moving panel toward lower y until it finds a
                        // plain, drawable, non-type-6 cell that is not obstacle_type 2. It stops
                        // without a match if it runs past y 0.
                        if (move_panel[array19[menberED], array20[menberED]] == 4)
                        {
                            bool false42 = true;
                            while (false42)
                            {
                                if (C7 - 1 >= 0)
                                {
                                    if (panelToDrawable[C6, C7 - 1] > 0 && unique_panel[panelToDrawable[C6, C7 - 1]] != 6 && obstacle_type[C6, C7 - 1] != 2 && panelToColor[C6, C7 - 1] < 10)
                                    {
                                        false1 = true;
                                        false6 = C6;
                                        false7 = C7 - 1;
                                        false42 = false;
                                    }
                                    else
                                    {
                                        C7--;
                                    }
                                }
                                else
                                {
                                    false42 = false;
                                }
                            }
                        }
                        // The chosen cell is written into slot 0 of array9 and array10, and
                        // menber6 is set to 0, so the common lookup below reads this cell. This
                        // overwrites candidate 0's coordinates.
                        if (false1 == true)
                        {
                            menber6 = 0;
                            array9[0] = false6;
                            array10[0] = false7;
                        }
                    }


                    if (false1 == false && hit_count > 0)
                    {
                        int menber1 = Random.Range(0, hit_count);
                        menber6 = array13[menber1];
                        false1 = true;
                    }

                    if (false1 == false && hit_count_C > 0)//とにかく近くにぬり替われるところが有ったら必ずぬりかえる
                    {
                        int menber1 = Random.Range(0, hit_count_C);
                        menber6 = array11[menber1];
                        false1 = true;
                    }

                    // array16 and array18 are the x and y of the cell the shot lands on.
                    int array16 = array9[menber6];
                    int array18 = array10[menber6];


                    unique_add_panel[panelToDrawable[array16, array18]] = 0;//配置後下げ


                    // A painted firing cell paints the target with value 4, not the 1 used by the
                    // area effects.
                    if (painting_panel[x, y] > 0 && painting_panel[array16, array18] == 0)
                    {
                        painting_panel[array16, array18] = 4;
                    }



                    // shot_data marks the target, and shot_setX and shot_setY store the firing
                    // cell's coordinates with it. shot_flag signals that a shot is pending.
                    shot_data[array16, array18] = 1;

                    shot_setX[array16, array18] = x;
                    shot_setY[array16, array18] = y;
                    shot_flag = true;




                    // A covered target that is not obstacle_type 2 is never deleted here. Obstacle
                    // values of 3 or more take a delayed hit, while values 1 and 2 are left as
                    // they are.
                    bool false2 = true;
                    if (obstacle_panel[array16, array18] > 0 && obstacle_type[array16, array18] != 2)
                    {
                        false2 = false;

                        if (obstacle_panel[array16, array18] >= 3)//凍ってる場合叩かない
                        {
                            // The hit is delayed by the firing cell's delay, and shot_lag keeps
                            // the firing cell's delay number for the target.
                            del_time_count[array16, array18] += del_time_setlag[del_time_number[x, y]];
                            shot_lag[array16, array18] = del_time_number[x, y];

                            del_time_lag[array16, array18] = 2;


                            obstacle_damege_torn[array16, array18] = 1;

                            obstacle_damege_panel(array16, array18, 2, obstacle_damage);
                        }
                    }

                    if (false2 == true)
                    {
                        // An uncovered target scores 60 and is deleted with the firing cell's
                        // delay added to its countdown. Any special it held is then chained.
                        score_count += 60;

                        del_time_lag[array16, array18] = 2;
                        del_time_count[array16, array18] += del_time_setlag[del_time_number[x, y]];
                        shot_lag[array16, array18] = del_time_number[x, y];
                        new_panel_del(array16, array18);
                        panelToColor[array16, array18] = 0;
                        if (unique_panel[unique_data[array16, array18]] > 0)
                        {
                            unique_disposal(array16, array18, 0);
                        }
                    }
                }
            }

            // Type 2 clears the whole row y. The fire effect plays only when the firing cell's
            // delay is 0, so an item reached with a non-zero delay runs its effect without
            // starting another fire object.
            if (unique_panel[unique_data[x, y]] == 2)//特殊アイテム横火魔法
            {
                if (del_time_setlag[del_time_number[x, y]] == 0)
                {
                    setFire[unique_data[x, y]].gameObject.SetActive(true);
                    setFire[unique_data[x, y]].transform.localPosition = _instance[unique_data[x, y]].transform.localPosition;
                    setFire[unique_data[x, y]].transform.localEulerAngles = new Vector3(0, -90, 0);
                    setFire[unique_data[x, y]].Play();
                }

                unique_panel[unique_data[x, y]] = 0;
                unique_data[x, y] = 0;

                // The first pass paints and deletes along the row. Specials found in the row are
                // resolved only in the second pass below, after every cell in the row has been
                // handled.
                for (int a2 = 0; a2 < MAX_X; a2++)
                {
                    // Painting spreads along the row when the firing cell's painting value is 1 or
                    // 2.
                    if (painting_panel[x, y] == 2 || painting_panel[x, y] == 1)//ぬりかえるパネル
                    {
                        if (painting_panel[a2, y] == 0 && obstacle_type[a2, y] != 2)
                        {
                            painting_panel[a2, y] = 1;
                            painting_flag = true;
                        }
                    }
                    // Cells are skipped if they hold a moving colour, have no drawable panel, are
                    // obstacle_type 2, or have a non-zero unique_effect.
                    if (panelToColor[a2, y] < 10 && panelToDrawable[a2, y] > 0 && obstacle_type[a2, y] != 2 && unique_effect[a2, y] == 0)
                    {
                        if (unique_panel[panelToDrawable[a2, y]] != 6)
                        {
                            // select is the delay step from the firing column: 4 per cell of
                            // distance. With x = 2, a cell at column 5 gets 12, so the blast
                            // spreads outward.
                            int select = 0;
                            if (x > a2)
                            {
                                select = (x - a2) * 4;
                            }
                            else
                            {
                                select = (a2 - x) * 4;
                            }

                            bool del_flag4 = true;

                            if (obstacle_panel[a2, y] > 0)
                            {
                                // set_timelag holds this cell's total delay only for the
                                // obstacle_damege_panel call, and is put back to 0 right after it.
                                set_timelag = del_time_setlag[del_time_number[x, y]] + select;
                                del_flag4 = obstacle_damege_panel(a2, y, 2, obstacle_damage);
                                set_timelag = 0;
                            }

                            // A cell whose combocheck_data points at a set unique_add_panel entry
                            // is kept, even if its obstacle gave way.
                            if (unique_add_panel[combocheck_data[a2, y]] > 0)//特殊アイテムであれば
                            {
                                del_flag4 = false;
                            }
                            // A painted cell with no pending painting delay gets the same total
                            // delay as the deletion.
                            if (painting_panel[a2, y] == 1 && painting_lag[a2, y] == 0)
                            {
                                painting_lag[a2, y] += del_time_setlag[del_time_number[x, y]] + select;
                            }
                            if (del_flag4 == true)
                            {
                                score_count += 60;
                                unique_add_panel[panelToDrawable[a2, y]] = 0;
                                new_panel_del(a2, y);
                                panelToColor[a2, y] = 0;

                                // The total delay is stored under the hit cell's delay number, so
                                // a special at that cell fires later when the second pass chains
                                // into it. For example, a firing delay of 8 plus a select of 12
                                // gives 20.
                                del_time_setlag[del_time_number[a2, y]] = del_time_setlag[del_time_number[x, y]] + select;
                            }
                        }
                    }
                }
                // The second pass resolves each remaining special in the row recursively, and each
                // inherits the delay stored above.
                for (int a3 = 0; a3 < MAX_X; a3++)
                {
                    if (unique_panel[unique_data[a3, y]] > 0)//スペシャルであれば
                    {
                        unique_disposal(a3, y, 0);
                    }
                }
            }




            // Type 3 is the column version of type 2. The same steps run along column x, with the
            // delay step measured from y.
            if (unique_panel[unique_data[x, y]] == 3)//特殊アイテム縦火魔法
            {
                if (del_time_setlag[del_time_number[x, y]] == 0)
                {
                    setFire[unique_data[x, y]].gameObject.SetActive(true);
                    setFire[unique_data[x, y]].transform.localPosition = _instance[unique_data[x, y]].transform.localPosition;
                    setFire[unique_data[x, y]].transform.localEulerAngles = new Vector3(90, -90, 0);
                    setFire[unique_data[x, y]].Play();
                }
                unique_panel[unique_data[x, y]] = 0;
                unique_data[x, y] = 0;

                for (int a3 = 0; a3 < MAX_X; a3++)
                {
                    if (painting_panel[x, y] == 2 || painting_panel[x, y] == 1)//ぬりかえるパネル
                    {
                        if (painting_panel[x, a3] == 0 && obstacle_type[x, a3] != 2)
                        {
                            painting_panel[x, a3] = 1;
                            painting_flag = true;
                        }
                    }
                    if (panelToColor[x, a3] < 10 && panelToDrawable[x, a3] > 0 && obstacle_type[x, a3] != 2 && unique_effect[x, a3] == 0)
                    {
                        if (unique_panel[panelToDrawable[x, a3]] != 6)
                        {
                            int select = 0;
                            if (y > a3)
                            {
                                select = (y - a3) * 4;
                            }
                            else
                            {
                                select = (a3 - y) * 4;
                            }

                            bool del_flag5 = true;

                            if (obstacle_panel[x, a3] > 0)
                            {
                                set_timelag = del_time_setlag[del_time_number[x, y]] + select;
                                del_flag5 = obstacle_damege_panel(x, a3, 2, obstacle_damage);
                                set_timelag = 0;
                            }

                            if (unique_add_panel[combocheck_data[x, a3]] > 0)//特殊アイテムであれば
                            {
                                del_flag5 = false;
                            }
                            if (painting_panel[x, a3] == 1 && painting_lag[x, a3] == 0)
                            {
                                painting_lag[x, a3] += del_time_setlag[del_time_number[x, y]] + select;
                            }
                            if (del_flag5 == true)
                            {
                                unique_add_panel[panelToDrawable[x, a3]] = 0;
                                score_count += 60;
                                new_panel_del(x, a3);
                                panelToColor[x, a3] = 0;
                                // As in the row blast, the cell's delay is stored for a chained
                                // special to use.
                                del_time_setlag[del_time_number[x, a3]] = del_time_setlag[del_time_number[x, y]] + select;
                            }
                        }
                    }
                }
                // Specials in the column are resolved only after the whole column has been
                // processed.
                for (int a3 = 0; a3 < MAX_X; a3++)
                {
                    if (unique_panel[unique_data[x, a3]] > 0)//スペシャルであれば
                    {
                        unique_disposal(x, a3, 0);
                    }
                }
            }


            // Type 4 matches one colour across the board. Only the unique_panel entry is cleared
            // here, and unique_data and unique_color are cleared at the end of the method.
            if (unique_panel[unique_data[x, y]] == 4)//特殊アイテム光１パネル游光
            {
                unique_panel[unique_data[x, y]] = 0;
                // When color_bom_oll_flag is set, the item is used up with no effect.
                if (color_bom_oll_flag == false)
                {
                    // If no plain colour is stored (0, or a moving colour above 10), the most
                    // common plain colour on the board is used instead.
                    if (unique_color[x, y] == 0 || unique_color[x, y] > 10)
                    {
                        int[] colorbom = new int[COLOR_SET];
                        for (int colorbomX = MAIN_MOVE_MIN_X; colorbomX < MAX_X; colorbomX++)
                        {
                            for (int colorbomY = MAIN_MOVE_MIN_Y; colorbomY < MAX_Y; colorbomY++)
                            {
                                // Counts colours 1 to 9. COLOR_SET must be larger than any plain
                                // colour present for the count to stay within the array.
                                if (panelToColor[colorbomX, colorbomY] > 0 && panelToColor[colorbomX, colorbomY] < 10)
                                {
                                    colorbom[panelToColor[colorbomX, colorbomY]]++;
                                }
                            }
                        }
                        int colorbomTR = 0;
                        int colorbomNP = 0;
                        // Ties keep the lowest colour, because only a strictly larger count
                        // replaces the choice. Counts of 5, 7 and 7 for colours 1, 2 and 3 pick
                        // colour 2. An empty board leaves 0, which makes the branch below do
                        // nothing.
                        for (int colorbomQ = 1; colorbomQ < COLOR_SET; colorbomQ++)
                        {
                            if (colorbom[colorbomQ] > colorbomTR)
                            {
                                colorbomTR = colorbom[colorbomQ];
                                colorbomNP = colorbomQ;
                            }
                        }

                        unique_color[x, y] = colorbomNP;
                    }

                    // rainbow_loop01 is set to loop and played only when menu.player_se is true.
                    if (menu.player_se == true)
                    {
                        rainbow_loop01.loop = true;
                        rainbow_loop01.Play();
                    }

                    if (unique_color[x, y] > 0)
                    {
                        lightHE_set[unique_data[x, y]].transform.localPosition = _instance[unique_data[x, y]].transform.localPosition;
                        lightHE_set[unique_data[x, y]].gameObject.SetActive(true);
                        lightHE_set[unique_data[x, y]].Play();
                        int X1 = 1;
                        for (int X2 = MAIN_MOVE_MIN_X; X2 < MAX_X; X2++)
                        {
                            for (int X3 = MAIN_MOVE_MIN_Y; X3 < MAX_Y; X3++)
                            {
                                // Every drawable cell of the chosen colour is a target, except
                                // obstacle_type 2. Obstacles are damaged first and may keep the
                                // panel.
                                if (panelToDrawable[X2, X3] > 0 && unique_color[x, y] == panelToColor[X2, X3] && obstacle_type[X2, X3] != 2)
                                {
                                    bool X6 = true;
                                    if (obstacle_panel[X2, X3] > 0)
                                    {
                                        X6 = obstacle_damege_panel(X2, X3, 2, obstacle_damage);
                                    }

                                    if (unique_add_panel[combocheck_data[X2, X3]] > 0)//特殊アイテムであれば
                                    {
                                        X6 = false;
                                    }

                                    if (X6 == true)
                                    {
                                        // Targets are not deleted here. colorE_data gives each one
                                        // a staggered timer of 5, 10, 15 and so on in scan order,
                                        // colorE_setX and colorE_setY hold the bomb's cell, and
                                        // color_bom_flag signals that timers are pending.
                                        colorE_data[X2, X3] = X1 * 5;

                                        colorE_setX[X2, X3] = x;
                                        colorE_setY[X2, X3] = y;
                                        color_bom_flag = true;
                                        X1++;//カウント
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Type 5 hits a 5×5 square around (x, y). Its outer ring gets an impulse marker, and
            // the inner 3×3, minus the centre, is deleted.
            if (unique_panel[unique_data[x, y]] == 5)//特殊アイテムスプラッシュ
            {
                setWaveCount[x, y] = 1;
                setWaveNum[x, y] = unique_data[x, y];
                unique_panel[unique_data[x, y]] = 0;


                setWave[unique_data[x, y]].transform.localPosition = _instance[unique_data[x, y]].transform.localPosition;
                setWave[unique_data[x, y]].gameObject.SetActive(true);    //表示ＯＮ
                setWave[unique_data[x, y]].transform.localPosition -= new Vector3(0, 0, 25);


                // P2 to P3 and P6 to P7 give offsets of -2 to 2 on each axis. P3 and P7 are
                // exclusive, so the ring's far edges are P3 - 1 and P7 - 1, which is +2.
                int P2 = -2;
                int P3 = 3;
                int P6 = -2;
                int P7 = 3;

                for (int i2 = P2; i2 < P3; i2++)
                {
                    for (int i3 = P6; i3 < P7; i3++)
                    {
                        if (i2 + x >= 0 && i2 + x < MAX_X && i3 + y >= 0 && i3 + y < MAX_Y && obstacle_type[x + i2, y + i3] != 2)
                        {
                            // A cell is on the ring when either offset is at an edge; a full ring
                            // has 16 cells.
                            if (P2 == i2 || P3 - 1 == i2 || P6 == i3 || P7 - 1 == i3)
                            {
                                if (panelToDrawable[x + i2, y + i3] > 0)
                                {
                                    // A ring cell with no impulse yet takes the firing cell's
                                    // delay, its own drawable id and a shortened impulse_times,
                                    // then a code for its place on the ring.
                                    if (impulse_check_box[x + i2, y + i3] == 0)
                                    {
                                        impulse_lag_box[x + i2, y + i3] = del_time_setlag[del_time_number[x, y]];
                                        impulse_number_box[x + i2, y + i3] = panelToDrawable[x + i2, y + i3];
                                        // impulse_times is lowered by 16 plus the firing cell's
                                        // del_time_count. For example, a count of 4 takes 20 off.
                                        impulse_times[x + i2, y + i3] -= 16 + del_time_count[x, y];
                                        // Corner codes are 6 for (-2, -2), 7 for (-2, +2), 8 for
                                        // (+2, +2) and 5 for (+2, -2). Edge codes are 2 for x -2,
                                        // 1 for x +2, 3 for y +2 and 4 for y -2. Corners are
                                        // tested first, so they never fall through to an edge
                                        // code.
                                        if (P2 == i2 && P6 == i3)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 6;
                                        }
                                        else if (P2 == i2 && P7 - 1 == i3)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 7;
                                        }
                                        else if (P3 - 1 == i2 && P7 - 1 == i3)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 8;
                                        }
                                        else if (P3 - 1 == i2 && P6 == i3)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 5;
                                        }
                                        else if (P2 == i2)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 2;
                                        }
                                        else if (P3 - 1 == i2)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 1;
                                        }
                                        else if (P7 - 1 == i3)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 3;
                                        }
                                        else if (P6 == i3)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 4;
                                        }

                                        impulse_check_flag = true;
                                    }
                                    else
                                    {
                                        // A ring cell already marked by another splash is set to 9
                                        // once, and a code of 9 or more is left alone.
                                        if (impulse_check_box[x + i2, y + i3] < 9)
                                        {
                                            impulse_check_box[x + i2, y + i3] = 9;
                                            impulse_check_flag = true;
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // The centre is the splash item itself and is skipped.
                                if (i2 == 0 && i3 == 0)//当たり判定用なので0であれば対象は省く
                                {
                                    continue;
                                }

                                // With a painted firing cell, every inner cell still at 0 is
                                // painted, and painting_flag is raised whether or not any cell
                                // changed.
                                if (painting_panel[x, y] > 0)
                                {
                                    if (painting_panel[x + i2, y + i3] == 0)
                                    {
                                        painting_panel[x + i2, y + i3] = 1;
                                    }
                                    painting_flag = true;
                                }

                                // This is the same plain-panel test used by the other area
                                // effects, so moving colours, type-6 items and obstacle_type 2
                                // cells survive.
                                if (panelToColor[x + i2, y + i3] < 10 && unique_panel[panelToDrawable[x + i2, y + i3]] != 6 && panelToDrawable[x + i2, y + i3] > 0 && obstacle_type[x + i2, y + i3] != 2)
                                {
                                    bool x6 = true;
                                    if (obstacle_panel[x + i2, y + i3] > 0)
                                    {
                                        //通常１　特殊アイテム２　スプラッシュの◯効果　３　に隙間をあけた効果　４壁アクションⅢ代用
                                        //消すときのラグ
                                        del_time_lag[x + i2, y + i3] = 3;
                                        del_movees_spFlag[panelToDrawable[x + i2, y + i3]] = true;
                                        del_time_lag[x + i2, y + i3] = 4;



                                        // Inner cells use the firing cell's delay plus a flat 20,
                                        // not a distance step.
                                        set_timelag = del_time_setlag[del_time_number[x, y]] + 20;

                                        x6 = obstacle_damege_panel(x + i2, y + i3, 2, obstacle_damage);

                                        set_timelag = 0;

                                    }
                                    if (painting_panel[x + i2, y + i3] == 1)
                                    {
                                        painting_lag[x + i2, y + i3] += del_time_setlag[del_time_number[x, y]] + 20;
                                    }

                                    if (unique_add_panel[combocheck_data[x + i2, y + i3]] > 0)//特殊アイテムであれば
                                    {
                                        x6 = false;
                                    }
                                    // Deleted inner cells score 60 and are marked in
                                    // setWaveStandby. Specials among them chain at once rather
                                    // than after the loop.
                                    if (x6 == true)
                                    {
                                        score_count += 60;
                                        unique_add_panel[panelToDrawable[x + i2, y + i3]] = 0;
                                        del_movees_spFlag[panelToDrawable[x + i2, y + i3]] = true;
                                        setWaveStandby[x + i2, y + i3] = 1;//配置候補



                                        //消すときのラグ
                                        del_time_lag[x + i2, y + i3] = 4;

                                        del_time_count[x + i2, y + i3] += del_time_setlag[del_time_number[x, y]] + 20;
                                        new_panel_del(x + i2, y + i3);
                                        panelToColor[x + i2, y + i3] = 0;

                                        if (unique_panel[unique_data[x + i2, y + i3]] > 0)//特殊アイテムであれば
                                        {
                                            unique_disposal(x + i2, y + i3, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Type 7 recolours every drawable panel of unique_color to unique_back_color and swaps
            // its sprite; nothing is deleted.
            if (unique_panel[unique_data[x, y]] == 7)//特殊アイテム色変換
            {

                unique_panel[unique_data[x, y]] = 0;
                //画像変換
                if (unique_color[x, y] > 0)
                {
                    for (int a3 = MAIN_MOVE_MIN_X; a3 < MAX_X; a3++)
                    {
                        for (int a4 = MAIN_MOVE_MIN_Y; a4 < MAX_Y; a4++)
                        {
                            // unique_back_color must be above 0 for a cell to change, so a 0
                            // leaves the board as it was.
                            if (unique_color[x, y] == panelToColor[a3, a4] && panelToDrawable[a3, a4] > 0 && unique_back_color[x, y] > 0)
                            {
                                panelToColor[a3, a4] = unique_back_color[x, y];

                                GameObject gameObject20;
                                // Sprites exist only for colours 1 to 6. Any other new colour
                                // changes the value in panelToColor but keeps the old image on the
                                // child named Image.
                                if (panelToColor[a3, a4] == 1)
                                {
                                    gameObject20 = _instance[panelToDrawable[a3, a4]].transform.Find("Image").gameObject;
                                    gameObject20.GetComponent<SpriteRenderer>().sprite = sp_image1;
                                }
                                if (panelToColor[a3, a4] == 2)
                                {
                                    gameObject20 = _instance[panelToDrawable[a3, a4]].transform.Find("Image").gameObject;
                                    gameObject20.GetComponent<SpriteRenderer>().sprite = sp_image2;
                                }
                                if (panelToColor[a3, a4] == 3)
                                {
                                    gameObject20 = _instance[panelToDrawable[a3, a4]].transform.Find("Image").gameObject;
                                    gameObject20.GetComponent<SpriteRenderer>().sprite = sp_image3;
                                }
                                if (panelToColor[a3, a4] == 4)
                                {
                                    gameObject20 = _instance[panelToDrawable[a3, a4]].transform.Find("Image").gameObject;
                                    gameObject20.GetComponent<SpriteRenderer>().sprite = sp_image4;
                                }
                                if (panelToColor[a3, a4] == 5)
                                {
                                    gameObject20 = _instance[panelToDrawable[a3, a4]].transform.Find("Image").gameObject;
                                    gameObject20.GetComponent<SpriteRenderer>().sprite = sp_image5;
                                }
                                if (panelToColor[a3, a4] == 6)
                                {
                                    gameObject20 = _instance[panelToDrawable[a3, a4]].transform.Find("Image").gameObject;
                                    gameObject20.GetComponent<SpriteRenderer>().sprite = sp_image6;
                                }


                            }
                        }
                    }
                }

            }

            // A cell whose linked entry is not 6 loses its link and stored colour. The type 4, 5
            // and 7 branches, which clear only the unique_panel entry, therefore end with the cell
            // fully reset.
            if (unique_panel[unique_data[x, y]] != 6)//スペシャルで落ちた場合
            {
                unique_data[x, y] = 0;
                unique_color[x, y] = 0;
            }
        }
    }


}
