/*
 * Runs a LAN and Bluetooth lobby for a two-player match through Unity's legacy Network API. The
 * first window either hosts the game or starts discovery through broadCASTLAN and lists the
 * servers it finds. After connecting, CheckVers polls until the host's VersionSend RPC arrives,
 * then continues or shows the version error and disconnects. pr1, pr2, pr3 and serverListBool pick
 * the window OnGUI draws. OnDisable, which the DIS RPC also calls, tears the session down.
 */
using UnityEngine;


public class multwin_Lite : MonoBehaviour
{
		public GUISkin skin;
		string iptest = "192.168.0.103";
		string port = "25000";
		public static bool pr1;
		public static bool pr2;
		public static bool pr3;
		public static bool serverListBool;
		public static bool ready;
		string Test;

		bool bluetoothdisabled;
		string VersionCode;
		string OtherVersion = string.Empty;
	
		/// <summary>
		/// Static, so only the first Awake in the process subscribes the Bluetooth handlers, bound
		/// to that instance.
		/// </summary>
		static int R;
		
		
		private broadCASTLAN wifiFinder;
	    public Texture2D pointTex;
		public GUIStyle wfSame, wfSel;
		int selServ;
	    
		private BluetoothMultiplayerModes _desiredMode;
		private bool _initResult;
		
		void Awake ()
		{
			VersionCode = multwin.VersionCode;
			
			
			_initResult = BluetoothMultiplayerAndroid.Init("8ce255c0-200a-11e0-ac64-1300200c9b65");


			if (R == 0) 
			{
				BluetoothMultiplayerAndroid.SetVerboseLog(true);
				BluetoothMultiplayerAndroidManager.onBluetoothListeningStartedEvent += onBluetoothListeningStarted;
				BluetoothMultiplayerAndroidManager.onBluetoothConnectedToServerEvent += onBluetoothConnectedToServer;
				BluetoothMultiplayerAndroidManager.onBluetoothDevicePickedEvent += onBluetoothDevicePicked;
				R++;
			}

		}
		
		void Start ()
		{
			pr1 = true;
			pr2 = false;
			
			wifiFinder = GetComponent<broadCASTLAN> ();
			wfSame.fontSize = Screen.width / 30;
		}
		
		
		
		void Update () 
		{
			if (Input.GetKeyDown (KeyCode.A)) 
			{
				wifiFinder.Servers.Add (new ServerL ("First Game 111111 1111111 1111111 111111", "192.168.0.1", "1/2", true, 0f));
				wifiFinder.Servers.Add (new ServerL ("Second Game", "192.168.0.1", "2/2", true, 0f));
			}
			
			if(Application.isLoadingLevel)
			{
				pr3 = false;
			}
		}
		
		void OnGUI ()
		{
			GUI.skin = skin;
			
			// pr1 shows the host/join menu, pr2 the version error, pr3 the waiting notice and
			// serverListBool the server list, each with window id 7.
			if(pr1 == true)
			{				
				GUI.Window (7, // Window ID
				           new Rect(Screen.width/7,Screen.height/3,Screen.width / 2.2f,Screen.height/3f),  // Rectangle
				           WindowFunction, // The function that contains the content of the window. 
				           language.wifi); // Window Title text
			}
			
			
			if(pr2 == true)
			{
				GUI.Window (7, // Window ID
				            new Rect(Screen.width/7,Screen.height/3,Screen.width / 2.2f,Screen.height/3.5f),  // Rectangle
				            oshibka, // The function that contains the content of the window. 
				            language.error); // Window Title text
			}
			
			if(pr3 == true)
			{
				GUI.Window (7, // Window ID
				            new Rect(Screen.width/7,Screen.height/3,Screen.width / 2.2f,Screen.height/3.5f),  // Rectangle
				            wait, // The function that contains the content of the window. 
				            language.wifi); // Window Title text
			}
			
			
			if(serverListBool == true)
			{
				GUI.Window (7, // Window ID
				            new Rect(Screen.width/25,Screen.width/15,Screen.width / 1.5f,Screen.height/1.2f),  // Rectangle
				            ServerListWifi, 
				            language.wifi); // Window Title text
			}
		}
		
