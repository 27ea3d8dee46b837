/*
 * Picks a strings.xml under StreamingAssets from the device's system language, loads it
 * asynchronously and writes the first language entry's strings into the UI Text labels referenced
 * by its fields. Start chooses the path and starts the getXML coroutine. getXML waits for the
 * request, parses the text through languageContainer.Load and calls loadLanguage. Only after that
 * does it start the welcome timer, view mode and username request on sibling components.
 * langLoaded becomes true only after every label has been assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class languageLoader : MonoBehaviour {
  /// <summary>
  /// Start overwrites this on every run, so any value set beforehand is discarded.
  /// </summary>
  public string path;
  /// <summary>
  /// Replaced each time getXML succeeds. It stays null if the download fails or is still running.
  /// </summary>
  public languageContainer lc;
  public language lang;

  /// <summary>
  /// Every Text reference below must be set before loadLanguage runs. A null one throws at its
  /// assignment, which leaves later labels untranslated, keeps langLoaded false and skips the
  /// component calls in getXML.
  /// </summary>
  public Text infoPage_closeButton;
  public Text coinsPage_closeButton;
  public Text coinsPage_buyCoinsSmall;
  public Text coinsPage_buyCoinsMed;
  public Text coinsPage_buyCoinsBig;
  public Text coinsPage_earnCoins;
  public Text coinsPage_purchaseHistoryTab;
  public Text coinsPage_allHistoryTab;
  public Text coinsPage_purchaseHistoryDate;
  public Text coinsPage_purchaseHistoryTransaction;
  public Text coinsPage_purchaseHistoryAmount;
  public Text coinsPage_allPurchaseHistoryDate;
  public Text coinsPage_allPurchaseHistoryTransaction;
  public Text coinsPage_allPurchaseHistoryAmount;

  public Text helpPage_closeButton;
  public Text helpPage_helpText;
  public Text helpPage_Button1;
  public Text helpPage_Button2;
  public Text helpPage_Button3;
  public Text helpPage_Button4;
  public Text helpPage_Button5;
  public Text helpPage_Button6;
  public Text helpPage_Button7;
  public Text helpPage_Button8;
  public Text helpPage_Button9;
  public Text helpPage_Button10;
  public Text helpPage_Button11;

  public Text gameWindow_you;
  public Text gameWindow_Rock;
  public Text gameWindow_Paper;
  public Text gameWindow_Scissors;
  public Text gameWindow_Round;
  public Text gameWindow_Leave;
  public Text gameWindow_Status;

  public Text soloWindow_you;
  public Text soloWindow_Rock;
  public Text soloWindow_Paper;
  public Text soloWindow_Scissors;
  public Text soloWindow_Round;
  public Text soloWindow_Round2;
  public Text soloWindow_Leave;
  public Text soloWindow_Status;
  public Text soloWindow_PlayAgainButton;
  public Text soloWindow_LeaveButton;
  public Text soloWindow_Ai;

  public Text Buttons_Help;
  public Text PlayerList_Players;
  public Text PlayerStats_ChallengeButton;
  public Text PlayerStats_CloseButton;
  public Text PlayerStats_OnlineStatus;

  public Text PlayerName_message;
  public Text PlayerName_submit;
  public Text PlayerName_name;
  
  public Text InvitationReceived_yes;
  public Text InvitationReceived_no;
  public Text InvitationSent_Title;
  public Text InvitationSent_Body;

  public Text ChatMessage_Placeholder;

  public Text PopUPWindow_YesButton;
  
  public Text MessagesWindow_DefaultText;
  public Text MessagesWindow_SystemMessage;
  public Text MessagesWindow_PublicMessage;
  public Text MessagesWindow_PUblicMessageContent;

  public Text WelcomPanel_Message;
  
  public Text PlayerRanking_TopPlayer;
  public Text PlayerRanking_Sore;
  
  public Text versionControl_Content;

  public Text currentTournamentWindow_Title;

  public Text introPopUpWindow_Button1;
  public Text introPopUpWindow_Button2;
  public Text introPopUpWindow_Button3;
  public Text introPopUpWindow_Button4;
  public Text introPopUpWindow_Button5;
  public Text introPopUpWindow_Button6;
  public Text introPopUpWindow_Button7;
  public Text introPopUpWindow_Button8;
  public Text introPopUpWindow_Button9;
  public Text introPopUpWindow_Button10;
  public Text introPopUpWindow_Button11;

  public Text SettingsWindow_JoinTournament;
  public Text SettingsWindow_OnlyYou;
  public Text SettingsWindow_Email;

  public Text RoshTutorial_HiText;
  public Text RoshTutorial_ContinueButton;

  /// <summary>
  /// False until the last line of loadLanguage. It stays false if the file fails to load or any
  /// assignment throws.
  /// </summary>
  public bool langLoaded;
	// Use this for initialization
	void Start () {
      if(Application.systemLanguage == SystemLanguage.German)
        {
          path = Application.streamingAssetsPath + "/values-de/strings.xml";
        }
      else if(Application.systemLanguage == SystemLanguage.Chinese)
        {
          path = Application.streamingAssetsPath + "/values-zh/strings.xml";
        }   
       else if(Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
          path = Application.streamingAssetsPath + "/values-zh/strings.xml";
        }  
      else if(Application.systemLanguage == SystemLanguage.Spanish)
        {
          path = Application.streamingAssetsPath + "/values-sp/strings.xml";
        }  
      else if(Application.systemLanguage == SystemLanguage.Russian)
        {
          path = Application.streamingAssetsPath + "/values-ru/strings.xml";
        }  
      else if(Application.systemLanguage == SystemLanguage.Ukrainian)
        {
          path = Application.streamingAssetsPath + "/values-ru/strings.xml";
        }            
      else
        {
          path = Application.streamingAssetsPath + "/values/strings.xml";
        }     
      
      // The file is read in a coroutine because the WWW request completes over later frames, not
      // at once.
      StartCoroutine(getXML(path));
      
      
	}
  
  IEnumerator getXML(string path)
  {
    WWW www;
    if(path.Contains("://"))
      {
        www = new WWW(path);
      }
    else
      {
        www = new WWW("file://" + path);
      }
      
    // Yields one frame at a time until the request finishes, so the rest of the game keeps running
    // meanwhile.
    while(!www.isDone) {
      yield return null;
    }
    
    // isDone is already true after the loop, so only the error decides. On an error nothing below
    // runs: labels keep their scene text, langLoaded stays false and the welcome, settings and
    // username calls are skipped.
    if(www.isDone && www.error == null) {
      // Malformed XML makes Load throw, which ends the coroutine so none of the following calls
      // run.
      lc = languageContainer.Load(www.text);

      loadLanguage();
	  // These GetComponent calls expect welcomeWindow, getPlayerSettings and userName on this same
	  // GameObject. A missing component returns null and throws here, which skips the calls after
	  // it.
	  GetComponent<welcomeWindow>().startWelcomeTimer();//Request loading userName and welcome message for the user
      GetComponent<getPlayerSettings>().viewMode();

      GetComponent<userName>().getUserName();
    }
    // Releases the request whether or not it succeeded, unless an exception was thrown above.
    www.Dispose();
  }
  
  /// <summary>
  /// Reads only lc.name[0], the first language element in the file. An empty languages list throws
  /// ArgumentOutOfRangeException before any label is set.
  /// </summary>
  void loadLanguage()
  {   //Info Page
      infoPage_closeButton.text = lc.name[0].back_button;
      //Coins Page
      coinsPage_closeButton.text = lc.name[0].back_button;
      coinsPage_buyCoinsSmall.text = lc.name[0].buyCoins_small;
      coinsPage_buyCoinsMed.text = lc.name[0].buyCoins_med;
      coinsPage_buyCoinsBig.text = lc.name[0].buyCoins_big;
      coinsPage_earnCoins.text = lc.name[0].earnCoins;
      coinsPage_purchaseHistoryTab.text = lc.name[0].coinsHistory;
      coinsPage_allHistoryTab.text = lc.name[0].allCoinsHistory;
      coinsPage_purchaseHistoryDate.text = lc.name[0].date;
      coinsPage_purchaseHistoryTransaction.text = lc.name[0].transaction;
      coinsPage_purchaseHistoryAmount.text = lc.name[0].amount;
      //Coins page History
      coinsPage_allPurchaseHistoryDate.text = lc.name[0].date;
      coinsPage_allPurchaseHistoryTransaction.text = lc.name[0].transaction;
      coinsPage_allPurchaseHistoryAmount.text = lc.name[0].amount;
      //Help Page
      helpPage_closeButton.text = lc.name[0].back_button;
      helpPage_helpText.text = lc.name[0].helpText;
      // The help page buttons reuse the introButtonExplain strings that the intro pop-up buttons
      // also receive further down.
      helpPage_Button1.text = lc.name[0].introButtonExplain1;
      helpPage_Button2.text = lc.name[0].introButtonExplain2;
      helpPage_Button3.text = lc.name[0].introButtonExplain3;
      helpPage_Button4.text = lc.name[0].introButtonExplain4;
      helpPage_Button5.text = lc.name[0].introButtonExplain5;
      helpPage_Button6.text = lc.name[0].introButtonExplain6;
      helpPage_Button7.text = lc.name[0].introButtonExplain7;
      helpPage_Button8.text = lc.name[0].introButtonExplain8;
      helpPage_Button9.text = lc.name[0].introButtonExplain9;
      helpPage_Button10.text = lc.name[0].introButtonExplain10;
      helpPage_Button11.text = lc.name[0].introButtonExplain11;
      //Online game screen
      gameWindow_you.text = lc.name[0].you;
      gameWindow_Round.text = lc.name[0].round;
      gameWindow_Rock.text = lc.name[0].rock;
      gameWindow_Paper.text = lc.name[0].paper;
      gameWindow_Scissors.text = lc.name[0].scissors;
      gameWindow_Leave.text = lc.name[0].leave;
      // The status is built rather than read whole. For example, a wait value of Waiting shows as
      // Waiting...
      gameWindow_Status.text = lc.name[0].wait + "...";

      //Local Game Screen
      soloWindow_Round.text = lc.name[0].round;
      soloWindow_Round2.text = lc.name[0].round2;
      soloWindow_you.text = lc.name[0].you;
      soloWindow_Rock.text = lc.name[0].rock;
      soloWindow_Paper.text = lc.name[0].paper;
      soloWindow_Scissors.text = lc.name[0].scissors;
      soloWindow_Leave.text = lc.name[0].leave;
      // The solo status starts as round plus an exclamation mark, so Round becomes Round!
      soloWindow_Status.text = lc.name[0].round + "!";
      soloWindow_PlayAgainButton.text = lc.name[0].playAgain;
      soloWindow_LeaveButton.text = lc.name[0].leave;
      soloWindow_Ai.text = lc.name[0].ai;
      //Player Overview
      PlayerStats_ChallengeButton.text = lc.name[0].challenge;
      PlayerStats_CloseButton.text = lc.name[0].back_button;
      PlayerStats_OnlineStatus.text = lc.name[0].onlineStatus;
      //Username Window
      PlayerName_message.text = lc.name[0].enterNameMessage;
      PlayerName_submit.text = lc.name[0].submit;
      PlayerName_name.text = lc.name[0].enterName;
      //Invitation recived
      InvitationReceived_yes.text = lc.name[0].yes;
      InvitationReceived_no.text = lc.name[0].no;
      //invitation Sent
      InvitationSent_Title.text = lc.name[0].inviteSentTitle;
      InvitationSent_Body.text = lc.name[0].inviteSentBody;
      //Lobby
      Buttons_Help.text = lc.name[0].help;
      PlayerList_Players.text = lc.name[0].players;
      //Message Text Input
      ChatMessage_Placeholder.text = lc.name[0].enterText;
      //Chatlog
      MessagesWindow_DefaultText.text = lc.name[0].defaultChatText;
      // Appends instead of replacing and keeps the label's existing text in front, so running
      // loadLanguage a second time would add sysMsg twice.
      MessagesWindow_SystemMessage.text = MessagesWindow_SystemMessage.text + lc.name[0].sysMsg;
      MessagesWindow_PublicMessage.text = lc.name[0].publicMessage;
      MessagesWindow_PUblicMessageContent.text = lc.name[0].publicMessageContent;
      //PopUpWindow
      PopUPWindow_YesButton.text = lc.name[0].yes;
      //WelcomePanel
      WelcomPanel_Message.text = lc.name[0].welcome;
      //TopPlayer
      PlayerRanking_TopPlayer.text = lc.name[0].topPlayer;
      PlayerRanking_Sore.text = lc.name[0].score;

      //Current Tournament window
      currentTournamentWindow_Title.text = lc.name[0].currentTournament;
      //Intro Window tutorial
      introPopUpWindow_Button1.text = lc.name[0].introButtonExplain1;
      introPopUpWindow_Button2.text = lc.name[0].introButtonExplain2;
      introPopUpWindow_Button3.text = lc.name[0].introButtonExplain3;
      introPopUpWindow_Button4.text = lc.name[0].introButtonExplain4;
      introPopUpWindow_Button5.text = lc.name[0].introButtonExplain5;
      introPopUpWindow_Button6.text = lc.name[0].introButtonExplain6;
      introPopUpWindow_Button7.text = lc.name[0].introButtonExplain7;
      introPopUpWindow_Button8.text = lc.name[0].introButtonExplain8;
      introPopUpWindow_Button9.text = lc.name[0].introButtonExplain9;
      introPopUpWindow_Button10.text = lc.name[0].introButtonExplain10;
      introPopUpWindow_Button11.text = lc.name[0].introButtonExplain11;

      //Setting Window
      SettingsWindow_JoinTournament.text = lc.name[0].joinTournament;
      SettingsWindow_OnlyYou.text = lc.name[0].onlyYou;
      SettingsWindow_Email.text = lc.name[0].enterEmail;

      //Rosh Tutorial
      RoshTutorial_HiText.text = lc.name[0].roshMsg1;
      RoshTutorial_ContinueButton.text = lc.name[0].continueText;

      // Set last, so it is true only when every assignment above succeeded.
      langLoaded = true;
  }



}
