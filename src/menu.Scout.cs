/*
 * Runs the scout screen as a step-by-step state machine. Each call to chronicle_scout runs the
 * branch chosen by menu_switchcount and uses moveTime as the step counter inside it, usually
 * advancing it once per call. The branches slide the menu images and scout panel in and out, drive
 * the door animation, reveal one pulled character with a spinning gear, light burst and status
 * panel, scatter eleven result icons, and show a detail view that reveals the result icons one
 * grid slot at a time. Branches hand over by setting menu_switchcount and moveTime, and several
 * wait on door_animation.door_anima. Character rows come from '&'-separated strings in
 * oll_chara_database and comma-separated rows in chara_database_status, and asset names use a
 * zero-padded character number.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public partial class menu : MonoBehaviour
{
/// <summary>
/// All shared state is fields of the partial menu class. Code that switches states must also set
/// moveTime to the value the target branch expects, which is 0 for most of them.
/// </summary>
private void chronicle_scout ()
	{

		switch (menu_switchcount) {    //  chronicle    
		case 18:
			touch_scout_scroll();
			break;
		case 19:    //スカウト画面から戻るとき
			// First step only: hides the scout widgets and sets moveflag, which step 22 clears
			// again.
			if(moveTime==0){		
				
				moveflag=true;
				scout_back.SetActive(false);
				scout_check_bar.SetActive(false);
				scout_oll_chara.SetActive(false);
				chara_backimg.SetActive(false);
			}
				// Steps 0 to 19 play case 20 in reverse: the angles step backward by the same
				// amounts, menuImage1 grows and menuImage2 shrinks. Steps 20 and 21 change
				// nothing.
				if(moveTime<20){
					float a = w*0.9f;
					float b=a;
					float c=w*0.75f;					
					float c2=w*0.8f;
					// With y_out, the circle diameter c and the large size c2 are scaled by 0.75,
					// the same as in case 20.
					if(y_out){
						c2=w*0.75f*0.8f;
						c=w*0.75f*0.725f;
					}

					float c3=c2;
					// Over 20 steps these decrements total 2.3832 rad for images 1 and 2 and
					// 1.5168 rad for image 3, which undoes case 20's increments.
					setenmpt_ragian[0]-=0.11916f;
					setenmpt_ragian[1]-=0.11916f;
					setenmpt_ragian[2]-=0.07584001f;

					// Each image sits on a circle of radius c/2: x comes from the sine of its
					// angle and y from the cosine.
					float cZ=Mathf.Sin(setenmpt_ragian[0])*(c/2.0f);
					float deltaMove=Mathf.Cos(setenmpt_ragian[0])*(c/2.0f);

					float wouted=w*0.5f;
					if(y_out){
						wouted=w*0.75f*0.5f;
					}
					float A1x=wouted;
					// A1 and A1X are the gap between the large and small size, 0.8w - 0.5w = 0.3w
					// without y_out. Adding a twentieth per step covers the whole gap in 20 steps,
					// for example 16.2 per step at w=1080.
					float A1=c2-A1x;
					float A1X=c3-A1x;

					menuImage1.GetComponent<RectTransform> ().sizeDelta +=new Vector2(A1/20.0f,A1X/20.0f);
					menuImage1.transform.localPosition = new Vector3(cZ,deltaMove,0.0f);
					cZ=Mathf.Sin(setenmpt_ragian[1])*(c/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[1])*(c/2.0f);

					menuImage2.GetComponent<RectTransform> ().sizeDelta -=new Vector2(A1/20.0f,A1X/20.0f);
					menuImage2.transform.localPosition = new Vector3(cZ,deltaMove,0.0f);
					cZ=Mathf.Sin(setenmpt_ragian[2])*(c/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[2])*(c/2.0f);

					menuImage3.transform.localPosition = new Vector3(cZ,deltaMove,0.0f);

					float cY=Mathf.Sin(setenmpt_ragian[3])*(h/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[3])*(h/2.0f);

					cY=Mathf.Sin(setenmpt_ragian[4])*(h/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[4])*(h/2.0f);

					// Only setenmpt_ragian[4] sets the position, at (0.25w + sin*h/2, -h/2 +
					// cos*h/2). An angle of 0 gives (0.25w, 0), and growing angles swing the
					// button right and down.
					scout_10_on.transform.localPosition = new Vector3(w*0.25f+cY,-h/2.0f+deltaMove,0.0f);

					// Steps of 1/19 rad, opposite in sign to case 20.
					setenmpt_ragian[3]-=0.05263158f;
					setenmpt_ragian[4]+=0.05263158f;
					// scout_obj drops h/20 per step. Once it is below -1.3h it is snapped to
					// -1.3h, which leaves it off the bottom of the screen.
					if(scout_obj.transform.localPosition.y<-h-(h*0.6f/2.0f)){
						scout_obj.transform.localPosition =new Vector3(0.0f,-h-(h*0.6f/2.0f),0.0f);
					}else{
						scout_obj.transform.localPosition -=new Vector3(0.0f,h/20.0f,0.0f);
					}

				}else if(moveTime==22){
					scout_img.SetActive(false);
					scout_on.SetActive(false);
					scout_10_on.SetActive(false);	
					scout_obj.SetActive(false);
					baner.SetActive(true);
					menu_switchcount=1;
					menu_switch_num=4;
					moveflag=false;
				}



				moveTime++;
			
			break;


		case 20:    //スカウト画面へ
			// First step: seeds the scout_10_on angles at -1 and 1 rad and places scout_obj at
			// -0.9h, below the screen.
			if(moveTime==0){
				moveflag=true;
				setenmpt_ragian[3]=-1.0f;
				setenmpt_ragian[4]=1.0f;
				scout_obj.SetActive(true);
				scout_img.SetActive(true);
				scout_obj.transform.localPosition =new Vector3(0.0f,-(h/2.0f)-(h*0.8f/2.0f),0.0f);
			}
				// Steps 0 to 19 turn the three images around the circle. menuImage1 shrinks and
				// menuImage2 grows by c12/20 per step, a total of 0.3w, or 0.225w with y_out.
				if(moveTime<20){
				float imeArea=0.79351854f*w;
				float imeArea2=imeArea/857.0f*873.0f;
					setenmpt_ragian[0]+=0.11916f;
					setenmpt_ragian[1]+=0.11916f;
					setenmpt_ragian[2]+=0.07584001f;
					float c7=w*0.75f;					
					float c8=w*0.8f;
					float c9=w*0.5f;
					if(y_out){
						c8=w*0.75f*0.8f;
						c9=w*0.75f*0.5f;
						c7=w*0.75f*0.725f;
					}
					float c10=c8;
					float c11=c9;
					float c12=c8-c9;
					float c13=c10-c11;

					float cZ=Mathf.Sin(setenmpt_ragian[0])*(c7/2.0f);
					float deltaMove=Mathf.Cos(setenmpt_ragian[0])*(c7/2.0f);
					
					menuImage1.GetComponent<RectTransform> ().sizeDelta -=new Vector2(c12/20.0f,c13/20.0f);
					menuImage1.transform.localPosition = new Vector3(cZ,deltaMove,0.0f);
					cZ=Mathf.Sin(setenmpt_ragian[1])*(c7/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[1])*(c7/2.0f);
					
					menuImage2.GetComponent<RectTransform> ().sizeDelta +=new Vector2(c12/20.0f,c13/20.0f);
					menuImage2.transform.localPosition = new Vector3(cZ,deltaMove,0.0f);
					cZ=Mathf.Sin(setenmpt_ragian[2])*(c7/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[2])*(c7/2.0f);
					
					menuImage3.transform.localPosition = new Vector3(cZ,deltaMove,0.0f);

					float cY=Mathf.Sin(setenmpt_ragian[3])*(h/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[3])*(h/2.0f);
					
					cY=Mathf.Sin(setenmpt_ragian[4])*(h/2.0f);
					deltaMove=Mathf.Cos(setenmpt_ragian[4])*(h/2.0f);

					// setenmpt_ragian[4] is read before its decrement, so it takes the values 1,
					// 18/19, ..., 0. The first placement is about (0.25w + 0.42h, -0.23h) and the
					// last is (0.25w, 0).
					scout_10_on.transform.localPosition = new Vector3(w*0.25f+cY,-(h/2.0f)+deltaMove,0.0f);

					setenmpt_ragian[3]+=0.05263158f;
					setenmpt_ragian[4]-=0.05263158f;
					// uzi is the resting height of scout_obj: 0, or -0.038h with y_out.
					float uzi=0.0f;

					if(y_out){
						uzi=-(h*0.038f);
					}

					// scout_obj rises (h+uzi)/20 per step and is clamped at uzi. Starting from
					// -0.9h with uzi 0, that is 0.05h per step, so it reaches 0 on the 18th step
					// and stays there.
					if(scout_obj.transform.localPosition.y>uzi){
						scout_obj.transform.localPosition =new Vector3(0.0f,uzi,0.0f);
					}else{
						scout_obj.transform.localPosition +=new Vector3(0.0f,(h+uzi)/20.0f,0.0f);
						if(scout_obj.transform.localPosition.y>uzi){
							scout_obj.transform.localPosition =new Vector3(0.0f,uzi,0.0f);
						}
					}
				}
			// The entry ends after 22 calls. It shows scout_back and the yes buttons, resets
			// moveTime to 0 and parks in state 200.
			if(moveTime<23){
				moveTime++;
			}

				if(moveTime==22){
				scout_back.SetActive(true);
					moveTime=0;
					menu_switchcount=200;
					int nemu=0;

					scout_check_yes_g.SetActive(true);
					scout_check_yes_t.SetActive(true);
				}
			break;  
			
		// State 200 does nothing, so the screen holds until menu_switchcount is set to another
		// value.
		case 200:
			break;
   
		case 21:
			// Runs once. After moveTime becomes 1 this state does nothing more, leaving the check
			// bar and its no button shown and scout_back hidden.
			if(moveTime==0){
				scratch_flag=true;
				scout_back.SetActive(false);
				scout_check_no.SetActive(true);
				scout_check_bar.SetActive(true);
				int ii=0;
				if(player_gatya>0){
				}
				moveTime++;
			}

			break;    
			

		case 25:
			// State 25 does nothing at any step.
			if(moveTime==0){


			}
			break;







		case 26:    
			// First step: sets a single scout and starts the door animation with Aselectnum 2.
			if(moveTime==0){
				scout_count=1;
				door_animation.door_anima=true;
				door_animation.Aselectnum=2;
				moveTime=1;
			}
			// Steps 1 and 2 advance only on calls where door_animation.door_anima reads false and
			// scratch_ok is true. Otherwise the state waits at the same step.
			if(moveTime>0 && moveTime<3){
				//ドア開閉アニメーション
				if(door_animation.door_anima)
				{
				}
				else
				{
					if(scratch_ok==true)
					{
						// Step 2 shows scout_setting, hides the reveal widgets and parks
						// bottom_waku just below the screen, centred at -(h/2 + half its height).
						// That height is 539 scaled by w/1080. The door animation is then
						// restarted with Aselectnum 1.
						if(moveTime==2){
							scout_setting.SetActive(true);
							scout_charaimg.SetActive(false);
							get_scout_tab.SetActive(false);
							light_effect.SetActive(false);
							bottom_waku.transform.localPosition=new Vector3(0.0f,-(h/2.0f+((w/1080.0f)*539.0f/2.0f)),0.0f);
							//ドア開閉
							door_animation.door_anima=true;
							door_animation.Aselectnum=1;
						}
						moveTime++;
					}
				}
			}
		// From step 3 the gear turns at 0.6 per call until door_anima is false. Then state 27
		// starts at step 0 with effect type 1.
		if(moveTime>=3)
		{			
			gia_rotate(0.6f);
			if(door_animation.door_anima){
			}else
			{
				menu_switchcount=27;
				moveTime=0;
				scout_effect_type=1;
			}

		}

			break;
			
			
		case 27:    //演出
			if(scout_effect_type==1)
			{
				// Effect type 1 is the build-up. At step 0 moveTime is not advanced here, so
				// scout_touch stays shown and the gear keeps turning until moveTime is changed
				// outside this switch.
				if(moveTime==0){
						scout_touch.SetActive(true);					
					light_e_scale=0.0f;gia_rotate(0.6f);
				}else{
					// Steps 1 to 4 hide scout_touch, play scout_01 once on step 1 when player_se
					// is set, and set the gear speed to 0.1. Step 5 only advances.
					if(moveTime>=1 && moveTime<5)
					{
						scout_touch.SetActive(false);
						if(moveTime==1)
						{	if(player_se)
								scout_01.PlayOneShot(scout_01.clip);
						}
						gia_rotate(0.1f);
						gia_rotate_speed=0.1f;
					}
					if(moveTime>5)
					{
						// From step 6 the gear speeds up by 0.05 per call until it reaches 6.0,
						// which takes about 118 calls from 0.1.
						if(gia_rotate_speed<6.0f)
							gia_rotate_speed+=0.05f;
						gia_rotate(gia_rotate_speed);
					}
					if(moveTime>60)
					{
						// From step 61 light_effect grows 0.1 per call from 0. While the scale is
						// below 1 its alpha equals the scale. At 5, about 50 calls later, the
						// character is loaded and effect type 2 starts at step 0.
						if(moveTime==61)
						{
							light_effect.SetActive(true);
							light_effect.GetComponent<Image>().color=new Color(1.0f,1.0f,1.0f,0.5f);
						}
						light_effect.transform.localScale=new Vector3(light_e_scale,light_e_scale,1.0f);
						if(light_e_scale<1.0f)
						{
							light_e_scale+=0.1f;
							light_effect.GetComponent<Image>().color=new Color(1.0f,1.0f,1.0f,light_e_scale);
							}
						else if(light_e_scale<5)
						{
							light_e_scale+=0.1f;						
							}
						else
						{
							scout_effect_type=2;
							moveTime=0;
							gia_rotate_speed=0.6f;


							{		//キャラデータ読込	

								string temp="";



	
								// Pchecks picks the character. Its number is padded to three
								// digits for asset names: 7 gives "007", 42 gives "042" and 123
								// stays "123". A value of 0 or less matches no branch.
								int scout_no=Pchecks;
								if(scout_no>=100){
									temp=string.Empty+scout_no;
								}else if(scout_no>=10){
									temp="0"+scout_no;
								}else if(scout_no>0){
									temp="00"+scout_no;
								}
								Sprite spr = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[scout_no],"chara_"+temp+"_01", "png");

								scout_charaimg.GetComponent<Image> ().color=new Color(0.0f,0.0f,0.0f,1.0f);

								// The size is the sprite bounds times 100, scaled by w/1080.
								// Bounds of 5.46 by 5.72 give 546 by 572 at w=1080.
								float imeww=w/1080.0f*(spr.bounds.size.x*100.0f);
								float imehh=w/1080.0f*(spr.bounds.size.y*100.0f);


								scout_charaimg.GetComponent<Image> ().sprite = spr;
								scout_charaimg.GetComponent<RectTransform> ().sizeDelta =new Vector2 (imeww, imehh);
								// The image starts at scale 0 and fully transparent. Effect type 2
								// grows it and fades it in.
								scout_charaimg.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
								scout_charaimg.SetActive(true);
								scout_charaimg.GetComponent<Image> ().color=new Color(0.0f,0.0f,0.0f,0.0f);



								get_scout_tab.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
								get_scout_tab.SetActive(true);

								// In this '&'-split row, field 1 is the name, field 2 the
								// attribute number, field 4 the skill entries and field 8 the text
								// of the skill label.
								string[] tmp_datas=oll_chara_database[scout_no].Split('&');

								setup_data=string.Empty;
								// Looks for a status row whose first comma field equals scout_no.
								// If several match, the last one wins. Fields 1, 3 and 6 of this
								// row are read below.
								for(int ff=0;ff<chara_data_count;ff++){
									if(chara_database_status[ff]!=string.Empty){
										string[] tmp_datas2=chara_database_status[ff].Split(',');
										int ii=int.Parse(tmp_datas2[0]);
										if(ii==scout_no){

											setup_data=chara_database_status[ff];
										}
									}
								}
								

								GameObject tmp_obj4;
								tmp_obj4 = bottom_waku.transform.Find("chara_name").gameObject;
								tmp_obj4.GetComponent<Text> ().text =tmp_datas[1];

								int skill_lv=1;

								GameObject limit_waku;
								limit_waku= bottom_waku.transform.Find("stetas").gameObject;
								GameObject limit_waku2;
								limit_waku2= limit_waku.transform.Find("over").gameObject;
								limit_waku2.SetActive(false);

								GameObject limit_waku0;
								limit_waku0= limit_waku.transform.Find("new").gameObject;
								limit_waku0.SetActive(false);

								string[] tmp_datas4=setup_data.Split(","[0]);

								// A positive field 6 selects the limit-over panel. It shows field
								// 6 minus 1 and field 6 as percentages, and the level digits use
								// field 3 instead of the default 1.
								if(int.Parse(tmp_datas4[6])>0){
									get_scout_tab.GetComponent<Image> ().sprite =get_scout_tab_img2;
									limit_waku2.SetActive(true);
									int skill_limit_up=int.Parse(tmp_datas4[6]);
									skill_lv=int.Parse(tmp_datas4[3]);
									GameObject tmp_obj3;
									tmp_obj3 = limit_waku2.transform.Find("limit_over").gameObject;
									GameObject tmp_obj4a;
									tmp_obj4a= tmp_obj3.transform.Find ("over_setnum").gameObject;
									
									GameObject Gobj1;
									Gobj1 = tmp_obj4a.transform.Find ("num_1").gameObject;
								
									GameObject skill_up_text1;
									skill_up_text1 = limit_waku2.transform.Find("skill_up_data1").gameObject;
									skill_up_text1.GetComponent<Text> ().text =(skill_limit_up-1).ToString()+"%";
									
									GameObject skill_up_text3;
									skill_up_text3 = limit_waku2.transform.Find("skill_up_data3").gameObject;
									skill_up_text3.GetComponent<Text> ().text =(skill_limit_up).ToString()+"%";
									
									
									Gobj1.SetActive(false);
									GameObject Gobj2;
									Gobj2 = tmp_obj4a.transform.Find ("num_2").gameObject;
									Gobj2.SetActive(false);
									GameObject Gobj3;
									Gobj3 = tmp_obj4a.transform.Find ("num_3").gameObject;
									Gobj3.SetActive(false);
									
									if(skill_limit_up>0){
										// The result of start.Digit is used as the digit count.
										// Digits are taken least significant first, so 12 with a
										// count of 2 gives nusi = {2, 1}.
										int zzz=start.Digit(skill_limit_up);
										int numm=skill_limit_up;
										int[] nusi=new int[5] ;
										for(int ii=0;ii<zzz;ii++){
											nusi[ii]=numm%10;
											numm/=10;
										}
										float nus_x=0.0f;
										
										// Each extra digit moves the start half a digit width
										// (0.039w) to the left, which centres the number.
										if(zzz==3){
											nus_x=-(w*0.039f);
										}else if(zzz==2){
											nus_x=-(w*0.039f/2.0f);
										}else {
											nus_x=0.0f;
										}
										// Slots are filled from num_3 down to num_1, and only the
										// lowest count slots are shown. For 12, num_3 is hidden,
										// num_2 shows 1 at -0.0195w and num_1 shows 2 at +0.0195w.
										for(int ii=2;ii>-1;ii--){
											int iii=ii+1;
											GameObject Gobj=Gobj1;
											if(iii==3){
												Gobj=Gobj3;
											}
											if(iii==2){
												Gobj=Gobj2;
											}
											if(iii==1){
												Gobj=Gobj1;
											}
											if(zzz>ii){											
												Gobj.transform.localPosition =new Vector3(nus_x,0.0f,0.0f);
												Gobj.GetComponent<Image> ().sprite =num_images_s[nusi[ii]];
												Gobj.SetActive(true);
												nus_x+=w*0.039f;
											}else{
												Gobj.SetActive(false);
											}
											
										}
										
									}
								}else{
									// A new character gets the 'new' panel, which shows its skill
									// icon, attribute sprite and texts.
									limit_waku0.SetActive(true);
									get_scout_tab.GetComponent<Image> ().sprite =get_scout_tab_img1;
									string temp_kkk;
									string[] nametity=new string[10];
									int chousei=int.Parse(tmp_datas[2]);
									temp_kkk=tmp_datas[4];

									int skl=0;
									// Entries containing '@' hold two comma lists, and the second
									// field of each decides skl. A first type of 1, 5 or 6 gives
									// 4, 5 or 6. Type 2 gives 1, or 3 if the second type is 3;
									// type 3 gives 2, or 3 if the second type is 2. Any other
									// first type leaves skl at 0, so no icon is set.
									if(0<=temp_kkk.IndexOf("@")){//2種スキル
										string[] annst=temp_kkk.Split("@"[0]);
										string[] annst1=annst[0].Split(","[0]);
										if(int.Parse(annst1[1])==1){
											skl=4;
										}
										if(int.Parse(annst1[1])==2){
											skl=1;
											string[] annst2=annst[1].Split(","[0]);
											if(int.Parse(annst2[1])==3){
												skl=3;
											}
										}
										if(int.Parse(annst1[1])==3){
											skl=2;
											string[] annst2=annst[1].Split(","[0]);
											if(int.Parse(annst2[1])==2){
												skl=3;
											}
										}if(int.Parse(annst1[1])==5){
											skl=5;
										}
										if(int.Parse(annst1[1])==6){
											skl=6;
										}

									}else{//１つ
										// A single entry maps 1 to 4, 2 to 1 and 3 to 2, and keeps
										// any other type number unchanged.
										string[] annst=temp_kkk.Split(","[0]);
										skl=int.Parse(annst[1]);
										if(int.Parse(annst[1])==1){
											skl=4;
										}
										if(int.Parse(annst[1])==2){
											skl=1;
										}
										if(int.Parse(annst[1])==3){
											skl=2;
										}
										if(int.Parse(annst[1])==5){
											skl=5;
										}
										if(int.Parse(annst[1])==6){
											skl=6;
										}

									}

									float y3=(w/1080.0f*539.0f/2.0f)*0.419f;

									GameObject wakuu;
									wakuu= limit_waku0.transform.Find("icon").gameObject;
									wakuu.GetComponent<RectTransform> ().sizeDelta=new Vector2(w*0.2f,w*0.2f);
									
									if(skl>0){
										// Each skill group uses every third sprite of skill_icons:
										// skl 1 takes index 0 and skl 3 takes index 6.
										int jj=(skl-1)*3;
										wakuu.GetComponent<Image> ().sprite =skill_icons[jj];
									}
									

									GameObject wakuu2;
									wakuu2= limit_waku0.transform.Find("skill_type").gameObject;
									// y3 is 0.419 of half the panel height. At w=1080 the label
									// sits at about (75.6, 85.4) with a font size of 40.
									wakuu2.transform.localPosition=new Vector3((w/2.0f)*0.14f,(y3)*0.756f,0.0f);
									wakuu2.GetComponent<Text> ().fontSize=(int)(w*0.0375f);
									wakuu2.GetComponent<Text> ().text =("Skill Lv.1\n"+tmp_datas[8]);
									
									GameObject wakuu3;
									wakuu3= limit_waku0.transform.Find("skill_set").gameObject;
									// chousei values 1 to 5 pick the attribute sprite. Any other
									// value keeps the current sprite.
									if(chousei==1){
										wakuu3.GetComponent<Image> ().sprite =attribute_image1;
									}
									if(chousei==2){
										wakuu3.GetComponent<Image> ().sprite =attribute_image2;
									}
									if(chousei==3){
										wakuu3.GetComponent<Image> ().sprite =attribute_image3;
									}
									if(chousei==4){
										wakuu3.GetComponent<Image> ().sprite =attribute_image4;
									}
									if(chousei==5){
										wakuu3.GetComponent<Image> ().sprite =attribute_image5;
									}

									GameObject wakuu4;
									wakuu4= limit_waku0.transform.Find("skill_check").gameObject;
									wakuu4.GetComponent<Text> ().text="×"+tmp_datas4[1]+"個消す";

								}
								//位置調整
															
								GameObject tmp_obj5;
								GameObject tmp_obj6;

								tmp_obj5 = bottom_waku.transform.Find ("lv_setnum").gameObject;

								tmp_obj6 = tmp_obj5.transform.Find ("num_1").gameObject;
								tmp_obj6.SetActive(false);
								
								GameObject kosu21;
								kosu21 = tmp_obj5.transform.Find ("num_2").gameObject;
								kosu21.SetActive(false);
								GameObject kosu31;
								kosu31 = tmp_obj5.transform.Find ("num_3").gameObject;
								kosu31.SetActive(false);
								

								float x2=w;
								float hh2=w/h;
								// x2 equals w unless the screen is wider than 0.7 of its height;
								// then it becomes h*0.5625, for example 1152 at 1536 by 2048.
								if(hh2>0.7f){
									x2=h*0.5625f;
								}
								float y2=x2*0.28f;
								float y=y2/316.0f*102.0f;
								
								
								// The level number uses the same digit layout, with 0.029 factors.
								// A new character shows level 1.
								if(skill_lv>0){
									int wwa=start.Digit(skill_lv);
									int numm=skill_lv;
									int[] nusi=new int[5] ;
									for(int ii=0;ii<wwa;ii++){
										nusi[ii]=numm%10;
										numm/=10;
									}
									float nus_x=0.0f;
									
									if(wwa==3){
										nus_x=-(w*0.029f);
									}else if(wwa==2){
										nus_x=-(w*0.029f/2.0f);
									}else {
										nus_x=0.0f;
									}
									for(int ii=2;ii>-1;ii--){
										int iii=ii+1;
										GameObject Gobj=tmp_obj6;
										if(iii==3){
											Gobj=kosu31;
										}
										if(iii==2){
											Gobj=kosu21;
										}
										if(iii==1){
											Gobj=tmp_obj6;
										}
										if(wwa>ii){											
											Gobj.transform.localPosition =new Vector3(nus_x,0.0f,0.0f);
											Gobj.GetComponent<Image> ().sprite =num_images_s[nusi[ii]];
											Gobj.SetActive(true);
											nus_x+=x2*0.029f;
										}else{
											Gobj.SetActive(false);
										}
										
									}
									
								}
							}
						}
					}
					moveTime++;
				}
			}
			// Effect type 2 counts again from 0. On steps 0 to 13 the character grows 0.1 per step
			// to 1.4 and fades in from black, and steps 19 and 20 shrink it back to 1.2.
			if(scout_effect_type==2)
			{
				if(moveTime<14)
				{
					scout_charaimg.gameObject.transform.localScale+=new Vector3(0.1f,0.1f, 0); 
					scout_charaimg.GetComponent<Image> ().color+=new Color(0.083f,0.083f,0.083f,(1.0f/13.0f));
				}
				
				if(moveTime>18 && moveTime<21){
					scout_charaimg.gameObject.transform.localScale-=new Vector3(0.1f,0.1f, 1);	

				}
				// After step 21 the light shrinks 0.2 per call while it is above 1. The tab grows
				// to 0.9 over steps 22 to 30, and steps 31 to 40 lift bottom_waku a tenth of its
				// height each, bringing it fully into view. This branch sets no next state.
				if(moveTime>21){
					if(light_e_scale>1.0f){
						light_e_scale-=0.2f;
						light_effect.transform.localScale=new Vector3(light_e_scale,light_e_scale,1.0f);
						
					}
					if(moveTime<31){
						get_scout_tab.gameObject.transform.localScale+=new Vector3(0.1f,0.1f, 0);

					}
					else if(moveTime<41)
					{
						bottom_waku.transform.localPosition+=new Vector3(0.0f,(w/1080.0f)*539.0f/10.0f,0.0f);
					}

				}
				gia_rotate(gia_rotate_speed);
				moveTime++;
			}

			break;    
			
		case 28:    //back演出
			gia_rotate(0.6f);
			// First step starts the closing door animation and restores scout_back while hiding
			// the overlay and check bar.
			if(moveTime==0){
				door_animation.door_anima=true;
				door_animation.Aselectnum=2;
				moveTime=1;
				if(player_gatya>0){
				}
				scout_back.SetActive(true);
				scout_alpha.SetActive(false);
				scout_check_bar.SetActive(false);
				scout_check_no.SetActive(false);
			}
					if(moveTime>0 && moveTime<3){			//ドア開閉アニメーション
						if(door_animation.door_anima)
						{
						}
						else
						{	
							// Step 2 runs once the door has finished. It hides scout_setting and
							// starts the door again with Aselectnum 1.
							if(moveTime==2){
								scout_setting.SetActive(false);
								door_animation.door_anima=true;
								door_animation.Aselectnum=1;
							}
							moveTime++;
						}
					}
					if(moveTime>=3)
					{			
						// After the second door animation the screen rests in state 200 with
						// moveTime 22 and the effect type cleared. Case 20's ending reaches state
						// 200 with moveTime 0 instead.
						if(door_animation.door_anima){
						}else
						{
							menu_switchcount=200;
							moveTime=22;
							scout_effect_type=0;
						}				
					}

			break;		


		case 22:
			// First step charges 5000 coins and calls setCoin_check. It shows scout_go and a reset
			// gear, and clears scout_back_count, which state 23 uses to reveal the results.
			if(moveTime==0){
				player_coin-=5000;
				setCoin_check();

				scout_go.SetActive(true);
				scout_back.SetActive(false);
				scout_on.SetActive(false);
				scout_10_on.SetActive(false);
				scout_check_bar.SetActive(false);
				scout_gear.SetActive(true);
				swipe_scoutD=0.0f;
				scout_back_count=0;
				scout_gear.transform.rotation=Quaternion.Euler(0.0f,0.0f,0.0f);

				moveTime=1;

			}



				// Nothing here moves moveTime on from 1 or 2. While it is 2, touch_scout_Event and
				// scout_setup are called on every call.
				if(moveTime==1){

				}
				if(moveTime==2){
				touch_scout_Event();

				scout_setup();
				}


				if(moveTime>2){


                     if (scout_count == 1)
                     {
                         // Single result: icon 0 appears at step 33, 0.306w above the centre. It
                         // fades in over steps 34 to 63 and drops 1/120 of that height per step
                         // until step 153, ending at the centre as it brightens. Step 216 moves to
                         // state 23.
                         float iconArea = w * 0.9f;
                         float caa = iconArea;
                         if (moveTime == 2)
                         {
                            
                         }
                         if (moveTime == 33) { scout_icon[0].transform.localPosition = new Vector3(0.0f, (caa * 0.34f) * 1.0f, 0.0f); }
                         if (moveTime > 33 && moveTime < 33 + 31)
                         {
                             scout_icon[0].GetComponent<CanvasGroup>().alpha += 1.0f / 30.0f;
                         }
                         if (moveTime > 33 && moveTime < 33 + 31 + 90)
                         {
                             scout_icon[0].transform.localPosition -= new Vector3(0.0f, (caa * 0.34f / 120.0f) * 1.0f, 0.0f);
                             scout_icon[0].GetComponent<Image>().color = new Color((moveTime - 32) / 120.0f, (moveTime - 32) / 120.0f, (moveTime - 32) / 120.0f);
                         }
                         moveTime++;
						if(moveTime>215)
						{
							menu_switchcount=23;
							moveTime=0;
						}
                     }
                     else
                     {
                         // For several results, step 3 recentres all 11 icons and gives each a
                         // random velocity. a1 picks a side exit (x 0.6w, random y up to
                         // 0.5h+0.1w) or a top exit (y 0.5h+0.1w, random x up to 0.6w), and a2
                         // picks left or right. The offset is split over 30 steps, so a top exit
                         // at w=1080, h=1920 climbs 35.6 per step.
                         for (int i = 0; i < 11; i++)
                         {
                             if (moveTime == 3)
                             {
                                 scout_icon[i].transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
                                 int a1 = UnityEngine.Random.Range(1, 3);
                                 int a2 = UnityEngine.Random.Range(1, 3);
                                 float sss = 0;
                                 float yyy = 0;
                                 if (a1 == 1) { yyy = UnityEngine.Random.Range(0, (h * 0.5f) + (w * 0.1f)); sss = (w * 0.5f) + (w * 0.1f); }
                                 if (a1 == 2) { yyy = (h * 0.5f) + (w * 0.1f); sss = UnityEngine.Random.Range(0, (w * 0.5f) + (w * 0.1f)); }
                                 float zzz = 0;
                                 if (a2 == 1) { zzz = 1; }
                                 else { zzz = -1; }
                                 scout_moveY[i] = yyy / 30.0f;
                                 scout_moveX[i] = (sss / 30.0f) * zzz;
                             }
                             else if (moveTime >= (3 + (10 * i)) && moveTime <= (3 + (10 * i)) + 30)
                             {
                                 if (moveTime == (3 + (10 * i))) { scout_icon[i].GetComponent<CanvasGroup>().alpha = 1.0f; }
                                 scout_icon[i].transform.localPosition += new Vector3(scout_moveX[i], scout_moveY[i], 0.0f);

                             }
                         }
                         moveTime++;
                         if (moveTime > 173)
                         {
                             menu_switchcount = 23;
                             moveTime = 0;

							for(int ii=0 ;ii<scout_count;ii++ ){


								scout_icon[ii].SetActive(false);
							}
                         }
                     }
                }
			break;  


			
		case 23:    //スカウト表示
			// Runs only when entered with moveTime 0, which is then set to 1. Each entry reveals
			// one more result icon, counted by scout_back_count.
			if(moveTime==0)
				{
				tap_time=0.0f;
				scout_gear.SetActive(false);
				scout_go.SetActive(false);

				// The first entry reparents every result icon into chara_backimg as a 0.1w square
				// at the grid origin (-0.15w, 0.1w), sets its sprite and shows icon 0.
				if(scout_back_count==0)
					{
						if(scout_count>1){
							chara_backimg.SetActive(true);
							next_chara.SetActive(true);
						}else{
							chara_backimg.SetActive(false);
							next_chara.SetActive(false);
						}
							

						for(int i=0 ;i<scout_count;i++ )
						{
						scout_icon[i].SetActive(false);
						scout_icon[i].GetComponent<CanvasGroup>().alpha=1.0f;
						scout_icon[i].transform.SetParent (chara_backimg.transform, false);
						scout_icon[i].GetComponent<RectTransform> ().sizeDelta =new Vector2 (w*0.1f, w*0.1f);
						scout_icon[i].transform.localPosition =new Vector3(-(w*0.1f+(w*0.1f *0.5f)),w*0.1f,0.0f);
						scout_icon[i].GetComponent<Image> ().color = new Color(1.0f, 1.0f, 1.0f);
						int  sss = int.Parse(scout_get[i]);

						// Result numbers not below chara_count_max get a fallback sprite.
						if(sss<chara_count_max)
						{
							
								string temp="";
								if(sss>=100){
									temp=string.Empty+sss;
								}else if(sss>=10){
									temp="0"+sss;
								}else if(sss>0){
									temp="00"+sss;
								}
								Sprite spr = GetSpriteFromAssetBundle(assetBundleChara, "charaicon_"+temp+"_01", "jpg");
								scout_icon[i].GetComponent<Image> ().sprite = spr;
								 spr = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[sss],"chara_"+temp+"_01", "png");
									listC_data.GetComponent<Image> ().sprite = spr;
							
						}else{
							Sprite spr = GetSpriteFromAssetBundle(assetBundleChara, "charaicon_001_02", "jpg");
								scout_icon[i].GetComponent<Image> ().sprite = spr;
							listC_data.GetComponent<Image> ().sprite =spr;
						}

						GameObject twa2;	
						twa2= scout_icon[i].transform.Find("Image").gameObject;						
						// A positive current_condition shows the child Image, dims the icon to
						// half brightness and passes the value to setScout_cc.
						if(int.Parse(current_condition[i])>0){
							
							float imaWW=w*0.1f*0.8f;
							float imaHH=imaWW/546.0f*572.0f*0.8f;
							twa2.GetComponent<RectTransform> ().sizeDelta =new Vector2 (imaWW,imaHH);
							scout_icon[i].GetComponent<Image> ().color=new Color(0.5f,0.5f,0.5f);
							twa2.SetActive(true);
							setScout_cc(twa2,int.Parse(current_condition[i]));							
							}	
																			
						}
						scout_icon[0].SetActive(true);
						scout_icon[0].transform.localPosition =new Vector3(-(w*0.1f+(w*0.1f *0.5f)),w*0.1f,0.0f);
					}
					else if(scout_back_count<4)
					{
						// Later entries place the icon on a grid four columns wide, 0.1w per
						// column and per row: entry 5 lands at (-0.05w, 0) and entry 10 at (0.05w,
						// -0.1w).
						scout_icon[scout_back_count].SetActive(true);
						scout_icon[scout_back_count].transform.localPosition+=new Vector3(w*0.1f*scout_back_count,0,0);
					}
					else if(scout_back_count<8)
					{
						scout_icon[scout_back_count].SetActive(true);
						scout_icon[scout_back_count].transform.localPosition +=new Vector3(w*0.1f*(scout_back_count-4),-w*0.1f,0);
					}
					else if(scout_back_count<11)
					{
						scout_icon[scout_back_count].SetActive(true);
						scout_icon[scout_back_count].transform.localPosition +=new Vector3(w*0.1f*(scout_back_count-8),-w*0.1f*2,0);
					}


				

				//設定
				string[] tmp_datas=oll_chara_database[Pchecks].Split('&');

				// The detail panel is filled from Pchecks' row: the name, the text with '@' turned
				// into line breaks, the unique text, the requirement and the attribute. Empty
				// entries show placeholder text.
				GameObject tmp_obj;
				tmp_obj= elaborated_charaName.transform.Find("Text").gameObject;
				if(tmp_datas[1]==string.Empty){
					tmp_obj.GetComponent<Text> ().text ="NO NAME";
				}else{
					tmp_obj.GetComponent<Text> ().text =tmp_datas[1];
				}
				tmp_obj= elaborated_data.transform.Find("Text").gameObject;
				if(database_charaE[(Pchecks)]==string.Empty){
					tmp_obj.GetComponent<Text> ().text ="NO DATA";
				}else{
					string tmp_areaE=database_charaE[(Pchecks)].Replace("@", "\n");

					tmp_obj.GetComponent<Text> ().text =tmp_areaE;
				}
				tmp_obj= elaborated_unique.transform.Find("Text").gameObject;
				if(database_charaU[(Pchecks)]==string.Empty){
					tmp_obj.GetComponent<Text> ().text ="NO DATA";
				}else{
					tmp_obj.GetComponent<Text> ().text =database_charaU[(Pchecks)];
				}

				tmp_obj= elaborated_requirement.transform.Find("Text").gameObject;
				if(tmp_datas[3]==string.Empty){
					tmp_obj.GetComponent<Text> ().text ="NO DATA";
				}else{
					tmp_obj.GetComponent<Text> ().text =tmp_datas[3];
				}
				attribute_title.SetActive(false);
				GameObject tmp_obj2;
				tmp_obj2= attribute_title.transform.Find("Image").gameObject;
				tmp_obj2.GetComponent<Image> ().sprite =null;
				if(int.Parse(tmp_datas[2])>0){
						
					if(int.Parse(tmp_datas[2])==1){
						tmp_obj2.GetComponent<Image> ().sprite =attribute_image1;
					}
					if(int.Parse(tmp_datas[2])==2){
						tmp_obj2.GetComponent<Image> ().sprite =attribute_image2;
					}
					if(int.Parse(tmp_datas[2])==3){
						tmp_obj2.GetComponent<Image> ().sprite =attribute_image3;
					}
					if(int.Parse(tmp_datas[2])==4){
						tmp_obj2.GetComponent<Image> ().sprite =attribute_image4;
					}
					if(int.Parse(tmp_datas[2])==5){
						tmp_obj2.GetComponent<Image> ().sprite =attribute_image5;
					}
				}

				tmp_obj= chara_elaborated.transform.Find("select_1").gameObject;
				tmp_obj.SetActive(false);
				GameObject tmp_obj3;
				tmp_obj3 = tmp_obj.transform.Find ("Image").gameObject;
				
				tmp_obj= chara_elaborated.transform.Find("select_2").gameObject;
				tmp_obj.SetActive(false);
				tmp_obj3 = tmp_obj.transform.Find ("Image").gameObject;

				// lmm is 546 at w=1080, so lmh is 572 and listC_data is centred 286 + 0.1h above
				// the origin.
				float lmm=0.50555557f*w;
				float lmh=lmm/546.0f*572.0f;

				if(Pchecks<chara_count_max)
				{
					string temp="";
					
					int scout_no=Pchecks;
					if(scout_no>=100){
						temp=string.Empty+scout_no;
					}else if(scout_no>=10){
						temp="0"+scout_no;
					}else if(scout_no>0){
						temp="00"+scout_no;
					}
					Sprite spr = GetSpriteFromAssetBundle(date_get.assetBundleCharaS[scout_no],"chara_"+temp+"_01", "png");
					listC_data.GetComponent<Image> ().sprite = spr;
					
				}else{
					Sprite spr = GetSpriteFromAssetBundle(assetBundleChara, "charaicon_001_02", "jpg");
					listC_data.GetComponent<Image> ().sprite =spr;
				}
				listC_data.SetActive(true);
				listC_data.transform.localPosition =new Vector3(0.0f, (lmh/2.0f)+(h*0.1f), 0.0f);
				if(scout_count==1){
					scout_back.SetActive(true);
				}
				
				chara_elaborated.SetActive(true);

				
				// The limit badge follows current_condition at scout_select. At w=1080 it sits at
				// x 259.2 and y 512 - 166.4 = 345.6.
				if(int.Parse(current_condition[(scout_select)])>0){
					limit_over.SetActive(true);
					limit_over.GetComponent<RectTransform> ().sizeDelta =new Vector2 (w*0.08f, w*0.08f);
					limit_over.transform.localPosition =new Vector3(w*0.4f*0.6f,(w/1080.0f*1024.0f/2.0f)-(w/1080.0f*1024.0f*0.1625f),0.0f);
					setScout_cc(limit_over,int.Parse(current_condition[(scout_select)]));
				}else{
					limit_over.SetActive(false);
				}
			
				moveTime=1;

				menber_select.transform.localPosition =new Vector3(0.0f,0.0f,0.0f);
				// Hides chara_IconObj entries 1 to 20; entry 0 is left as it is.
				int ii=1;
				for(int i=0;i<4 ;i++ )
				{
					for(int j=0;j<5 ;j++ )
					{
						chara_IconObj[ii].SetActive(false);
						ii++;
					}
				}

				// The entry that brings the count to 11 shows scout_back, hides next_chara and
				// makes the result icons clickable.
				if(scout_back_count<11){scout_back_count++;}
				if(scout_back_count==11){
					scout_back.SetActive(true);
					next_chara.SetActive(false);
					for(int i=0;i<scout_count;i++ ){
					scout_icon[i].GetComponent<Button> ().interactable = true;
					}			
				}
				
				
				
			}

			break;    
			
		}
	}
}