		private void ServerListWifi (int windowID) 
		{
			// The grid has one empty cell per server, and its height grows by Screen.height/10 per
			// server; the loop below draws each server's name and player count over its row.
			// Example: 3 servers give height/10 + 2·height/10 = 3·height/10.
			int serversCount = wifiFinder.Servers.Count;
			
			selServ = GUI.SelectionGrid (
				new Rect (Screen.width / 20, Screen.height / 13, Screen.width / 2, Screen.height / 10 + (Screen.height / 10 * (serversCount - 1))),
				selServ,
				new string[serversCount],
				1,
				wfSel);

			
			// Keeps the selection valid when the list shrinks; an empty list gives 0, which is
			// only used once servers exist.
			if (selServ >= serversCount)
				selServ = Mathf.Clamp (serversCount - 1, 0, 20);

			if (serversCount > 0) 
			{
				if (GUI.Button (new Rect (Screen.width / 2.1f, Screen.height / 1.4f, Screen.width / 7f, Screen.height / 15f), language.next))
				{
					Network.Connect (wifiFinder.Servers [selServ].ip, 25000);
				}
				
				for (int i=0;i<serversCount;++i) 
				{
					var servOLD = wifiFinder.Servers [i];
					GUI.DrawTexture (new Rect (Screen.width / 20, Screen.height / 10 + (Screen.height / 10 * i), Screen.width / 32, Screen.width / 32), pointTex);
					GUI.Label (new Rect (Screen.width / 20+Screen.width/13, Screen.height / 10 + (Screen.height / 10 * i), Screen.width / 4, Screen.height / 20), servOLD.GameName);
					GUI.Label (new Rect (Screen.width / 20+Screen.width/13+Screen.width/4, Screen.height / 10 + (Screen.height / 10 * i), Screen.width / 4, Screen.height / 20), servOLD.players);
				}
			} 
			else 
			{
				GUI.Label (new Rect (Screen.width / 1.5f / 2 - Screen.width / 3 / 2, Screen.height / 10, Screen.width / 3, Screen.height / 2), language.WiFiSameConnect, wfSame);
			}

		}
		
		void OnConnectedToServer() 
		{
			serverListBool = false;			
			Viborpers_Lite.w1 = true;
			InvokeRepeating("CheckVers",0,0.05f);
		}
		
		/// <summary>
		/// Retries the server start until InitializeServer reports NoError, then cancels its own
		/// repeating invoke.
		/// </summary>
		void Init()
		{
			Test = Network.InitializeServer(2,int.Parse(port)).ToString();
			
			if(Test == "NoError")
			{
				CancelInvoke("Init");	
			}
		}
		
		void WindowFunction (int windowID) 
		{
			if (GUI.Button ( new Rect(Screen.width / 6,Screen.height/10,Screen.width / 7f,Screen.height/15f), language.createserv))
			{
				// Bluetooth host path: with Bluetooth on, the device becomes discoverable for 120
				// s, any Network session is dropped and the plugin server starts. Otherwise Server
				// is stored as the desired mode.
				if(bluetoothdisabled)
				{
					if (BluetoothMultiplayerAndroid.IsBluetoothEnabled()) 
					{
							BluetoothMultiplayerAndroid.RequestDiscoverable(120);
							Network.Disconnect();
							BluetoothMultiplayerAndroid.InitializeServer(25000);
					} 
					else 
					{
							_desiredMode = BluetoothMultiplayerModes.Server;
							BluetoothMultiplayerAndroid.RequestDiscoverable(120);
					}
				}
				else
				{
					// LAN host path: the version goes out as a buffered RPC, so a client that
					// joins later still receives it for CheckVers.
					Viborpers_Lite.rejim = "mult";
					Viborpers_Lite.w1 = true;
					pr1 = false;
					Test = Network.InitializeServer(2,int.Parse(port)).ToString();
					networkView.RPC("VersionSend",RPCMode.OthersBuffered,VersionCode);
				}
				wifiFinder.Start2();	
			}
			
			if (GUI.Button ( new Rect(Screen.width / 6,Screen.height/5.5f,Screen.width / 7f,Screen.height/15f), language.connect))
			{
				// Join path: Decline resets discovery, then StartReceivingIP runs and the list
				// window reads wifiFinder.Servers.
				wifiFinder.Decline();
				serverListBool = true;
				wifiFinder.StartReceivingIP();
				pr1 = false;
				Viborpers_Lite.rejim = "mult";
			}
		}
		
		
		[RPC]
		void VersionSend(string V)
		{
			OtherVersion = V;
		}
		
