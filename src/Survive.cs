using UnityEngine;

public class Survive : MonoBehaviour {

	public GameObject[] vs_boyci;	//к разделу видеоролик
	public GameObject VSs;				//к разделу видеоролик
	string[] Maps = new string[9] {"123", "roof", "poedaa", "most", "nature", "ring", "stal", "graves", "8stars"};			//переменные для морд и карт
	string[] boyciAI = new string[10] {"salt", "ment", "secur", "br", "capo", "", "muay", "sold", "teck", ""};			//и секунданты
	public GameObject[] Boyci;													//бойцы
	public static int poryadok;													//для катсцен
	string map;
	float health = 40;
	bool GO;
	public static bool GooFromMenu;
	public GameObject VSClick;
	public static bool Block;
	int inst;
	bool poneslas;
	Animator anim;
	Animator animop;
	GameObject GameManager;
	Transform start1;
	Transform start2;
	GUIText timer;
	public GUIStyle TextHP;
	public GUIStyle TextSurv;
	public GameObject grave;
	GameObject Grave;
	Transform GraveTrans;
	AnimatorStateInfo state;
	AnimatorStateInfo stateop;
	public static int SurvCount;
	GameObject campack;
	Transform cam1;
	Rect ugolokSurv;
	Rect Health;
	bool HealthGoGUI;
	float timeGUI;
	float boxRect;
	bool AddionalLoad;


	bool	RiseOp;
	bool	DownOp;
	float	time;
	Vector3 Elastic;

	int lastpers;

	void Start () {

		Block = true;
		DontDestroyOnLoad(gameObject);						//оставляем скрипт загружемым для следующего уровня
		// The mode is only available once the arcado key reaches 10; otherwise this object removes
		// itself.
		if (!PlayerPrefs.HasKey ("arcado") || PlayerPrefs.GetInt ("arcado")<10) Destroy (gameObject);
		else {

		// A new map and opponent are drawn every half second until loading, so the choice on
		// leaving the menu is random.
		InvokeRepeating("RandomMap",0,0.5f);
		TextSurv.fontSize = Screen.width/30;
		TextHP.fontSize = Screen.width/30;
		ugolokSurv = new Rect(Screen.width-Screen.width/8, Screen.height/6, Screen.width/30, Screen.height/20);
		boxRect = Screen.width/8;
		Health = new Rect(Screen.width/6+boxRect/2, Screen.width/8-boxRect/2, boxRect, boxRect);
		if (!PlayerPrefs.HasKey("SurvCount")) PlayerPrefs.SetInt("SurvCount", 0);
		}
			
	}

	void OnGUI () {

		if (poneslas) {
			GUI.Label(ugolokSurv, language.score+SurvCount, TextSurv);
			if (HealthGoGUI && SurvCount<8) {
				float time = Time.time - timeGUI;
				// The label size goes up and down between 0 and full size within one second, and
				// it is shown for about two seconds.
				int interval = (int) Mathf.PingPong(time*50, 50);
				TextHP.fontSize = Screen.width/8/50*interval;
			GUI.Label(Health, "HP +"+(int)health, TextHP);
				if (time > 1.95f) HealthGoGUI = false;
			}
		}
	}

