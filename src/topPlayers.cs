/*
 * Fetches ranking lists from a web service one after another and lays each out as rows of Text
 * cells under its own parent object, and also switches between the ranking panels.
 * getPlayerRanking disables the refresh button and starts a coroutine chain of nineteen steps.
 * Each step polls its WWW request frame by frame, hands the reply text to parseReply and only then
 * starts the next step. parseReply splits the text on ';' into the shared topPlayer array, and
 * showPlayers clears old rows through deleteHistory and instantiates TextPrefab once per cell. The
 * job string passed along sets the row width (three cells, four for "real", five for "throwCombo")
 * and, for the local player's row, which stats line updateStatsBar writes; the open... methods
 * each show one panel of a group, hide its siblings and recolor the matching tab buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Reads networkManager, userName and toggleButtons through GetComponent on its own GameObject, so
/// those components must sit on the same object for the chain and the name-cell clicks to work.
/// </summary>
public class topPlayers : MonoBehaviour {

		/// <summary>
		/// Tab buttons of the three main panels; only their Image color changes, set to activeColor
		/// or inactiveColor by the openMainTab_ methods.
		/// </summary>
		public GameObject buttonMainWindow_players;
		public GameObject buttonMainWindow_tournaments;
		public GameObject buttonMainWindow_throws;
		
		/// <summary>
		/// Tab buttons for the two player lists, recolored by openPlayerWindow_top500 and
		/// openPlayerWindow_fortune500.
		/// </summary>
		public GameObject buttonPlayerWindow_top500;
		public GameObject buttonPlayerWindow_fortune100;
		
		/// <summary>
		/// Tab buttons choosing between the coin and the euro tournament groups.
		/// </summary>
		public GameObject buttonTournamentsWindow_coins;
		public GameObject buttonTournamentsWindow_euro;
		
		/// <summary>
		/// Period tab buttons of the coin tournaments; exactly one gets activeColor after any
		/// openTournamentsWindwo_ call.
		/// </summary>
		public GameObject buttonTournamentsWindwo_daily;
		public GameObject buttonTournamentsWindwo_monthly;
		public GameObject buttonTournamentsWindwo_weekly;
		public GameObject buttonTournamentsWindwo_yearly;
		
		/// <summary>
		/// Period tab buttons of the euro tournaments, handled like the coin ones by the _euro
		/// variants.
		/// </summary>
		public GameObject buttonTournamentsWindwo_daily_euro;
		public GameObject buttonTournamentsWindwo_monthly_euro;
		public GameObject buttonTournamentsWindwo_weekly_euro;
		public GameObject buttonTournamentsWindwo_yearly_euro;
		
		/// <summary>
		/// Current/previous tab pairs, one pair per period; each open...Window_ method sets one
		/// button of its pair to activeColor and the other to inactiveColor.
		/// </summary>
		public GameObject buttonDailyWindow_curreny;
		public GameObject buttonDailyWindow_previous;
		
		public GameObject buttonWeeklyWindow_curreny;
		public GameObject buttonWeeklyWindow_previous;
		
		public GameObject buttonMonthlyWindow_curreny;
		public GameObject buttonMonthlyWindow_previous;
		
		public GameObject buttonYearlyWindow_curreny;
		public GameObject buttonYearlyWindow_previous;
		
		public GameObject buttonDailyWindow_curreny_euro;
		public GameObject buttonDailyWindow_previous_euro;
		
		public GameObject buttonWeeklyWindow_curreny_euro;
		public GameObject buttonWeeklyWindow_previous_euro;
		
		public GameObject buttonMonthlyWindow_curreny_euro;
		public GameObject buttonMonthlyWindow_previous_euro;
		
		public GameObject buttonYearlyWindow_curreny_euro;
		public GameObject buttonYearlyWindow_previous_euro;
		
		/// <summary>
		/// Panel passed to toggleButtons.TogglePanel whenever a player-name cell is clicked.
		/// </summary>
		public GameObject topPlayer_Window;
		
		/// <summary>
		/// Panels shown and hidden by the tab methods below; each method touches only the panels of
		/// its own group.
		/// </summary>
		public GameObject mainWindow_players;
		public GameObject mainWindow_tournaments;
		public GameObject mainWindow_throws;
		
		public GameObject playerWindow_top500;
		public GameObject playerWindow_fortune100;
		
		public GameObject tournamentsWindow_coins;
		public GameObject tournamentsWindow_euro;
		
		public GameObject tournamentsWindwo_daily;
		public GameObject tournamentsWindwo_monthly;
		public GameObject tournamentsWindwo_weekly;
		public GameObject tournamentsWindwo_yearly;
		
		public GameObject dailyWindow_curreny;
		public GameObject dailyWindow_previous;
		
		public GameObject weeklyWindow_curreny;
		public GameObject weeklyWindow_previous;
		
		public GameObject monthlyWindow_curreny;
		public GameObject monthlyWindow_previous;
		
		public GameObject yearlyWindow_curreny;
		public GameObject yearlyWindow_previous;
	
		public GameObject tournamentsWindwo_daily_euro;
		public GameObject tournamentsWindwo_monthly_euro;
		public GameObject tournamentsWindwo_weekly_euro;
		public GameObject tournamentsWindwo_yearly_euro;
		
		public GameObject dailyWindow_curreny_euro;
		public GameObject dailyWindow_previous_euro;
		
		public GameObject weeklyWindow_curreny_euro;
		public GameObject weeklyWindow_previous_euro;
		
		public GameObject monthlyWindow_curreny_euro;
		public GameObject monthlyWindow_previous_euro;
		
		public GameObject yearlyWindow_curreny_euro;
		public GameObject yearlyWindow_previous_euro;
		
		/// <summary>
		/// Kept non-interactable while a fetch chain runs; it is made interactable again either by
		/// a failing step or by the last step.
		/// </summary>
		public Button refreshButton;
		/// <summary>
		/// Each instance becomes one cell; showPlayers reads its Text component for every cell and
		/// its Button component on name cells, so the prefab needs both.
		/// </summary>
		public GameObject TextPrefab;
		/// <summary>
		/// Containers that receive the rows of the player lists; the first three children of each
		/// are kept on every refresh.
		/// </summary>
		public GameObject topPlayerPrefabParent;
		public GameObject fortune100PrefabParent;
		/// <summary>
		/// Containers for the tournament lists; the coin ones keep their first three children and
		/// take three-cell rows, the Euro ones keep four and take four-cell rows.
		/// </summary>
		public GameObject dailyCurrentTournament;
		public GameObject weeklyCurrentTournament;
		public GameObject monthlyCurrentTournament;
		public GameObject yearlyCurrentTournament;
		public GameObject dailyPreviousTournament;
		public GameObject weeklyPreviousTournament;
		public GameObject monthlyPreviousTournament;
		public GameObject yearlyPreviousTournament;
		public GameObject dailyCurrentTournamentEuro;
		public GameObject weeklyCurrentTournamentEuro;
		public GameObject monthlyCurrentTournamentEuro;
		public GameObject yearlyCurrentTournamentEuro;
		public GameObject dailyPreviousTournamentEuro;
		public GameObject weeklyPreviousTournamentEuro;
		public GameObject monthlyPreviousTournamentEuro;
		public GameObject yearlyPreviousTournamentEuro;
		/// <summary>
		/// Container for throw-combo rows, five cells wide; deleteHistory leaves its first five
		/// children in place.
		/// </summary>
		public GameObject topThrowComboParent;


		/// <summary>
		/// Stats lines written only by updateStatsBar, and only when the local player's name
		/// appears in a matching list.
		/// </summary>
		public Text totalScoreText;
		public Text dailyScoreText;
		public Text weeklyScoreText;
		public Text monthlyScoreText;
		public Text yearlyScoreText;

		/// <summary>
		/// Colors the tab methods assign to the chosen tab button and to all the others in its
		/// group.
		/// </summary>
		public Color32 activeColor;
		public Color32 inactiveColor;

		
		/// <summary>
		/// Cells of the reply parsed last; parseReply overwrites it and showPlayers reads it right
		/// after, which works because the chain handles one reply at a time.
		/// </summary>
		string[] topPlayer;
		/// <summary>
		/// Cells of a reply are separated by ';' only; rows are not delimited, so showPlayers
		/// groups cells by counting.
		/// </summary>
		char[] delimiterChars = { ';'};
		/// <summary>
		/// Endpoints fetched by the chain, in the order set by the coroutines below, not by this
		/// list; all but the throw-combo one are requested with a plain GET.
		/// </summary>
		string urlTopPlayers = "https://api.ranking-service.example/roshambo/webservices/top_player_tadamtata.php";
		string urlFortune100 = "https://api.ranking-service.example/roshambo/webservices/fortune_100_kkfie.php";
		string urlWeeklyCurrent = "https://api.ranking-service.example/roshambo/webservices/tournament_current_weekly_ranking_jdh.php";
		string urlDailyCurrent = "https://api.ranking-service.example/roshambo/webservices/tournament_current_daily_ranking_goo.php";
		string urlMonthlyCurrent = "https://api.ranking-service.example/roshambo/webservices/tournament_current_monthly_ranking_jhz.php";
		string urlYearlyCurrent = "https://api.ranking-service.example/roshambo/webservices/tournament_current_yearly_ranking_gol.php";
		string urlWeeklyPrevious = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_weekly_ranking_jdh.php";
		string urlDailyPrevious = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_daily_ranking_goo.php";
		string urlMonthlyPrevious = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_monthly_ranking_jhz.php";
		string urlYearlyPrevious = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_yearly_ranking_gol.php";
		/// <summary>
		/// Requested with a form, which makes WWW send a POST.
		/// </summary>
		string urlThrowCombo = "https://api.ranking-service.example/roshambo/webservices/get_combi_throws_kki.php";
		
		/// <summary>
		/// Euro endpoints; their replies are parsed with job "real", so they use four-cell rows and
		/// never touch the stats lines.
		/// </summary>
		string urlWeeklyCurrentReal = "https://api.ranking-service.example/roshambo/webservices/tournament_current_weekly_ranking_real_jdh.php";
		string urlDailyCurrentReal = "https://api.ranking-service.example/roshambo/webservices/tournament_current_daily_ranking_real_goo.php";
		string urlMonthlyCurrentReal = "https://api.ranking-service.example/roshambo/webservices/tournament_current_monthly_ranking_real_jhz.php";
		string urlYearlyCurrentReal = "https://api.ranking-service.example/roshambo/webservices/tournament_current_yearly_ranking_real_gol.php";
		
		string urlWeeklyPreviousReal = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_weekly_ranking_real_jdh.php";
		string urlDailyPreviousReal = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_daily_ranking_real_goo.php";
		string urlMonthlyPreviousReal = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_monthly_ranking_real_jhz.php";
		string urlYearlyPreviousReal = "https://api.ranking-service.example/roshambo/webservices/tournament_previous_yearly_ranking_real_gol.php";
		
		
		
	/// <summary>
	/// Entry point for a refresh. The button stays disabled while the chain runs and is enabled
	/// again by the last step, or by the step whose request fails, which stops a second chain from
	/// running over the same lists.
	/// </summary>
	public void getPlayerRanking() {
		// Disabled before the first request starts, so a second click cannot start a parallel
		// chain that would share the topPlayer array.
		refreshButton.interactable = false;
		StartCoroutine (getTopPlayers());
			
		}
				
		/// <summary>
		/// First link of the fetch chain. Each step starts the next only when its own request
		/// finished without error, so one failed request ends the chain there, enables the refresh
		/// button again, and the later lists keep their old rows.
		/// </summary>
		IEnumerator getTopPlayers() {
			WWW www = new WWW(urlTopPlayers);
		 // Waits one frame per loop until the request finishes; there is no time limit, so a
		 // stalled request holds the chain and the disabled button as long as it lasts.
		 while( !www.isDone ) {
             yield return null;
         }
		 // The success branch is empty; only the error branch acts, logging and handing the button
		 // back.
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 // isDone is always true after the loop, so this is simply the success path; the next step
		 // is started only from here.
		 if (www.isDone && www.error == null) {
			
			// Job "topPlayer" lets a match on the local player's name fill the total score line.
			parseReply(topPlayerPrefabParent, www.text, "topPlayer");
			// Starting the next coroutine here, after the rows are built, is what keeps the steps
			// strictly one after another.
			StartCoroutine(getFortune100());
		}
	 }
		
		/// <summary>
		/// Second link; its rows are built like the top list, but updateStatsBar ignores job
		/// "fortune100", so no stats line changes.
		/// </summary>
		IEnumerator getFortune100() {
			WWW www = new WWW(urlFortune100);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(fortune100PrefabParent, www.text, "fortune100");
			StartCoroutine(getWeeklyCurrentStats());
		}
	 }
	
		
		/// <summary>
		/// Weekly current ranking; job "weeklyCurrent" makes the local player's score land in
		/// weeklyScoreText.
		/// </summary>
		IEnumerator getWeeklyCurrentStats(){
			WWW www = new WWW(urlWeeklyCurrent);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(weeklyCurrentTournament, www.text, "weeklyCurrent");
			StartCoroutine(getDailyCurrentStats());
		}
	}
		/// <summary>
		/// Daily current ranking, feeding dailyScoreText through job "dailyCurrent".
		/// </summary>
		IEnumerator getDailyCurrentStats(){
			WWW www = new WWW(urlDailyCurrent);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(dailyCurrentTournament, www.text, "dailyCurrent");
			StartCoroutine(getMonthlyCurrentStats());
		}
	}
	
		/// <summary>
		/// Monthly current ranking, feeding monthlyScoreText.
		/// </summary>
		IEnumerator getMonthlyCurrentStats(){
			WWW www = new WWW(urlMonthlyCurrent);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(monthlyCurrentTournament, www.text, "monthlyCurrent");
			StartCoroutine(getYearlyCurrentStats());
		}
	}
		
		/// <summary>
		/// Yearly current ranking, feeding yearlyScoreText; after it the chain moves to the
		/// previous periods, starting with daily.
		/// </summary>
		IEnumerator getYearlyCurrentStats(){
			WWW www = new WWW(urlYearlyCurrent);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(yearlyCurrentTournament, www.text, "yearlyCurrent");
			StartCoroutine(getDailyPreviousStats());
		}
	}
	
		/// <summary>
		/// Previous-period steps run daily, weekly, monthly, yearly; their job names match no
		/// branch in updateStatsBar, so they only rebuild rows.
		/// </summary>
		IEnumerator getDailyPreviousStats(){
			WWW www = new WWW(urlDailyPrevious);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(dailyPreviousTournament, www.text, "dailyPrevious");
			StartCoroutine(getWeeklyPreviousStats());
		}
	}
		/// <summary>
		/// Same pattern as the daily previous step, for the weekly list.
		/// </summary>
		IEnumerator getWeeklyPreviousStats(){
			WWW www = new WWW(urlWeeklyPrevious);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(weeklyPreviousTournament, www.text, "weeklyPrevious");
			StartCoroutine(getMonthlyPreviousStats());
		}
	}
		/// <summary>
		/// Same pattern for the monthly previous list.
		/// </summary>
		IEnumerator getMonthlyPreviousStats(){
			WWW www = new WWW(urlMonthlyPrevious);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(monthlyPreviousTournament, www.text, "monthlyPrevious");
			StartCoroutine(getYearlyPreviousStats());
		}
	}
		/// <summary>
		/// Yearly previous list; its success starts the throw-combo step.
		/// </summary>
		IEnumerator getYearlyPreviousStats(){
			WWW www = new WWW(urlYearlyPrevious);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(yearlyPreviousTournament, www.text, "yearlyPrevious");
			StartCoroutine(getThrowCombo());
		}
	}
		
		/// <summary>
		/// The only step that sends data: it posts the vip value read from the userName component.
		/// </summary>
		IEnumerator getThrowCombo(){
			
			WWWForm form = new WWWForm();
			// The value is sent as its ToString text; whatever type vip has, the server receives a
			// string.
			form.AddField("vip", GetComponent<userName>().vip.ToString());
			
			Debug.Log ("VIP: " + GetComponent<userName>().vip.ToString());
			
			// Passing a WWWForm turns the request into a POST with the field as form data.
			WWW www = new WWW(urlThrowCombo ,form);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Job "throwCombo" selects five-cell rows with no name coloring and no click handler.
			parseReply(topThrowComboParent, www.text, "throwCombo");
			// Hands over to the euro steps, which run weekly, daily, monthly, yearly for current
			// and then for previous.
			StartCoroutine(getWeeklyCurrentStatsReal());
		}
	 }
		//euro part
		
		IEnumerator getWeeklyCurrentStatsReal(){
			// All eight euro steps share this pattern and differ only in endpoint and target
			// container.
			WWW www = new WWW(urlWeeklyCurrentReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Every euro list uses the same job "real", so the container alone decides where the
			// rows go.
			parseReply(weeklyCurrentTournamentEuro, www.text, "real");
			StartCoroutine(getDailyCurrentStatsReal());
		}
	}
		IEnumerator getDailyCurrentStatsReal(){
			WWW www = new WWW(urlDailyCurrentReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Same as the weekly euro step, for the daily container.
			parseReply(dailyCurrentTournamentEuro, www.text, "real");
			StartCoroutine(getMonthlyCurrentStatsReal());
		}
	}
	
		IEnumerator getMonthlyCurrentStatsReal(){
			WWW www = new WWW(urlMonthlyCurrentReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Monthly current euro rows; success starts the yearly current euro step.
			parseReply(monthlyCurrentTournamentEuro, www.text, "real");
			StartCoroutine(getYearlyCurrentStatsReal());
		}
	}
		
		IEnumerator getYearlyCurrentStatsReal(){
			WWW www = new WWW(urlYearlyCurrentReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Last current euro list; success moves on to the previous euro lists.
			parseReply(yearlyCurrentTournamentEuro, www.text, "real");
			StartCoroutine(getWeeklyPreviousStatsReal());
		}
	}
		
		IEnumerator getWeeklyPreviousStatsReal(){
			WWW www = new WWW(urlWeeklyPreviousReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Previous euro steps run weekly, daily, monthly, yearly.
			parseReply(weeklyPreviousTournamentEuro, www.text, "real");
			StartCoroutine(getDailyPreviousStatsReal());
		}
	}
		IEnumerator getDailyPreviousStatsReal(){
			WWW www = new WWW(urlDailyPreviousReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Daily previous euro rows; success starts the monthly one.
			parseReply(dailyPreviousTournamentEuro, www.text, "real");
			StartCoroutine(getMonthlyPreviousStatsReal());

		}
	}
		IEnumerator getMonthlyPreviousStatsReal(){
			WWW www = new WWW(urlMonthlyPreviousReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			// Monthly previous euro rows; success starts the final step.
			parseReply(monthlyPreviousTournamentEuro, www.text, "real");
			StartCoroutine(getYearlyPreviousStatsReal());
		}
	}
		/// <summary>
		/// Last step of the chain. Apart from a failed request, it is the only place the refresh
		/// button is enabled again, so steps added later must go before this one or move that line.
		/// </summary>
		IEnumerator getYearlyPreviousStatsReal(){
			WWW www = new WWW(urlYearlyPreviousReal);
		 while( !www.isDone ) {
             yield return null;
         }
		 if (www.error == null) {
				
			} else {
				
				Debug.Log("WWW Error: "+ www.error);
				refreshButton.interactable = true;
			}
		 if (www.isDone && www.error == null) {
			
			parseReply(yearlyPreviousTournamentEuro, www.text, "real");
			// Reached only when all nineteen requests succeeded in turn.
			refreshButton.interactable = true;
		}
	}
		
		
        /// <summary>
        /// Turns a raw reply into cells and builds the rows under parent; job is passed through
        /// untouched to decide row width and stats handling.
        /// </summary>
        void parseReply(GameObject parent, string reply, string job)
    {
            // Drops the first character before splitting, so ";1;playerA;500" becomes
            // "1;playerA;500"; an empty reply makes Substring throw before any row is touched.
            reply = reply.Substring(1);
    
    // Split keeps empty entries, so a trailing ';' adds an empty last cell that still becomes a
    // Text object.
    topPlayer = reply.Split(delimiterChars);
		
 		showPlayers(parent, job);
}



		/// <summary>
		/// Rebuilds one list: clears old rows, then walks the cells in order, using index as the
		/// position inside the current row, and gives every cell of a row the player's name as its
		/// object name.
		/// </summary>
		void showPlayers (GameObject parent, string job) {
			
			// Clearing first keeps the rows of earlier refreshes from piling up under the same
			// parent.
			deleteHistory(parent, job);
	    // Counts 1..3 per row for most jobs, 1..4 for "real", 1..5 for "throwCombo", and is reset
	    // to 0 on a row's last cell.
	    int index = 0;
        for (int n = 0; n < topPlayer.Length; n++)
        {
			
			
			index++;
			
			// One instance per cell; every branch below parents it, so each cell of the reply ends
			// up under parent.
			GameObject playerText = Instantiate (TextPrefab);
			
			// First cell of a row; for cells "1;playerA;500" this shows "1" and, outside throw
			// combos, is named after the next cell, "playerA".
			if (index == 1 ) {
				
			playerText.GetComponent<Text>().text = topPlayer[n];
			playerText.transform.SetParent (parent.transform, false);
			
			// Throw-combo rows skip naming and coloring of their first cell.
			if (job != "throwCombo") {
			
			// The look-ahead needs a following cell; a lone last cell, such as the empty one from
			// a trailing ';', is named after itself instead.
			if (n < (topPlayer.Length - 1)) {
				
			playerText.transform.name = topPlayer[n+1];
				
			} else {
				
				playerText.transform.name = topPlayer[n];
				
			}
			
			// A match paints the cell black and passes topPlayer[n + 2], the row's third cell, so
			// with "1;playerA;500" and playerName "playerA" the score is "500".
			if (playerText.transform.name == GetComponent<networkManager>().playerName) {
				
				playerText.GetComponent<Text>().color = new Color (0f, 0f, 0f, 255f);
				
				// Receives the row's score cell. The job decides which stats line is written, if any.
				updateStatsBar (job, topPlayer[n + 2]);
				
				
			} else {
				
				// Every row other than the local player's is drawn in this green, in each branch
				// below too.
				playerText.GetComponent<Text>().color = new Color32(10, 129, 0, 255);
			}
			
				}
			}
			// Second cell holds the player's name, so it is named after its own text and
			// left-aligned.
			if (index == 2 ) {
				
				playerText.GetComponent<Text>().text = topPlayer[n];
				playerText.transform.SetParent (parent.transform, false);
				playerText.transform.name = topPlayer[n];
				playerText.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
				
				
				// Outside throw combos the name cell becomes clickable.
				if (job != "throwCombo") {
				
				playerText.GetComponent<Button>().enabled = true;
				// The listener is added to a freshly instantiated cell, so each cell carries
				// exactly one handler.
				playerText.GetComponent<Button>().onClick.AddListener(() => {
					
					GetComponent<toggleButtons>().TogglePanel(topPlayer_Window);
					
				});
				
				
				// Compares its own text with playerName, giving the same black or green as the
				// first cell of the row.
				if (playerText.transform.name == GetComponent<networkManager>().playerName) {
				
				playerText.GetComponent<Text>().color = new Color (0f, 0f, 0f, 255f);
		
			} else {
				
				playerText.GetComponent<Text>().color = new Color32(10, 129, 0, 255);
			}
				
				}
				
				
			}
			// Third cell is named after the previous cell, the name, so all cells of the row carry
			// the same name; it is right-aligned.
			if (index == 3 ) {
				
				playerText.GetComponent<Text>().text = topPlayer[n];
				playerText.transform.SetParent (parent.transform, false);
				playerText.transform.name = topPlayer[n - 1];
				playerText.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
				
				// For the three-cell jobs this cell ends the row, so index goes back to 0 here.
				if (job != "throwCombo" && job != "real") {
				
				// Without this reset the next cell would reach index 4, which only the "real" and
				// "throwCombo" jobs handle.
				index = 0;
				
				if (playerText.transform.name == GetComponent<networkManager>().playerName) {
				
				playerText.GetComponent<Text>().color = new Color (0f, 0f, 0f, 255f);
		
			} else {
				
				playerText.GetComponent<Text>().color = new Color32(10, 129, 0, 255);
			}
				
				}
				
				
				
				// Euro rows color their third cell the same way but do not reset index, since a
				// fourth cell follows.
				if (job == "real") {
					
						if (playerText.transform.name == GetComponent<networkManager>().playerName) {
				
				playerText.GetComponent<Text>().color = new Color (0f, 0f, 0f, 255f);
		
			} else {
				
				playerText.GetComponent<Text>().color = new Color32(10, 129, 0, 255);
			}
				}
				
				
			}
			
			// Fourth cell of a euro row, named after topPlayer[n - 2], the name cell two places
			// back; for "1;playerA;20;5" the cell "5" is named "playerA".
			if (job == "real" && index == 4 ) {
				
				playerText.transform.name = topPlayer[n - 2];
				playerText.GetComponent<Text>().text = topPlayer[n];
				playerText.transform.SetParent (parent.transform, false);
				
				if (playerText.transform.name == GetComponent<networkManager>().playerName) {
				
				playerText.GetComponent<Text>().color = new Color (0f, 0f, 0f, 255f);
		
			} else {
				
				playerText.GetComponent<Text>().color = new Color32(10, 129, 0, 255);
			}
				// Closes the four-cell euro row.
				index = 0;
			
			}
			
			// Throw-combo rows run five cells and get no coloring; the second and third cells
			// still get names and alignment from the branches above.
			if (job == "throwCombo") {
				
			if (index == 4 ) {
				
				playerText.GetComponent<Text>().text = topPlayer[n];
				playerText.transform.SetParent (parent.transform, false);

				
			}
			if (index == 5 ) {
				
				playerText.GetComponent<Text>().text = topPlayer[n];
				playerText.transform.SetParent (parent.transform, false);

				// Closes the five-cell throw-combo row.
				index = 0;
				
			}
				
			}
			
			
			
		}
			
        }
		
		/// <summary>
		/// Writes one stats line for the job of the list that held the local player; any other job,
		/// such as "fortune100", "real" or a previous-period job, leaves every line as it was. For
		/// job "dailyCurrent" and score "42" the daily line reads "&gt;&gt; Daily: 42".
		/// </summary>
		void updateStatsBar (string job, string score) {
			
				if (job == "topPlayer") {
				
				totalScoreText.text = "Total: " + score + " <<";
			}
			if (job == "weeklyCurrent") {
				
				weeklyScoreText.text = "Weekly: " + score;
			}
			if (job == "dailyCurrent") {
				
				dailyScoreText.text = ">> Daily: " + score;
			}
			if (job == "monthlyCurrent") {
				
				monthlyScoreText.text = "Monthly: " + score;
			}
			if (job == "yearlyCurrent") {
				
				yearlyScoreText.text = "Yearly: " + score;
			}
			
		}
		
		
		/// <summary>
		/// Removes the rows of the previous refresh while keeping as many leading children as one
		/// row has cells: 3 by default, 4 for "real", 5 for "throwCombo".
		/// </summary>
		void deleteHistory(GameObject parent, string job){
			
			// Destroy takes effect only at the end of the frame, so childCount and GetChild(n)
			// stay stable while this forward loop runs; with nine children and the default job,
			// indices 3 to 8 are removed.
			for (int n = 0; n < parent.transform.childCount; n++) {
				
				if (job == "throwCombo") {
				
				// Keeps children 0 to 4, one throw-combo row's width.
				if (n > 4) {
				
				Destroy(parent.transform.GetChild(n).gameObject);
				}
				
				
				} else {
					
					if (job == "real") {
						
						// Keeps children 0 to 3, one euro row's width.
						if (n > 3) {
							
							Destroy(parent.transform.GetChild(n).gameObject);
						}
						
					} else {
						
					
				// Keeps children 0 to 2 for every other job.
				if (n > 2) {
				
				Destroy(parent.transform.GetChild(n).gameObject);
						}
						}
					}

				
		}
	
	

		
	}
	
	/// <summary>
	/// Every open... method follows one pattern: activate one panel, deactivate its siblings in the
	/// same group, and give the matching button activeColor while the others get inactiveColor.
	/// </summary>
	public void openMainTab_players(){
		
		mainWindow_players.SetActive(true);
		mainWindow_tournaments.SetActive(false);
		mainWindow_throws.SetActive(false);
		
		buttonMainWindow_players.GetComponent<Image>().color = activeColor;
		buttonMainWindow_tournaments.GetComponent<Image>().color = inactiveColor;
		buttonMainWindow_throws.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Shows the tournaments panel and hides the players and throws panels.
	/// </summary>
	public void openMainTab_tournaments(){
		
		mainWindow_players.SetActive(false);
		mainWindow_tournaments.SetActive(true);
		mainWindow_throws.SetActive(false);
		
		buttonMainWindow_players.GetComponent<Image>().color = inactiveColor;
		buttonMainWindow_tournaments.GetComponent<Image>().color = activeColor;
		buttonMainWindow_throws.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Shows the throws panel, where the throw-combo rows are built.
	/// </summary>
	public void openMainTab_throws(){
		
		mainWindow_players.SetActive(false);
		mainWindow_tournaments.SetActive(false);
		mainWindow_throws.SetActive(true);
		
		buttonMainWindow_players.GetComponent<Image>().color = inactiveColor;
		buttonMainWindow_tournaments.GetComponent<Image>().color = inactiveColor;
		buttonMainWindow_throws.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Switches the players group to the top list.
	/// </summary>
	public void openPlayerWindow_top500(){
		
		playerWindow_top500.SetActive(true);
		playerWindow_fortune100.SetActive(false);
		
		buttonPlayerWindow_top500.GetComponent<Image>().color = activeColor;
		buttonPlayerWindow_fortune100.GetComponent<Image>().color = inactiveColor;
	}
	
	/// <summary>
	/// Switches the players group to the list filled by the fortune step, using the fortune100
	/// panel and button fields.
	/// </summary>
	public void openPlayerWindow_fortune500(){
		
		playerWindow_top500.SetActive(false);
		playerWindow_fortune100.SetActive(true);
		
		buttonPlayerWindow_top500.GetComponent<Image>().color = inactiveColor;
		buttonPlayerWindow_fortune100.GetComponent<Image>().color = activeColor;
	}
	
	/// <summary>
	/// Chooses the coin tournaments group; the period and current/previous panels inside it keep
	/// their own state.
	/// </summary>
	public void openTournamentsWindow_coins(){
		
		tournamentsWindow_coins.SetActive(true);
		tournamentsWindow_euro.SetActive(false);
		
		buttonTournamentsWindow_coins.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindow_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Chooses the euro tournaments group.
	/// </summary>
	public void openTournamentsWindow_euro(){
		
		tournamentsWindow_coins.SetActive(false);
		tournamentsWindow_euro.SetActive(true);
		
		buttonTournamentsWindow_coins.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindow_euro.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// The four coin period methods each activate one of the daily, monthly, weekly and yearly
	/// panels and deactivate the other three.
	/// </summary>
	public void openTournamentsWindwo_daily(){
		
		tournamentsWindwo_daily.SetActive(true);
		tournamentsWindwo_monthly.SetActive(false);
		tournamentsWindwo_weekly.SetActive(false);
		tournamentsWindwo_yearly.SetActive(false);
		
		buttonTournamentsWindwo_daily.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindwo_monthly.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_weekly.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_yearly.GetComponent<Image>().color = inactiveColor;
	}
	
	/// <summary>
	/// Monthly coin period panel.
	/// </summary>
	public void openTournamentsWindwo_monthly(){
		
		tournamentsWindwo_daily.SetActive(false);
		tournamentsWindwo_monthly.SetActive(true);
		tournamentsWindwo_weekly.SetActive(false);
		tournamentsWindwo_yearly.SetActive(false);
		
		buttonTournamentsWindwo_daily.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_monthly.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindwo_weekly.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_yearly.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Weekly coin period panel.
	/// </summary>
	public void openTournamentsWindwo_weekly(){
		
		tournamentsWindwo_daily.SetActive(false);
		tournamentsWindwo_monthly.SetActive(false);
		tournamentsWindwo_weekly.SetActive(true);
		tournamentsWindwo_yearly.SetActive(false);
		
		buttonTournamentsWindwo_daily.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_monthly.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_weekly.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindwo_yearly.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Yearly coin period panel.
	/// </summary>
	public void openTournamentsWindwo_yearly(){
		
		tournamentsWindwo_daily.SetActive(false);
		tournamentsWindwo_monthly.SetActive(false);
		tournamentsWindwo_weekly.SetActive(false);
		tournamentsWindwo_yearly.SetActive(true);
		
		buttonTournamentsWindwo_daily.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_monthly.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_weekly.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_yearly.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// The current/previous methods each switch within one period's pair only, leaving the other
	/// periods' pairs as they were.
	/// </summary>
	public void openDailyWindow_current(){
		
		dailyWindow_curreny.SetActive(true);
		dailyWindow_previous.SetActive(false);
		
		buttonDailyWindow_curreny.GetComponent<Image>().color = activeColor;
		buttonDailyWindow_previous.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Previous daily coin panel.
	/// </summary>
	public void openDailyWindow_previous(){
		
		dailyWindow_curreny.SetActive(false);
		dailyWindow_previous.SetActive(true);
		
		buttonDailyWindow_curreny.GetComponent<Image>().color = inactiveColor;
		buttonDailyWindow_previous.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Current weekly coin panel.
	/// </summary>
	public void openWeeklyWindow_current(){
		
		weeklyWindow_curreny.SetActive(true);
		weeklyWindow_previous.SetActive(false);
		
		buttonWeeklyWindow_curreny.GetComponent<Image>().color = activeColor;
		buttonWeeklyWindow_previous.GetComponent<Image>().color = inactiveColor;
		
	}
	
	
	/// <summary>
	/// Previous weekly coin panel.
	/// </summary>
	public void openWeeklyWindow_previous(){
		
		weeklyWindow_curreny.SetActive(false);
		weeklyWindow_previous.SetActive(true);
		
		buttonWeeklyWindow_curreny.GetComponent<Image>().color = inactiveColor;
		buttonWeeklyWindow_previous.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Current monthly coin panel.
	/// </summary>
	public void openMonthlyWindow_current(){
		
		monthlyWindow_curreny.SetActive(true);
		monthlyWindow_previous.SetActive(false);
		
		buttonMonthlyWindow_curreny.GetComponent<Image>().color = activeColor;
		buttonMonthlyWindow_previous.GetComponent<Image>().color = inactiveColor;
		
	}
	
	
	/// <summary>
	/// Previous monthly coin panel.
	/// </summary>
	public void openMonthlyWindow_previous(){
		
		monthlyWindow_curreny.SetActive(false);
		monthlyWindow_previous.SetActive(true);
		
		buttonMonthlyWindow_curreny.GetComponent<Image>().color = inactiveColor;
		buttonMonthlyWindow_previous.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Current yearly coin panel.
	/// </summary>
	public void openYearlyWindow_current(){
		
		yearlyWindow_curreny.SetActive(true);
		yearlyWindow_previous.SetActive(false);
		
		buttonYearlyWindow_curreny.GetComponent<Image>().color = activeColor;
		buttonYearlyWindow_previous.GetComponent<Image>().color = inactiveColor;
		
	}
	
	
	/// <summary>
	/// Previous yearly coin panel.
	/// </summary>
	public void openYearlyWindow_previous(){
		
		yearlyWindow_curreny.SetActive(false);
		yearlyWindow_previous.SetActive(true);
		
		buttonYearlyWindow_curreny.GetComponent<Image>().color = inactiveColor;
		buttonYearlyWindow_previous.GetComponent<Image>().color = activeColor;
		
	}
	
	
	
	/// <summary>
	/// Euro period methods mirror the coin ones but use only the _euro panels and buttons.
	/// </summary>
	public void openTournamentsWindwo_daily_euro(){
		
		tournamentsWindwo_daily_euro.SetActive(true);
		tournamentsWindwo_monthly_euro.SetActive(false);
		tournamentsWindwo_weekly_euro.SetActive(false);
		tournamentsWindwo_yearly_euro.SetActive(false);
		
		buttonTournamentsWindwo_daily_euro.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindwo_monthly_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_weekly_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_yearly_euro.GetComponent<Image>().color = inactiveColor;
	}
	
	/// <summary>
	/// Monthly euro period panel.
	/// </summary>
	public void openTournamentsWindwo_monthly_euro(){
		
		tournamentsWindwo_daily_euro.SetActive(false);
		tournamentsWindwo_monthly_euro.SetActive(true);
		tournamentsWindwo_weekly_euro.SetActive(false);
		tournamentsWindwo_yearly_euro.SetActive(false);
		
		buttonTournamentsWindwo_daily_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_monthly_euro.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindwo_weekly_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_yearly_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Weekly euro period panel.
	/// </summary>
	public void openTournamentsWindwo_weekly_euro(){
		
		tournamentsWindwo_daily_euro.SetActive(false);
		tournamentsWindwo_monthly_euro.SetActive(false);
		tournamentsWindwo_weekly_euro.SetActive(true);
		tournamentsWindwo_yearly_euro.SetActive(false);
		
		buttonTournamentsWindwo_daily_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_monthly_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_weekly_euro.GetComponent<Image>().color = activeColor;
		buttonTournamentsWindwo_yearly_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Yearly euro period panel.
	/// </summary>
	public void openTournamentsWindwo_yearly_euro(){
		
		tournamentsWindwo_daily_euro.SetActive(false);
		tournamentsWindwo_monthly_euro.SetActive(false);
		tournamentsWindwo_weekly_euro.SetActive(false);
		tournamentsWindwo_yearly_euro.SetActive(true);
		
		buttonTournamentsWindwo_daily_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_monthly_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_weekly_euro.GetComponent<Image>().color = inactiveColor;
		buttonTournamentsWindwo_yearly_euro.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Euro current/previous pairs, switched per period like the coin pairs.
	/// </summary>
	public void openDailyWindow_current_euro(){
		
		dailyWindow_curreny_euro.SetActive(true);
		dailyWindow_previous_euro.SetActive(false);
		
		buttonDailyWindow_curreny_euro.GetComponent<Image>().color = activeColor;
		buttonDailyWindow_previous_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	/// <summary>
	/// Previous daily euro panel.
	/// </summary>
	public void openDailyWindow_previous_euro(){
		
		dailyWindow_curreny_euro.SetActive(false);
		dailyWindow_previous_euro.SetActive(true);
		
		buttonDailyWindow_curreny_euro.GetComponent<Image>().color = inactiveColor;
		buttonDailyWindow_previous_euro.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Current weekly euro panel.
	/// </summary>
	public void openWeeklyWindow_current_euro(){
		
		weeklyWindow_curreny_euro.SetActive(true);
		weeklyWindow_previous_euro.SetActive(false);
		
		buttonWeeklyWindow_curreny_euro.GetComponent<Image>().color = activeColor;
		buttonWeeklyWindow_previous_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	
	/// <summary>
	/// Previous weekly euro panel.
	/// </summary>
	public void openWeeklyWindow_previous_euro(){
		
		weeklyWindow_curreny_euro.SetActive(false);
		weeklyWindow_previous_euro.SetActive(true);
		
		buttonWeeklyWindow_curreny_euro.GetComponent<Image>().color = inactiveColor;
		buttonWeeklyWindow_previous_euro.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Current monthly euro panel.
	/// </summary>
	public void openMonthlyWindow_current_euro(){
		
		monthlyWindow_curreny_euro.SetActive(true);
		monthlyWindow_previous_euro.SetActive(false);
		
		buttonMonthlyWindow_curreny_euro.GetComponent<Image>().color = activeColor;
		buttonMonthlyWindow_previous_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	
	/// <summary>
	/// Previous monthly euro panel.
	/// </summary>
	public void openMonthlyWindow_previous_euro(){
		
		monthlyWindow_curreny_euro.SetActive(false);
		monthlyWindow_previous_euro.SetActive(true);
		
		buttonMonthlyWindow_curreny_euro.GetComponent<Image>().color = inactiveColor;
		buttonMonthlyWindow_previous_euro.GetComponent<Image>().color = activeColor;
		
	}
	
	/// <summary>
	/// Current yearly euro panel.
	/// </summary>
	public void openYearlyWindow_current_euro(){
		
		yearlyWindow_curreny_euro.SetActive(true);
		yearlyWindow_previous_euro.SetActive(false);
		
		buttonYearlyWindow_curreny_euro.GetComponent<Image>().color = activeColor;
		buttonYearlyWindow_previous_euro.GetComponent<Image>().color = inactiveColor;
		
	}
	
	
	/// <summary>
	/// Previous yearly euro panel, the last pair handled by this component.
	/// </summary>
	public void openYearlyWindow_previous_euro(){
		
		yearlyWindow_curreny_euro.SetActive(false);
		yearlyWindow_previous_euro.SetActive(true);
		
		buttonYearlyWindow_curreny_euro.GetComponent<Image>().color = inactiveColor;
		buttonYearlyWindow_previous_euro.GetComponent<Image>().color = activeColor;
		
	}
	
	
	

}
