/*
 * Drives the menu, help, sign-in and character-select screens across several scenes, branching on
 * the loaded scene's name. Clicks on tagged colliders become coroutine starts by method name, so
 * each IEnumerator here is a button handler reached through CallEvent. Update runs every frame in
 * a fixed order: input first, then the name and done-marker refresh, then the check that reveals
 * the play button, then the back key. The select screen's handlers share counter (own cursor),
 * recInt and recIntEnemy (the other side's browse value and confirmed pick) and the two done
 * flags. Play then copies the picks to PlayerPrefs, or PlayLogic has already copied them to
 * PlayMultiplayer, before the game scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Text;
using System;

public class EventListner : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; a later Awake overwrites it with the newer instance.
	/// </summary>
	public static EventListner _instance;
	public GameObject goUI1;
	public GameObject goUI21;
	public GameObject goUI22;
	public TextMesh tmPlayer0;
	public TextMesh tmPlayer1;
	public SpriteRenderer srPlayer0;
	public SpriteRenderer srPlayer1;
	public Sprite[] ch;
	public GameObject done0;
	public GameObject done1;
	/// <summary>
	/// Index browsed in the second slot: the AI's rolling pick, offline player 2's cursor, or the
	/// last browse value from RecData. Starts at 1.
	/// </summary>
	int recInt = 1;
	/// <summary>
	/// Local cursor into ch; starts at 0 and stops moving once selectDone is set.
	/// </summary>
	int counter;
	bool isLoggedIn;
	/// <summary>
	/// Index this side confirmed; it stays 0 until a Select handler runs.
	/// </summary>
	int myChInt;
	/// <summary>
	/// Other side's confirmed index; -1 means not chosen yet, and SetName checks this every frame
	/// to show that side's done marker.
	/// </summary>
	int recIntEnemy = -1;
	bool selectDone;
	bool enemyDone;
	/// <summary>
	/// Current help page, kept between 1 and 3.
	/// </summary>
	int HelpCounter=1;

	//Button
	public GameObject select;
	public GameObject play;
	public GameObject select2;
	public GameObject goExit;
	public GameObject goHelp1;
	public GameObject goHelp2;
	public GameObject goHelp3;
	public GameObject goHelpNext;
	public GameObject goHelpBack;
	public GameObject goAllUI;
	public Sprite musicOn;
	public Sprite musicOff;
	public SpriteRenderer spMusic;

	/// <summary>
	/// Unity's string overload of StartCoroutine looks the method up by name on this component, so
	/// methodName must match one of the IEnumerator handlers exactly, including case.
	/// </summary>
	public void CallEvent(string methodName)
	{
		StartCoroutine(methodName);		
	}

	void Awake()
	{
		_instance = this;
		if(Application.loadedLevelName=="ChooseSingle")
		{
			// The AI roll starts as soon as the scene loads, before the player does anything.
			StartCoroutine(AndroidPlayer());
		}
		CheckMusic();
		if(Application.loadedLevelName=="Multiplayer")
		{
			ShowAds._instance.ShowMyAds();
		}
	}

	/// <summary>
	/// Only the icon is synced; with no AudioMan instance the sprite keeps whatever the scene set.
	/// </summary>
	void CheckMusic()
	{
		if(AudioMan._instance!=null)
		{
			if(AudioMan._instance.isMusicOn)
			{
				spMusic.sprite=musicOn;
			}else
			{
				spMusic.sprite=musicOff;
			}
		}
	}

	/// <summary>
	/// Called every frame from Update. Fills both labels and, once recIntEnemy holds a confirmed
	/// index, shows the other side's done marker and sets enemyDone. With meInt 0 the local player
	/// sits in slot 0 on the left; with 1, in slot 1.
	/// </summary>
	void SetName()
	{
		if(PlayMultiplayer._instance!=null)
		{
			if(tmPlayer0!=null)
			{
				if(PlayMultiplayer._instance.meInt==0)
				{
					tmPlayer0.text=PlayMultiplayer._instance.name[0];
					tmPlayer1.text=PlayMultiplayer._instance.EnemyName;
					if(recIntEnemy != -1)
					{
						done1.SetActive(true);
						enemyDone=true;
					}
				}else if(PlayMultiplayer._instance.meInt==1)
				{
					tmPlayer0.text=PlayMultiplayer._instance.EnemyName;
					tmPlayer1.text=PlayMultiplayer._instance.name[1];
					if(recIntEnemy != -1)
					{
						done0.SetActive(true);
						enemyDone=true;
					}
				}
			}
		}		
		// These scene checks run even when PlayMultiplayer exists, so in the AI and offline scenes
		// they overwrite any names set above.
		if(Application.loadedLevelName=="ChooseSingle")
		{
			tmPlayer0.text="Me";
			tmPlayer1.text="Android";
			if(recIntEnemy != -1)
			{
				done1.SetActive(true);
				enemyDone=true;
			}
		}
		if(Application.loadedLevelName=="ChooseOffline")
		{
			tmPlayer0.text="Player1";
			tmPlayer1.text="Player2";
			if(recIntEnemy != -1)
			{
				done1.SetActive(true);
				enemyDone=true;
			}
		}
	}

	/// <summary>
	/// Shows ten random characters in slot 1, 0.2 seconds apart (about two seconds), then commits
	/// the last roll as the AI's pick. Until then recIntEnemy stays -1, so the player's arrows skip
	/// nothing and no AI done marker appears.
	/// </summary>
	IEnumerator AndroidPlayer()
	{
		for(int i=0;i<10;i++)
		{
			yield return new WaitForSeconds(0.2f);
			int rand=UnityEngine.Random.Range(0,ch.Length);
			srPlayer1.sprite=ch[rand];
			recInt =rand;
		}
		recIntEnemy=recInt;
	}

	/// <summary>
	/// Opens the page only when the device reports some network route, otherwise shows a toast;
	/// Facebook and GooglePlus below work the same way.
	/// </summary>
	IEnumerator Twitter()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("https://twitter.com/examplestudio");
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		yield return null;
	}
	IEnumerator Facebook()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("https://www.facebook.com/examplestudio");
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		yield return null;
	}
	IEnumerator GooglePlus()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL("https://plus.google.com/000000000000000000000/about");
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		yield return null;
	}

	/// <summary>
	/// Goes straight to the AI selection scene; the yield only lets the method be started as a
	/// coroutine.
	/// </summary>
	IEnumerator SinglePlayer()
	{
		Debug.Log("No AI Yet!");
		Application.LoadLevel("ChooseSingle");
		yield return null;
	}
	/// <summary>
	/// Swaps the main panel for goUI21 and forces goUI22 hidden so only one submenu shows.
	/// </summary>
	IEnumerator Multiplayer()
	{
		Debug.Log("Multiplayer");
		goUI1.SetActive(false);
		goUI21.SetActive(true);
		goUI22.SetActive(false);

		yield return null;
	}

	/// <summary>
	/// Every opening resets to page 1 and hides the whole menu behind the help pages.
	/// </summary>
	IEnumerator Help()
	{
		Debug.Log("How to play");
		HelpCounter=1;
		goAllUI.SetActive(false);
		goHelp3.SetActive(false);
		goHelp2.SetActive(false);
		goHelp1.SetActive(true);
		goHelpNext.SetActive(true);
		goHelpBack.SetActive(true);
		yield return null;
	}

	/// <summary>
	/// From page 3 the counter reaches 4 and wraps to 1, so Next cycles without end.
	/// </summary>
	IEnumerator NextHelp()
	{
		Debug.Log("Help Next");
		HelpCounter++;
		if(HelpCounter>3)
			HelpCounter=1;

		switch(HelpCounter)
		{
		case 1:
			goHelp1.SetActive(true);
			goHelp2.SetActive(false);
			goHelp3.SetActive(false);
			break;
		case 2:
			goHelp1.SetActive(false);
			goHelp2.SetActive(true);
			goHelp3.SetActive(false);
			break;
		case 3:
			goHelp1.SetActive(false);
			goHelp2.SetActive(false);
			goHelp3.SetActive(true);
			break;

		}

		yield return null;
	}

	/// <summary>
	/// Closes help from any page; HelpCounter needs no reset because Help resets it on the next
	/// open.
	/// </summary>
	IEnumerator BackHelp()
	{
		Debug.Log("Back Help");
		goHelpNext.SetActive(false);
		goHelpBack.SetActive(false);
		goHelp1.SetActive(false);
		goHelp2.SetActive(false);
		goHelp3.SetActive(false);
		goAllUI.SetActive(true);

		yield return null;
	}



	/// <summary>
	/// Toggles AudioMan and the icon together; with no AudioMan the click does nothing.
	/// </summary>
	IEnumerator Music()
	{
		Debug.Log("Music");
		if(AudioMan._instance!=null)
		{
			if(AudioMan._instance.isMusicOn)
			{
				AudioMan._instance.MusicOff();
				spMusic.sprite=musicOff;
			}else
			{
				AudioMan._instance.MusicOn();
				spMusic.sprite=musicOn;
			}
		}
		yield return null;
	}

	/// <summary>
	/// In the Multiplayer scene this is a three-state back: an open exit prompt returns to the main
	/// panel, the main panel opens the exit prompt plus a more-games ad, and any submenu returns to
	/// the main panel. From the select scenes it loads Multiplayer.
	/// </summary>
	IEnumerator Exit()
	{
		Debug.Log("Exit");
		if(Application.loadedLevelName=="Multiplayer")
		{
			if(goExit.active)
			{
				goExit.SetActive(false);
				goUI1.SetActive(true);
			}else if(goUI1.active)
			{
				goUI1.SetActive(false);
				goExit.SetActive(true);
				ShowAds._instance.ShowMoreGames();
			}else
			{
				goUI22.SetActive(false);
				goUI21.SetActive(false);
				goUI1.SetActive(true);
			}
		}else if(Application.loadedLevelName=="Choose" || Application.loadedLevelName == "ChooseOffline" || Application.loadedLevelName == "ChooseSingle")
		{
			Application.LoadLevel("Multiplayer");
		}
		yield return null;
	}

	IEnumerator Yes()
	{
		Debug.Log("Yes");
		// Application.Quit has no effect in the editor.
		Application.Quit();
		yield return null;
	}

	IEnumerator No()
	{
		Debug.Log("No");
		goExit.SetActive(false);
		goUI1.SetActive(true);
		yield return null;
	}
	IEnumerator OfflineMultiplayer()
	{
		Application.LoadLevel("ChooseOffline");
		yield return null;
	}

	/// <summary>
	/// Authenticate returns at once; the switch to goUI22 happens later in the callback, and only
	/// on success, while isLoggedIn is set either way.
	/// </summary>
	IEnumerator SignIn()
	{
		
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		Social.localUser.Authenticate((bool success) => {
			Debug.Log("success is "+success);
			isLoggedIn=success;
			if(isLoggedIn)
			{
				goUI1.SetActive(false);
				goUI21.SetActive(false);
				goUI22.SetActive(true);
			}
		});
		
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		
		yield return null;
	}


	/// <summary>
	/// Invite, AcceptFromInbox and QuickGame share one pattern: call PlayMultiplayer directly when
	/// already signed in, else authenticate and make the same call from the success callback. A
	/// failed sign-in leaves isLoggedIn false, so the next tap tries again.
	/// </summary>
	IEnumerator Invite()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
            if (isLoggedIn)
            {
                PlayMultiplayer._instance.InvitationScreen();
            }
            else
            {
                GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
                GooglePlayGames.PlayGamesPlatform.Activate();
                Social.localUser.Authenticate((bool success) =>
                {
                    Debug.Log("success is " + success);
                    isLoggedIn = success;
                    if (success)
                    {
                        PlayMultiplayer._instance.InvitationScreen();
                    }
                });
            }
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		
		yield return null;
	}

	IEnumerator AcceptFromInbox()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
            if (isLoggedIn)
            {
                PlayMultiplayer._instance.AcceptFromInbox();
            }
            else
            {
                GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
                GooglePlayGames.PlayGamesPlatform.Activate();
                Social.localUser.Authenticate((bool success) =>
                {
                    Debug.Log("success is " + success);
                    isLoggedIn = success;
                    if (success)
                    {
                        PlayMultiplayer._instance.AcceptFromInbox();
                    }
                });
            }
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		
		yield return null;
	}

	IEnumerator QuickGame()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
            if (isLoggedIn)
            {
                PlayMultiplayer._instance.QuickGame();
            }
            else
            {
                GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
                GooglePlayGames.PlayGamesPlatform.Activate();
                Social.localUser.Authenticate((bool success) =>
                {
                    Debug.Log("success is " + success);
                    isLoggedIn = success;
                    if (success)
                    {
                        PlayMultiplayer._instance.QuickGame();
                    }
                });
            }
		}else
		{
			EtceteraAndroid.showToast(Literals.TEXT_INTERNET_PROBLEM,true);
		}
		
		yield return null;
	}

	/// <summary>
	/// Both picks are written under the keys me and android before the game scene loads. The online
	/// branch writes nothing here because PlayLogic already copied the picks into PlayMultiplayer.
	/// </summary>
	IEnumerator Play()
	{
		if(Application.loadedLevelName=="ChooseSingle")
		{
			PlayerPrefs.SetInt("me",myChInt);
			PlayerPrefs.SetInt("android",recIntEnemy);
			Application.LoadLevel("gameAI");
		}else if(Application.loadedLevelName=="ChooseOffline")
		{
			PlayerPrefs.SetInt("me",myChInt);
			PlayerPrefs.SetInt("android",recIntEnemy);
			Application.LoadLevel("game");
		}else
		{
			Application.LoadLevel("gameMulti");
		}
		yield return null;
	}
	/// <summary>
	/// Online confirm: locks counter as the pick, sends it to the participant at enemyInt, and
	/// lights this side's marker chosen by meInt.
	/// </summary>
	IEnumerator Select()
	{
		myChInt=counter;
		selectDone=true;
		SendDataDone();
		if(PlayMultiplayer._instance.meInt==0)
		{
			done0.SetActive(true);
		}else if(PlayMultiplayer._instance.meInt==1)
		{
			done1.SetActive(true);
		}
		yield return null;
	}
	IEnumerator SelectSingle()
	{
		myChInt=counter;
		selectDone=true;
		// In the AI scene the local player always uses slot 0.
		done0.SetActive(true);
		yield return null;
	}
	IEnumerator SelectOffline1()
	{
		myChInt=counter;
		selectDone=true;
		// Hiding select removes the button so player 1 cannot confirm twice.
		select.SetActive(false);
		done0.SetActive(true);
		yield return null;
	}
	IEnumerator SelectOffline2()
	{
		// Player 2 confirms whatever recInt points at; enemyDone then freezes their arrows.
		recIntEnemy=recInt;
		enemyDone=true;
		select2.SetActive(false);
		done1.SetActive(true);
		yield return null;
	}
	/// <summary>
	/// Moves left, jumping over the other side's confirmed index and wrapping from 0 to the last
	/// character. With four characters and recIntEnemy 3, from 0 the cursor goes to -1, wraps to 3,
	/// finds it taken and lands on 2. Each step is sent to the other player.
	/// </summary>
	IEnumerator ArrowLeft()
	{
		if(!selectDone)
		{
			Debug.Log("ArrowLeft");	
			counter--;
			if(counter==recIntEnemy)
			{
				counter-=1;
			}
			if(counter<0)
			{
				counter=ch.Length-1;
				if(counter==recIntEnemy)
				{
					counter-=1;
				}
			}
			if(PlayMultiplayer._instance.meInt==0)
			{
				srPlayer0.sprite=ch[counter];
			}else if(PlayMultiplayer._instance.meInt==1)
			{
				srPlayer1.sprite=ch[counter];		
			}
			SendData();
		}
		yield return null;
	}
	/// <summary>
	/// Mirror of ArrowLeft. With four characters and recIntEnemy 0, from 3 the cursor reaches 4,
	/// wraps to 0, finds it taken and lands on 1.
	/// </summary>
	IEnumerator ArrowRight()
	{
		if(!selectDone)
		{
			Debug.Log("ArrowRight");
			counter++;
			if(counter==recIntEnemy)
			{
				counter+=1;
			}
			if(counter>ch.Length-1)
			{
				counter=0;
				if(counter==recIntEnemy)
				{
					counter+=1;
				}
			}
			if(PlayMultiplayer._instance.meInt==0)
			{
				srPlayer0.sprite=ch[counter];
			}else if(PlayMultiplayer._instance.meInt==1)
			{
				srPlayer1.sprite=ch[counter];		
			}
			SendData();
		}
		yield return null;
	}
	/// <summary>
	/// Same stepping as ArrowLeft without sending anything; the sprite always goes to slot 0.
	/// </summary>
	IEnumerator ArrowLeftSingle()
	{
		if(!selectDone)
		{
			counter--;
			if(counter==recIntEnemy)
			{
				counter-=1;
			}
			if(counter<0)
			{
				counter=ch.Length-1;
				if(counter==recIntEnemy)
				{
					counter-=1;
				}
			}
			Debug.Log("Counter "+counter+"Rec "+recIntEnemy);
			srPlayer0.sprite=ch[counter];
		}
		yield return null;
	}
	IEnumerator ArrowRightSingle()
	{
		if(!selectDone)
		{
			counter++;
			if(counter==recIntEnemy)
			{
				counter+=1;
			}
			if(counter>ch.Length-1)
			{
				counter=0;
				if(counter==recIntEnemy)
				{
					counter+=1;
				}
			}
			Debug.Log("Counter "+counter+"Rec "+recIntEnemy);
			srPlayer0.sprite=ch[counter];		
		}
		yield return null;
	}
	/// <summary>
	/// Offline player 1 steps exactly like the AI-scene arrows.
	/// </summary>
	IEnumerator ArrowLeftOffline1()
	{
		if(!selectDone)
		{
			counter--;
			if(counter==recIntEnemy)
			{
				counter-=1;
			}
			if(counter<0)
			{
				counter=ch.Length-1;
				if(counter==recIntEnemy)
				{
					counter-=1;
				}
			}
			srPlayer0.sprite=ch[counter];
		}
		yield return null;
	}
	IEnumerator ArrowRightOffline1()
	{
		if(!selectDone)
		{
			counter++;
			if(counter==recIntEnemy)
			{
				counter+=1;
			}
			if(counter>ch.Length-1)
			{
				counter=0;
				if(counter==recIntEnemy)
				{
					counter+=1;
				}
			}
			srPlayer0.sprite=ch[counter];		
		}
		yield return null;
	}
	/// <summary>
	/// Player 2 moves recInt and skips myChInt, which stays 0 until player 1 confirms, so index 0
	/// is skipped before that too. From recInt 1 the cursor goes to 0, skips to -1 and wraps to the
	/// last index.
	/// </summary>
	IEnumerator ArrowLeftOffline2()
	{
		if(!enemyDone)
		{
			recInt--;
			if(recInt==myChInt)
			{
				recInt-=1;
			}
			if(recInt<0)
			{
				recInt=ch.Length-1;
				if(recInt==myChInt)
				{
					recInt-=1;
				}
			}
			srPlayer1.sprite=ch[recInt];
		}
		yield return null;
	}
	IEnumerator ArrowRightOffline2()
	{
		if(!enemyDone)
		{
			recInt++;
			if(recInt==myChInt)
			{
				recInt+=1;
			}
			if(recInt>ch.Length-1)
			{
				recInt=0;
				if(recInt==myChInt)
				{
					recInt+=1;
				}
			}
			srPlayer1.sprite=ch[recInt];		
		}
		yield return null;
	}
	/// <summary>
	/// Handles a browse value from the other player: the float arrives as index plus 9000, so
	/// 9002.0 becomes 2, and the sprite goes into the slot opposite meInt. Only recInt changes; a
	/// confirmed pick comes through RecDataDone.
	/// </summary>
	public void RecData(float c)
	{
		int a=(int)c-9000;
		if(PlayMultiplayer._instance.meInt==0)
		{
			srPlayer1.sprite=ch[a];
		}else if(PlayMultiplayer._instance.meInt==1)
		{
			srPlayer0.sprite=ch[a];
		}
		recInt=a;

	}

	/// <summary>
	/// Encodes the cursor as a float offset by 9000 and sends its four BitConverter bytes to the
	/// participant at enemyInt with the flag false; counter 5 sends 9005.0. The 9000 and 10000
	/// offsets keep browse and confirm values apart while indices stay below 1000.
	/// </summary>
	void SendData()
	{
		
		float num =counter+9000;
		byte[] byteArray = System.BitConverter.GetBytes(num);
		PlayMultiplayer._instance.SendMessage(false,PlayMultiplayer._instance.parti[PlayMultiplayer._instance.enemyInt].ParticipantId,byteArray);
	}
	/// <summary>
	/// A confirm value of 10003.0 gives index 3; SetName picks it up on its next run and shows the
	/// done marker.
	/// </summary>
	public void RecDataDone(float c)
	{
		recIntEnemy=(int)c-10000;
	}
	void SendDataDone()
	{
		
		// Same encoding as SendData, offset by 10000 instead.
		float num =counter+10000;
		byte[] byteArray = System.BitConverter.GetBytes(num);
		// Sent reliably: unlike a browse update, the final pick is sent only once.
		PlayMultiplayer._instance.SendMessage(true,PlayMultiplayer._instance.parti[PlayMultiplayer._instance.enemyInt].ParticipantId,byteArray);
	}

	/// <summary>
	/// Hides select once this side has confirmed. In the AI and offline scenes the two flags only
	/// reveal play, hence the early return; online they also copy both picks into PlayMultiplayer.
	/// </summary>
	void PlayLogic()
	{
		if(selectDone)
		{
			select.SetActive(false);
		}
		if(Application.loadedLevelName=="ChooseSingle" || Application.loadedLevelName=="ChooseOffline")
		{
			if(enemyDone && selectDone)
			{
				play.SetActive(true);
				return;
			}
		}
		if(enemyDone && selectDone)
		{
			PlayMultiplayer._instance.myCh=counter;
			PlayMultiplayer._instance.enemyCh=recIntEnemy;
			play.SetActive(true);	
		}
	}

	/// <summary>
	/// Input runs first, and StartCoroutine runs a handler up to its first yield at once, so
	/// SetName and PlayLogic see a click's changes in the same frame.
	/// </summary>
	void Update()
	{
		UserInput();	
		SetName();
		PlayLogic();
		BackButton();
	}
	
	/// <summary>
	/// On Android the back key arrives as Escape; it follows the same scene rules as the Exit
	/// button.
	/// </summary>
	private void BackButton()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Application.loadedLevelName=="Multiplayer")
			{
				StartCoroutine("Exit");
			}else if(Application.loadedLevelName=="Choose" || Application.loadedLevelName == "ChooseOffline" || Application.loadedLevelName == "ChooseSingle")
			{
				Application.LoadLevel("Multiplayer");
			}
		}
	}

	/// <summary>
	/// Only left-button presses count. The ray needs a 3D collider carrying the button tag, and its
	/// Button component's methodName picks the handler; the punch-scale animation plays only when a
	/// name is set.
	/// </summary>
	void UserInput()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit info;
			if(Physics.Raycast(ray,out info))	// Check if ray hits the object
			{
				if(info.collider.tag==Literals.TAG_BUTTON)
				{
					string m=info.collider.GetComponent<Button>().methodName;

					if(m!=string.Empty)
					{
						CallEvent(m);
						iTween.PunchScale(info.collider.gameObject,Vector3.one*.5f,.5f);
					}else
					{
						Debug.Log("Please assign methodname to button!");
					}
				}			
			}
		}
	}
}//CLASS_END
