/*
 * Builds the level select grid. LevelPanel clones a template button once per level and numbers the
 * clones from 1 to levelCount. Each LevelButton then styles itself from the saved progress in
 * DataManager and loads its level scene when touched. A level is playable when its ID is at most
 * one past LevelPassed.
 */
using UnityEngine;
using UnityEngine.UI;
using JsonFx.Json;


namespace BallGame
{
	public class LevelButton : MonoBehaviour {
	

	public Text levelText;
	public int levelID = 1;
	public GameObject bestPane;
	public Text bestLabel;
	public Image backImage;
	public Image highMark;

	public Sprite[] spriteHappyList = new Sprite[4];
	public Sprite[] spriteAngryList = new Sprite[4];
	public Sprite[] spriteNormalList = new Sprite[4];

	// Use this for initialization
	void Start () {
		levelText.text = string.Empty + levelID;


		// Groups levels in blocks of five, cycling through four sprite sets. For example, level 12
		// gives (11/5)%4 = 2 and level 21 gives (20/5)%4 = 0.
		int backType = ((levelID - 1) / 5) % 4;
		backImage.sprite = spriteHappyList [backType];
		bestPane.SetActive (false);
		highMark.gameObject.SetActive (false);

		int steps = DataManager.GetLevelBestStep (levelID);

			// 10000 is the default that GetLevelBestStep returns when nothing is saved, so any
			// lower value means a best score exists.
			if (steps < 10000)
			{
				bestPane.SetActive (true);
				bestLabel.text = "最佳：" + steps; 
			}

		if(!IsLevelUnlock())
		{
			levelText.text =  string.Empty;
			backImage.sprite = spriteAngryList [backType];
		}
		// The next level to play gets the normal sprite and the highlight mark, overriding the
		// sprite chosen above.
		if (levelID == DataManager.LevelPassed + 1) {
			backImage.sprite = spriteNormalList[backType];
			highMark.gameObject.SetActive(true);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	bool IsLevelUnlock()
	{
		if (levelID > DataManager.LevelPassed + 1) {
			return false; 
		}
		return true;
	}

	public void TouchButton()
	{
		if (!IsLevelUnlock()) {
			return;		
		}
		DataManager.SelectLevelID = levelID;
		// Scenes must be named "Level" plus the ID. SelectLevelID is set first so the loaded level
		// reads the right ID.
		UnityEngine.SceneManagement.SceneManager.LoadScene ("Level" + levelID);
	}
}
}

namespace BallGame
{
    public class LevelPanel : MonoBehaviour
    {
        public int levelCount;
        public GameObject buttonUnitClone;
        public GridLayoutGroup gird;
        public RectTransform gridRect;
        // Use this for initialization
        void Start()
        {
            for (var i = 0; i < levelCount; i++)
            {                
                var obj = Instantiate(buttonUnitClone);
                obj.transform.parent = gird.transform;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                var levelCtrl = obj.GetComponent<LevelButton>();
                // This is set before the clone's Start runs, so LevelButton.Start sees the correct
                // ID rather than the default 1.
                levelCtrl.levelID = i + 1;
            }
            // Each row of five adds 170 plus 40 of padding, counting a part row. For example, 20 levels
            // give 40 + 170 * 4 = 720, and 16 levels give the same.
            gridRect.sizeDelta = new Vector2(gridRect.sizeDelta.x, 40 + 170 * ((levelCount+4) / 5));
        }

        // Update is called once per frame
        void Update()
        {

        }
    }

}
