/*
 * Runs a share dialog where the player types a message shown above a screenshot and posts both to
 * the Facebook photos endpoint. Update raycasts each click and passes the last hit to processHits,
 * which animates the button and then either starts the upload behind a progress dialog or closes.
 * OnGUI draws the text field and GameController.texture2d on every repaint. CallbackPostScreenShot
 * removes the progress dialog, hides this dialog and passes a result sprite to
 * GameController.showMessage1.
 */
using UnityEngine;
using Facebook;
using System.Collections;

public class DialogFacebook : MonoBehaviour {
	
	public GameObject gameController;

	private string strMessage=string.Empty;

	private GUIStyle guiStyle;
	
	private bool assignProperties;
	
	
	private float align_message_top;
	private float height_text;
	private float width_text;
	private float align_message_left;
	
	private int height_image;
	private int width_image;
	
	private float align_image_top;
	private float align_image_left;
	private float ratio_image;

	
	private GameObject dialogProgress;
	
	public AudioClip audio_click;
	
	private Sprite[] sprMessageFacebook;
	
	public GameObject preDialogProgress;
	
	public GameObject background_message;

	
	// Use this for initialization
	void Start () {
		// Public.sprMessageFacebook must be filled before Start runs; index 2 is used for success
		// and index 3 for failure.
		sprMessageFacebook=Public.sprMessageFacebook;
		initialSize();
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// A zero direction with zero distance acts as a point test at the clicked world
			// position.
			RaycastHit2D[] hits=Physics2D.RaycastAll(new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,Camera.main.ScreenToWorldPoint(Input.mousePosition).y),Vector2.zero,0);
			if(hits!=null){
				int size=hits.Length;
				if(size>0){
					StartCoroutine(processHits(hits[size-1]));
				}
			}
		}
	}
	
	void OnGUI() {
		// The style is built on the first OnGUI call. The font size scales with width, so a screen
		// 1080 wide gives 49.
		if(!assignProperties){
			guiStyle=new GUIStyle();
			guiStyle.normal.textColor=Color.white;
			guiStyle.fontSize=Screen.width/22;
			guiStyle.fontStyle=FontStyle.Normal;
			
			assignProperties=true;
		}
		
		if(gameObject.activeSelf){
			// The offset of 15 pixels shifts the field right of the message edge; edits are
			// written back into strMessage, which postScreenShot reads.
			strMessage=GUI.TextField(new Rect(align_message_left+15,align_message_top,width_text,height_text),strMessage,guiStyle);
			if ( Event.current.type.Equals( EventType.Repaint ) )
	        {
	    		ratio_image=width_image/height_image;
	            GUI.DrawTexture(new Rect(align_image_left,align_image_top,width_image,height_image),GameController.texture2d, ScaleMode.ScaleAndCrop, true, ratio_image);
				GameController.texture2d.hideFlags=HideFlags.HideAndDontSave;
	
				Color[] pixels=new Color[Screen.width*Screen.height];
				for(int i=0;i<pixels.Length;i++){
					pixels[i]=Color.clear;
				}
				
				GameController.texture2d.SetPixels(pixels);
	        }
	        
		}
	}
	
	
	void initialSize()
	{
		// Layout uses fractions of the screen. Example: a height of 1920 gives a message top of
		// 249.6 and a text height of 105.6, so the image starts at 355.2.
		align_message_top=Screen.height*0.13f;
		height_text=Screen.height*0.055f;

		width_text=Screen.width*0.807f;
		
		align_message_left=Screen.width*0.1f;
		
		height_image=(int)(Screen.height*0.802f);
		width_image=(int)width_text;
		
		align_image_top=align_message_top+height_text;
		align_image_left=align_message_left;
		
		//ajust size of background_message
		float height=background_message.transform.localScale.y;
		float tempWidth=0;
		BoxCollider2D boxCollider=background_message.GetComponent<BoxCollider2D>();
		tempWidth=boxCollider.size.x;
		float width=background_message.transform.localScale.x;
		
		// Converts the image width from screen pixels to world x, then scales the background by
		// that width over its collider width, times 2.63.
		Vector3 v=new Vector3(width_image,Screen.height,0);
		Vector3 v1=Camera.main.ScreenToWorldPoint(v);
		
	    float new_width=width*v1.x/tempWidth;
		new_width=new_width*(2f+0.63f);
		background_message.transform.localScale=new Vector3(new_width,height,0);
	}
	
	IEnumerator processHits(RaycastHit2D hit){
		string name=hit.collider.name;
		if(name=="dialog_facebook_share"||name=="dialog_facebook_back"){
			// Both buttons click and bounce: up, down by twice that, then up again, each step
			// scaled by the frame's deltaTime.
			Utils.PlayOneShot(gameObject.audio,audio_click);
			Transform transform=hit.transform;
			transform.Translate(Vector3.up*Time.deltaTime*0.05f);
			yield return new WaitForSeconds(0.1f);
			transform.Translate(-Vector3.up*Time.deltaTime*0.1f);
			yield return new WaitForSeconds(0.05f);
			transform.Translate(Vector3.up*Time.deltaTime*0.05f);
			yield return new WaitForSeconds(0.05f);
		}
		if(name=="dialog_facebook_share"){
			
			// Kept in a field so that either the back button or the upload callback can destroy
			// it.
			dialogProgress=(GameObject)Instantiate(preDialogProgress,preDialogProgress.transform.position,preDialogProgress.transform.rotation);
			StartCoroutine(postScreenShot());
		}else if(name=="dialog_facebook_back"){
			gameObject.SetActive(false);
			if(dialogProgress!=null){
				Destroy(dialogProgress);
			}
		}
	}
	IEnumerator postScreenShot()
	{
		yield return new WaitForSeconds(2);
		WWWForm wwwForm=new WWWForm();
		wwwForm.AddBinaryData("image",GameController.screenshot,"DoVuiHaiNao.png");
		// The message field is sent only when the player typed something.
		if(strMessage!=null&&strMessage!=string.Empty){
			wwwForm.AddField("message",strMessage);
		}
		FB.API("me/photos",Facebook.HttpMethod.POST,CallbackPostScreenShot,wwwForm);
	}
	
	
	protected void CallbackPostScreenShot(FBResult result){
		
		if(dialogProgress!=null){
			Destroy(dialogProgress);
		}
		
		Sprite sprMessage=null;
		// An error selects the failure sprite; a text or texture result selects success; anything
		// else falls back to failure.
		if(!string.IsNullOrEmpty(result.Error)){
			sprMessage=sprMessageFacebook[3];
		}else if(!string.IsNullOrEmpty(result.Text)){
			sprMessage=sprMessageFacebook[2];
			gameObject.SetActive(false);
		}else if(result.Texture!=null){
			sprMessage=sprMessageFacebook[2];
			gameObject.SetActive(false);
		}else{
			sprMessage=sprMessageFacebook[3];
		}
		
		// The dialog is hidden in every branch before the result is handed to GameController.
		gameObject.SetActive(false);
		gameController.GetComponent<GameController>().showMessage1(sprMessage);
	}
	
}
