using UnityEngine;

public class BulletChosement : MonoBehaviour {

	SpriteRenderer sr;

	public Sprite[] allImages;

	private void Awake()
	{
		sr = GetComponent<SpriteRenderer>();

		ChooseBullet();

		// this won't be used after the awake
		Destroy(this); // so we destroy it
	}
	/// <summary>
	/// The saved "used" index picks both the sprite and the tint, so it must be a valid index into
	/// allImages. Indexes above 2 keep the sprite's existing color.
	/// </summary>
	void ChooseBullet() {
		// the highest number the more 'expensive' the bullets
		int myNumber = PlayerPrefs.GetInt ("used", 0);

		sr.sprite = allImages[myNumber];
		switch(myNumber)
		{
		case 1:

			sr.color = Color.green;
			break;
		case 2:

			sr.color = Color.magenta; 

			break;
		case 0:

			sr.color = Color.yellow;
			break;
		}
	}


}
