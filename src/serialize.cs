/*
 * Test panel for Unity's legacy networking: one button starts a server on port 25000 for two
 * connections, and another connects to it on the local machine. The text field reports which of
 * the two happened. Starting the server spawns the ins prefab over the network. Other buttons send
 * buffered RPCs or raise health, which OnSerializeNetworkView then streams to peers.
 */
using UnityEngine;

public class serialize : MonoBehaviour {
	Animator anim;//anim аниматор
	public string text;
	float ping;
	float time;
	int curstate;//Состояние
	Vector3 pos;//Позиция
	int health;
	int currentHealth;
	public GameObject ins;
	bool stop = true;
	void OnServerInitialized(){
		Network.Instantiate (ins, transform.position, transform.rotation, 0);
		text = "init";//Сервер создан

	}
	void OnConnectedToServer(){//На сервер подключаемся
			text="conn";
	}
	void Start () {
		anim=GetComponent<Animator>();
		curstate = anim.GetCurrentAnimatorStateInfo (0).nameHash;
		pos = transform.position;
	}
	void OnGUI(){
		if (GUI.Button (new Rect (10, 10, 150, 50), "Create server")) {
			Network.useNat=false;
			Network.InitializeServer(2,25000);				}//Создаём сервер: колличество игроков, порт
		if (GUI.Button (new Rect (170, 10, 150, 50), "Connect")) {
			Network.useNat=false;
			Network.Connect("127.0.0.1",25000);}//Подключаемся к локальному серверу
		GUI.Box (new Rect(430,10,150,50),text);//тест
		// The Ping label shows the synced health value, not a measured ping.
		GUI.Box (new Rect(660,10,150,50),"Ping:"+health);
		if (GUI.Button (new Rect (840,10,150,50), "Interger")) {
			time=0;
			// AllBuffered also runs the RPC locally and replays it to peers that connect later.
			networkView.RPC("inter",RPCMode.AllBuffered);
			stop=false;
		}
		if (GUI.Button (new Rect (1000,10,150,50), "bool")) {
			// The serializer writes health from currentHealth, so the count is kept there too.
			health+=3;
			currentHealth=health;}
		if (GUI.Button (new Rect (1200,10,150,50), "float")) {
			time=0;
			networkView.RPC("floot",RPCMode.AllBuffered);
			stop=false;
		}
		if (GUI.Button (new Rect (1400,10,150,50), "Reset")) {
			Application.LoadLevel(0);}

	}
    public void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {
        print("dgdfg");
		if (stream.isWriting) {
			
			health=currentHealth;
			stream.Serialize(ref health);
		}else{

			stream.Serialize(ref health);
			currentHealth=health;
		}
	}
}
