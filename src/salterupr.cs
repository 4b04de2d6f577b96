using UnityEngine;

public class salterupr : MonoBehaviour {
	
	float time;
	Animator anim;
	Animator animop;
	float vpered;
	float vniz;
	Transform pravayanoga;//Считываем части тела
	Transform levayanoga;
	Transform pravayaruka;
	Transform levayaruka;
	Transform golova;
	int combo1;
	int CurrentStateName;
	float bloktime;
	float zadraltime;
	float catchtime;
	bool pr5;
	bool cancel;
	bool cb11=true;//Флаги шагов комбинации
	bool cb12=true;
	bool cb13=true;
	bool catched=true;//Можно ли начать захват
	bool catched2=true;//чтобы анимация поймал не включалась постоянно, true чтобы он проиграл
	public float Vremya_dlya_zadral = 3; // вермя сколько мы придерживаем отжатую кнопку на скутчении чтобы заднить
	bool Catch = true;
	// Use this for initialization
	void Start () {
		// Bones are found by full hierarchy path under this object's name; if any path is missing,
		// .transform throws in Start.
		pravayanoga = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform;//Считывание частей тел
		levayanoga = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform;
		levayaruka = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 L Clavicle").transform;
		pravayaruka = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle").transform;
		golova = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head").transform;

		anim = GetComponent<Animator> ();//считывание аниматора
		if(anim.name == "player1"){
			animop = GameObject.Find("player2").GetComponent<Animator>();//Если у этой анимации player1 то считываем аниматор игрока 2 какой
		}else{
			animop = GameObject.Find("player1").GetComponent<Animator>();}//если же это player2 значить считываем анимации другого оппонента
		CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;//текущая анимация кодировка
	}
	/// <summary>
	/// Tags move from empty to hit for the right arm's children. The search covers all objects
	/// tagged empty, but only this arm's are retagged; the second loop touches only this
	/// character.
	/// </summary>
	void pruka(){//Активируем правую руку сразу деактивируем активную кего-либо из активных частей тела
		foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("empty")) {
			if(gobjene.transform.IsChildOf(pravayaruka)){				// каждую ногу,руку,голову которая Empty
				gobjene.tag="hit";//Помечаем эту часть тела hit, остальные части своего тела снова становятся empty
			}}foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("hit")) {
			if(!gobjene.transform.IsChildOf(pravayaruka)&gobjene.transform.IsChildOf(transform)){
				gobjene.tag="empty";}}}

		void lruka(){
			foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("empty")) {
				if(gobjene.transform.IsChildOf(levayaruka)){				// каждую ногу,руку,голову которая Empty
					gobjene.tag="hit";}//Помечаем эту часть тела hit, остальные части своего тела снова становятся empty
			}foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("hit")) {
				if(!gobjene.transform.IsChildOf(levayaruka)&gobjene.transform.IsChildOf(transform)){
					gobjene.tag="empty";}}}

		void pnoga(){
			foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("empty")) {
				if(gobjene.transform.IsChildOf(pravayanoga)){				// каждую ногу,руку,голову которая Empty
					gobjene.tag="hit";}//Помечаем эту часть тела hit, остальные части своего тела снова становятся empty
			}foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("hit")) {
				if(!gobjene.transform.IsChildOf(pravayanoga)&gobjene.transform.IsChildOf(transform)){
					gobjene.tag="empty";}}}

		void lnoga(){
			foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("empty")) {
				if(gobjene.transform.IsChildOf(levayanoga)){				// каждую ногу,руку,голову которая Empty
					gobjene.tag="hit";}//Помечаем эту часть тела hit, остальные части своего тела снова становятся empty
			}foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("hit")) {
				if(!gobjene.transform.IsChildOf(levayanoga)&gobjene.transform.IsChildOf(transform)){
					gobjene.tag="empty";}}}

		void head(){
			foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("empty")) {
				if(gobjene.transform.IsChildOf(golova)){				// каждую ногу,руку,голову которая Empty
					gobjene.tag="hit";}//Помечаем эту часть тела hit, остальные части своего тела снова становятся empty
			}foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("hit")) {
				if(!gobjene.transform.IsChildOf(golova)&gobjene.transform.IsChildOf(transform)){
					gobjene.tag="empty";}}}

		void nothing(){//Деактивируем все части тела,т.е все становятся empty
			foreach (GameObject gobjene in GameObject.FindGameObjectsWithTag("hit")) {
				if(gobjene.transform.IsChildOf(transform)){
					gobjene.tag="empty";}}}


		/// <summary>
		/// Only one direction flag is true at a time, so the opponent's reaction animation reads a
		/// single direction.
		/// </summary>
		void left(){//Сообщаем аниматору оппонента направление удара
			animop.SetBool("right",false);//Остальные направления выключаем
			animop.SetBool("top",false);
			animop.SetBool("down",false);
			animop.SetBool("front",false);
			animop.SetBool("left",true);}

		void right(){
			animop.SetBool("left",false);
			animop.SetBool("top",false);
			animop.SetBool("down",false);
			animop.SetBool("front",false);
			animop.SetBool("right",true);}

		void top(){
			animop.SetBool("right",false);
			animop.SetBool("left",false);
			animop.SetBool("down",false);
			animop.SetBool("front",false);
			animop.SetBool("top",true);}

		void down(){
			animop.SetBool("right",false);
			animop.SetBool("top",false);
			animop.SetBool("left",false);
			animop.SetBool("front",false);
			animop.SetBool("down",true);}

		void front(){
			animop.SetBool("right",false);
			animop.SetBool("top",false);
			animop.SetBool("down",false);
			animop.SetBool("left",false);
			animop.SetBool("front",true);}
		void catches(){//Инициируем lerp position т.е перемещаем оппонетна позицию хватающегося
		// Each call moves the opponent 40*deltaTime of the way toward this body; at 60 fps that is
		// about two thirds of the gap per call, so it closes within a few calls.
		animop.transform.position = Vector3. Lerp (animop.transform.position, transform.position, Time.deltaTime*40);
		// catched2 makes the grab animations start once per grab; it is set back to true when the
		// grab ends or is cancelled.
		if(catched2){
			anim.SetInteger("catches",2);//Включаем анимации поймал и поймался
			animop.SetInteger("catches",3);
			catched2=false;
		}
		if(time>0.5){//Если фаза захвата длится больше 0.5 
			// Distance is never negative, so the >= 0 half always holds; only the 0.1 snap radius
			// matters here.
			if(Vector3. Distance(animop.transform.position,transform.position)<0.1&Vector3.Distance(animop.transform.position,transform.position)>=0){//и позиция хватающего и пойманогог меньше 0.1 и больше или равно 0
				// Snapping exactly onto our position ends the pull; InvokeRepeating keeps calling
				// this until CancelInvoke below.
				animop.transform.position=transform.position;//приравниваем позиции полностью чтобы lerp position не работал поскольку он срабатывает постянно
				anim.SetInteger("catches",0);//Выключаем навойник все 0 значет нет анимации
				animop.SetInteger("catches",0);
				catched=true;//чтобы можно было повторять захват если была крачка или неудача
				catched2=true;//чтобы можно было включить анимацию поймал и поймался
				catchtime=0;//Время считаем после захвата не подключаем, равно 0 вобшем короче сброс для будещих попоток захвата
				pr5=true;
				CancelInvoke("catches");}
		}else if(animop.GetBool("catch")|animop.GetInteger("hits")>0){
			catchtime=0;
			cancel=true;
			CancelInvoke("catches");
		}
}
		void Update () {

			time+=Time.deltaTime;//Считаем время выполнения каждого действия
			bloktime+=Time.deltaTime;
			if(anim.GetCurrentAnimatorStateInfo (0).IsTag ("low")){
				zadraltime+=Time.deltaTime;}//Каждое время считаем,ибо после стольок то времени что то выполняется

			catchtime+=Time.deltaTime;

		// pr5 is set only after a completed pull, so this sends Catch once, 0.5 s after catchtime
		// was reset.
		if (catchtime>=0.5&pr5==true) {//Если превосходит 0.5 и захаты еще не было и обнаружилось захватывание
            SendMessage("Catch");//пришлем команду на захват либо птым всмомент написано это значет что захватится первый поймавший
				pr5=false;

		}
                //Если захват отменён и прошло 0.3 секунды
			if(cancel==true&catchtime>=0.3) {
				animop.transform.position=transform.position;//приравниваем чтоы игроки не расцепились
				anim.SetInteger("catches",90);//включаем анимации
				animop.SetInteger("catches",91);
				catched=true;//говорим что все 1 игре можно заново начать
				catched2=true;//2 игре можно начать включать заново анимации
				cancel=false;}else if(pr5){//если же действия нет тогда ждём начало захвата
				// While waiting for the follow-up Catch, any opponent grab or hit turns it into a
				// cancel.
				if(animop.GetBool("catch")|animop.GetInteger("hits")>0){//но вдруг нулевой оппонет атакует
					 cancel=true;//мы не засчитываем захват
					pr5=false;//но останется bool просто на время все равно и выберется определенная анимация больше этой анимации не будет говочимя что захват уже подошёл к концу
				}
	}

			// The cancel state clears the grab values and turns colliders back on; they were
			// turned off when the grab began.
			if(animop.GetCurrentAnimatorStateInfo (0).IsName ("catches.cancel")){//после анимации действия если захват пошел на то что всунег
				anim.SetInteger("catches",0);//Выключаем захват
				animop.SetInteger("catches", 0);
				anim.collider.enabled = true;//Включаем колайдеер чтобы захват не считался
				animop.collider.enabled=true;
                playersclam.clamp = true; // Включаем возможность зажимать стики в лево и право для вызова задрала
			}

		// GetKey fires every frame while V is held, so Catch is sent repeatedly until release.
		if (Input.GetKey (KeyCode.V)) {//По кнопке V сразу вызываем захват
				anim.collider.enabled = false;//Выключаем колайдер так как захват прошел
				animop.collider.enabled=false;
                playersclam.clamp = false; // выключаем возможность зажимать стики в лево и право для вызова задрала
			SendMessage("Catch");//Сразу отправляем команду на захват
		}
        if (Input.GetKey(KeyCode.N))//А это легкая победа это 1 оппонет побеждает 
            SendMessage("win");//по кнопке n

		if (Input.anyKey) {//При нажатии любой кнопки персонаж встает
			anim.SetBool("vstaet",true);}


		// Each side drives only its own character: the server moves player1, a client moves
		// player2.
		if ((name == "player1" && Network.isClient == false) || (name == "player2" && Network.isClient == true)) {//Управляем только своим персонажем
			// osx is the stick position from 0 to 1 with 0.5 at centre; the 0.49-0.51 band counts
			// as neutral. Each frame vpered moves 5*deltaTime of the way toward its target, so at
			// 60 fps about 8% of the gap.
			if (peredvijv2.osx > 0.51f && peredvijv2.usl == true || Input.GetKey (KeyCode.D)) {//Если движется стик вправо (позиция x на экране точнее стика которая от 0 до 1)в зеленом контроллере то true и идем вправо
                vpered = Mathf.Lerp(vpered, 1.5f, Time.deltaTime * 5);//Если вправо и контрол исполняется или с клавиатуры зажата кнопка было бы line interpilation (1.5f один значит включен и 0 false), которое будет идти до 1.5 в секунду
				anim.SetFloat ("vperedfl", vpered);
			}
			if (peredvijv2.osx < 0.49f & peredvijv2.usl == true || Input.GetKey (KeyCode.A)) {
                vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime * 5);
				anim.SetFloat ("vperedfl", vpered);
			}
			// Diagonals run after the plain left/right checks, so in the same frame they pull
			// vpered again, toward -0.5 or 2.
			if (peredvijv2.osy < -0.2f && peredvijv2.osx < 0.49f & peredvijv2.usl == true || Input.GetKey (KeyCode.Q)) {//Если стик фаил тянит вниз влево
				vniz=	Mathf.Lerp(vniz,-1f,Time.deltaTime*5);
				anim.SetFloat("vniz",vniz);
                vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime * 5);
				anim.SetFloat ("vperedfl", vpered);
			}
			if (peredvijv2.osy < -0.2f && peredvijv2.osx > 0.51f & peredvijv2.usl == true || Input.GetKey (KeyCode.E)) {//стик фаил вправо вниз
				vniz=	Mathf.Lerp(vniz,-1f,Time.deltaTime*5);
				anim.SetFloat("vniz",vniz);
                vpered = Mathf.Lerp(vpered, 2f, Time.deltaTime * 5);
				anim.SetFloat ("vperedfl", vpered);
			}
			if (peredvijv2.osy > 0.2f && peredvijv2.osx < 0.49f & peredvijv2.usl == true || Input.GetKey (KeyCode.Z)) {//вниз влево стик фаил
				vniz=	Mathf.Lerp(vniz,1f,Time.deltaTime*5);
				anim.SetFloat("vniz",vniz);
                vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime * 5);
				anim.SetFloat ("vperedfl", vpered);
			}
			if (peredvijv2.osy > 0.2f && peredvijv2.osx > 0.51f & peredvijv2.usl == true || Input.GetKey (KeyCode.C)) {//вниз вправо
				vniz=	Mathf.Lerp(vniz,1f,Time.deltaTime*5);
				anim.SetFloat("vniz",vniz);
                vpered = Mathf.Lerp(vpered, 2f, Time.deltaTime * 5);
				anim.SetFloat ("vperedfl", vpered);
			}
			// Exact float equality: only a stick reset to exactly (0.5, 0) eases vpered back to
			// 0.5.
			if (peredvijv2.osx == 0.5f & peredvijv2.osy == 0f) {//Если стик файл 0.5(в центре экрана), тогда перемещение стоим
                vpered = Mathf.Lerp(vpered, 0.5f, Time.deltaTime * 5);
				anim.SetFloat ("vperedfl", vpered);
			}
			if (peredvijv2.osy == 0f&!Input.GetKey(KeyCode.Z)&!Input.GetKey(KeyCode.X)&!Input.GetKey(KeyCode.C)&!Input.GetKey(KeyCode.Q)&!Input.GetKey(KeyCode.E)) {
				//Если стик не наклонён по вертикали и не зажаты Z, X, C, Q, E, возвращаем vniz к 0
				vniz=	Mathf.Lerp(vniz,0f,Time.deltaTime*5);
				anim.SetFloat("vniz",vniz);}
