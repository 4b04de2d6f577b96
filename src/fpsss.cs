/*
 * Measures frame rate and can report it once per device and level. Every frame feeds an average
 * that OnGUI refreshes each second; it also takes single-frame samples at 2, 4, 6, 8 and 10
 * seconds. After 11 seconds, unless a PlayerPrefs key for this device and level exists, those
 * samples are averaged and posted by the Go coroutine. Only a successful post writes the key.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(GUIText))]
public class fpsss : MonoBehaviour {
float dtime=0.0f;
float time = 1f;
string fps;
float dfps=0;
float f1=0;
float f2=0;
float f3=0;
float f4=0;
float f5=0;
private string url = "http://stats.example/UF/FPS.php";
float deltaSummary = 0.0f;
int frameSummary = 0;
private string IDD;
private bool pr=true;
private bool pr1=true;
private bool pr2=true;
private bool pr3=true;
private bool pr4=true;
private bool pr5=true;
private bool pr6=true;
bool NO=true;
void Awake() {
if(NO){
guiText.enabled = false;
}
}
void Start () {
IDD="ID : " + SystemInfo.deviceModel + "  "+Application.loadedLevelName;
}

void Update() {
// These totals are turned into an average by OnGUI and reset there about once a second.
deltaSummary += Time.deltaTime;
		 frameSummary++;


if(Input.GetKey(KeyCode.Delete)){
		PlayerPrefs.DeleteKey(IDD);
		}
		
time+=Time.deltaTime;
dtime+=Time.deltaTime;
if(dtime>2f && pr1){
	// Each sample is one frame's rate, truncated: a delta of 0.02 gives 50.
	f1=(int)(1f / Time.deltaTime);
	pr1=false;
}
if(dtime>4f && pr2){
	f2=(int)(1f / Time.deltaTime);
	pr2=false;
}
if(dtime>6f && pr3){
	f3=(int)(1f / Time.deltaTime);
	pr3=false;
}
if(dtime>8f && pr4){
	f4=(int)(1f / Time.deltaTime);
	pr4=false;
}
if(dtime>10f && pr5){
	f5=(int)(1f / Time.deltaTime);
	pr5=false;
}
// Pressing Delete removes the key, so the report is sent again.
if(dtime>11f && pr6 && !PlayerPrefs.HasKey(IDD)){
dfps=(f1+f2+f3+f4+f5)/5;
// Starts Go once (pr6), like the samples above; a failed upload is tried again the next time the level runs.
pr6=false;
StartCoroutine("Go");
}


}



void OnGUI() {
if(time>=1f){
// For example, 0.5 seconds over 30 frames gives 1/(0.5/30) = 60.
fps="FPS "+(int)(1f / (deltaSummary / frameSummary));
deltaSummary = 0.0f;
frameSummary = 0;
if(!NO){
guiText.text = fps;
guiText.pixelOffset=new Vector2(Screen.width/4,Screen.height/3);
guiText.fontSize=Screen.width/16;
guiText.material.color = Color.green;
}
time=0;
}
}

IEnumerator Go() {
WWWForm form = new WWWForm();
form.AddField("Device", "Device: "+SystemInfo.deviceModel);
form.AddField("DeviceGPU", "GPU: "+SystemInfo.graphicsDeviceName);
form.AddField("FPS", "FPS: "+fps+" Mathf FPS: "+dfps);
form.AddField("Location", "Location: "+Application.loadedLevelName);
// Built the same way as IDD, so it matches the stored key.
form.AddField("ID", "ID : " + SystemInfo.deviceModel + "  "+Application.loadedLevelName);
form.AddField("END", "_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_-_");
WWW www = new WWW(url,form);

      yield return www;  
     

       if (www.error == null){
       
       PlayerPrefs.SetString(IDD,"1");
	   PlayerPrefs.Save();	
       }

 
}

}
