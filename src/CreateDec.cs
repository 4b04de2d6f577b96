using UnityEngine;

/// <summary>
/// Paints Decal into the main texture of each child renderer of Obj that lies inside the
/// projector's frustum. The painted result replaces the material's texture.
/// </summary>
public class CreateDec : MonoBehaviour {
    public Texture	Decal;
    Projector		projector;
	bool			press;
    bool            hold;
    Camera			newcam;
    RenderTexture	RT;
	float			time = -30;
    public GameObject    Obj;
    Texture2D BaseTex;
    public Texture2D Empty;
	public int Mask;
	
    Plane[] planes;  	//Масив площин 
    int layers; 
	
	GameObject RenderCam;
	Camera REN;
    void Start () 
    {
        projector = GetComponent<Projector>(); //проэкция, где используется скрипт
        newcam = gameObject.AddComponent<Camera>();
        newcam.orthographic = true; // выключить проэкцию в камере
        newcam.orthographicSize = projector.orthographicSize; //придать камере размер проэкции
        newcam.enabled = false;
       
		
		RenderCam = new GameObject();								//создаём объект для рендеринга текстуры
		REN = RenderCam.AddComponent<Camera>();						//присваиваем к нему компонент камера
		RenderCam.transform.position = transform.position;			//синхронизируем положение
		RenderCam.transform.rotation = transform.rotation;			//синхронизируем поворот
		RenderCam.transform.parent = transform;						//ставим объект в потомки
		// Moves the camera 5 units back along its own forward axis, so the projected area lies in
		// front of its near plane.
		RenderCam.transform.Translate(-RenderCam.transform.forward*5,Space.World);						//сдвигаем назад на 5 единиц
		// Aspect 1 matches the square render target made below.
		REN.aspect = 1;												//присваиваем объекту аспект 1
		REN.enabled = false;
	}
	void Update () 
    {
        // With time starting at -30, this is true on the first frame, because Time.time >= 0 >
        // -25.
        if (Time.time > time + 5 || press)
        {

            planes = GeometryUtility.CalculateFrustumPlanes(newcam);
			layers = 32;
            Renderer[] rend = Obj.GetComponentsInChildren<Renderer>(); //массив лод объекта

			projector.gameObject.layer = 31;   //выключить из рендеринга
            for (int i = 0; i < rend.Length; i++)
            {

                if (GeometryUtility.TestPlanesAABB(planes, rend[i].bounds) && rend[i].tag != "Noga")
                {  // проверить попадания объекта в зону проэкции

					int bufLayer = rend[i].gameObject.layer;						//запомнить прежний слой лода 
					// Each hit renderer gets the next lower layer, counting down from 31. The
					// projector and camera masks then isolate that one renderer.
					layers = layers - 1;											//уменьшить счётчеи слоёв
					rend[i].gameObject.layer = layers;								//и присвоить к лоду
                    Material r = rend[i].material;									//взять материал лода

                    // The target is square, with its side taken from the source texture's width.
                    RT = new RenderTexture(r.mainTexture.width, r.mainTexture.width, 24, RenderTextureFormat.Default);	// создать текстуру на основе текстуры лода
                    RT.name = "RENDEC";
                    projector.material.mainTexture = r.mainTexture;					// присвоить текстуру лода к проэкции
                    projector.material.SetTexture("_Dec", Decal);					// присвоить к проэкции текустуру наложения
                    projector.material.SetTexture("_Dec2", Empty);					//присвоить к проэкции "пустую" текстуру
					
					REN.enabled = true;												//включить компонент камера			
                    projector.enabled = true;										// включить проэкцию
					projector.ignoreLayers = ~(1<<layers);								//игнорировать все слои, кроме текущего слоя лода
					REN.cullingMask = (1<<31)|(1<<layers);							
					REN.targetTexture = RT;											// задать камере текстуру для рендеринга			
					REN.Render();													//отрендерить
                    r.mainTexture = RT;												// присвоить результат к лоду
					
					// Restores the original layer so nothing else sees the temporary one.
					rend[i].gameObject.layer = bufLayer;							//присвоить в слой прежний слой лода
					REN.enabled = false;											//отключить рендеринг камеры
					
                }
            }
            time = Time.time;
        }

        // Runs on every Update, so the object paints at most once and then destroys itself.
        projector.enabled = false;
        Destroy(gameObject);       
	}
}