//Дополнительное управление: удары руками и ногами
			if(sensupravnogi.attach==false|sensupravruki.attach==false){//Если нет захвата
				if(sensupravruki.usl==false||Input.anyKey==true){//еct нет управления правой рукой или зажата любая кнопка клавиатуры
					// A new strike starts only when none is running and the current transition is
					// not tagged off.
					if(anim.GetInteger("hits")==0){//Текущая анимация атака правой рукой = 0 (нет атаки)
						if(anim.GetAnimatorTransitionInfo(0).IsUserName("off")==false){//Если переход не помечен как off
							if(sensupravruki.right==true || Input.GetKeyDown(KeyCode.Y)){//Если зажат стик правой рукой удариться или зажат Y
								// The state hash saved at the strike is compared below, so the
								// strike values are cleared only once the animator has left that
								// state.
								CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;//Узнаем BASE анимации базовую имя текущей анимации
								anim.SetInteger("hits",1);//Включаем удар правой руки
							}
							if(sensupravruki.left==true || Input.GetKeyDown(KeyCode.U)){//Если левая
								CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
								anim.SetInteger("hits",2);
							}
						}
					}
				}
				// & binds tighter than |, so this reads (off-transition and state changed) or an
				// "of" transition.
				if(anim.GetAnimatorTransitionInfo(0).IsUserName("off")==true&CurrentStateName!=anim.GetCurrentAnimatorStateInfo (0).nameHash|anim.GetAnimatorTransitionInfo(0).IsUserName("of")){
					//Если анимация хочет отключиться и имя базовой не совпадает с базовой анимации для традиции
					//ИЛИ Выключаем привязанные удары значет все на 0 нету никакой атаки рук или ног
					anim.SetInteger("hits",0);
					anim.SetInteger("hits2",0);
				}
				//==================Удары ногами

				if (sensupravnogi.usl==false||Input.anyKey==true) {
					if(anim.GetInteger("hits")==0){
						if(anim.GetAnimatorTransitionInfo(0).IsUserName("off")==false){
							if(sensupravnogi.right==true || Input.GetKeyDown(KeyCode.H)){
								// Plain kicks 3 and 4 need the stick within 0.4-0.6 of centre; the
								// directional kicks below can overwrite hits2 in the same frame.
								if(peredvijv2.osx>0.4f&&peredvijv2.osx<0.6f){
									CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
									anim.SetInteger("hits2",3);;
								}
							}
							if(sensupravnogi.left==true || Input.GetKeyDown(KeyCode.J)){
								if(peredvijv2.osx>0.4f&&peredvijv2.osx<0.6f){
									CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
									anim.SetInteger("hits2",4);
								}
							}
							if(peredvijv2.osx<0.5f&&sensupravnogi.left==true || Input.GetKeyDown(KeyCode.H) && Input.GetKey(KeyCode.A)){
								//Если стик влево удар h в левую, при кнопке h J удар слева совпало аними с обычными которые на стиках, поэтому позиция стика имеет значение
								CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
								// Against an opponent standing up or in an Ulet state, kick 7 is
								// used instead of 5.
								if(animop.GetCurrentAnimatorStateInfo (0).IsName ("Base.vstal s jivota v pravo")|animop.GetCurrentAnimatorStateInfo (0).IsName ("Base.vstal-s-levogo-boka")|animop.GetCurrentAnimatorStateInfo (0).IsName ("Base.vstal-so-spini-v3")|animop.GetCurrentAnimatorStateInfo (0).IsTag ("Ulet")){
									//Если опонент встает, то атакует head прямым ударом а не вниз удар как сделано level ниже
									anim.SetInteger("hits2",7);}else{
									anim.SetInteger("hits2",5);
								}
							}
							if(peredvijv2.osx<0.5f&&sensupravnogi.right==true || Input.GetKeyDown(KeyCode.J) && Input.GetKey(KeyCode.A)){
								CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
								anim.SetInteger("hits2",6);}//Откат против атаки оппонента, если на контроллере все стиком влево обратная атака
							if(peredvijv2.osx>0.5f&&sensupravnogi.right==true || Input.GetKeyDown(KeyCode.J) && Input.GetKey(KeyCode.D)){
								CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
								anim.SetInteger("hits2",8);}//Откат против атаки оппонента, если на контроллере все стиком вправо обратная атака
							if(peredvijv2.osx>0.5f&&sensupravnogi.left==true || Input.GetKeyDown(KeyCode.H) && Input.GetKey(KeyCode.D)){
								CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;
								anim.SetInteger("hits2",9);}//Сбивающий удар, если на контроллере все стиком вправо обратная атака
						}
					}
				}
}
		}
							// Each attack state marks one limb of this character as hit and tells
							// the opponent's animator where the blow comes from; all other hit
							// limbs of this character go back to empty.
							if(anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.lej-hit")){//Если текущаая анимация голова завалилась 
				pnoga ();//удар правой ногой
				top ();}//Сообщаем второму игроку направление удара
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.backstab")) {
						lruka ();
						left ();}	
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.perednee-hit")) {
						lnoga ();
						top ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.jab-right-v2")) {
						pruka ();
						left ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.back-around-kick")) {
						pnoga ();
						right ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.s-razvorota")) {
						pnoga ();
						right ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.jab-left-v2")) {
						lruka ();
						right ();}
					// The straight arm strikes also end the zadral state and its timer.
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.pronosniylevoyrukoy") || anim.GetCurrentAnimatorStateInfo (0).IsName ("Base2.pronosniylevoyrukoy")) {
						anim.SetBool("zadral",false);//выключаем анимацию задрал если была
						zadraltime=0;//и время обнуляем оно больше нам не нужно
						lruka ();
						front ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.pronosniypravoyrukoy") || anim.GetCurrentAnimatorStateInfo (0).IsName ("Base2.pronosniypravoyrukoy")) {
						anim.SetBool("zadral",false);
						zadraltime=0;
						pruka ();
						front ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.teck-vverhpravoy")) {
						pnoga ();
						down ();}
					if (anim.GetCurrentAnimatorStateInfo (0).IsName ("Base.teck-vverhlevoy")) {
						lnoga ();
						down ();}
					// Idle and catch states clear every hit limb, so a strike only hurts during
					// its own animation.
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag("idle")|anim.GetCurrentAnimatorStateInfo (0).IsTag("catch")) {
						nothing ();}
					// Combo: the first press counts 1, right adds 2, left adds 3, and past 2 the
					// combo value is set. If more than 1 s passes without a step, all flags and
					// the count reset.
					if (sensupravnogi.left == true || combo1 > 0) {
                        if (time > 1){//Если удар не попал за 1 секунду тоесть ушёл под меч например то комбинация начинается заново 
								cb11=true;
								cb12=true;
								cb13=true;
								combo1=0;
							anim.SetBool("combo1",false);
						}
                        if (cb11&sensupravnogi.left == true)
                        {//инициирую комбинацию
								time=0;
								combo1++;//дабявляю в значения комбинации
								cb11=false;
						}
						if (combo1 > 1) {
							if (combo1 > 2) {
								// A transition already named combo1 means the combo fired, so the
								// counters are reset and it can start again.
								if(anim.GetAnimatorTransitionInfo(0).IsUserName("combo1")==false){
									time=0;
									anim.SetInteger ("combo", 1);
								}else{
									cb11=true;
									cb12=true;
									cb13=true;
									combo1=0;
									anim.SetInteger("combo",0);
								}
								
								
							} else if(sensupravnogi.left == true&cb13){
								time=0;
								combo1++;
								cb13 = false;
							}
						} else if(sensupravnogi.right == true&cb12){
							time=0;
							combo1++;
							cb12 = false;
						}
					}

					if(anim.GetCurrentAnimatorStateInfo (0).IsName ("catches.catch-fire")){//если прошёл захват переходим в скрипт аниматора catches где инштнируется перемещение
						if(animop.GetCurrentAnimatorStateInfo (0).IsTag("idle")|animop.GetCurrentAnimatorStateInfo (0).IsTag("low")|animop.GetCurrentAnimatorStateInfo (0).IsTag("blok")){
							//но для активищации проверка перового захватывающего обнаруженый вик стад КАТЧ
                            if (Vector3.Distance(transform.position, animop.transform.position) <= 1f & catched == true)
                            {
								anim.collider.enabled=false;
								animop.collider.enabled=false;
                                playersclam.clamp = false; // выключаем возможность включать зажим для задраликвания
								catched=false;//чтобы захват не запускался повторно
								// catches() runs every 0.03 s from now on until it calls
								// CancelInvoke itself.
								InvokeRepeating("catches",0,0.03f);
								time=0;
							}
						}
					}

		// Only the fighter this side controls grabs, as for input; the other one's copy is written false.
		if ((Input.GetKey (KeyCode.R) || (sensupravruki.right == true && sensupravnogi.right == true)) && ((name == "player1" && Network.isClient == false) || (name == "player2" && Network.isClient == true))) {//Если зажаты кнопка R или же вправо правая нога и вправо правая рука
				anim.SetBool ("catch", true);}else{//то заходим в скутчение/захват
				anim.SetBool ("catch", false);}




		// Idle, block and catch states reset both timers, so they count only time spent in other
		// states.
		if (anim.GetCurrentAnimatorStateInfo (0).IsTag("idle2")|anim.GetCurrentAnimatorStateInfo (0).IsTag("blok") | anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")|anim.GetCurrentAnimatorStateInfo(0).IsTag("idle")){
			bloktime=0;
			zadraltime=0;
			}
		if (Input.GetKey (KeyCode.B) || (peredvijv2.centre == true & (sensupravruki.centre == true || sensupravnogi.centre == true))) {//Если зажата кнопка B или стик передвижения и стик руки или ноги в центре
				if(anim.GetCurrentAnimatorStateInfo (0).IsTag("idle")|anim.GetCurrentAnimatorStateInfo (0).IsTag("blok")){//Если на кнопку В нажали на исходной или же в блоке если то баг присесть, Если нажали в присядке независимо блокировка после 3_в секунд
					bloktime=0;
					anim.SetBool ("blok", true);}else{
					anim.SetBool("blok",false);}
					// After 3 s in the crouch state with no reset, holding block starts blocking
					// again.
					if(anim.GetCurrentAnimatorStateInfo (0).IsTag("low")&bloktime>=3){//Если нажимали на В в присядку более 3 секунд, тогда он начинает периодически блокировать
					anim.SetBool("blok",true);
				}
			}else{
				anim.SetBool("blok",false);
			}
	// Holding the crouch for Vremya_dlya_zadral seconds (3 by default) turns zadral on; it stays
	// off otherwise.
	if(anim.GetCurrentAnimatorStateInfo (0).IsTag("low")&zadraltime>=Vremya_dlya_zadral){//если времени больше чем время простоя то переход к задралу
			anim.SetBool("zadral",true);}else{
			anim.SetBool("zadral",false);
		}
	}
}
