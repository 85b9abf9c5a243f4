/*
 * Switches the start button and the cat to their pressed sprites (index 1) while the left mouse
 * button is held, and back to index 0 otherwise. The enter button loads the home menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace BallGame{
public class StartCanvasManager : MonoBehaviour {

	public Image startButton;
	public Image startCat;
	public Sprite[] startButtonList = new Sprite[2];
	public Sprite[] startCatList = new Sprite[2];
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Mouse0))
		{startButton.sprite = startButtonList[1] ;
			startCat.sprite = startCatList[1];
		}else{
			
			startButton.sprite = startButtonList[0];
			startCat.sprite = startCatList[0];
		}
	}

	public void EnterButton()
	{
		SceneManager.LoadScene ("HomeMenu");
	}
}
}
