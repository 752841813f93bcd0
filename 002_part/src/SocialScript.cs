/*
 * Both buttons send the same fixed message and the BPimage texture to the Manager singleton's
 * Facebook or Twitter posting method.
 */
using UnityEngine;

public class SocialScript : MonoBehaviour {

	public Texture2D  BPimage;

	// Use this for initialization
	void Start () {
		
	}
	
	public  void OnFacebook()
	{
		string text = "Wow, I like this game, ";
		Manager.Instance.FaceBookPost(text,BPimage);
	}
	
	public  void OnTwitter()
	{
		string text = "Wow, I like this game, ";
		Manager.Instance.TwitterPost(text,BPimage);
	}
}
