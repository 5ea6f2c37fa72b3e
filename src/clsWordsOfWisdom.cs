using UnityEngine;
using UnityEngine.UI;

public class clsWordsOfWisdom : MonoBehaviour {

	public Text txtEncouragement;
	public string[] strWordsOfWsidom;

	void Awake () {

		int intRandom = 0;

		// The upper bound is exclusive, so every entry can be chosen; an empty array throws.
		intRandom = Random.Range(0, strWordsOfWsidom.Length );
		txtEncouragement.text = strWordsOfWsidom[intRandom];	

	}
	
}
