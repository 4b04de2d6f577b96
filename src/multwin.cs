/*
 * Runs the multiplayer menu for Wi-Fi and Bluetooth play. Static flags choose which window OnGUI
 * draws, all under window ID 7: pr1 is the host/join choice, pr2 the version error, pr3 the
 * waiting screen, and serverListBool the list of found servers. A host starts a Unity network
 * server and posts its VersionCode as a buffered RPC. A joining client picks a server found by
 * broadCASTLAN, connects, and then polls CheckVers until that version arrives and compares it with
 * its own. Bluetooth play is driven by plugin events and then uses ordinary Unity networking on
 * port 25000. OnDisable resets this state when a level load leaves the menu.
 */
using UnityEngine;
public class multwin : MonoBehaviour {

	public GUISkin skin;
	string iptest = "192.168.0.103";
	string port = "25000";
	string OtherVersion = string.Empty;
	public static string VersionCode = "1.015f";
	public static bool pr1;
	public static bool pr2; // Ошибка версий
	public static bool pr3; // Ожидание
	public static bool serverListBool; // Список серверов
	public static bool ready;
	private bool bluetoothdisabled;
	string Test;
	/// <summary>
	/// R is static, so the plugin event subscriptions in Awake are added only once, even if the
	/// menu is loaded again. Init on the plugin still runs on every Awake.
	/// </summary>
	static int R;
	private broadCASTLAN wifiFinder;
	public Texture2D pointTex;
	public GUIStyle wfSame;
	public GUIStyle wfSel;
	private int selServ;
	
	BluetoothMultiplayerModes _desiredMode;
	bool _initResult;
	void Awake()
	{
		// Initialize library
		_initResult = BluetoothMultiplayerAndroid.Init( "8ce255c0-200a-11e0-ac64-1300200c9b66" );
		if(R==0)
		{
		// Enable or disable verbose log. Disabled by default
		BluetoothMultiplayerAndroid.SetVerboseLog( true );
		// Subscribe global library events
		BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent += onBluetoothListeningStarted;
		BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent += onBluetoothConnectedToServer;
		BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent += onBluetoothDevicePicked;
		R++;
		}
	}
	