	void Update () {
		// The level-loaded handler is called by hand on the first frame after loading ends, as
		// well as by Unity.
		if (Application.isLoadingLevel) AddionalLoad = true;
		if (!Application.isLoadingLevel && AddionalLoad) OnLevelWasLoaded();
		if (!Block) {
			if (GooFromMenu) {
				InvokeRepeating("Load",0,0.03f);
				create_VS();
				GooFromMenu = false;
			}

			if (poneslas) {											//если запущена игра враг умирaет
				if (timer.enabled == true) timer.enabled = false;
				// During the first three frames of a fight the player is forced to rise and the
				// opponent into late DIE, so every bout opens with the ghost getting up from the
				// grave.
				if (cutscenes.poryadok<3) {
					if (cutscenes.poryadok == 0 || cutscenes.poryadok == 1 || cutscenes.poryadok == 2) cutscenes.poryadok++;
					anim.Play("RISE", 0, 0);
					animop.Play("DIE",0, 0.8f);
				}
				state = anim.GetCurrentAnimatorStateInfo(0);			//первый папапа
				stateop = animop.GetCurrentAnimatorStateInfo(0);		//второй папапа
				// The beaten opponent rises again only once its DIE clip has fully played; RiseOp
				// keeps this block from running again until GraveDown has finished.
				if (stateop.IsName("DIE") && stateop.normalizedTime > 1 && !RiseOp) {	//через какое-то время папапа возвращается из мертвых, происходит сброс, загружаются могилки
					poryadok = 10;
					animop.CrossFade("Base.Idle", 0.5f, 0, 0);
					RiseOp = true;
					DownOp = false;
					GameManager.SendMessage("Again");
					InvokeRepeating("GraveDown", 0, 0.05f);
					Elastic.x = start2.position.x;
					Elastic.y = start2.position.y-2.3f;
					Elastic.z = start2.position.z;
						time = Time.time;
				}

				// The window between 0.6 and 1 of DIE catches the moment of a real defeat; DownOp
				// keeps it to one count per death, and poryadok must be above zero, which excludes
				// the opening fall set up at level load.
				if (stateop.IsName("DIE") && stateop.normalizedTime > 0.6f && stateop.normalizedTime < 1 && !DownOp && poryadok>0) {					//если папапа снова умер, то загружаем новый рандомный
					if (SurvCount<8) {
						// Each win restores three fifths of the previous bonus, so the heal
						// shrinks: 24, 14.4, 8.64 and so on; after eight wins no heal is given
						// at all.
						health = health/5*3;
						anim.SetFloat("hp", anim.GetFloat("hp")+health);
						HealthGoGUI = true;
					}
					SurvCount ++;
					if (SurvCount>PlayerPrefs.GetInt("SurvCount")) PlayerPrefs.SetInt("SurvCount", SurvCount);
					start2.position = animop.transform.position;
					Elastic.x = start2.position.x;
					Elastic.y = start2.position.y-2.3f;
					Elastic.z = start2.position.z;
					Grave.SetActive(true);
					InvokeRepeating("GraveUp",0,0.05f);
						time = Time.time;
					timeGUI = Time.time;
					DownOp = true;
						
				}

				// Setting poryadok to 10000 makes the menu open once, when the player's own DIE
				// clip passes 0.7.
				if (state.IsName("DIE") && state.normalizedTime > 0.7f && cutscenes.poryadok<10000) {
					INGAME_MENU.menu_active = true;
					cutscenes.poryadok = 10000;
				}
			}
		}
	}

	void GraveUp () {
		// The old opponent is held in its late DIE pose while the grave rises over two seconds; at
		// 0.2 units from the start point it is swapped for a new one.
		animop.Play("DIE",0, 0.7f);
		GraveTrans.position = Vector3.Lerp(Elastic, start2.position, (Time.time - time)/2);
		if (Vector3.Distance(start2.position,GraveTrans.position)<0.2f) {	//если акромиально отдалился, то уничтожаем старого папапа и запускаем нагиба нового
			CancelInvoke("GraveUp");
			OtherOp();
		}
	}
		
	void OtherOp () {
		DestroyImmediate(animop.gameObject);				//старый папапа
		// The old opponent has to be gone first, because the new one is renamed player2 and found
		// by that name in Testo and Pl2Surv.
		animop = (Instantiate(Boyci[RandomPers()], start2.position, Quaternion.LookRotation(start2.right)) as GameObject).GetComponent<Animator>();				//новый папапа
		animop.transform.parent = GameObject.Find("centre").transform;
		animop.name = "player2";
		Testo();
		animop.Play("DIE",0, 0.8f);	//новый папапа саразу падает
	}

