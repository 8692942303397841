/*
 * A pause menu that polls three MyButton click flags each frame while enabled and forwards each
 * click to UIController. show and hide switch the whole menu, and hide stops both this polling and
 * the buttons' own input handling.
 */
using UnityEngine;

public class UIPause : MonoBehaviour
{
	public GameObject background;
	public MyButton resumeButton;
	public MyButton retryButton;
	public MyButton exitButton;
	public UIController uiController;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (resumeButton.isClick)
		{
			// Each flag is cleared before the action, so a click is handled once.
			resumeButton.isClick = false;
			uiController.resume();
		}
		if (retryButton.isClick)
		{
			retryButton.isClick = false;
			uiController.retry_pauseUi();
		}
		if (exitButton.isClick)
		{
			exitButton.isClick = false;
			uiController.exit();
		}
	}


	public void show()
	{
		this.enabled = true;
		background.guiTexture.enabled = true;
		resumeButton.show();
		retryButton.show();
		exitButton.show();
	}

	public void hide()
	{
		this.enabled = false;
		background.guiTexture.enabled = false;
		resumeButton.hide();
		retryButton.hide();
		exitButton.hide();
	}
}
