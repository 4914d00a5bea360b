/*
 * Each frame, switches image effects on this camera from the state of the MainMenu found on the
 * object named "menu". The effects option controls vignetting and bloom. An open pause menu
 * enables blur and sepia.
 */
using UnityEngine;

public class effect_camera : MonoBehaviour {
	
	void Update () {
		if(GameObject.Find("menu")){
		GameObject menu=GameObject.Find("menu");
		MainMenu main_menu= menu.GetComponent<MainMenu>();
		Vignetting vignetting = gameObject.GetComponent("Vignetting") as Vignetting;
		BloomAndLensFlares bloom = gameObject.GetComponent("BloomAndLensFlares") as BloomAndLensFlares;
		BlurEffect blur = gameObject.GetComponent("BlurEffect") as BlurEffect;
		SepiaToneEffect sepia = gameObject.GetComponent("SepiaToneEffect") as SepiaToneEffect;
		if(main_menu.effects==true){
			vignetting.enabled=true;
			bloom.enabled=true;
		}else{
			vignetting.enabled=false;
			bloom.enabled=false;
		}
		// A game_menu value other than 0 or 1 leaves blur and sepia as they were.
		if(main_menu.game_menu==0){
			blur.enabled=false;
			sepia.enabled=false;
		}else if(main_menu.game_menu==1){
			blur.enabled=true;
			sepia.enabled=true;
		}
		}
	}
}
