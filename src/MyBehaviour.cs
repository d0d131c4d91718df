/*
 * Shows a sprite in a dialog object for four seconds and then hides it, with showMessage1 starting
 * that timed display as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class MyBehaviour : MonoBehaviour
{
	public GameObject dialogMessage;
	public Sprite[] sprMessageFacebook;



	protected void loadResource(){
				sprMessageFacebook = Public.sprMessageFacebook;

	}

	
	public IEnumerator showMessage(Sprite sprMessage)
	{
				dialogMessage.SetActive (true);
				// Needs a child named dialog_message that has a SpriteRenderer, or this line
				// throws.
				dialogMessage.transform.FindChild ("dialog_message").GetComponent<SpriteRenderer> ().sprite = sprMessage;
				yield return new WaitForSeconds (4f);
				dialogMessage.SetActive (false); 
	}
	
	public void showMessage1(Sprite sprMessage)
	{
				StartCoroutine (showMessage (sprMessage));
	}


}