	void Start()
	{
		pr1=true;
		pr2 = false;
		wifiFinder = this.GetComponent<broadCASTLAN>();
		wfSame.fontSize = Screen.width/30;
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.A))
		{
			wifiFinder.Servers.Add(new ServerL("First Game 111111 1111111 1111111 111111","192.168.0.1","1/2",true,0));
			wifiFinder.Servers.Add(new ServerL("Second Game","192.168.0.1","2/2",true,0));
		}
		// Hides the waiting window while a level is loading.
		if(Application.isLoadingLevel)
		{
			pr3=false;
		}
	}
	
	void OnGUI()
	{
		GUI.skin = skin;
		if(pr1)
		{
		GUI.Window(7, new Rect (Screen.width/7,Screen.height/3,Screen.width/2.2f,Screen.height/3f), WindowFunction, language.wifi);
		}
		if(pr2)
		{
		GUI.Window(7, new Rect (Screen.width/7,Screen.height/3,Screen.width/2.2f,Screen.height/3.5f), oshibka, language.error);
		}
		if(pr3)
		{
		GUI.Window(7, new Rect (Screen.width/7,Screen.height/3,Screen.width/2.2f,Screen.height/3.5f), wait, language.wifi);
		}
		if(serverListBool)
		{
		GUI.Window(7, new Rect (Screen.width/25,Screen.width/15,Screen.width/1.5f,Screen.height/1.2f), ServerListWifi, language.wifi);
		}
		
	}
	void ServerListWifi(int windowID)
	{

		int count = wifiFinder.Servers.Count;
		// The grid gets count empty strings, so it draws only the selectable row backgrounds;
		// names and player counts are drawn as labels over the rows below. Its height is a tenth
		// of the screen per row, so 3 servers give 3/10 of the screen height.
		selServ = GUI.SelectionGrid(new Rect(
			Screen.width/20,
			Screen.height/13,
			Screen.width/2,
			Screen.height/10 + Screen.height/10*(count-1)),
		                            selServ,
		new string[count],1,wfSel);
		// Keeps the selection inside the list when servers disappear. With an empty list it
		// becomes 0, and the clamp caps it at 20.
		if(selServ>=count) selServ = Mathf.Clamp(count-1,0,20);
		if(count > 0)
		{
		if(GUI.Button(new Rect(Screen.width/2.1f,Screen.height/1.4f,Screen.width/7f,Screen.height/15f),language.next))
		{
			Network.Connect(wifiFinder.Servers[selServ].ip,25000);
		}
		for(int i=0; i<count; i++)
		{
			ServerL QuickServer = wifiFinder.Servers[i];
			GUI.DrawTexture(new Rect(Screen.width/20,Screen.height/10+ Screen.height/10*i,Screen.width/32,Screen.width/32),pointTex);
			GUI.Label(new Rect(
				Screen.width/20 + Screen.width/13,
				Screen.height/10+ Screen.height/10*i,
				Screen.width/4,
				Screen.height/20),QuickServer.GameName);
			GUI.Label(new Rect(
				Screen.width/20 + Screen.width/13 + Screen.width/4,
				Screen.height/10+ Screen.height/10*i,
				Screen.width/4,
				Screen.height/20),QuickServer.players);
		}
		}
		else
		{
			GUI.Label(new Rect(Screen.width/1.5f/2 - Screen.width/3/2,Screen.height/10,Screen.width/3,Screen.height/2),language.WiFiSameConnect,wfSame);
		}
	}
	/// <summary>
	/// Unity calls this on the client once the connection is up. CheckVers then polls every 0.05 s
	/// until the host's buffered VersionSend has arrived.
	/// </summary>
	void OnConnectedToServer()
	{
					serverListBool=false;
					Viborpers.w1 = true;
				InvokeRepeating("CheckVers", 0, 0.05f);

	}
	/// <summary>
	/// Tries to start a two-player server on port 25000, and cancels a repeating invoke of Init
	/// only once the result is NoError.
	/// </summary>
	void Init()
	{
		Test = Network.InitializeServer(2, 25000).ToString();

		if(Test == "NoError")
		{
			CancelInvoke("Init");
		}
	}
	void WindowFunction(int windowID)
	{
		if(GUI.Button(new Rect (Screen.width/6,Screen.height/10,Screen.width/7f,Screen.height/15f),language.createserv))
		{
			if(bluetoothdisabled)
			{
				// With Bluetooth on, the device becomes discoverable for 120 seconds and a
				// Bluetooth server is started. Otherwise the wish to host is kept in _desiredMode.
				if( BluetoothMultiplayerAndroid.IsBluetoothEnabled() )
					{
						BluetoothMultiplayerAndroid.RequestDiscoverable( 120 );
						Network.Disconnect();
						BluetoothMultiplayerAndroid.InitializeServer( 25000 );
					}
					else
					{
						_desiredMode = BluetoothMultiplayerModes.Server;
						BluetoothMultiplayerAndroid.RequestDiscoverable( 120 );
					}
			}
			else
			{
			Viborpers.rejim = "mult";
			Viborpers.w1=true;
			
			pr1 = false;
			Test = Network.InitializeServer(2, int.Parse(port)).ToString();
			// OthersBuffered keeps the call on the server, so a client that connects later still
			// receives the host's version, which CheckVers waits for.
			networkView.RPC("VersionSend",RPCMode.OthersBuffered,VersionCode);
			}
			wifiFinder.Start2();
		}
		if(GUI.Button(new Rect (Screen.width/6,Screen.height/5.5f,Screen.width/7f,Screen.height/15f),language.connect))
		{
			wifiFinder.Decline();
			serverListBool=true;
			wifiFinder.StartReceivingIP();
			pr1 = false;
			Viborpers.rejim = "mult";
		}
	}
	[RPC]
	void VersionSend(string V)
	{
		OtherVersion = V;
	}
	/// <summary>
	/// Nothing happens until a version has arrived. Once it has, a mismatch shows the error window
	/// and disconnects, while a match keeps multiplayer mode; either way the polling stops.
	/// </summary>
	void CheckVers()
	{
		if(OtherVersion != string.Empty)
		{
			if(OtherVersion != VersionCode)
			{
			pr2 = true;
			pr1 = false;
			Viborpers.w1 = false;
			Network.Disconnect();
			}
			else
			{
			Viborpers.rejim = "mult";
			Viborpers.w1=true;
			pr1 = false;
			}
			CancelInvoke("CheckVers");
		}
	}
	void oshibka(int windowID)
	{
		string ver;
		ver = language.BlueToothErrorVers;
		// The localized text holds %ver1% and %ver2% placeholders for this build's version and the
		// remote one.
		ver = ver.Replace("%ver1%", VersionCode);
		ver = ver.Replace("%ver2%", OtherVersion);
		GUI.Label(new Rect (Screen.width/10,Screen.height/13,Screen.width/3f,Screen.height/3f),ver);
		if(GUI.Button(new Rect (Screen.width/6,Screen.height/5.5f,Screen.width/7f,Screen.height/15f),"OK"))
		{
			// OK goes back to the choice window and clears the remote version, so the next check
			// starts empty.
			pr2 = false;
			pr1 = true;
			OtherVersion = string.Empty;
			
		}		
	}
	void wait(int windowID)
	{
		GUI.Label(new Rect (Screen.width/10,Screen.height/13,Screen.width/3f,Screen.height/15f),language.WaitOtherPlayer);
		// A client sends Red on every pass that draws this window, which sets ready on the other
		// side.
		if(Network.isClient) networkView.RPC("Red",RPCMode.OthersBuffered);
	}
	
	// Bluetooth Multiplayer Listening Events
	void onBluetoothListeningStarted()
	{
		Viborpers.rejim = "mult";
		Viborpers.w1=true;
		pr1 = false;
			// Once the Bluetooth side is listening, the Unity server is started on the same port,
			// 25000.
			Network.InitializeServer(2, 25000);
	
	}
	
	// Bluetooth Multiplayer Client Events
	void onBluetoothDevicePicked( BluetoothDevice device )
	{
			BluetoothMultiplayerAndroid.Connect( device.address, 25000 );
		
	}
	void onBluetoothConnectedToServer(BluetoothDevice device)
	{
		pr1 = false;
		Viborpers.rejim = "mult";
		Viborpers.w1=true;
		Network.Connect("127.0.0.1", 25000);
	}
	void OnDisable()
	{
		// Resets only when the menu is left for a loading level, as flagged by DisplayEF or
		// singlePlayer. A server first sends DIS so the others reset too.
		if(DisplayEF.Loading || singlePlayer.load)
		{
			if(Network.isServer)
			{
			networkView.RPC("DIS",RPCMode.Others);
			}
			Viborpers.w1 = false;
			Viborpers.w2 = false;
			pr3=false;				
			Network.Disconnect();
			wifiFinder.Decline();
			ready=false;
			Viborpers.multgo = false;
			pr1=true;
			pr2=false;
			OtherVersion = string.Empty;
			Viborpers.rejim = string.Empty;
			serverListBool = false;
		}
	}
	[RPC]
	void DIS(){
		// Runs the same reset on the receiving peer, which still happens only if one of the
		// loading flags is set there.
		OnDisable();
	}
	[RPC]
	void Red()
	{
		ready=true;
	}
	
}
