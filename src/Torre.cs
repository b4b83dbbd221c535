/*
 * Reveals the tower's stages at scene start from static completion flags on the three world level
 * selectors. Three checks run in order, and each needs every earlier flag plus one more, so a
 * later match overrides the background set by an earlier one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using StateManager;



public class Torre : MonoBehaviour {

	/// <summary>
	/// Stages 2 to 4 each have a main object, a rojo object and a candado object. Unlocking a stage
	/// shows the first two and hides the candado.
	/// </summary>
	public GameObject dos;
	public GameObject tres;
	public GameObject cuatro;
	public GameObject rojo2;
	public GameObject rojo3;
	public GameObject rojo4;
	public GameObject candado2;
	public GameObject candado3;
	public GameObject candado4;
	public GameObject fondo1;
	public GameObject fondo2;
	public GameObject fondo3;
	public GameObject fondo4;


	public UIManager ui;

	void Start () {

		if(SelectorDeNivelMundo1.mundo14){
			fondo1.gameObject.SetActive (false);
			fondo2.gameObject.SetActive (true);
			dos.gameObject.SetActive(true);
			rojo2.gameObject.SetActive(true);
			candado2.gameObject.SetActive(false);

		}

		// With mundo14 and mundo24 both set, the block above runs first and this one then swaps
		// fondo2 for fondo3. mundo24 alone changes nothing.
		if(SelectorDeNivelMundo1.mundo14 && SelectorDeNivelMundo2.mundo24){
			fondo1.gameObject.SetActive (false);
			fondo2.gameObject.SetActive (false);
			fondo3.gameObject.SetActive (true);
			dos.gameObject.SetActive(true);
			rojo2.gameObject.SetActive(true);
			candado2.gameObject.SetActive(false);
			tres.gameObject.SetActive(true);
			rojo3.gameObject.SetActive(true);
			candado3.gameObject.SetActive(false);
		}

		// All three flags show fondo4 and unlock all three stages.
		if(SelectorDeNivelMundo1.mundo14 && SelectorDeNivelMundo2.mundo24 && SelectorDeNivelMundo3.mundo34){
			fondo1.gameObject.SetActive (false);
			fondo2.gameObject.SetActive (false);
			fondo3.gameObject.SetActive (false);
			fondo4.gameObject.SetActive (true);
			dos.gameObject.SetActive(true);
			rojo2.gameObject.SetActive(true);
			candado2.gameObject.SetActive(false);
			tres.gameObject.SetActive(true);
			rojo3.gameObject.SetActive(true);
			candado3.gameObject.SetActive(false);
			cuatro.gameObject.SetActive(true);
			rojo4.gameObject.SetActive(true);
			candado4.gameObject.SetActive(false);

		}

	}
		
	// Update is called once per frame
	void Update () {

	}
}
