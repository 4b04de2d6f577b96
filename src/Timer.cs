using UnityEngine;

public class Timer : MonoBehaviour {		//справка, как работает таймер в 3d пространстве

	/// <summary>
	/// Reaching zero ends nothing here; the countdown simply stops at 0.2 seconds.
	/// </summary>
	public static float time = 180;				//общее время игры
	public static float time2;					//дубляж для перезагрузки
	public static float secundi;				//секунды вывода
	public static bool start;					//запуск таймера
	public static bool pr;						//чекер на минуту, после минуты дополнительная 1 секунда до падения минуты
	public static bool pr2;						//2
	public static bool pr3;						//3 => по три мин на игру
	string nol;									//ноль для вывода мм:сс

	void Start () {
		time2 = time;							//дубль
		secundi = 0;
		// When 61 seconds or fewer remain, time is counted as plain seconds.
		if (time <= 61) secundi = time;			//вывод секунд
		guiText.pixelOffset = new Vector2(0, Screen.height/2.5f);		//положение
		guiText.fontSize = Screen.width/18;								//размер
		guiText.material.color = Color.white;							//цвет
	}

	public static void Restart () {				//перезагрузка таймера
		secundi = 0;							//секунды
		time = time2;							//дубль времени
		pr = false;								//чеккер сработки минуты
		pr2 = false;
		pr3 = false;
		if (time <= 61) secundi = time;
	}

	void Update () {

		if (start && time >= 0.2f) {					//запуск

		time -= Time.deltaTime;							//общее время
		secundi -= Time.deltaTime;						//секунды

		}

		// Once in each of the three minutes the seconds counter is set back to 59.999; the flags
		// stop it from firing again within the two-second window.
		if (time <= 179.999f && time >= 178f && !pr) {	//1 минута прошла, +1 секунда
		secundi = 59.999f;
			pr = true;
		}

		if (time <= 119.999f && time >= 118f && !pr2) {
		secundi = 59.999f;
			pr2 = true;
		}

		if (time <= 59.999f && time >= 58f && !pr3) {
		secundi = 59.999f;
			pr3 = true;
		}

		// Below ten seconds a leading zero keeps two digits.
		if (secundi < 10) nol = "0";
		else nol = "";

		guiText.text = ""+(int)(time/60)+":"+nol+(int)(secundi);//сам вывод
		
	}
}
