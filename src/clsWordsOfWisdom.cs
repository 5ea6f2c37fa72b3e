/*
 * On Awake, shows one randomly chosen encouragement string; the array needs at least one entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class clsWordsOfWisdom : MonoBehaviour {

	public Text txtEncouragement;
	public string[] strWordsOfWsidom;

	void Awake () {

		int intRandom = Random.Range(0, strWordsOfWsidom.Length );
		txtEncouragement.text = strWordsOfWsidom[intRandom];	

	}
	
}
