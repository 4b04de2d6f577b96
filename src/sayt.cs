using UnityEngine;
using System.Collections;

public class sayt : MonoBehaviour {
//рекламный плакат: картинка загружается из сети, при наведении курсора мышки на плакат в браузере открывается страница определенного товара
public Texture stand;
	//Ссылка на картинку рекламного плаката
	string url="http://posters.example/UF/news1.png";
	//Ссылка переход
	string url2="http://posters.example/UF/news1.txt";
	/// <summary>
	/// Only absolute http or https links are opened; anything else from the downloaded text is
	/// ignored.
	/// </summary>
	static bool IsWebLink(string link){
		System.Uri uri;
		return System.Uri.TryCreate(link, System.UriKind.Absolute, out uri)
			&& (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
	}
	IEnumerator Start(){
		WWW www = new WWW(url);
		yield return www;// загружает картину в ом объект WWW
		renderer.material.mainTexture = www.texture;// на объект текущего 3д плаката
		if(www.error!=null){
			renderer.material.mainTexture=stand;//рекламный плакат
		}
	}
	/// <summary>
	/// Every mouse entry downloads the text again and opens the link only if it succeeds.
	/// </summary>
	IEnumerator OnMouseEnter(){//При наведение мыши, загрузка ссылки в переменную www
		WWW www = new WWW(url2);
		yield return www;
		if(www.error==null){
			string link = www.text.Trim();
			if(IsWebLink(link)){
				Application.OpenURL(link);//Если нет ошибки, открываем загруженную ссылку в браузере
			}
		}

	}
};
