using System.Xml.Serialization;
using System.Security.Cryptography;
using System;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using UnityEngine;

public class CCamera : MonoBehaviour {
#region public void
    public static bool Enabled = true;

    public static float dist;
	float pp;
	float positive;

	Transform dist2; //точка отслеживания от игрока 2
	Transform dist3; //точка отслеживания от игрока 3

	Transform player1; //ссылка на игрока 1
	Transform player2; //ссылка на игрока 2
    
	Transform cam; //движение по игроку 1
	Transform camchild; //движение по игроку 2
	
	public static Transform stnd; //стандартная позиция оператора (слабое слежение)
	public static Transform stnd2;    //стандартная позиция оператора (торможение)

    static float standartFieldOfViev = 48f; // стандартный угол обзора камеры 
    Vector3 shakevec;
    float shaketime = 0; 
    float shaket = 0; 
//обнуление позиции камеры
	public static bool Reset; //обертуем в true для обнуления
//переменные
	private Vector3 parent;
	Transform center;

    static float FieldOfViev;
    static float Rotatecam;

    static Transform target;
    static Transform campos1;
    static Transform campos2;
    static Transform campos3;

    Transform trash1trans;
    float time;
    float smoothTrash;
    
    bool holst;

    bool pr1 = true;
    #endregion

    #region unity functions

    void Awake() {
        // Forces a 3:2 aspect no matter the screen, so framing is the same on every device.
        this.camera.aspect = 1.5f;
    }

    /// <summary>
    /// Every object is looked up by name; if any is missing, its .transform access throws.
    /// </summary>
    void Start() { //в старте произвольно назначим все что можно
        player1 = GameObject.Find("player1/Bip01").transform;
        player2 = GameObject.Find("player2/Bip01").transform;
        cam = GameObject.Find("cam").transform;
        camchild = GameObject.Find("camchild").transform;

        dist2 = GameObject.Find("dist2").transform;
        dist3 = GameObject.Find("dist3").transform;
        stnd = GameObject.Find("stnd").transform;
        stnd2 = GameObject.Find("stnd2").transform;
        center = GameObject.Find("centre").transform;

        campos1 = GameObject.Find("stndpos1").transform;
        campos2 = GameObject.Find("stndpos2").transform;
        campos3 = GameObject.Find("stndpos3").transform;

        // Base local depth of camchild, read once; each frame's zoom offset is added to it.
        pp = camchild.localPosition.z;
        if (Viborpers.rejim == "mult" && Network.isClient) {
            cam.forward = -cam.forward; //разворот для клиента
        }
        target = stnd;
    }
    #endregion

