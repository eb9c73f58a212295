using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Paged help screen. On the last page the Next button is replaced by Finish.
/// </summary>
public class HowToPlayScreen : MonoBehaviour {
	public Image helpImage;
	public Sprite[] HelpPictures;
	private int currentSprite;
	public GameObject backButton;
	public GameObject nextButton;
	public GameObject finishButton;
	
	// Get and set the current sprite to controll the buttons and switches
	public int CurrentSprite{
		get
		{
			return currentSprite;
		}
		set
		{
			currentSprite = value;
			// The value is used as an index with no bounds check, so it must stay between 0 and
			// the page count minus 1.
			helpImage.sprite = HelpPictures[currentSprite];
			
			// Switch next/finish buttons between pictures
			if(currentSprite == HelpPictures.Length - 1)
			{
				nextButton.SetActive(false);
				finishButton.SetActive(true);
			}
			else{
				nextButton.SetActive(true);
				finishButton.SetActive(false);
			}
		}
	}
	
	// on enable just show the first picture
	void OnEnable()
	{
		CurrentSprite = 0;
		helpImage.sprite = HelpPictures[CurrentSprite];
	}
	
	// Controll the previous button clicking
	public void previousPicture(){
		// Pressing Back on the first page returns to the main menu.
		if(CurrentSprite == 0)
		{
			ScreenTransition.Instance.MainMenu();
		}
		else{
			CurrentSprite--;
		}
	}
	
	// Controll the next button clicking
	public void nextPicture(){
		CurrentSprite++;
	}
}