	/// <summary>
	/// Controls are switched off while both fighters rerun Start and switched back on afterwards.
	/// </summary>
	void Testo () {
		GameObject.Find ("player1").GetComponent<auido>().enabled = false;					//запрет управления
		GameObject.Find ("player1").SendMessage("Start");									//очищает боевой список на случай дубляжей и задействования хилов
		GameObject.Find ("player2").SendMessage("Start");
		GameObject.Find ("player1").GetComponent<auido>().enabled = true;					//вернули управления
		Pl2Surv();
	}

	void GraveDown () {
		// Lowering the grave over five seconds, against two for raising it; RiseOp is cleared only
		// once it has sunk, which permits the next rise.
		GraveTrans.position = Vector3.Lerp(start2.position, Elastic, (Time.time - time)/5);
		if (Vector3.Distance(GraveTrans.position, Elastic)<0.2f) {
			CancelInvoke("GraveDown");
			Grave.SetActive(false);
			RiseOp = false;
		}
	}

	int RandomPers () {
		int Pers = Random.Range(0,boyciAI.Length);
		// Indices 5 and 9 hold empty names in boyciAI and are never picked, nor is the last pick
		// repeated; Boyci must have at least ten entries for these indices.
		if (Pers == 5 || Pers == 9 || lastpers == Pers) return RandomPers();
		else {
			lastpers = Pers;
			return Pers;
		}
	}

	void Load () {
		DisplayEF.Zatemnenie(0.7f,true,false);				//загружаем мужика в начале
		if (DisplayEF.Zatemnenie() >= 0.7f) {
			if (inst==0) {
				Instantiate(VSClick);
				inst++;
			}
			if (DisplayEF.Poyavlenie("PersVS", 0.7f) > 0.7f && DisplayEF.Poyavlenie("VS", 1) > 0.5f) {
			Application.LoadLevel(map);
			}
		}
		}

	void RandomMap () {
		map = Maps[Random.Range(0,Maps.Length)];
		if (Viborpers.rejim == "surv") Viborpers.p2 = boyciAI[RandomPers()];
	}

	void Destr () {
		if (GO) {
			if (Application.loadedLevelName == "Mainmenu2" || Viborpers.rejim != "surv") Destroy(gameObject);
		}
	}