    void Update() { //обновим некоторые переменные ДО обновления физики
		// In survival mode player2 may be gone or not yet spawned, so it is looked up again while
		// the reference is null or destroyed.
		if(Viborpers.rejim == "surv"&& !player2) {
			player2 = GameObject.Find("player2/Bip01").transform;
		}
        if (nastoykigui.InterCam) { //применить интерфейсные ньюансы
            this.camera.fieldOfView = FieldOfViev;
            // The view angle is applied before it is eased, so the camera shows last frame's
            // value. Target is 48 + dist*2 - 5; dist 2.5 gives 48, dist 5 gives 53.
            FieldOfViev = Mathf.Lerp(FieldOfViev, standartFieldOfViev + dist * 2 - 5, Time.deltaTime * 2);
        }
        // Roll set by Hook decays back to zero at a frame-rate scaled rate.
        Rotatecam = Mathf.Lerp(Rotatecam, 0, Time.deltaTime * 2);

        stnd.tag = "hit";
        shaketime += Time.deltaTime;
        shaket -= Time.deltaTime;
        time += Time.deltaTime;
        
        if (Input.GetKeyDown(KeyCode.S)) { //для теста - сброс положения
            Reset = true;
        }

        // Distance is never below 2.5, which caps how far the zoom and view angle can shrink.
        dist = Mathf.Clamp(Vector3.Distance(player1.position, player2.position), 2.5f, float.PositiveInfinity); //вычислим средню точку и дистанцию
        parent = (player1.position + player2.position) / 2; //  возьмем среднее по xyz
        parent = new Vector3(parent.x, parent.y - 0.8f, parent.z);//немного уменьшим высоту

		if(Enabled){
	        cam.position = parent; //установка дочернего объекта в середину между игроками

	        
	                // Depth grows with distance. For dist 3 it is pp + (2 + 1) * 2.4 = pp + 7.2,
	                // and for dist 2.5 about pp + 6.4.
	                camchild.localPosition = new Vector3(camchild.localPosition.x, camchild.localPosition.y, pp + (dist / 3 * 2 + 1) * 2.4f); // рассчитаем оптимальную дистанцию для камеры - будет приближаться к игрокам
        //стандартная позиция камеры не может быть ниже чем среднее по y между игроками
        stnd.position = new Vector3(stnd.position.x, Mathf.Clamp(stnd.position.y, (player1.position.y + player2.position.y) / 2, float.PositiveInfinity), stnd.position.z);
        stnd2.position = new Vector3(stnd2.position.x, Mathf.Clamp(stnd2.position.y, (player1.position.y + player2.position.y) / 2, float.PositiveInfinity), stnd2.position.z);
		}

        //movement
		transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, center.position.y + 0.3f, float.PositiveInfinity), transform.position.z);

        // Eases toward stnd2 every frame, which also pulls the camera back after each shake
        // offset.
        transform.localPosition = Vector3.Lerp(transform.localPosition, stnd2.localPosition, Time.deltaTime * 3); //рассчитаем новое положение камеры
        transform.forward = Vector3.Lerp(transform.forward, stnd2.forward, Time.deltaTime * 3); //плавно повернем

        if (Reset)
        { // в ручную сбросим положение торможения
            Vector3 vec2;
            Vector3 vec1;
            // The camera eases toward the halfway point between target and stnd. The reset ends
            // once stnd2 is within 0.05 of that point.
            vec2 = (target.position + stnd.position) / 2;
            vec1 = (player1.position + player2.position) / 2;
            vec1 = new Vector3(vec1.x, vec1.y + 0.2f, vec1.z);

            stnd2.position = Vector3.Lerp(stnd2.position, vec2, Time.deltaTime * 0.5f);

            stnd2.LookAt(vec1);

            if (Vector3.Distance(stnd2.position, vec2) <= 0.05)
            {
                Reset = false;
            }
        }
        
    }
    void shake() { //тряска камеры
        // shaketime is set to 3 on each hit and only grows, so a new random offset is picked on
        // nearly every tick.
        if (shaketime >= 0.01 + UnityEngine.Random.Range(0.02f, 0.09f)) {
            // Offsets reach ±shaket in x and z but only ±0.2*shaket in y. shaket falls by 1 per
            // second, so the shake fades out.
            shakevec = new Vector3(stnd2.transform.localPosition.x + UnityEngine.Random.Range(-1f * shaket, 1f * shaket), stnd2.transform.localPosition.y + UnityEngine.Random.Range(-0.2f * shaket, 0.2f * shaket), stnd2.transform.localPosition.z + UnityEngine.Random.Range(-1f * shaket, 1f * shaket));
        }
        transform.localPosition = shakevec;
        // Stops the repeat and re-arms message once Update has run shaket down to zero.
        if (shaket <= 0)
        {
            CancelInvoke("shake");
            pr1 = true;
        }
    }

    void message(float stdshake) { //при ударе - потрясем камеру
        // Hits that arrive while a shake is running are ignored.
        if (pr1)
        {
            InvokeRepeating("shake", 0, 0.02f);
            pr1 = false;
            shaketime = 3;
            shaket = stdshake;
            shakevec = transform.localPosition;
        }
    }
    void LateUpdate()
    {
        // Runs after Update's forward easing, so the Hook roll is applied on top of it.
        transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, Rotatecam);
    }

    void standart() { //присвоим текущие трансформы для синхронизации при торможении
        stnd2.localPosition = stnd.localPosition;
        stnd2.forward = stnd.forward;
        transform.localPosition = stnd.localPosition;
        transform.forward = stnd.forward;
    }
#region static functions
    public static  void Hook(float Rotate,float Fieldview){
        Rotatecam = Rotate;      
        // Given angle minus 12, since the standard view angle is 48 against 60; passing 60 gives
        // 48.
        FieldOfViev = Fieldview + (standartFieldOfViev - 60) ;
    }
static public void ChangeState(){
        // The integer range excludes 4, so each of the four positions has a 1 in 4 chance.
        int happy = UnityEngine.Random.Range(0,4);
        if(happy==0){
            target = campos1;
        }else if(happy==1){
            target = campos2;
        }else if(happy==2){
            target = campos3;
        }else{
            target = stnd;
        }
    }
#endregion
    void OnGUI() {
    }
}
