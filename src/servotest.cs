/*
 * A harness that times Animator parameter sync over RPC. Each GUI button zeroes and starts a
 * timer, then calls a buffered RPC on all peers that records the current state hash and raises one
 * parameter. While a parameter is raised, a client sends stoped to everyone, which freezes the
 * timer. The parameter is lowered once the Animator leaves the recorded state, and the frozen
 * timer is shown as Ping.
 */
using UnityEngine;

public class servotest : MonoBehaviour {
	
	Animator anim;
	public Transform obj;
	public string text;
	
	private float ping;
	float time;
	int curstate;
	/// <summary>
	/// Starts true, so the timer stays frozen until a button is pressed.
	/// </summary>
	bool stop = true;
	Vector3 pos;

	void Awake()
	{
	}

	void Start () {
		anim = GetComponent<Animator>();
		curstate = anim.GetCurrentAnimatorStateInfo(0).nameHash;
		pos = transform.position;
	}


	void FixedUpdate () {

		// Pins the object to its starting position every physics step.
		transform.position = pos;
		if(!stop)time += Time.fixedDeltaTime;
		anim.SetLookAtWeight(1,0,1f,1,0.7f);
		// Camera.current is null outside rendering callbacks, so the look-at takes the main camera.
		anim.SetLookAtPosition(Camera.main.transform.position);
				
		if(anim.GetFloat("float")>0)
		{
			// Only clients send this, and they resend it on every step while the parameter stays
			// raised. A server's timer runs until a client's stoped arrives.
			if(Network.isClient)networkView.RPC("stoped",RPCMode.AllBuffered);
			
			// Unlike the other two branches, this one leaves curstate as floot recorded it.
			if(curstate != anim.GetCurrentAnimatorStateInfo(0).nameHash)
			anim.SetFloat("float",0);
		}
			
		
		if(anim.GetBool("bool"))
		{
			if(Network.isClient)networkView.RPC("stoped",RPCMode.AllBuffered);
			
			if(curstate !=anim.GetCurrentAnimatorStateInfo(0).nameHash)
			{
				anim.SetBool("bool",false);
				curstate = anim.GetCurrentAnimatorStateInfo(0).nameHash;
			}
		}
		if(anim.GetInteger("int")>0)
		{
			if(Network.isClient)networkView.RPC("stoped",RPCMode.AllBuffered);
			if(curstate!=anim.GetCurrentAnimatorStateInfo(0).nameHash){
				curstate = anim.GetCurrentAnimatorStateInfo(0).nameHash;
				anim.SetInteger("int",0);
			}
		}
	}

	void OnGUI(){
		if(GUI.Button(new Rect(10, 10, 150, 50), "Create server")){
		}
		
		if(GUI.Button(new Rect(170, 10, 150, 50), "Connect")){
		}	
		
		GUI.Box(new Rect(430, 10, 150, 50), text);
		// Shows seconds of fixed time counted from the button press until stoped arrives.
		GUI.Box (new Rect (660, 10, 150, 50), "Ping:"+time);
				
		if (GUI.Button (new Rect (840, 10, 150, 50), "Interger")) {
						time = 0;
						networkView.RPC ("inter", RPCMode.AllBuffered);
						stop = false;
				}
		if (GUI.Button (new Rect (1000, 10, 150, 50), "bool")) {
			time=0;
			networkView.RPC("bal",RPCMode.AllBuffered);
			stop = false;
		}
		if (GUI.Button (new Rect (1200, 10, 150, 50), "float")) {
			time=0;
			networkView.RPC("floot",RPCMode.AllBuffered);
			stop = false;
		}
		if(GUI.Button(new Rect (1400,10,150,50), "Reset"))
		{
			// Reloads the first scene in the build list.
			Application.LoadLevel(0);
		}
	}

	void OnServerInitialized()
	{
		text = "init";
	}
	
	void OnConnectedToServer()
	{
		text = "conn";
	}

	[RPC]
	void	inter () {
		curstate = anim.GetCurrentAnimatorStateInfo(0).nameHash;
		anim.SetInteger ("int", 1);
	}
	[RPC]
	void bal()
	{
		curstate = anim.GetCurrentAnimatorStateInfo(0).nameHash;
		anim.SetBool("bool",true);
	}
	[RPC]
	void floot()
	{
		curstate = anim.GetCurrentAnimatorStateInfo(0).nameHash;
		anim.SetFloat("float",1);
	}
	[RPC]
	void stoped()
	{
		stop = true;
	}

	void onBluetoothListeningStarted()
	{
		Network.InitializeServer(2,25000);
	}
}