	void OnLevelWasLoaded () {
		AddionalLoad = false;
		INGAME_MENU.menu_active = false;
		Time.timeScale = 1;
		SurvCount = 0;

		// The object stays alive only in the main menu or in survival mode; if it returns to the
		// menu after a fight has begun, it is destroyed.
		if (Application.loadedLevelName != "Mainmenu2" && Viborpers.rejim != "surv") Destroy(gameObject);	//если уровень не главное меню или рейтинг, то холино выгружать
		else if (Application.loadedLevelName == "Mainmenu2" && poneslas) Destroy(gameObject);
		else if (Application.loadedLevelName != "Mainmenu2") {			//иначе ставим всё как нужно
		poryadok = 0;

		timer = GameObject.Find("Timer").guiText;						//деактиваем таймер
		timer.enabled = false;

		GameManager = GameObject.Find ("magegame");						//для перезагрузки всей манагеr
		start1 = GameObject.Find ("start1").transform;					//памятки стартовой позиции первого перца
		start2 = GameObject.Find ("start2").transform;					//второго перца
		Grave = Instantiate(grave, start1.position, new Quaternion(0,0,0,0)) as GameObject;		//здесь всё поподробнее
		anim = GameObject.Find ("player1").GetComponent<Animator>(); //анимация первого папапа
		animop = GameObject.Find ("player2").GetComponent<Animator>();//второго
		Pl2Surv();

		CancelInvoke("Load");											//завершаем подзагрузку
		// After ten seconds the VS click may be created again.
		Invoke("OnInst", 10);
		if (Application.loadedLevelName != "Mainmenu2") {
			GO = true;
			poneslas = true;
		}
		startgameSurv();					//функция перед стартом боя для инициализации

		// The player's camera rig is copied and attached to the player under the name cameras, so
		// the path to cammiddle1 can be found.
		campack = Instantiate(GameObject.Find(anim.name+"/Bip01/cameras"), GameObject.Find(anim.name+"/Bip01/cameras").transform.position, GameObject.Find(anim.name+"/Bip01/cameras").transform.rotation) as GameObject;			//создание камер для слов
		campack.name = "cameras";
		campack.transform.parent = anim.transform;						//привязка их к папапе
		cam1 = GameObject.Find (anim.name+"/cameras/cammiddle1").transform;			//камера мидла для какой-то мелочи

	}
	}

/// <summary>
/// The opponent gets the ghost material and loses its head spheres, its blood decal and the cones;
/// its controls stay off.
/// </summary>
void Pl2Surv () {
		GameObject Player = GameObject.Find("player2");					//определяем врага в игре, выключаем ему управление
		Player.GetComponent<auido>().enabled = false;
		Renderer[] childArray = Player.GetComponentsInChildren<Renderer>();			//и меняем ему ТЕКСТУРУ!
		foreach (Renderer child in childArray) {
			child.material = Resources.Load("SurviveGrooper") as Material;
		}

	Destroy (GameObject.Find(Player.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/Sphere01"));
	Destroy (GameObject.Find(Player.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/Sphere02"));
	Destroy (GameObject.Find(Player.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/blood-decal"));
		Destroy (GameObject.Find(Player.name+"/Cone01"));
		Destroy (GameObject.Find(Player.name+"/Cone02"));
}

void OnInst () {
		inst = 0;
}

void create_VS () {						//начальный диалог
		GameObject VS = Instantiate(vs_boyci[Viborpers.p1p1], new Vector3(0, 0, 101), new Quaternion(0, 0, 0, 0)) as GameObject;
		VS.guiTexture.pixelInset = new Rect (0,0, Screen.width/1.9f, Screen.width/1.9f);
		VS.guiTexture.color = new Color (0.5f, 0.5f, 0.5f,0f);
		VS.tag = "PersVS";
		DontDestroyOnLoad(VS);							//рассказываем игре, что этот обЪект не надо удалять

		GameObject VS2 = Instantiate(vs_boyci[9], new Vector3(0, 0, 101), new Quaternion(0, 0, 0, 0)) as GameObject;
		// A negative width shows the second portrait mirrored, starting from the right edge.
		VS2.guiTexture.pixelInset = new Rect (Screen.width,0, Screen.width/-1.9f, Screen.width/1.9f);
		VS2.guiTexture.color = new Color (0.5f, 0.5f, 0.5f,0f);
		VS2.tag = "PersVS";
		DontDestroyOnLoad(VS2);							//рассказываем игре, что этот обЪект не надо удалять

		GameObject znak = Instantiate(VSs, new Vector3(0, 0, 100.5f), new Quaternion(0, 0, 0, 0)) as GameObject;
		Rect size = new Rect (Screen.width/2, Screen.height/2, Screen.width/1.35f, Screen.width/1.35f);
		
		znak.guiTexture.color = new Color (0.5f, 0.5f, 0.5f,0f);
		size.center = new Vector2 (Screen.width/2, Screen.height/2);
		znak.guiTexture.pixelInset = size;

		znak.tag = "VS";
		DontDestroyOnLoad(znak);
	}

	void startgameSurv () {					//процедура указывает нужные позиции и диалоги бойцов
		anim.Play ("env2");
		animop.Play ("env2");
		anim.transform.position = start1.position;
		animop.transform.position = start2.position;
		anim.transform.forward = start1.right;
		animop.transform.forward = start2.right;

		Grave.transform.position = new Vector3(start2.position.x, start2.position.y, start2.position.z);
		Grave.transform.forward = start2.right;
		GraveTrans = Grave.transform;				//памятка трансформа для дальнейшего перемещения
	}
}
