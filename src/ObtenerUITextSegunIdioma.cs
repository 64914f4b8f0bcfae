/*
 * At start, sets the sibling UI Text to Idioma.Texto's string for keyTextoIdioma.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObtenerUITextSegunIdioma : MonoBehaviour {
	
	public string keyTextoIdioma = string.Empty;
	
	void Start () {
		
		gameObject.GetComponent<Text>().text = Idioma.Texto(keyTextoIdioma, true);

	}
	
}
