/*
 * Holds one language's interface strings as public string fields that XmlSerializer fills from a
 * language element. Each field is bound to an attribute or child element with exactly the same
 * name. languageContainer.Load deserializes a list of these, and languageLoader.loadLanguage
 * copies selected fields from the first entry onto UI Text labels. No field has a default value,
 * so an element missing from the XML leaves its field null. XmlSerializer skips elements in the
 * XML that this class has no field for.
 */
using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// XmlSerializer needs a public class with a public parameterless constructor, which the implicit
/// default constructor supplies. The fields must stay public for the serializer to fill them.
/// </summary>
public class language 
{
  
	/// <summary>
	/// Read from the name attribute of the language element, not from a child element. The loader
	/// never checks it, because it always takes the first entry in the list whatever its name.
	/// </summary>
	[XmlAttribute("name")]
	public string name;
	[XmlElement("title")]
	public string title;
	[XmlElement("welcome")]
	public string welcome;
	/// <summary>
	/// roshMsg1 through roshMsg16 are separate numbered elements, not a list. loadLanguage reads
	/// only roshMsg1, for the tutorial greeting label, and continueText for that tutorial's
	/// continue button.
	/// </summary>
	[XmlElement("roshMsg1")]
	public string roshMsg1;
	[XmlElement("roshMsg2")]
	public string roshMsg2;
	[XmlElement("roshMsg3")]
	public string roshMsg3;
	[XmlElement("roshMsg4")]
	public string roshMsg4;
	[XmlElement("roshMsg5")]
	public string roshMsg5;
	[XmlElement("roshMsg6")]
	public string roshMsg6;
	[XmlElement("roshMsg7")]
	public string roshMsg7;
	[XmlElement("roshMsg8")]
	public string roshMsg8;
	[XmlElement("roshMsg9")]
	public string roshMsg9;
	[XmlElement("roshMsg10")]
	public string roshMsg10;
	[XmlElement("roshMsg11")]
	public string roshMsg11;
	[XmlElement("roshMsg12")]
	public string roshMsg12;
	[XmlElement("roshMsg13")]
	public string roshMsg13;
	[XmlElement("roshMsg14")]
	public string roshMsg14;
	[XmlElement("roshMsg15")]
	public string roshMsg15;
	[XmlElement("roshMsg16")]
	public string roshMsg16;
	[XmlElement("continueText")]
	public string continueText;
	/// <summary>
	/// back_button is shared: loadLanguage assigns it to the close buttons of the info, coins, help
	/// and player stats pages, so changing it renames all four.
	/// </summary>
	[XmlElement("back_button")]
	public string back_button;
    [XmlElement("you")]
    public string you;
    [XmlElement("round")]
    public string round;
    /// <summary>
    /// round2 labels only the solo window's second round text. round labels both game windows and
    /// also forms the solo status text with an exclamation mark appended.
    /// </summary>
    [XmlElement("round2")]
    public string round2;
    [XmlElement("rock")]
    public string rock;
    [XmlElement("paper")]
    public string paper;
    [XmlElement("scissors")]
    public string scissors;
    [XmlElement("help")]
    public string help;
    /// <summary>
    /// loadLanguage appends three dots to wait when it shows it as the online game status, so a
    /// translation that already ends in an ellipsis would show it twice.
    /// </summary>
    [XmlElement("wait")]
    public string wait;
    [XmlElement("challenge")]
    public string challenge;
    [XmlElement("onlineStatus")]
    public string onlineStatus;
    [XmlElement("players")]
    public string players;
    [XmlElement("enterText")]
    public string enterText;
    /// <summary>
    /// helpText fills the help page's main body label.
    /// </summary>
    [XmlElement("helpText")]
    public string helpText;
    [XmlElement("defaultChatText")]
    public string defaultChatText;
    [XmlElement("buyCoins_small")]
    public string buyCoins_small;
    [XmlElement("buyCoins_med")]
    public string buyCoins_med;
    [XmlElement("buyCoins_big")]
    public string buyCoins_big;
    [XmlElement("earnCoins")]
    public string earnCoins;
    [XmlElement("amount")]
    public string amount;
    [XmlElement("date")]
    public string date;
    [XmlElement("ai")]
    public string ai;
    [XmlElement("transaction")]
    public string transaction;
    [XmlElement("coinsHistory")]
    public string coinsHistory;
    [XmlElement("allCoinsHistory")]
    public string allCoinsHistory;
    /// <summary>
    /// leave fills three labels: the online leave text, the solo leave text and the solo leave
    /// button.
    /// </summary>
    [XmlElement("leave")]
    public string leave;
	[XmlElement("playAgain")]
	public string playAgain;
	[XmlElement("serverConnected")]
	public string serverConnected;
	[XmlElement("serverTryConnect")]
	public string serverTryConnect;
	[XmlElement("serverDisconnected")]
	public string serverDisconnected;
	[XmlElement("connectErrorMessage")]
	public string connectErrorMessage;
	[XmlElement("connectionRetry")]
	public string connectionRetry;
	[XmlElement("connectionResume")]
	public string connectionResume;
	[XmlElement("removeRoom")]
	public string removeRoom;
	[XmlElement("joinRoom")]
	public string joinRoom;
	[XmlElement("joinLobby")]
	public string joinLobby;
	[XmlElement("roomCreationError")]
	public string roomCreationError;
	[XmlElement("addBuddy")]
	public string addBuddy;
	[XmlElement("removeBuddy")]
	public string removeBuddy;
	[XmlElement("buddyOfflineMessage")]
	public string buddyOfflineMessage;
	[XmlElement("notEnoughCoins")]
	public string notEnoughCoins;
	[XmlElement("errorMessageNoUser")]
	public string errorMessageNoUser;
	[XmlElement("startGame")]
	public string startGame;
	[XmlElement("startGameError")]
	public string startGameError;
	[XmlElement("youForfeit")]
	public string youForfeit;
	[XmlElement("otherForfeit")]
	public string otherForfeit;
	[XmlElement("timeUp")]
	public string timeUp;
	[XmlElement("otherTimeUp")]
	public string otherTimeUp;
	[XmlElement("throwStats")]
	public string throwStats;
	[XmlElement("nextRound")]
	public string nextRound;
	[XmlElement("roundWin")]
	public string roundWin;
	[XmlElement("roundLost")]
	public string roundLost;
	[XmlElement("roundTie")]
	public string roundTie;
	[XmlElement("matchWin")]
	public string matchWin;
	[XmlElement("matchLost")]
	public string matchLost;
	/// <summary>
	/// throw1 to throw6 have no counterpart in loadLanguage. XmlSerializer matches element names by
	/// exact spelling and case, so each XML element must be named exactly as in its attribute.
	/// </summary>
	[XmlElement("throw1")]
	public string throw1;
	[XmlElement("throw2")]
	public string throw2;
	[XmlElement("throw3")]
	public string throw3;
	[XmlElement("throw4")]
	public string throw4;
	[XmlElement("throw5")]
	public string throw5;
	[XmlElement("throw6")]
	public string throw6;
	/// <summary>
	/// enterName, enterNameMessage and submit fill the username window's name label, message label
	/// and submit button.
	/// </summary>
	[XmlElement("enterName")]
	public string enterName;
	[XmlElement("enterNameMessage")]
	public string enterNameMessage;
	[XmlElement("submit")]
	public string submit;
	/// <summary>
	/// yes is used twice, for the invitation accept button and for the pop-up window's yes button.
	/// no only labels the invitation refuse button.
	/// </summary>
	[XmlElement("yes")]
	public string yes;
	[XmlElement("no")]
	public string no;
	[XmlElement("inviteSentTitle")]
	public string inviteSentTitle;
	[XmlElement("inviteSentBody")]
	public string inviteSentBody;
	/// <summary>
	/// inviteErrorMsg1 to inviteErrorMsg6 are fixed numbered fields, like the userNameMsg, tip,
	/// settingsMsg, sfs2xErrorMsg and disconnectReason series below. Adding another message needs a
	/// new field here and a matching element in each strings.xml, or that field stays null for
	/// languages without it.
	/// </summary>
	[XmlElement("inviteErrorMsg1")]
	public string inviteErrorMsg1;
	[XmlElement("inviteErrorMsg2")]
	public string inviteErrorMsg2;
	[XmlElement("inviteErrorMsg3")]
	public string inviteErrorMsg3;
	[XmlElement("inviteErrorMsg4")]
	public string inviteErrorMsg4;
	[XmlElement("inviteErrorMsg5")]
	public string inviteErrorMsg5;
	[XmlElement("inviteErrorMsg6")]
	public string inviteErrorMsg6;
	[XmlElement("inviteAccept")]
	public string inviteAccept;
	[XmlElement("inviteRefused")]
	public string inviteRefused;
	[XmlElement("inviteMessage")]
	public string inviteMessage;
	[XmlElement("inviteReceiveBody")]
	public string inviteReceiveBody;
	[XmlElement("inviteReceiveTitle")]
	public string inviteReceiveTitle;
	[XmlElement("getNameMsg1")]
	public string getNameMsg1;
	[XmlElement("getNameMsg2")]
	public string getNameMsg2;
	[XmlElement("userNameMsg1")]
	public string userNameMsg1;
	[XmlElement("userNameMsg2")]
	public string userNameMsg2;
	[XmlElement("userNameMsg3")]
	public string userNameMsg3;
	[XmlElement("userNameMsg4")]
	public string userNameMsg4;
	[XmlElement("userNameMsg5")]
	public string userNameMsg5;
	[XmlElement("userNameMsg6")]
	public string userNameMsg6;
	[XmlElement("userNameMsg7")]
	public string userNameMsg7;
	[XmlElement("userNameMsg8")]
	public string userNameMsg8;
	[XmlElement("userNameMsg9")]
	public string userNameMsg9;
	[XmlElement("userNameMsg10")]
	public string userNameMsg10;
	[XmlElement("userNameMsg11")]
	public string userNameMsg11;
	[XmlElement("userNameMsg12")]
	public string userNameMsg12;
	[XmlElement("userNameMsg13")]
	public string userNameMsg13;
	[XmlElement("userNameMsg14")]
	public string userNameMsg14;
	/// <summary>
	/// sysMsg works as a suffix: loadLanguage appends it to the text the system message label
	/// already holds instead of replacing that text.
	/// </summary>
	[XmlElement("sysMsg")]
	public string sysMsg;
	[XmlElement("updateCoinMsg1")]
	public string updateCoinMsg1;
	[XmlElement("closeGame")]
	public string closeGame;
	[XmlElement("topPlayer")]
	public string topPlayer;
	[XmlElement("score")]
	public string score;
	[XmlElement("games")]
	public string games;
	[XmlElement("leftRoom")]
	public string leftRoom;
	[XmlElement("tip1")]
	public string tip1;
	[XmlElement("tip2")]
	public string tip2;
	[XmlElement("tip3")]
	public string tip3;
	[XmlElement("tip4")]
	public string tip4;
	[XmlElement("tip5")]
	public string tip5;
	[XmlElement("tip6")]
	public string tip6;
	[XmlElement("tip7")]
	public string tip7;
	[XmlElement("tip8")]
	public string tip8;
	[XmlElement("lostInternet")]
	public string lostInternet;
	[XmlElement("lostInternetMsg")]
	public string lostInternetMsg;
	[XmlElement("longResponseTime")]
	public string longResponseTime;
	[XmlElement("longResponseTimeWin")]
	public string longResponseTimeWin;
	[XmlElement("longResponseTimeLost")]
	public string longResponseTimeLost;
	[XmlElement("banned")]
	public string banned;
	[XmlElement("earnCoinMsg1")]
	public string earnCoinMsg1;
	[XmlElement("earnCoinMsg2")]
	public string earnCoinMsg2;
	[XmlElement("earnCoinMsg3")]
	public string earnCoinMsg3;
	[XmlElement("settingsMsg1")]
	public string settingsMsg1;
	[XmlElement("settingsMsg2")]
	public string settingsMsg2;
	[XmlElement("settingsMsg3")]
	public string settingsMsg3;
	[XmlElement("settingsMsg4")]
	public string settingsMsg4;
	[XmlElement("settingsMsg5")]
	public string settingsMsg5;
	[XmlElement("settingsMsg6")]
	public string settingsMsg6;
	[XmlElement("settingsMsg7")]
	public string settingsMsg7;
	[XmlElement("sfs2xErrorMsg1")]
	public string sfs2xErrorMsg1;
	[XmlElement("sfs2xErrorMsg2")]
	public string sfs2xErrorMsg2;
	[XmlElement("sfs2xErrorMsg3")]
	public string sfs2xErrorMsg3;
	[XmlElement("sfs2xErrorMsg4")]
	public string sfs2xErrorMsg4;
	[XmlElement("sfs2xErrorMsg5")]
	public string sfs2xErrorMsg5;
	[XmlElement("sfs2xErrorMsg6")]
	public string sfs2xErrorMsg6;
	[XmlElement("sfs2xErrorMsg7")]
	public string sfs2xErrorMsg7;
	[XmlElement("disconnectReason1")]
	public string disconnectReason1;
	[XmlElement("disconnectReason2")]
	public string disconnectReason2;
	[XmlElement("disconnectReason3")]
	public string disconnectReason3;
	[XmlElement("newVersion")]
	public string newVersion;
	[XmlElement("currentTournament")]
	public string currentTournament;
	/// <summary>
	/// introButtonExplain1 to introButtonExplain11 each feed two labels, the help page button and
	/// the intro pop-up button with the same number, so both screens show identical text.
	/// </summary>
	[XmlElement("introButtonExplain1")]
	public string introButtonExplain1;
	[XmlElement("introButtonExplain2")]
	public string introButtonExplain2;
	[XmlElement("introButtonExplain3")]
	public string introButtonExplain3;
	[XmlElement("introButtonExplain4")]
	public string introButtonExplain4;
	[XmlElement("introButtonExplain5")]
	public string introButtonExplain5;
	[XmlElement("introButtonExplain6")]
	public string introButtonExplain6;
	[XmlElement("introButtonExplain7")]
	public string introButtonExplain7;
	[XmlElement("introButtonExplain8")]
	public string introButtonExplain8;
	[XmlElement("introButtonExplain9")]
	public string introButtonExplain9;
	[XmlElement("introButtonExplain10")]
	public string introButtonExplain10;
	[XmlElement("introButtonExplain11")]
	public string introButtonExplain11;
	/// <summary>
	/// publicMessage and publicMessageContent go to two separate labels in the messages window.
	/// </summary>
	[XmlElement("publicMessage")]
	public string publicMessage;
	[XmlElement("publicMessageContent")]
	public string publicMessageContent;
	[XmlElement("joinTournament")]
	public string joinTournament;
	[XmlElement("onlyYou")]
	public string onlyYou;
	/// <summary>
	/// joinTournament, onlyYou and enterEmail are the three settings window labels.
	/// </summary>
	[XmlElement("enterEmail")]
	public string enterEmail;
  	
}
