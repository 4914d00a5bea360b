using UnityEngine;

public class effect_camera : MonoBehaviour {
	
	void Update () {
		if(GameObject.Find("menu")){
		GameObject menu=GameObject.Find("menu");
		MainMenu mmm= menu.GetComponent<MainMenu>() as MainMenu;
		Vignetting aa2 = gameObject.GetComponent("Vignetting") as Vignetting;
		BloomAndLensFlares aa3 = gameObject.GetComponent("BloomAndLensFlares") as BloomAndLensFlares;
		BlurEffect aa4 = gameObject.GetComponent("BlurEffect") as BlurEffect;
		SepiaToneEffect aa5 = gameObject.GetComponent("SepiaToneEffect") as SepiaToneEffect;
		if(mmm.effects==true){
			aa2.enabled=true;
			aa3.enabled=true;
		}else{
			aa2.enabled=false;
			aa3.enabled=false;
		}
		if(mmm.game_menu==0){
			aa4.enabled=false;
			aa5.enabled=false;
		}else if(mmm.game_menu==1){
			aa4.enabled=true;
			aa5.enabled=true;
		}
		}
	}
}
