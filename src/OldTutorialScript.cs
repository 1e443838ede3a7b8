/*
 * Runs a paged tutorial over a frozen game. Start freezes time and sets PauseButtonScript.pause
 * unless the saved tutorialThree flag reads completed, then hides the HUD objects and loads the
 * texts for the saved language. NextStep and RevertStep change step and invoke the method named
 * Step plus that number, each showing one HUD piece and its text. Step9 restores time, shows
 * everything, saves the completed flag and removes the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;

public class OldTutorialScript : MonoBehaviour {

	public GameObject shootSlider;
	public GameObject levelName;
	public GameObject bomb;
	public GameObject slowtime;
	public GameObject brainAmount;
	public GameObject hearts;
	public GameObject objectPool;
	private int step;
	private string[] tutTexts;
	public Image backButton;
	public Text tutText;
	public bool activateTutorial;

	// Use this for initialization
	void Start () {
		if (activateTutorial) {
			// The inspector switch makes the tutorial run again by clearing the saved flag before
			// it is read.
			PlayerPrefs.SetString("tutorialThree", "notCompleted");
		}
		if (PlayerPrefs.GetString("tutorialThree", "notCompleted") == "completed") {
			Destroy(this.gameObject);
		} else {
			// Time-scaled gameplay stays frozen until Step9 sets the scale back to 1.
			Time.timeScale = 0;
			PauseButtonScript.pause = true;
			DeactivateAllGameObjects();
			SetUpTutTexts();
		}
	}

	private void DeactivateAllGameObjects () {
		shootSlider.SetActive(false);
		levelName.SetActive(false);
		bomb.SetActive(false);
		slowtime.SetActive(false);
		brainAmount.SetActive(false);
		hearts.SetActive(false);
		objectPool.SetActive(false);
	}

	public void RevertStep () {
		staticSoundScript.PlayButtonSound();
		// Step stops at 1, so going back from the first page just redraws it.
		if (step > 1) {
			step--;
		}
		// Each StepN turns on only its own pieces, so everything is hidden first and a page never
		// keeps pieces from another page.
		DeactivateAllGameObjects();
		Invoke("Step" + step, 0);
	}

	public void NextStep () {
		staticSoundScript.PlayButtonSound();
		step ++;
		DeactivateAllGameObjects();
		// The method name is built from step, e.g. step 3 invokes Step3, and step 9 ends the
		// tutorial.
		Invoke("Step" + step, 0);
	}

	private void SetUpTutTexts () {
		// Eight texts, one per page; StepN reads index step - 1.
		System.Array.Resize(ref tutTexts, 8);
		// Any saved language other than deutsch, including none at all, gets the English texts.
		if (PlayerPrefs.GetString("language") == "deutsch") {
			SetUpGermanTutTexts();
		} else {
			SetUpEnglishTutTexts();
		}
	}

	private void SetUpGermanTutTexts () {
		tutTexts[0] = "KLICKE AUF DEN BILDSCHIRM UM EINE KUGEL ZU SCHIESSEN. BEI JEDEM SCHUSS WIRD DIE ALTE KUGEL ZERSTOERT.";
		tutTexts[1] = "DAS IST DIE KOMBO LEISTE. DU KANNST SIE AUFFUELLEN INDEM DU MEHRERE HIRNE HINTEREINANDER TRIFFST. WENN SIE VOLL IST KANNST DU EINE BESONDERE KUGEL SCHIESSEN.";
		tutTexts[2] = "DIE LEVEL DIE DU IN BRAIN CRUSHER ERREICHEN KANNST SIND UNBEGRENZT.";
		tutTexts[3] = "HIER SIEHST DU WIEVIELE HIRNE DU TREFFEN MUSST UM DAS LEVEL ZU GEWINNEN.";
		tutTexts[4] = "DAS SIND DEINE LEBEN. JEDES MAL WENN EIN HIRN DEN BILDSCHIRM VERLAESST VERLIERST DU EIN LEBEN.";
		tutTexts[5] = "DAS SIND ITEMS DIE DU PER KLICK AKTIVIEREN KANNST. DU KANNST SIE IM SHOP KAUFEN.";
		tutTexts[6] = "WENN DU DIESES TUTORIAL WIEDERHOLEN WILLST, KLICKE AUF DAS FRAGEZEICHEN IM MENU.";
		tutTexts[7] = "DAS IST ALLES WAS DU WISSEN MUSST. VIEL SPASS BEIM SPIELEN :)";
	}

	private void SetUpEnglishTutTexts () {
		tutTexts[0] = "TAP THE SCREEN TO SHOOT. EVERYTIME YOU SHOOT YOUR OLD BULLET WILL BE DESTROYED";
		tutTexts[1] = "THIS IS THE COMBO BAR. YOU CAN FILL IT UP BY CRUSHING MULTIPLE BRAINS IN A ROW. IF IT'S FULL YOU CAN SHOOT A SPECIAL BULLET";
		tutTexts[2] = "THIS IS YOUR CURRENT LEVEL. THE LEVELS THAT YOU CAN UNLOCK IN BRAIN CRUSHER ARE UNLIMITED. YOU COULD REACH EVEN LEVEL 1,000,000.";
		tutTexts[3] = "THIS SHOWS YOU HOW MANY BRAINS YOU HAVE TO CRUSH TO WIN THIS LEVEL AND HOW MANY BRAINS YOU ALREADY CRUSHED.";
		tutTexts[4] = "THESE ARE YOUR LIFES. EACH TIME YOU MISS A BRAIN YOU LOSE A LIFE.";
		tutTexts[5] = "THESE ARE SOME ITEMS, THAT YOU CAN USE BY CLICKING THEM. IF YOU WANT TO USE THEM YOU CAN BUY THEM AT THE SHOP.";
		tutTexts[6] = "IF YOU WANT TO REPEAT THIS TUTORIAL JUST CLICK THE QUESTION BUTTON IN THE MENU";
		tutTexts[7] = "THAT'S ALL YOU NEED TO KNOW. NOW YOU CAN START PLAYING. HAVE FUN :)";
	}

	void Step1 () {
		// Alpha 25/255 dims the back button on the first page, where RevertStep cannot go any
		// lower.
		backButton.color = SetAlpha(backButton.color, 25.0F / 255.0F);
		tutText.text = tutTexts[step - 1];
	}

	void Step2 () {
		shootSlider.SetActive(true);
		backButton.color = SetAlpha(backButton.color, 255);
		tutText.text = tutTexts[step - 1];
	}

	void Step3 () {
		levelName.SetActive(true);
		tutText.text = tutTexts[step - 1];
	}
	
	void Step4 () {
		brainAmount.SetActive(true);
		tutText.text = tutTexts[step - 1];
	}

	void Step5 () {
		hearts.SetActive(true);
		tutText.text = tutTexts[step - 1];
	}

	void Step6 () {
		bomb.SetActive(true);
		slowtime.SetActive(true);
		tutText.text = tutTexts[step - 1];
	}

	void Step7 () {
		tutText.text = tutTexts[step - 1];
	}

	void Step8 () {
		tutText.text = tutTexts[step - 1];
	}

	void Step9 () {
		// Undoes the freeze and hiding done in Start, then saves the flag so that later Starts
		// destroy the tutorial at once.
		Time.timeScale = 1;
		PauseButtonScript.pause = false;
		ActivateAllGameObjects();
		PlayerPrefs.SetString ("tutorialThree", "completed");
		Destroy(this.gameObject);
	}

	private void ActivateAllGameObjects () {
		shootSlider.SetActive(true);
		levelName.SetActive(true);
		bomb.SetActive(true);
		slowtime.SetActive(true);
		brainAmount.SetActive(true);
		hearts.SetActive(true);
		objectPool.SetActive(true);
	}

	//function modifies and return base color in Alpha channel
	Color SetAlpha(Color src, float a) {
		// Color is a struct, so src is a copy and the caller's color changes only when the result
		// is assigned back.
		Color NewColor = src;
		NewColor.a = a;
		return NewColor;
	}
}
