/*
 * Switches the options screen between its sound and controls pages. The selected tab gets the
 * highlight colour and the checked material, while the other gets black text and the unchecked
 * material. The sound page is shown first.
 */
using UnityEngine;

public class OptionsPageSwitcher : MonoBehaviour
{
	public Material checkboxOnMat;
	public Material checkboxOffMat;
	private Color selectedTextColor;
	
	public TextMesh soundPageLabel;
	public Renderer soundPageCheckbox;
	public GameObject soundPage;
	
	public TextMesh controlsPageLabel;
	public Renderer controlsPageCheckbox;
	public GameObject controlsPage;
	
	void Awake()
	{
		// Must read the colour before SwitchToSoundPage, because that switch writes this same
		// label and a later switch to controls turns it black.
		selectedTextColor = soundPageLabel.color;
		
		SwitchToSoundPage();
	}

	private void SwitchToSoundPage()
	{
		soundPageLabel.color = selectedTextColor;
		soundPageCheckbox.material = checkboxOnMat;
		soundPage.SetActive(true);

		controlsPageLabel.color = Color.black;
		controlsPageCheckbox.material = checkboxOffMat;
		controlsPage.SetActive(false);
	}

	private void SwitchToControlsPage()
	{
		controlsPageLabel.color = selectedTextColor;
		controlsPageCheckbox.material = checkboxOnMat;
		controlsPage.SetActive(true);

		soundPageLabel.color = Color.black;
		soundPageCheckbox.material = checkboxOffMat;
		soundPage.SetActive(false);
	}
}
