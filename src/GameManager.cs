/*
 * Awake publishes the last instance woken as the static Instance. LevelCheck shows losePanel only
 * when GameStatus is "Loose".
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	public int Objectives;

	public string GameStatus;

	public GameObject losePanel;

	void Awake () {
		Instance = this;
	}

	public void LevelCheck () {
		if(GameStatus == "Loose")
			losePanel.SetActive(true);
	}
}
