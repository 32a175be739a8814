/*
 * Shows how many training races remain when any do, and otherwise hides itself; the check runs
 * only once, in Awake.
 */
using UnityEngine;

public class TrainingRaceCountDisplay : MonoBehaviour
{
	void Awake()
	{
		if (PlayerData.trainingRaces > 0)
		{
			gameObject.GetComponent<TextMesh>().text = PlayerData.trainingRaces + " training\nrace left!";
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
