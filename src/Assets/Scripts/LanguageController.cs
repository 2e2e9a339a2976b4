/*
 * Loads every <language> block from an XML text asset into a list of string dictionaries. It then
 * writes the selected block's strings into the Text labels of the home, play, win, settings,
 * save/load, store, earn-coin and language screens. Awake publishes the instance through the
 * static field and runs setLanguage at once, so every Text reference must be assigned before the
 * scene starts. Strings that other code needs later, such as win captions, dialog texts and coin
 * pack sizes, are kept in public fields. resetQuestion_Play re-reads one entry from the cached
 * dictionaries, so it depends on setLanguage having run first.
 */
using System;
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;
public class LanguageController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and other scripts reach the loaded strings through this single reference; if
    /// more than one instance exists, the last one to wake is the one stored here.
    /// </summary>
    public static LanguageController languageController;
    /// <summary>
    /// Parsed by setLanguage: the child elements of each &lt;language&gt; element become one
    /// dictionary that maps element name to inner text.
    /// </summary>
    public TextAsset languageXml;

    /// <summary>
    /// Each label below is assigned in setLanguage, and an unassigned reference throws there, so no
    /// label after it gets its text.
    /// </summary>
    public Text txtButtonPlay_Home;
    public Text txtButtonHighScore_Home;
    public Text txtButtonRate_Home;
    public Text txtButtonShare_Home;
    public Text txtButtonLoad_Home;
    public Text txtButtonTheme_Home;
    public Text txtModeFreeStyle;
    public Text txtModeLevel;
    public Text txtDailyPuzzle;
    /// <summary>
    /// Gets the same "more" text as the settings More button, because it reuses the value already
    /// read into tempStr.
    /// </summary>
    public Text txtButtonMore_ModePlay;

    //Play
    public Text txtScore_Play;
    /// <summary>
    /// Also rewritten by resetQuestion_Play, which puts the "question" entry back from the cached
    /// dictionary.
    /// </summary>
    public Text txtQuestion_Play;

    //Win
    public Text txtWin_Win;
    public Text txtButtonNextLevel_Win;
    /// <summary>
    /// Uses the "dailyShare" entry, which is the same text as the earn-coin share reward label.
    /// </summary>
    public Text txtButtonShareFriends;
    public Text txtButtonLucky;

    //Settings
    public Text txtSettings_Setting;
    public Text txtButtonStore_Setting;
    public Text txtButtonHighScore_Setting;
    public Text txtButtonMore_Setting;
    public Text txtButtonHome_Setting;
    public Text txtButtonNew_Setting;
    public Text txtButtonTheme_Setting;
    public Text txtButtonSave_Setting;
    public Text txtButtonLoad_Setting;
    public Text txtButtonEarnCoin_Setting;

    //Menu:Load Game, Save Game
    public Text txtSaveGame_MenuSave;
    public Text txtButtonSave_MenuSave;
    public Text txterrorFileName_MenuSave;

    //Store
    public Text txtCoins_Store;
    public Text txtYouHave_Store;
    public Text txtFreeCoin_Store;
    /// <summary>
    /// All four currency labels show the single "currency" entry.
    /// </summary>
    public Text txtCurrency1_Store;
    public Text txtCurrency2_Store;
    public Text txtCurrency3_Store;
    public Text txtCurrency4_Store;
    public Text txtBestValue_Store;
    /// <summary>
    /// Price labels show the XML text unchanged, while the coin labels show the parsed pack size
    /// reformatted with digit grouping.
    /// </summary>
    public Text txtBuyPrice1_Store;
    public Text txtBuyCoin1_Store;
    public Text txtBuyPrice2_Store;
    public Text txtBuyCoin2_Store;
    public Text txtBuyPrice3_Store;
    public Text txtBuyCoin3_Store;
    public Text txtBuyPrice4_Store;
    public Text txtBuyCoin4_Store;

    //Earn Coin
    public Text txtEarnCoin_EarnCoin;
    public Text txtDailyReward_EarnCoin;
    /// <summary>
    /// Shares the "dailyCPI" text with the store's free-coin label.
    /// </summary>
    public Text txtVideoReward_EarnCoin;
    public Text txtShareReward_EarnCoin;
    public Text txtShareRewardInfo_EarnCoin;
    public Text txtRateReward_EarnCoin;
    public Text txtRateRewardInfo_EarnCoin;
    public Text txtYouHave_EarnCoin;

    public Text txtErrorAlert;
    public Text txtAlertMissionHeader;

    //Language Option
    public Text txtLanguage_Language;
    /// <summary>
    /// All five names come from the selected block's dictionary, so each appears as that block
    /// spells it and not in its own language.
    /// </summary>
    public Text txtLanguageEnglish_Language;
    public Text txtLanguageGerman_Language;
    public Text txtLanguageRussian_Language;
    public Text txtLanguageNorway_Language;
    public Text txtLanguageSpainish_Language;

    //language xml
    Dictionary<string, string> obj;

    /// <summary>
    /// Never assigned in this class, so it stays 0 and every lookup reads the first
    /// &lt;language&gt; element in document order.
    /// </summary>
    int languageID;

    /// <summary>
    /// Scratch value reused by most lookups; after setLanguage it holds the last name read, and
    /// after resetQuestion_Play it holds the question text.
    /// </summary>
    public string tempStr;
    /// <summary>
    /// The reminder, rate and no-connection texts are only stored for other code, and no label in
    /// this class shows them.
    /// </summary>
    public string remindtitleStr;
    public string remindscripbeStr;
    public string noconnectionStr;

    public string ratetitleStr;
    public string ratedescripbeStr;

    //Play Mode
    public string tempModeFreeStyle;
    public string tempModeLevel;

    /// <summary>
    /// The "theme" text as written, which is also what the home theme button shows.
    /// </summary>
    public string tempTheme;

    //Load
    public string temptxterrorFileName_MenuSave;

    //Text show Hint
    public string temptxtHintAll_Play;

    //Confirm Delete
    public string tempConfirmDelete;

    //Win
    public string tempButtonNewGame_Win;


    /// <summary>
    /// The raw "dailyCPI" and "dailyCPINoContent" texts; the second one is not put on any label
    /// here.
    /// </summary>
    public string temptxtVideoReward_EarnCoin;
    public string temptxtVideoRewardNoContent_EarnCoin;
    public string tempYouHave_Coins;
    public string tempYouReceive_Coins;
    /// <summary>
    /// Filled from the "nextLevel" entry, while tempWin_Win and tempButtonNewGame_Win come from
    /// "win" and "newGame".
    /// </summary>
    public string tempButtonNextGame_Win;
    public string tempSaveGame_MenuSave;
    public string tempLoadGame_MenuSave;
    public string tempWin_Win;

    //Daily Puzzle
    public string tempModeDaily;

    public string tempAlertMissionHeader;
    /// <summary>
    /// Coin counts of the four store packs, parsed from "buyCoin1" to "buyCoin4"; an entry that is
    /// missing or cannot be parsed gives 0.
    /// </summary>
    public float tempBuyCoin1_Store;
    public float tempBuyCoin2_Store;
    public float tempBuyCoin3_Store;
    public float tempBuyCoin4_Store;

    /// <summary>
    /// One dictionary per &lt;language&gt; element, in document order. setLanguage appends on every
    /// call, so a second call adds a full second set after the first, while index 0 is still the
    /// first parsed block.
    /// </summary>
    List<Dictionary<string, string>> languages = new List<Dictionary<string, string>> ();

    /// <summary>
    /// Localizes the labels before the first frame. Unity does not order Awake between objects, so
    /// a script that reads these public strings in its own Awake may run before them.
    /// </summary>
    private void Awake ()
    {
        languageController = this;
        setLanguage ();
    }

    /// <summary>
    /// Parses the XML, builds the dictionaries, then reads languages[languageID] key by key to fill
    /// labels and public fields. TryGetValue leaves its out value null when a key is missing, so a
    /// missing key that is followed by ToUpper throws NullReferenceException and the remaining
    /// labels are not set.
    /// </summary>
    public void setLanguage ()
    {
        XmlDocument doc = new XmlDocument ();
        // A null resolver stops the parser from fetching external DTDs or entities that the text
        // refers to.
        doc.XmlResolver = null;
        // Malformed XML throws XmlException here, before any dictionary or label changes.
        doc.LoadXml (languageXml.text);
        
        // Matches <language> elements at any depth, in document order, and that order fixes each
        // block's index in languages.
        XmlNodeList nodelist = doc.GetElementsByTagName ("language");
        foreach (XmlNode nodeModule in nodelist) {
            // ChildNodes also returns text, whitespace and comment nodes; their names start with
            // '#', so they match none of the checks below, and unknown element names are skipped
            // too.
            XmlNodeList dataConfig = nodeModule.ChildNodes;
            obj = new Dictionary<string, string> ();
            
            foreach (XmlNode node in dataConfig) {
                // Each recognized element name becomes a key holding its inner text. Add throws
                // ArgumentException if the same element appears twice in one <language> block,
                // which aborts the whole load; repeats across different blocks are allowed.
                if (node.Name == "nameLanguageEnglish") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "nameLanguageGerman") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "nameLanguageRussian") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "nameLanguageNorway") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "nameLanguageSpainish") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "nameGame") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "play") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "highScore") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "rateMe") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "share") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "music") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "sound") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "more") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "confirmContinue") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "continueGame") {
                    obj.Add (node.Name, node.InnerText);
                } 
                
                if (node.Name == "score") {
                    obj.Add (node.Name, node.InnerText);
                }  
                
                if (node.Name == "reward") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "nextLevel") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "newGame") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "win") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "question") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "coins") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "currency") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "bestValue") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "youHave") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "youReceive") {
                    obj.Add (node.Name, node.InnerText);
                }

                if (node.Name == "settings") {
                    obj.Add (node.Name, node.InnerText);
                }

                if (node.Name == "store") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "home") {
                    obj.Add (node.Name, node.InnerText);
                }

                if (node.Name == "new") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "languageGame") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "theme") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "load") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "save") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "mode") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "modeFreeStyle") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "modeLevel") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailypuzzle") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "saveGame") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "loadGame") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "earnCoin") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "errorFileName") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "noSaveGame") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "lucky") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyReward") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyCPI") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyCPINoContent") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyShare") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyShareInfo") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyRate") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "dailyRateInfo") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "hintAll") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "remindtitle") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "remindscripbe") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "ratetitle") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "ratedescripbe") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "noconnection") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "erroralert") {
                    obj.Add (node.Name, node.InnerText);
                }

                if (node.Name == "alertmission") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "confirmDelete") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyPrice1") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyCoin1") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyPrice2") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyCoin2") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyPrice3") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyCoin3") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyPrice4") {
                    obj.Add (node.Name, node.InnerText);
                }
                
                if (node.Name == "buyCoin4") {
                    obj.Add (node.Name, node.InnerText);
                }
            }
            
            // Added even when it has no entries, so a <language> element without recognized
            // children still takes an index and every lookup on it returns null.
            languages.Add (obj);
        }

        // From here on, every lookup uses the selected block; for example, with two blocks and
        // languageID 0, the home Play button shows the first block's "play" text upper-cased.
        languages [languageID].TryGetValue ("play", out tempStr);
        txtButtonPlay_Home.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("highScore", out tempStr);
        txtButtonHighScore_Home.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("rateMe", out tempStr);
        txtButtonRate_Home.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("share", out tempStr);
        txtButtonShare_Home.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("load", out tempStr);
        txtButtonLoad_Home.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("theme", out tempStr);
        // The theme text is kept in XML case on the home button and saved to tempTheme for other
        // code.
        txtButtonTheme_Home.text = tempStr;
        tempTheme = tempStr;

        languages [languageID].TryGetValue ("modeFreeStyle", out tempStr);
        txtModeFreeStyle.text = tempStr.ToUpper ();
        tempModeFreeStyle = tempStr;

        languages [languageID].TryGetValue ("modeLevel", out tempStr);
        txtModeLevel.text = tempStr.ToUpper ();
        tempModeLevel = tempStr;

        // Reads straight into tempModeDaily, so that field keeps the original case while the label
        // gets an upper-cased copy.
        languages [languageID].TryGetValue ("dailypuzzle", out tempModeDaily);
        txtDailyPuzzle.text = tempModeDaily.ToUpper ();

        languages [languageID].TryGetValue ("score", out tempStr);
        // The score and question labels keep the XML case.
        txtScore_Play.text = tempStr;

        languages [languageID].TryGetValue ("question", out tempStr);
        txtQuestion_Play.text = tempStr;

        // The hint text is only cached; no label here shows it.
        languages [languageID].TryGetValue ("hintAll", out  tempStr);
        temptxtHintAll_Play = tempStr;

        //Win
        languages [languageID].TryGetValue ("win", out tempWin_Win);
        languages [languageID].TryGetValue ("nextLevel", out tempButtonNextGame_Win);
        languages [languageID].TryGetValue ("newGame", out tempButtonNewGame_Win);

        languages [languageID].TryGetValue ("dailyShare", out  tempStr);
        txtButtonShareFriends.text = tempStr;

        languages [languageID].TryGetValue ("lucky", out  tempStr);
        txtButtonLucky.text = tempStr.ToUpper ();

        // LuckyCoins uses this as the prefix of its total line.
        languages [languageID].TryGetValue ("youReceive", out  tempYouReceive_Coins);

        //Setting
        languages [languageID].TryGetValue ("settings", out  tempStr);
        txtSettings_Setting.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("store", out  tempStr);
        txtButtonStore_Setting.text = tempStr;

        // The settings buttons keep the XML case, unlike the home buttons above.
        languages [languageID].TryGetValue ("highScore", out  tempStr);
        txtButtonHighScore_Setting.text = tempStr;

        languages [languageID].TryGetValue ("more", out  tempStr);
        txtButtonMore_Setting.text = tempStr;

        // tempStr still holds "more" from the previous lookup, so adding any lookup between these
        // two lines would change this button's text.
        txtButtonMore_ModePlay.text = tempStr;

        languages [languageID].TryGetValue ("home", out  tempStr);
        txtButtonHome_Setting.text = tempStr;

        languages [languageID].TryGetValue ("new", out  tempStr);
        txtButtonNew_Setting.text = tempStr;

        languages [languageID].TryGetValue ("theme", out  tempStr);
        txtButtonTheme_Setting.text = tempStr;

        languages [languageID].TryGetValue ("save", out  tempStr);
        txtButtonSave_Setting.text = tempStr;

        languages [languageID].TryGetValue ("load", out  tempStr);
        txtButtonLoad_Setting.text = tempStr;

        languages [languageID].TryGetValue ("earnCoin", out  tempStr);
        txtButtonEarnCoin_Setting.text = tempStr;

        //Reminders
        languages [languageID].TryGetValue ("remindtitle", out  remindtitleStr);
        languages [languageID].TryGetValue ("remindscripbe", out  remindscripbeStr);

        //Rate
        languages [languageID].TryGetValue ("ratetitle", out  ratetitleStr);
        languages [languageID].TryGetValue ("ratedescripbe", out  ratedescripbeStr);

        languages [languageID].TryGetValue ("noconnection", out  noconnectionStr);

        //Menu Load/Save Game
        languages [languageID].TryGetValue ("saveGame", out  tempSaveGame_MenuSave);
        languages [languageID].TryGetValue ("loadGame", out  tempLoadGame_MenuSave);

        languages [languageID].TryGetValue ("save", out  tempStr);
        txtButtonSave_MenuSave.text = tempStr;

        // Shown on the save menu and also cached for other code.
        languages [languageID].TryGetValue ("errorFileName", out  tempStr);
        txterrorFileName_MenuSave.text = tempStr;
        temptxterrorFileName_MenuSave = tempStr;

        languages [languageID].TryGetValue ("noSaveGame", out  tempStr);
        // Any exception from this assignment is caught and ignored, for example a missing
        // "noSaveGame" entry or an unavailable load menu, so the labels after it are still set.
        try {
            MenuLoadGame.menuLoadGame.txtNoSavedGame.text = tempStr.ToUpper ();
        } catch {

        }

        //Error
        languages [languageID].TryGetValue ("erroralert", out  tempStr);
        txtErrorAlert.text = tempStr;

        //Confirm Delete
        languages [languageID].TryGetValue ("confirmDelete", out  tempConfirmDelete);

        languages [languageID].TryGetValue ("alertmission", out  tempAlertMissionHeader);

        //Store
        languages [languageID].TryGetValue ("youHave", out tempYouHave_Coins);
        // One "youHave" string serves both the store and the earn-coin screens.
        txtYouHave_Store.text = tempYouHave_Coins;
        txtYouHave_EarnCoin.text = tempYouHave_Coins;//EarnCoin

        languages [languageID].TryGetValue ("coins", out  tempStr);
        txtCoins_Store.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("currency", out  tempStr);//1
        txtCurrency1_Store.text = tempStr;

        txtCurrency2_Store.text = tempStr;//2
        txtCurrency3_Store.text = tempStr;//3
        txtCurrency4_Store.text = tempStr;//4

        languages [languageID].TryGetValue ("bestValue", out  tempStr);
        txtBestValue_Store.text = tempStr;

        languages [languageID].TryGetValue ("buyPrice1", out  tempStr);
        txtBuyPrice1_Store.text = tempStr;

        languages [languageID].TryGetValue ("buyCoin1", out  tempStr);
        // Parsed with the current culture, then formatted with group separators and no decimals.
        // For example, "1500" becomes 1500 and shows as "1,500" in a culture that groups with
        // commas; a negative value such as -50 would show as "(50)"; text that cannot be parsed
        // shows as "0".
        tempBuyCoin1_Store = GetFloat (tempStr, 0);
        txtBuyCoin1_Store.text = tempBuyCoin1_Store.ToString ("#,0;(#,0)");

        languages [languageID].TryGetValue ("buyPrice2", out  tempStr);
        txtBuyPrice2_Store.text = tempStr;

        languages [languageID].TryGetValue ("buyCoin2", out  tempStr);
        tempBuyCoin2_Store = GetFloat (tempStr, 0);
        txtBuyCoin2_Store.text = tempBuyCoin2_Store.ToString ("#,0;(#,0)");

        languages [languageID].TryGetValue ("buyPrice3", out  tempStr);
        txtBuyPrice3_Store.text = tempStr;

        languages [languageID].TryGetValue ("buyCoin3", out  tempStr);
        tempBuyCoin3_Store = GetFloat (tempStr, 0);
        txtBuyCoin3_Store.text = tempBuyCoin3_Store.ToString ("#,0;(#,0)");

        languages [languageID].TryGetValue ("buyPrice4", out  tempStr);
        txtBuyPrice4_Store.text = tempStr;

        languages [languageID].TryGetValue ("buyCoin4", out  tempStr);
        tempBuyCoin4_Store = GetFloat (tempStr, 0);
        txtBuyCoin4_Store.text = tempBuyCoin4_Store.ToString ("#,0;(#,0)");

        //EarnCoin
        languages [languageID].TryGetValue ("earnCoin", out  tempStr);
        // "earnCoin" is read again here and upper-cased, while the settings button above shows it
        // in XML case.
        txtEarnCoin_EarnCoin.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("dailyReward", out  tempStr);
        txtDailyReward_EarnCoin.text = tempStr;

        // "dailyCPI" feeds both the earn-coin video reward label and the store's free-coin label.
        languages [languageID].TryGetValue ("dailyCPI", out  temptxtVideoReward_EarnCoin);
        txtVideoReward_EarnCoin.text = temptxtVideoReward_EarnCoin;
        txtFreeCoin_Store.text = temptxtVideoReward_EarnCoin;//Store

        // Cached only, for other code to show when there is no video content.
        languages [languageID].TryGetValue ("dailyCPINoContent", out temptxtVideoRewardNoContent_EarnCoin);

        languages [languageID].TryGetValue ("dailyShare", out  tempStr);
        txtShareReward_EarnCoin.text = tempStr;

        languages [languageID].TryGetValue ("dailyShareInfo", out  tempStr);
        txtShareRewardInfo_EarnCoin.text = tempStr;

        languages [languageID].TryGetValue ("dailyRate", out  tempStr);
        txtRateReward_EarnCoin.text = tempStr;

        languages [languageID].TryGetValue ("dailyRateInfo", out  tempStr);
        txtRateRewardInfo_EarnCoin.text = tempStr;

        //Language
        languages [languageID].TryGetValue ("languageGame", out  tempStr);
        // The language screen heading is upper-cased, while the five language names below keep the
        // XML case.
        txtLanguage_Language.text = tempStr.ToUpper ();

        languages [languageID].TryGetValue ("nameLanguageEnglish", out  tempStr);
        txtLanguageEnglish_Language.text = tempStr;

        languages [languageID].TryGetValue ("nameLanguageGerman", out  tempStr);
        txtLanguageGerman_Language.text = tempStr;

        languages [languageID].TryGetValue ("nameLanguageRussian", out  tempStr);
        txtLanguageRussian_Language.text = tempStr;

        languages [languageID].TryGetValue ("nameLanguageNorway", out  tempStr);
        txtLanguageNorway_Language.text = tempStr;

        languages [languageID].TryGetValue ("nameLanguageSpainish", out  tempStr);
        txtLanguageSpainish_Language.text = tempStr;
    }

    /// <summary>
    /// Wraps float.TryParse with the current culture: it returns the parsed number, or 0 when the
    /// text is null or not a valid number.
    /// </summary>
    private float GetFloat (string stringValue, float defaultValue)
    {
        float result = defaultValue;
        float.TryParse (stringValue, out result);
        return result;
    }

    /// <summary>
    /// Needs languages to be filled by setLanguage; on an empty list the index access throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void resetQuestion_Play ()
    {

        languages [languageID].TryGetValue ("question", out  tempStr);
        txtQuestion_Play.text = tempStr;
    }
}