		/// <summary>
		/// Waits until VersionSend has set OtherVersion. A mismatch shows the error window and
		/// disconnects, a match enters "mult" mode, and either way polling stops.
		/// </summary>
		void CheckVers()
		{
			if(OtherVersion != string.Empty)
			{
				if(OtherVersion != VersionCode)
				{
					pr2 = true;
					pr1 = false;
					Viborpers_Lite.w1 = false;
					Network.Disconnect();
				}
				else
				{
					Viborpers_Lite.rejim = "mult";
					Viborpers_Lite.w1 = true;
					pr1 = false;
				}	
				
				CancelInvoke("CheckVers");
			}
		}
		
		/// <summary>
		/// OK returns to the first window and clears OtherVersion, so the next connection waits for
		/// a fresh value.
		/// </summary>
		void oshibka (int windowID)
		{
			string ErrorMessage = language.BlueToothErrorVers;
			ErrorMessage = ErrorMessage.Replace("%ver1%", VersionCode);
			ErrorMessage = ErrorMessage.Replace("%ver2%", OtherVersion);
			
			GUI.Label(new Rect(Screen.width/10,Screen.height/13,Screen.width / 3.0f,Screen.height/3.0f), ErrorMessage);
			
			
			if (GUI.Button ( new Rect(Screen.width / 6,Screen.height/5.5f,Screen.width / 7f,Screen.height/15f), "OK"))
			{				
				pr2 = false;
				pr1 = true;
				OtherVersion = string.Empty;
			}
		}
		
		/// <summary>
		/// On a client, each OnGUI pass while this window shows sends the buffered Red RPC, which
		/// sets ready on the other side.
		/// </summary>
		void wait (int windowID)
		{
			GUI.Label(new Rect(Screen.width/10,Screen.height/13,Screen.width / 3.0f,Screen.height/15f), language.WaitOtherPlayer);
			if(Network.isClient)
			{
				networkView.RPC("Red",RPCMode.OthersBuffered);
			}
		}
		
		void onBluetoothListeningStarted()
		{
			Viborpers_Lite.rejim = "mult";
			Viborpers_Lite.w1 = true;
			pr1 = false;

			Network.InitializeServer(2,25000);
		}
		
		void onBluetoothDevicePicked(BluetoothDevice device)
		{
			BluetoothMultiplayerAndroid.Connect(device.address,25000);
		}
		
		void onBluetoothConnectedToServer(BluetoothDevice device)
		{
			pr1 = false;
			Viborpers_Lite.rejim = "mult";
			Viborpers_Lite.w1 = true;
			Network.Connect("127.0.0.1",25000);

		}
		
		
		/// <summary>
		/// Runs only while DisplayEF.Loading or singlePlayer.load is true. A host first sends DIS
		/// to the others; then the connection, discovery, lobby flags, mode and stored version are
		/// all reset so the panel reopens at the first window.
		/// </summary>
		void OnDisable()
		{
			if(DisplayEF.Loading || singlePlayer.load)
			{
				if(Network.isServer)
				{
					networkView.RPC("DIS",RPCMode.Others);
				}
				Viborpers_Lite.w1 = false;
				Viborpers_Lite.w2 = false;
				pr3 = false;
				Network.Disconnect();
				wifiFinder.Decline();
				ready = false;
				Viborpers_Lite.multgo = false;
				pr1 = true;
				pr2 = false;
				OtherVersion = string.Empty;
				
				Viborpers_Lite.rejim = string.Empty;
				serverListBool = false;
			}
		}
		
		
		[RPC]
		void DIS()
		{
			OnDisable();			
		}
		
		[RPC]
		void Red()
		{
			ready = true;
		}
}
