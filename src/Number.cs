using UnityEngine;

public class Number : MonoBehaviour {

	public Sprite[] arrSpriteNumber;
	public GameObject[] arrObjectNumber;
	public int number=54321;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void showNumber1()
	{
		hideObject ();

		string sNumber = number.ToString ();

		

		for(int i=0;i< sNumber.Length;i++)
		{
			string subNumber= sNumber.Substring(i,1);
			// Each digit 0-9 indexes arrSpriteNumber, so it needs ten sprites in digit order.
			int digit= int.Parse(subNumber);

			// Only the first five digits get a slot; any later digits are dropped.
			if(i<5)
			{
				GameObject obj = arrObjectNumber[i];
				obj.GetComponent<SpriteRenderer>().sprite = arrSpriteNumber[digit];
				obj.SetActive(true);
			}
		}

	}
	/// <summary>
	/// Centres the digits in the slots: the start slot is 3 for 1-2 digits, 2 for 3-4, 1 for 5-6
	/// and 0 for 7. For example, 123 fills slots 2, 3 and 4. Longer numbers keep slots/2 - len/2.
	/// </summary>
	public void showNumber()
	{
		hideObject ();
		
		string sNumber = number.ToString ();
		int len = sNumber.Length;
		int slots = arrObjectNumber.Length;
		
		int x = slots / 2 - len / 2;
		if (len == 1 || len == 2) {
			x=3;
		} else if (len == 3 || len == 4) {
			x=2;
		} else if (len == 5 || len == 6) {
			x=1;
		} else if (len == 7) {
			x=0;
		}

		for(int i=0;i< len;i++)
		{
			string subNumber= sNumber.Substring(i,1);
			int digit= int.Parse(subNumber);
			
					GameObject obj = arrObjectNumber[x];
					obj.GetComponent<SpriteRenderer>().sprite = arrSpriteNumber[digit];
					obj.SetActive(true);
		
			x++;
		}
		
	}
	private void hideObject()
	{
		foreach (GameObject obj in arrObjectNumber) {
			obj.SetActive(false);
		}
	}
}
