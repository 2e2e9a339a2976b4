using UnityEngine;
using UnityEngine.UI;

//Class handle process menu question
public class MenuQuestion : MonoBehaviour {
	public static MenuQuestion menuQuestion;
	public GameObject txtQuestionList;
	
	void Awake(){
		//Menu question
		menuQuestion = this;
	}

	//=======================Method handle event===========================
	//Process button 'Hide' click 
	public void ButtonHide(){
		//Hide menu question
		GameController.gamecontroller.MenuQuestion_Hide();
	}
	
	//Resize list question
	public void ResizeListQuestion(){
		// The height follows the text's preferred height so every question fits. The width is
		// fixed at 945.
		float h = txtQuestionList.transform.GetComponent<Text>().preferredHeight; 
		RectTransform rt = txtQuestionList.GetComponent<RectTransform>();
		
		//Resize
		rt.sizeDelta = new Vector2(945f, h);
	}
}
