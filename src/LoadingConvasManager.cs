using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingConvasManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Go is looked up by name, so renaming the method silently stops this delayed scene load.
		Invoke ("Go", 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void Go()
	{
		SceneManager.LoadScene ("StartMenu");
	}
}
