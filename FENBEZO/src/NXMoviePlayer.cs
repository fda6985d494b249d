/*
 * Starts a movie through a static Java call. It creates a GameObject carrying this component so
 * the result can come back through onResult. The static fields allow only one playback at a time.
 * onResult maps "completion", "error" and "skip" to the matching event. Each handler then destroys
 * the object, and OnDestroy resets the static fields so the next playMovie can start.
 */
using UnityEngine;
using System;

public class NXMoviePlayer : MonoBehaviour {
	const string MOVIE_PLAYER_NAME = "com.cyletix.movieplayer";
	static GameObject _playerObj = null;
	static NXMoviePlayer _playerScript;
	static string _playingUri;
	
	public event DelegateObjectFunc completionHandler;
	public event DelegateObjectFunc errorHandler;
	public event DelegateObjectFunc skipHandler;
	
	static void createGameObject() {
		if (_playerObj == null) {
			_playerObj = new GameObject(MOVIE_PLAYER_NAME, typeof(NXMoviePlayer));
			_playerScript = _playerObj.GetComponent(typeof(NXMoviePlayer)) as NXMoviePlayer;
		} else {
			// playMovie checks beforehand, so this is reached only if the object is created
			// elsewhere while one exists.
			throw new InvalidOperationException("movie player cannot be called twice at once");
		}
	}
	
	public static NXMoviePlayer player {
		get { return _playerScript; }
	}
	
	public static void playMovie(string uri, bool skipEnabled_) {
		
		// A request for the movie already playing is ignored.
		if (uri != null && uri.Equals(_playingUri)) {
			return;
		}
		
		// While another movie is active the request is dropped silently.
		if (_playerObj == null && _playingUri == null) {
			createGameObject();
			_playingUri = uri;
			callJavaPlay(uri, skipEnabled_);
		}
	}
	
	static void callJavaPlay(string uri, bool skipEnabled_) {
		using (AndroidJavaClass jc = new AndroidJavaClass("com.cyletix.bratevia.moviePlayer.NXMoviePlayer"))
		{
			jc.CallStatic("setMovieURI", uri, skipEnabled_);
		}
	}

	void OnDestroy() {
		// Clearing all three fields is what allows a new playMovie.
		_playerObj = null;
		_playingUri = null;
		_playerScript = null;
	}
	
	public void onCompletion(object arg) {
		if (completionHandler != null) {
			completionHandler(arg);
		}
		
		// Destroy takes effect after the handler has run, and OnDestroy then resets the static
		// state.
		Destroy(_playerObj);
	}
	
	public void onError(object arg) {
		if (errorHandler != null) {
			errorHandler(arg);
		}
		
		Destroy(_playerObj);
	}
	
	public void onSkipped(object arg) {
		if (skipHandler != null) {
			skipHandler(arg);
		}
		
		Destroy(_playerObj);
	}
	public void onResult(string result)
	{
		// Strings other than the three known values are ignored, and the player object stays.
		if(result.Equals("completion"))
			onCompletion(result);
		
		else if(result.Equals("error"))
			onError(result);
		
		else if(result.Equals("skip"))
			onSkipped(result);
	}
}
