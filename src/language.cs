/*
 * Holds every player-facing text as a public static string, starting out in English, so each
 * screen reads the current language by field name and a language switch only has to reassign
 * fields. When the class is first initialized, reflection snapshots its public fields and their
 * English values into two parallel arrays. English() writes those values back, undoing whatever
 * another language put in their place. For example, gui's quit dialog takes its title from
 * shurequit and its buttons from yes and no.
 */
using UnityEngine;

/// <summary>
/// The game's texts. They start in English (nastoykigui.langint 1); russian.cs puts the Russian
/// ones in their place when langint is 0.
/// </summary>
public class language {
	// Общие
	public static string quit = "Quit";
	public static string credits = "Credits";
	public static string setting = "Settings";
	public static string multiplayer = "Multiplayer";
	public static string single = "Versus CPU";
	public static string arcade = "Arcade";
	public static string authors = "Thanks to:";
	public static string yes = "Yes";
	public static string no = "No";
	/// <summary>
	/// Title of gui's quit window, with yes and no above as its two buttons. Each button is a
	/// seventh of the screen wide, so a translated yes or no has to fit that width.
	/// </summary>
	public static string shurequit = "Do you really want to quit?";
	//Настройки
	public static string comsetting = "General settings:";
	/// <summary>
	/// Labels the setting that borders_sens.sens holds. When it is on, the four sens border zones
	/// are drawn at alpha .35; when it is off, they stay fully transparent.
	/// </summary>
	public static string sens = "Helper drawings of the control borders:";
	public static string sound = "Sound:";
	public static string soundef = "Sound effects volume:";
	public static string comsound = "Master volume:";
	public static string music = "Music volume:";
	public static string video = "Graphics:";
	public static string autoqual = "Automatic performance tuning:";
	public static string autoqualtool = "Makes the game faster on weak devices";
	public static string qual = "Image quality:";
	public static string qual2 = "High quality may lower performance";
	//Мультиплеер
	public static string bluetooth = "Play together over BLUETOOTH:";
	public static string wifi = "Play together over Wi-Fi:";
	public static string createserv = "Create server";
	public static string connect = "Join";
	public static string error = "Error:";
	public static string cancel = "Cancel";
	// Экраны кнопка
	public static string back = "Back";
	public static string next = "Next...";
	public static string start = "Start!";
	// Экраны выбора боя
	public static string choosefi = "Choose your fighter:";
	public static string chooseficpu = "Choose the opponent's fighter:";
	public static string choosemap = "Choose the arena:";
	//Меню игры
	public static string gamemenu = "Game menu:";
	public static string resume = "Resume";
	public static string mainmenu = "Quit to main menu";
	public static string rematch = "Rematch";
	// Режимы игры
	public static string survival = "Survival";
	public static string tutorial = "Tutorial";
	public static string singleplayer = "Single player";
	//Главное меню
	public static string fightsnum = "Fights: ";
	//Обучение
	public static string tuttextmenu = "Learn the basics fighting your own shadow!";
	public static string hello = "Welcome";
	public static string tut01 = "Welcome to the tutorial! This lesson teaches the basic moves you will meet later on:";
	public static string tut02 = "Movement.";
	public static string tut03 = "Attack.";
	public static string tut04 = "Advancing attack.";
	public static string tut05 = "Defensive attack.";
	public static string tut06 = "Combined attack.";
	public static string tut07 = "Blocking hits.";
	public static string combo = "Combos.";
	public static string blok = "Block.";
	public static string done = "Done!";
	public static string tut08 = "Try to move towards the opponent as shown on the screen.";
	public static string tut09 = "Good! Now retreat! Do a back flip.";
	public static string tut10 = "Excellent. Rolls are available too. Remember that many hits go with movement. Now you can practise.";
	public static string tut11 = "Time to attack! Kick with your right leg!";
	public static string tut12 = "Great! Now with your left hand.";
	public static string tut13 = "Sometimes you need to hit from further away. Try it.";
	public static string tut14 = "An attack while retreating can do a lot for your result!";
	public static string tut15 = "Combining hits is fighting persistence that overwhelms your opponent with wild force.";
	public static string tut16 = "Splendid! And at last, learn to block hits. Hold the block.";
	public static string tut17 = "Congratulations! Now you are ready to face an opponent. That is all. Good luck!";
	// Имена бойцов
	public static string apollon = "Apollon";
	public static string martin = "Martin";
	public static string ralph = "Ralph";
	public static string jeff = "Jeff";
	public static string calaps = "Collapse";
	public static string edmond = "Edmond";
	public static string leeway = "LeeWay";
	public static string valter = "Valter";
	// Выбор Управления
	public static string swipes = "Swipes";
	public static string buttons = "Buttons";
	// Имена локаций
	public static string ruins = "Ruins";
	public static string roof = "Roof";
	public static string foothills = "Foothills";
	public static string bridge = "Bridge";
	public static string nature = "Nature";
	public static string tatami = "Tatami";
	public static string stal = "Dark Steel";
	public static string graves = "Graveyard";
	public static string Estars = "Eight Stars";
	// Аркада
	public static string congratulations = "Congratulations!";
	public static string Win = "You have finished the 'Arcade' mode, and the new 'Survival' mode is open to you!";
	// Выживание
	public static string LoadSurv = "Nobody survives here. Endless opponents, little HP and a sea of drive!";
	public static string CantLoadSurv = "Not available. To open this mode, finish the whole Arcade.";
	public static string score = "Score: ";
	//мультиплеер
	public static string multDontAllow = "Multiplayer is not available yet.";
	public static string WaitOtherPlayer = "Waiting for the other player...";
	public static string WaitOtherPlayerSolution = "Waiting for the other player's decision...";
	public static string OnConnectionTrubble = "Connection problems. You are disconnected.";
	public static string random = "Random";
	public static string openPersArcade = "To open, defeat him in the Arcade.";
	public static string openLocatArcade = "Not available. To open, finish the Arcade.";
	public static string openLocat8Stars = "Not available. To open, score at least 8 points in Survival, or fight 150 full fights.";
	/// <summary>
	/// The %ver1% and %ver2% tokens are literal parts of the string, and nothing in this class
	/// replaces them.
	/// </summary>
	public static string BlueToothErrorVers = "The client's version (%ver1%) differs from the server's version (%ver2%).";
	// Авторы
	public static string Av1 = "Lead developer: Petr Ivanov";
	public static string Av2 = "Designer: Olga Smirnova";
	public static string Av3 = "Help with animations: Denis Orlov and Biboy Molniya (Nikita)";
	public static string Av4 = "Special thanks to Igor Sokolov, founder of the music project 'Grey Wind', whose music is used in this game. All his work is in the VK group at http://music.example/greywind";
	// FREE_VERS
	public static string ControlMode = "Control mode:";
	public static string diff = "Difficulty";
	public static string easy = "Easy";
	public static string normal = "Normal";
	public static string hard = "Hard";
	public static string foropenFullVers = "Available in the full version!";
	public static string ThankYou = "Thank you!";
	public static string Buy = "Buy!";
	public static string BuyText = "Thank you for choosing our product! Get the full version, which has:";
	public static string BuyText1 = "1. All fighters.";
	public static string BuyText2 = "2. All arenas.";
	public static string BuyText3 = "3. All modes.";
	public static string BuyText4 = "4. Regular updates.";
	/// <summary>
	/// The two leading spaces are part of the text, and English() restores them with the rest.
	/// </summary>
	public static string Getfull = "  Buy the full version!";
	public static string RememberBuy = "Remember that buying apps helps them improve and grow!";
	public static string chooseUprav = "Choose the controls that suit you:";
	public static string UpravnastrVstup = "You can always change the controls in the main menu's settings.";
	public static string DoWantToTutorial = "Do you want to start the tutorial now?";
	/// <summary>
	/// Notice text for the case where VideoTexture_Lite finds no non-empty main expansion file,
	/// which leaves its OBBAllow false.
	/// </summary>
	public static string OBBNOTALLOWNOW = "Expansion File (.OBB) is not available. Please, reinstall the game from Google Play. (Reinstalling will solve the problem.)";
	// NEW_SCREEN
	public static string graphZvuk = "Graphics and Sound:";
	public static string Control = "Controls:";
	public static string Vibration = "Vibration:";
	public static string Rate = "Rate!";
	public static string ThanksToBuyAndRate = "Thank you for buying our product! If you have a wish and a free minute, please rate the app. Your vote matters a lot to us!";
	public static string NeverShowAgain = "Never show again: ";
	public static string InterCamera = "Interactive camera behaviour:";
	public static string WiFiSameConnect = "Both players must be on the same Wi-Fi network";

	// The English texts as they start, put back when the setting is not Russian.
	static readonly System.Reflection.FieldInfo[] texts = typeof(language).GetFields();
	/// <summary>
	/// Static initializers run in textual order, so this snapshot sees the English values only
	/// because it is declared below every text field. A public field declared after it would be
	/// captured as null, and English() would set it back to null. english[i] is the starting value
	/// of texts[i]: if texts[0] is quit, english[0] is "Quit".
	/// </summary>
	static readonly object[] english = System.Array.ConvertAll(texts, f => f.GetValue(null));
	public static void English () {
		// Values are paired by index, which holds whatever order GetFields returns, because both
		// arrays come from the same call. After another language's texts were assigned, this puts
		// every public field back, including ones that language never changed.
		for (int i = 0; i < texts.Length; i++) texts[i].SetValue(null, english[i]);
	}
}
