using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameServices : MonoBehaviour{
	// Use this for initialization

	void Awake(){
		#if UNITY_ANDROID
		// Activate the Google Play Games platform
		GooglePlayGames.PlayGamesPlatform.Activate();
		#elif UNITY_IOS
		//nothing to do
		#endif
	}
	
	void Start(){
		Social.localUser.Authenticate((bool success) => {
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}
} 
