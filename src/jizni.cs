using UnityEngine;

public class jizni : MonoBehaviour {
	static public float health = 100f;
	private float health2 = 100f;
	private float health3 = 100f;
	private AnimatorStateInfo currentBaseState;
	private AnimatorStateInfo layerCurrentState;
	private AnimatorStateInfo layer3CurrentState;
	private AnimatorStateInfo BaseLayerCurrentState;
	/// <summary>
	/// Hashes are compared with the nameHash of the layer-0 state, so the names must include the
	/// layer prefix.
	/// </summary>
	static int pol2state = Animator.StringToHash("Base Layer.blokpol2");
	static int blokstate = Animator.StringToHash("Base Layer.blokst");
	private Animator animo;
	// Use this for initialization
	void Start () 
		
	{
		animo = GetComponent<Animator>();
		// Layer 1 exists only in three-layer controllers, so its weight and state are touched only
		// then.
		if(animo.layerCount == 3)
		{
		animo.SetLayerWeight(1, 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		currentBaseState = animo.GetCurrentAnimatorStateInfo(0);
		if(animo.layerCount == 3)
		{
			layerCurrentState = animo.GetCurrentAnimatorStateInfo(1);
		}
		// Reads layer 2 without a layer-count check, so every controller used here needs at least
		// three layers.
		layer3CurrentState = animo.GetCurrentAnimatorStateInfo(2);
		if (currentBaseState.nameHash == pol2state)
        {
            animo.SetBool("pol2", false);
        }
		if (currentBaseState.nameHash == blokstate)
        {
            animo.SetBool("blok", true);
            animo.SetBool("Ulet", false);
            animo.SetBool("Ulet2", false);
            animo.SetBool("Ulet3", false);
				// While blocking, only a quarter of the new damage counts: dropping from 100 to 60
				// with health3 at 100 leaves 90.
				if(health2 > health)
				{
					animo.SetBool("pol2", true);
					health2 = (health2 - health) / 4;
					health3 = health3 - health2;
					health2 = health3;
					health = health2;
				
				}
        }
		
		else
		{
			animo.SetBool("blok", false);
			// Outside a block, health2 and health3 follow health so that the next block starts from
			// the current value and charges only the damage taken in it.
			health2 = health;
			health3 = health;
		}
		
		
	}
	void OnGUI()
	{
					
			// Fixed pixel position, not scaled with the screen size like the menu buttons.
			if(GUI.Button(new Rect(1300, 10, 100, 50), "Health: " + (int)health3))
			{
			
			}
		
	}
}
