/*
 * Runs the stage-select item loadout, the drag and swipe input for the scout and base screens, the
 * life-recovery dialog and the in-app purchase flow for the menu. itemsetBox opens or closes a
 * picker for one of three loadout slots, and itemsetCheckBox applies the pick. Both share
 * item_select_check (which slot's picker is open, 0 for none), item_setcheck (the item in each
 * slot, indices 1–3) and player_itemList (stock per item, indices 1–5), and they move one unit
 * between stock and slot. The touch handlers read mouse state and add up Time.deltaTime on each
 * call, so they act as per-frame polls; scout_setup reads the tapPoint, currentTapPoint and
 * swipe_on values that touch_scout_Event leaves behind. life_oll and shop_setup are state machines
 * keyed on menu_switch_num and menu_switchcount, and OnPurchaseCompleted moves the shop into state
 * 32 after it posts the receipt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Networking;

public partial class menu : MonoBehaviour
{
    /// <summary>
    /// Opens or closes the item picker for loadout slot selectNum (1–3). The slot is usable only if
    /// the player's character level allows it. If the picker is already open for the same slot, the
    /// call closes it instead, so tapping a slot button twice toggles it.
    /// </summary>
    public void itemsetBox(int selectNum)
    {
        GameObject item_box = stage_select_menu.transform.Find("item_box").gameObject;
        GameObject squire = item_box.transform.Find("botom").gameObject;
        // Clears setup_data, then keeps the last status row whose first comma field equals
        // player_chara_id. The code relies on such a row existing: with none, setup_data stays
        // empty, Split returns one element, and str_set[3] throws.
        setup_data = string.Empty;
        for (int i=0; i < chara_data_count; i++)
        {
            if (chara_database_status[i] != string.Empty)
            {
                string[] str_s = chara_database_status[i].Split(',');
                int nums = int.Parse(str_s[0]);
                if (nums == player_chara_id)
                {
                    setup_data = chara_database_status[i];
                }
            }
        }
        // ","[0] is the comma char. Field 3 of the character row is read as the level that gates
        // the slots.
        string[] str_set = setup_data.Split(","[0]);
        int chara_lv = int.Parse(str_set[3]);

        // Slot 1 is always open, slot 2 needs level 30 or more, and slot 3 needs level 50 or more.
        // For example, a level 35 character can open slots 1 and 2, but selecting 3 plays the
        // error sound at the bottom instead.
        bool use_select = false;
        if (selectNum == 1) { use_select = true; }
        if (selectNum == 2 && chara_lv >= 30) { use_select = true; }
        if (selectNum == 3 && chara_lv >= 50) { use_select = true; }
        if (use_select)
        {
            item_box.SetActive(true);
            if (selectNum == 1)
            {
                // The do/while(false) has no break inside it, so it runs exactly once and works as
                // a plain block.
                do
                {
                    // item_select_check holds the slot whose picker is open. A different value,
                    // including 0 for closed, means open or switch the picker to this slot. An
                    // equal value means close it.
                    if (item_select_check != 1)
                    {
                        if (player_se) { pi_01.PlayOneShot(pi_01.clip); }
                        GameObject item_sets = stage_select_menu.transform.Find("item_set").gameObject;
                        // The pointer under the box is moved to sit below the chosen slot: x is
                        // -0.025, 0.19 and 0.407 for slots 1, 2 and 3.
                        squire.transform.localPosition = new Vector3(-0.025f, -0.534f, 0);
                        item_box.GetComponent<Image>().sprite = itemsets1;
                        GameObject items = item_sets.transform.Find("items_1").gameObject;
                        // The box is placed at the loadout row's height, then raised by 0.8 times
                        // its own vertical scale so it sits above the row.
                        item_box.transform.localPosition = new Vector3(0, item_sets.transform.localPosition.y, 0);
                        item_box.transform.localPosition += new Vector3(0, item_box.transform.localScale.y * 0.8f,0);
                        item_select_check = 1;
                        GameObject select_num = item_box.transform.Find("select_c").gameObject;
                        // Holds one x position per picker entry. Entries 1–5 are items and entry 6
                        // is the clear option that itemsetCheckBox treats as unequip. Only the
                        // first six values are indexed by the loop. For example, if
                        // item_setcheck[1] is 3, the marker goes to x = -0.076.
                        float[] num_pos = new float[7] { -0.377f, -0.227f, -0.076f, 0.077f, 0.227f, 0.377f, 0.477f };
                        for (int i = 0; i < 6; i++)
                        {
                            int num = i + 1;
                            if (item_setcheck[1] == num)
                            {
                                select_num.SetActive(true);
                                select_num.transform.localPosition = new Vector3(num_pos[i], -0.08f, 0);
                            }
                            // Entry 6 has no item icon or count to refresh, so the rest of the
                            // loop body is skipped for it.
                            if (num == 6) { continue; }
                            GameObject item_set = item_box.transform.Find("item_set" + num).gameObject;
                            // An icon is drawn fully transparent when the player holds none of
                            // that item, or when it is already equipped in any of the three slots.
                            // Otherwise it is opaque. The count digits are still refreshed in
                            // every case.
                            if (player_itemList[num] == 0)
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                            }else if (item_setcheck[1] == num || item_setcheck[2] == num || item_setcheck[3] == num)
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                            }
                            else
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                            }
                            itemlist_count(item_set, player_itemList[num]);
                        }
                        // An empty slot (0) matches no entry, so the marker is hidden here.
                        // Otherwise it stays where the loop placed it.
                        if (item_setcheck[1] == 0)
                        {
                            select_num.SetActive(false);
                        }
                    }
                    else
                    {
                        // Second tap on the same slot closes the picker and sets item_select_check
                        // back to 0. itemsetCheckBox then ignores picks until a slot is opened
                        // again.
                        if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                        item_box.SetActive(false);
                        item_select_check = 0;
                    }
                }while (false);
            }
            // Same flow as slot 1, but with the second sprite, a pointer at x 0.19, and the marker
            // driven by item_setcheck[2]. The dimming still checks all three slots.
            if (selectNum == 2)
            {
                do
                {
                    if (item_select_check != 2)
                    {
                        if (player_se) { pi_01.PlayOneShot(pi_01.clip); }
                        GameObject item_sets = stage_select_menu.transform.Find("item_set").gameObject;
                        squire.transform.localPosition = new Vector3(0.19f, -0.534f, 0);
                        item_box.GetComponent<Image>().sprite = itemsets2;
                        GameObject items = item_sets.transform.Find("items_1").gameObject;
                        item_box.transform.localPosition = new Vector3(0, item_sets.transform.localPosition.y, 0);
                        item_box.transform.localPosition += new Vector3(0, item_box.transform.localScale.y * 0.8f, 0);
                        item_select_check = 2;
                        GameObject select_num = item_box.transform.Find("select_c").gameObject;
                        float[] num_pos = new float[7] { -0.377f, -0.227f, -0.076f, 0.077f, 0.227f, 0.377f, 0.477f };
                        for (int i = 0; i < 6; i++)
                        {
                            int num = i + 1;
                            if (item_setcheck[2] == num)
                            {
                                select_num.SetActive(true);
                                select_num.transform.localPosition = new Vector3(num_pos[i], -0.08f, 0);
                            }
                            if (num == 6) { continue; }
                            GameObject item_set = item_box.transform.Find("item_set" + num).gameObject;
                            if (player_itemList[num] == 0)
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                            }
                            else if (item_setcheck[1] == num || item_setcheck[2] == num || item_setcheck[3] == num)
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                            }
                            else
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                            }
                            itemlist_count(item_set, player_itemList[num]);
                        }
                        if (item_setcheck[2] == 0)
                        {
                            select_num.SetActive(false);
                        }
                    }
                    else
                    {
                        if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                        item_box.SetActive(false);
                        item_select_check = 0;
                    }
                } while (false);
            }
            // Same flow for slot 3, with the third sprite, a pointer at x 0.407, and the marker
            // driven by item_setcheck[3].
            if (selectNum == 3)
            {
                do
                {
                    if (item_select_check != 3)
                    {
                        if (player_se) { pi_01.PlayOneShot(pi_01.clip); }
                        GameObject item_sets = stage_select_menu.transform.Find("item_set").gameObject;
                        squire.transform.localPosition = new Vector3(0.407f, -0.534f, 0);
                        item_box.GetComponent<Image>().sprite = itemsets3;
                        GameObject items = item_sets.transform.Find("items_1").gameObject;
                        item_box.transform.localPosition = new Vector3(0, item_sets.transform.localPosition.y, 0);
                        item_box.transform.localPosition += new Vector3(0, item_box.transform.localScale.y * 0.8f, 0);
                        item_select_check = 3;
                        GameObject select_num = item_box.transform.Find("select_c").gameObject;
                        float[] num_pos = new float[7] { -0.377f, -0.227f, -0.076f, 0.077f, 0.227f, 0.377f, 0.477f };
                        for (int i = 0; i < 6; i++)
                        {
                            int num = i + 1;
                            if (item_setcheck[3] == num)
                            {
                                select_num.SetActive(true);
                                select_num.transform.localPosition = new Vector3(num_pos[i], -0.08f, 0);
                            }
                            if (num == 6) { continue; }
                            GameObject item_set = item_box.transform.Find("item_set" + num).gameObject;
                            if (player_itemList[num] == 0)
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                            }
                            else if (item_setcheck[1] == num || item_setcheck[2] == num || item_setcheck[3] == num)
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 0);
                            }
                            else
                            {
                                item_set.GetComponent<Image>().color = new Color(1, 1, 1, 1);
                            }
                            itemlist_count(item_set, player_itemList[num]);
                        }
                        if (item_setcheck[3] == 0)
                        {
                            select_num.SetActive(false);
                        }
                    }
                    else
                    {
                        if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                        item_box.SetActive(false);
                        item_select_check = 0;
                    }
                } while (false);
            }
        }
        else
        {
            // Reached only when the level gate fails. The picker state is left as it was.
            if (player_se) { item_select_err.PlayOneShot(item_select_err.clip); }
        }
    }

    /// <summary>
    /// Shows nums as digit sprites on the children num_1 and num_2. Digits are extracted with the
    /// least significant digit first, so num_1 shows the ones digit and num_2 the tens digit. For
    /// example, 47 gives numbers = {7, 4}: num_1 shows 7 and num_2 shows 4. A one-digit value hides
    /// num_2. For values of 100 or more, only the lowest two digits are displayed.
    /// </summary>
    private void itemlist_count(GameObject itemList,int nums)
    {
        // The number of digits to draw comes from start.Digit. The 12-slot buffer covers every
        // digit count an int can have.
        int settingAmount = start.Digit(nums); //表示する桁数
        int num = nums;
        int[] numbers = new int[12];
        for (int i = 0; i < settingAmount; i++)
        {
            numbers[i] = num % 10;      // 10で割ったあまりを格納
            num /= 10;                // 10で割る
        }
        float numsPosX = 0;
        if (settingAmount == 2) { numsPosX += 0.125f; }
        for (int i = 0; i < 2; i++)
        {
            GameObject Suzi = itemList.transform.Find("num_" + (i + 1)).gameObject;
            if (i < settingAmount)
            {
                Suzi.SetActive(true);
                Suzi.GetComponent<Image>().sprite = num_images[numbers[i]];
            }
            else
            {
                Suzi.SetActive(false);
            }
            numsPosX -= 0.25f;
        }
    }

    /// <summary>
    /// Applies a pick from the open picker to slot item_select_check. It does nothing when no
    /// picker is open (0). selectNum 1–5 equips that item and 6 unequips the slot. Stock is kept
    /// balanced: each unit is either in player_itemList or sitting in a slot.
    /// </summary>
    public void itemsetCheckBox(int selectNum)
    {
        if (item_select_check > 0)
        {
            bool effect_se = false;
            if (selectNum != 6)
            {
                // An item already equipped in any slot cannot be equipped twice. The picker stays
                // open because effect_se is set.
                if (item_setcheck[1] == selectNum || item_setcheck[2] == selectNum || item_setcheck[3] == selectNum)
                {
                    effect_se = true;
                    if (player_se) { item_setSE.PlayOneShot(item_setSE.clip); }
                }
                else
                {
                    // Returns the slot's previous item, if any, to stock before taking one of the
                    // new item. For example, slot 2 holds item 3 with stock[3]=0 and stock[4]=2,
                    // and the player picks 4: the result is stock[3]=1, stock[4]=1 and slot 2 = 4.
                    if (player_itemList[selectNum] > 0)
                    {
                        if (player_se) { item_setSE.PlayOneShot(item_setSE.clip); }
                        if (item_setcheck[item_select_check] > 0)
                        {
                            player_itemList[item_setcheck[item_select_check]] += 1;
                        }
                        player_itemList[selectNum] -= 1;
                        item_setcheck[item_select_check] = selectNum;
                    }
                    else
                    {
                        // With no stock of the item the pick is refused and the picker stays open.
                        if (player_se) { item_select_err.PlayOneShot(item_select_err.clip); }
                        effect_se = true;
                    }
                }
            }
            else
            {
                // Unequip: the held item goes back to stock and the slot becomes 0. This path
                // always closes the picker below, even when the slot was already empty.
                if (player_se) { trigger_04.PlayOneShot(trigger_04.clip); }
                if (item_setcheck[item_select_check] > 0)
                {
                    player_itemList[item_setcheck[item_select_check]] += 1;
                }
                item_setcheck[item_select_check] = 0;
            }
            do
            {
                // On success the picker closes, and the slot's background image in row items_N
                // takes attribute_box[selectNum]. For the unequip choice this uses
                // attribute_box[6], so that array must have an entry at index 6.
                if (!effect_se)
                {
                    GameObject item_box = stage_select_menu.transform.Find("item_box").gameObject;
                    item_box.SetActive(false);
                    GameObject set_boxs = stage_select_menu.transform.Find("item_set").gameObject;
                    GameObject set_box = set_boxs.transform.Find("items_" + item_select_check).gameObject;
                    GameObject set_item_troll = item_box.transform.Find("item_set" + selectNum).gameObject;
                    GameObject set_item_back = set_box.transform.Find("Image").gameObject;
                    set_item_back.GetComponent<Image>().sprite = attribute_box[selectNum];
                    // Resetting to 0 means the next slot tap reopens the picker rather than
                    // toggling it shut.
                    item_select_check = 0;
                }
                else
                {
                    // On a refused pick (1–5), the error sound plays here in addition to the sound
                    // already played above.
                    if (selectNum != 6 && player_se) { item_select_err.PlayOneShot(item_select_err.clip); }
                }
            }while (false);
        }
    }

    /// <summary>
    /// Turns a drag into rotation of the scout gear until half a turn is reached. Each call
    /// measures the pixel distance between the previous and current touch points and turns the gear
    /// clockwise by 0.4 degrees per pixel. It adds the same amount to swipe_scoutD. For example, a
    /// 50 px move turns the gear 20°, and 9 such moves reach 180.
    /// </summary>
    private void scout_setup()
    {
        if (swipe_on)
        {
            Vector3 gear_range = now_mag - scout_pos;
            // Stores the current drag offset in scout_pos.
            scout_pos = now_mag;
            Vector3 rangeD = currentTapPoint - tapPoint;
            float gear_value = Mathf.Sqrt((currentTapPoint.x - tapPoint.x) * (currentTapPoint.x - tapPoint.x) + (currentTapPoint.y - tapPoint.y) * (currentTapPoint.y - tapPoint.y));
            if (swipe_scoutD < 180)
            {
                // Moving the anchor to the current point makes the next call measure only new
                // movement, not the whole drag from its start.
                tapPoint = currentTapPoint;
                rotation_speed = gear_value * 0.4f;
                // swipe_move is set only after the drag has lasted past its first frame.
                if (tap_time > 0)
                {
                    swipe_move = true;
                }
                swipe_scoutD += gear_value * 0.4f;
                scout_gear.transform.Rotate(new Vector3(0, 0, 1), -gear_value * 0.4f);
            }
            // Once the total reaches 180, the gear snaps to exactly 180° and the character panel
            // appears with moveTime set to 3. swipe_on is cleared so later calls stop turning the
            // gear, even if the user keeps dragging.
            if (swipe_scoutD >= 180)
            {
                scout_oll_chara.SetActive(true);
                moveTime = 3.0f;
                swipe_scoutD = 180.0f;
                scout_gear.transform.rotation = Quaternion.Euler(0, 0, 180.0f);
                swipe_on = false;
            }
        }
    }

    /// <summary>
    /// Drag-scrolls scout_anauns_Olist vertically within 0 and scout_scroll_max. It applies each
    /// frame's vertical mouse delta, then moves the anchor to the current point.
    /// </summary>
    private void touch_scout_scroll()
    {
        int fingerCount = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                fingerCount++;
            }
        }

        if (Input.GetMouseButton(0))
        {///ドラック中
            currentTapPoint = Input.mousePosition;
            // tap_time is 0 only on the first held frame after a release, so the anchor is set
            // there and the first delta is zero.
            if (tap_time == 0)
            {
                tapPoint = Input.mousePosition;
            }
            tap_time += Time.deltaTime;
            now_mag = currentTapPoint - tapPoint;
            if (now_mag.y > 0 || now_mag.y < 0)
            {
                float nowd = now_mag.y;
                if (nowd > 0)
                {
                    // The list moves freely while it is below the limit and snaps to the limit
                    // only on a later frame. For example, at 95 with max 100, a +10 drag reaches
                    // 105, and the next upward drag snaps it to 100. The lower bound at 0 works
                    // the same way.
                    if (scout_anauns_Olist.transform.localPosition.y < scout_scroll_max)
                    {
                        scout_anauns_Olist.transform.localPosition += new Vector3(0, nowd, 0);
                    }
                    else
                    {
                        scout_anauns_Olist.transform.localPosition = new Vector3(0, scout_scroll_max, 0);
                    }
                }
                else if (nowd < 0)
                {
                    if (scout_anauns_Olist.transform.localPosition.y > 0)
                    {
                        scout_anauns_Olist.transform.localPosition += new Vector3(0, nowd, 0);
                    }
                    else
                    {
                        scout_anauns_Olist.transform.localPosition = new Vector3(0, 0, 0);
                    }
                }
                tapPoint = currentTapPoint;
            }
        }
        
        // Releasing resets tap_time so the next press starts a new anchor.
        if (Input.GetMouseButtonUp(0))
        {///ドラック終了
            tap_time = 0;
        }
    }

    /// <summary>
    /// Same drag-scroll as touch_scout_scroll, applied to base_scroll. The lower bound is h / 2 *
    /// 0.15 rather than 0; for example, h = 1920 gives 144.
    /// </summary>
    private void touch_base_Event()
    {
        int fingerCount = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                fingerCount++;
            }
        }

        if (Input.GetMouseButton(0))
        {///ドラック中
            currentTapPoint = Input.mousePosition;
            if (tap_time == 0)
            {
                tapPoint = Input.mousePosition;
            }
            tap_time += Time.deltaTime;
            now_mag = currentTapPoint - tapPoint;
            if (now_mag.y > 0 || now_mag.y < 0)
            {
                float nowd = now_mag.y;
                if (nowd > 0)
                {
                    if (base_scroll.transform.localPosition.y < base_scroll_max)
                    {
                        base_scroll.transform.localPosition += new Vector3(0, nowd, 0);
                    }
                    else
                    {
                        base_scroll.transform.localPosition = new Vector3(0, base_scroll_max, 0);
                    }
                }
                else if (nowd < 0)
                {
                    if (base_scroll.transform.localPosition.y > (h / 2 * 0.15f))
                    {
                        base_scroll.transform.localPosition += new Vector3(0, nowd, 0);
                    }
                    else
                    {
                        base_scroll.transform.localPosition = new Vector3(0, (h / 2 * 0.15f), 0);
                    }
                }
                // swipe_move stays true while the drag is moving and is cleared on release. This
                // lets other code tell a drag from a tap.
                tapPoint = currentTapPoint;
                swipe_move = true;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {///ドラック終了
            swipe_move = false;
            tap_time = 0;
        }
    }

    /// <summary>
    /// Tracks a press for the scout gear. It sets the anchor on the first held frame and sets
    /// swipe_on from the second held frame on, because tap_time is only raised after the check.
    /// scout_setup then reads swipe_on and the two points. Release clears swipe_move and tap_time.
    /// </summary>
    private void touch_scout_Event()
    {
        int fingerCount = 0;
        foreach (Touch touch in Input.touches)
        {
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
            {
                fingerCount++;
            }
        }

        if (Input.GetMouseButton(0))
        {///ドラック中
            currentTapPoint = Input.mousePosition;
            if (tap_time == 0)
            {///ドラック中
                tapPoint = Input.mousePosition;
                // A ray is cast from the press point on the first frame.
                Ray ray = Main_Camera.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit; hit = new RaycastHit();
                if (Physics.Raycast(ray, out hit, distance))
                {
                }
            }
            now_mag = currentTapPoint - tapPoint;
            // swipeX and swipeY measure the current point's offset from the screen centre (w / 2,
            // h / 2). Both branches of each pair give the same value.
            float swipeX = 0;
            float swipeY = 0;
            if (w / 2 > currentTapPoint.x)
            {
                swipeX = (w / 2 * -1) + currentTapPoint.x;
            }
            else if (w / 2 <= currentTapPoint.x)
            {
                swipeX = currentTapPoint.x - (w / 2);
            }
            if (h / 2 > currentTapPoint.y)
            {
                swipeY = (currentTapPoint.y - (h / 2));
            }
            else if (h / 2 <= currentTapPoint.y)
            {
                swipeY = (h / 2 * -1) + currentTapPoint.y;
            }
            if (tap_time > 0)
            {
                swipe_on = true;
            }
            tap_time += Time.deltaTime;
        }
        if (Input.GetMouseButtonUp(0))
        {///ドラック終了
            swipe_move = false;
            tap_time = 0;
        }
    }

    /// <summary>
    /// Drives the life-recovery dialog. menu_switch_num 55 means the dialog is open and 56 means a
    /// recovery request has been sent. selectnum 1 shows the confirmation, 2 sends the request, 3
    /// goes back to the recovery button, 4 closes the dialog, and 5 closes it after the request
    /// once life_saves is set. The 56 block is tested first, so a change from 55 to 56 in the same
    /// call is not handled twice.
    /// </summary>
    public void life_oll(int selectnum)
    {
        if (menu_switch_num == 56)
        {
            // Closing returns to menu state 5 if the dialog was opened from the stage menu.
            // Otherwise it returns to state 4 with menu_switchcount 1.
            if (selectnum == 4)
            {
                if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                life_recovery.SetActive(false);
                GameObject back = life_recovery.transform.Find("life_back").gameObject;
                back.SetActive(false);
                GameObject sel = life_recovery.transform.Find("life_oll_button").gameObject;
                sel.SetActive(false);
                GameObject message = life_recovery.transform.Find("life_message").gameObject;
                message.SetActive(false);
                GameObject yes = life_recovery.transform.Find("life_yes").gameObject;
                yes.SetActive(false);
                GameObject no = life_recovery.transform.Find("life_no").gameObject;
                no.SetActive(false);
                if (stage_menu_open)
                {
                    stage_menu_open = false;
                    menu_switch_num = 5;
                }
                else
                {
                    menu_switch_num = 4;
                    menu_switchcount = 1;
                }
            }
            // This close works only once life_saves has been set. Clearing it first means a
            // repeated call does nothing.
            if (selectnum == 5 && life_saves)
            {
                //最初にもどる
                life_saves = false;
                life_recovery.SetActive(false);
                GameObject back = life_recovery.transform.Find("life_back").gameObject;
                back.SetActive(false);
                GameObject sel = life_recovery.transform.Find("life_oll_button").gameObject;
                sel.SetActive(false);
                GameObject message = life_recovery.transform.Find("life_message").gameObject;
                message.SetActive(false);
                GameObject yes = life_recovery.transform.Find("life_yes").gameObject;
                yes.SetActive(false);
                GameObject no = life_recovery.transform.Find("life_no").gameObject;
                no.SetActive(false);
                if (stage_menu_open)
                {
                    stage_menu_open = false;
                    menu_switch_num = 5;
                }
                else
                {
                    menu_switch_num = 4;
                    menu_switchcount = 1;
                }
            }
        }

        if (menu_switch_num == 55)
        {
            if (selectnum == 1)
            {
                if (player_se) { menu_select01.PlayOneShot(menu_select01.clip); }
                GameObject back = life_recovery.transform.Find("life_back").gameObject;
                back.SetActive(true);
                GameObject sel = life_recovery.transform.Find("life_oll_button").gameObject;
                sel.SetActive(false);
                GameObject message = life_recovery.transform.Find("life_message").gameObject;
                message.SetActive(true);
                GameObject mes_text = message.transform.Find("sabText").gameObject;
                mes_text.GetComponent<Text>().text = "ライフ回復";
                // mes_text2 finds the same sabText child as mes_text, so the title just written is
                // replaced by the cost or shortage message.
                GameObject mes_text2 = message.transform.Find("sabText").gameObject;
                GameObject yes = life_recovery.transform.Find("life_yes").gameObject;
                GameObject no = life_recovery.transform.Find("life_no").gameObject;
                // Recovery needs at least 800 of player_coin. When the player has less, the yes
                // and no buttons stay hidden, so the dialog can only be closed.
                if (player_coin >= 800)
                {
                    mes_text2.GetComponent<Text>().text = "ギアを 800G消費します\nよろしいですか？";
                    yes.SetActive(true);
                    no.SetActive(true);
                }
                else
                {
                    mes_text2.GetComponent<Text>().text = "ギアが不足しております";
                    yes.SetActive(false);
                    no.SetActive(false);
                }
            }
            if (selectnum == 2)
            {
                if (player_se) { select_01.PlayOneShot(select_01.clip); }
                // The switch to 56 means the 55 handlers stop answering, and hiding yes and no
                // removes the confirm button. The request can therefore be sent only once from
                // this dialog.
                menu_switch_num = 56;
                GameObject message = life_recovery.transform.Find("life_message").gameObject;
                GameObject mes_text = message.transform.Find("sabText").gameObject;
                mes_text.GetComponent<Text>().text = "通信中";
                string urls = "http://game-server.example/setup/returns/life_protection.php";
                var form2 = new Dictionary<string, string>();
                // The request carries the player id from start.gameids and protection_gia.
                // HttpPost handles the reply.
                form2.Add("uuid", start.gameids);
                form2.Add("gia", "" + protection_gia);
                StartCoroutine(HttpPost(urls, form2));
                GameObject yes = life_recovery.transform.Find("life_yes").gameObject;
                yes.SetActive(false);
                GameObject no = life_recovery.transform.Find("life_no").gameObject;
                no.SetActive(false);
            }
            // Back from the confirmation to the recovery button without closing the dialog.
            if (selectnum == 3)
            {
                if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                GameObject back = life_recovery.transform.Find("life_back").gameObject;
                back.SetActive(false);
                GameObject sel = life_recovery.transform.Find("life_oll_button").gameObject;
                sel.SetActive(true);
                GameObject message = life_recovery.transform.Find("life_message").gameObject;
                message.SetActive(false);
                GameObject yes = life_recovery.transform.Find("life_yes").gameObject;
                yes.SetActive(false);
                GameObject no = life_recovery.transform.Find("life_no").gameObject;
                no.SetActive(false);
            }
            if (selectnum == 4)
            {
                if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                life_recovery.SetActive(false);
                GameObject back = life_recovery.transform.Find("life_back").gameObject;
                back.SetActive(false);
                GameObject sel = life_recovery.transform.Find("life_oll_button").gameObject;
                sel.SetActive(false);
                GameObject message = life_recovery.transform.Find("life_message").gameObject;
                message.SetActive(false);
                GameObject yes = life_recovery.transform.Find("life_yes").gameObject;
                yes.SetActive(false);
                GameObject no = life_recovery.transform.Find("life_no").gameObject;
                no.SetActive(false);
                if (stage_menu_open)
                {
                    stage_menu_open = false;
                    menu_switch_num = 5;
                }
                else
                {
                    menu_switch_num = 4;
                    menu_switchcount = 1;
                }
            }
        }
    }

    /// <summary>
    /// Handles a completed Unity IAP purchase. It maps the product id to a shop index 1–6; an
    /// unknown id leaves get_shopnum at its previous value. It reads Payload from the receipt JSON,
    /// which throws if the key is absent. The receipt is posted with uuid and item_record, and the
    /// shop moves to state 32.
    /// </summary>
    public void OnPurchaseCompleted(Product product)
    {
        string[] split = product.definition.id.Split(new char[] { '.' });

        Dictionary<string, object> transaction_dict;
        transaction_dict = MiniJSON.Json.Deserialize(product.receipt) as Dictionary<string, object>;

        if (product.definition.id == "item100") { get_shopnum = 1; }
        if (product.definition.id == "item600") { get_shopnum = 2; }
        if (product.definition.id == "item960") { get_shopnum = 3; }
        if (product.definition.id == "item1400") { get_shopnum = 4; }
        if (product.definition.id == "item2000") { get_shopnum = 5; }
        if (product.definition.id == "item4000") { get_shopnum = 6; }

        string payload = (string)transaction_dict["Payload"]; // payload取り出し
        string _key = "REPLACE_WITH_32_CHAR_RJ256_KEY__";
        string _vector = "REPLACE_WITH_32_CHAR_RJ256_IV___";
        string receiptS = EncryptRJ256(_key, _vector, payload);
        receiptS = DecryptRJ256(_key, _vector, receiptS);

        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(payload);
        string str = System.Convert.ToBase64String(bytes);
        byte[] decBytes = System.Convert.FromBase64String(str);
        string raw_receipt = System.Text.Encoding.UTF8.GetString(decBytes);

        string urls = "http://game-server.example/setup/returns/shop_return.php";
        var form = new Dictionary<string, string>();
        form.Add("uuid", start.gameids);
        if (Application.platform == RuntimePlatform.Android)
        {
            urls = "http://game-server.example/setup/returns/shop_return_a.php";
            // On Android the payload is itself JSON holding the Google Play purchase data under
            // "json" and its signature under "signature". Each is encrypted with EncryptRJ256
            // before it is sent.
            var data = UnityEngine.Purchasing.MiniJSON.Json.Deserialize(payload) as Dictionary<string, object>;
            string _receipt = (string)data["json"];
            _receipt = EncryptRJ256(_key, _vector, _receipt);
            string _sign = (string)data["signature"];
            _sign = EncryptRJ256(_key, _vector, _sign);

            form.Add("receipt", "" + _receipt);
            form.Add("signature", "" + _sign);
        }
        else
        {
            // Other platforms send receiptS from above as the only receipt field.
            form.Add("receipt", receiptS);
        }
        form.Add("item_record", "" + get_shopnum);
        StartCoroutine(HttpPost(urls, form));

        // State 32 is where shop_setup accepts -6 to post the receipt again.
        menu_switchcount = 32;
    }

    /// <summary>
    /// Drives the shop's processing overlay through menu_switchcount states. 31 is the shop list,
    /// 36 shows the processing overlay, 33 shows the interrupted message, and 32 follows a
    /// purchase. shopnum codes: 0 start processing, -1 back, -2 interrupted, -3 resume, -6 resend
    /// the receipt. The blocks are separate ifs, so a state change made in one is seen by the
    /// blocks after it in the same call.
    /// </summary>
    public void shop_setup(int shopnum)
    {
        ////画面切り替わり時の実行//
        if (menu_switchcount == 36)
        {
            if (shopnum == 0)
            {
            }
            if (shopnum == -3)
            {//処理再開
                if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                not_touch.SetActive(false);
                menu_switchcount = 31;
                GameObject end = shop_select.transform.Find("shop_end").gameObject;
                end.SetActive(false);
                moveTime = 23.0f;
            }
            if (shopnum == -1)
            {//前画面へ戻る
                // Only goes back to the list. The 31 block below needs shopnum 0, so it does not
                // run in the same call.
                menu_switchcount = 31;
            }
            else if (shopnum > 0)
            {//ショップセルクリック
            }
            // Moving to 33 lets the 33 block below run with the same -2 in this call. moveTime
            // ends at 23 rather than 0, and backI is shown.
            if (shopnum == -2)
            {//完了メッセージ/エラーの可能性あり
                GameObject end = shop_select.transform.Find("shop_end").gameObject;
                end.SetActive(true);
                Text ins = end.transform.Find("complete").gameObject.GetComponent<Text>();
                ins.text = "課金処理を中断しました";
                moveTime = 0.0f;
                menu_switchcount = 33;
            }
        }

        // Resends the receipt that is shown in on-screen text. Android sends jsonText and
        // signatureText as Base64. Other platforms send Base64 of outText. Unlike
        // OnPurchaseCompleted, no item_record field and no RJ256 encryption are used here.
        if (menu_switchcount == 32 && shopnum == -6)
        {//SQLサーバーとの接続
            string ss = outText.GetComponent<Text>().text;
            byte[] bytess = System.Text.Encoding.UTF8.GetBytes(ss);
            string ssd = System.Convert.ToBase64String(bytess);
            byte[] decBytess = System.Convert.FromBase64String(ssd);
            string sss = System.Text.Encoding.UTF8.GetString(decBytess);

            string urls = "http://game-server.example/setup/returns/shop_return.php";
            if (Application.platform == RuntimePlatform.Android)
            {
                urls = "http://game-server.example/setup/returns/shop_return_a.php";
            }
            var form = new Dictionary<string, string>();
            form.Add("uuid", start.gameids);
            if (Application.platform == RuntimePlatform.Android)
            {
                byte[] bytess2 = System.Text.Encoding.UTF8.GetBytes(jsonText.text);
                string ssd2 = System.Convert.ToBase64String(bytess2);
                byte[] bytess3 = System.Text.Encoding.UTF8.GetBytes(signatureText.text);
                string ssd3 = System.Convert.ToBase64String(bytess3);
                form.Add("receipt", ssd2);
                form.Add("signature", ssd3);
            }
            else
            {
                form.Add("receipt", ssd);
            }
            StartCoroutine(HttpPost(urls, form));
        }

        // Starting a purchase blocks touches with not_touch and shows the processing message with
        // no back button. The switch to 36 takes effect on the next call, because the 36 block has
        // already been passed.
        if (menu_switchcount == 31 && shopnum == 0)
        {
            not_touch.SetActive(true);
            GameObject end = shop_select.transform.Find("shop_end").gameObject;
            end.SetActive(true);
            Text ins = end.transform.Find("complete").gameObject.GetComponent<Text>();
            ins.text = "処理中...";
            Text ins2 = end.transform.Find("elaborated").gameObject.GetComponent<Text>();
            ins2.text = "";
            GameObject back = end.transform.Find("backI").gameObject;
            back.SetActive(false);
            menu_switchcount = 36;
        }

        if (menu_switchcount == 33)
        {//処理再開
            // Resume clears the blocker and overlay and returns to the list with moveTime 23.
            if (shopnum == -3)
            {
                if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                not_touch.SetActive(false);
                moveTime = 23.0f;
                menu_switchcount = 31;
                GameObject end = shop_select.transform.Find("shop_end").gameObject;
                end.SetActive(false);
            }
            // Back leaves the shop overlay for state 29 with moveTime 0.
            if (shopnum == -1)
            {//前に戻る
                moveTime = 0.0f;
                if (player_se) { menu_back05.PlayOneShot(menu_back05.clip); }
                menu_switchcount = 29;
                GameObject end = shop_select.transform.Find("shop_end").gameObject;
                end.SetActive(false);
            }
            if (shopnum == -2)
            {//完了メッセージ/エラーの可能性あり
                GameObject end = shop_select.transform.Find("shop_end").gameObject;
                end.SetActive(true);
                Text ins = end.transform.Find("complete").gameObject.GetComponent<Text>();
                ins.text = "課金処理を中断しました";
                moveTime = 23.0f;
                GameObject back = end.transform.Find("backI").gameObject;
                back.SetActive(true);
            }
        }
    }
}
