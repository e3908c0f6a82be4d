/*
 * Builds and shares the link and text code for a level. showShare stores the code in initialText,
 * shows it wrapped in "[Bond Breaker: ...]" and calls writeLong, which picks a long link by host
 * and stores it in initialLink. shortenLink asks a link-shortening service for a short form, and
 * WaitForBitly2 replaces initialLink and the link fields with the result. The copy, Twitter and
 * Facebook actions then read those fields, so they use whichever link was set last. The allowEdit
 * flag is cleared while the code itself writes the fields, so editLong and editLink return early
 * during those writes.
 */
using UnityEngine;
using System.Collections;

public class ShareScreen : MonoBehaviour {
	
	public string initialText;
	public string initialLink;
	
	public UILabel bitlyLabel;
	public UIInput bitlyInput;
	
	public UILabel theTitle;
	public UILabel instructionsLabel;
	public UILabel subTitleText;
	public UILabel theCurrentLevel;
	public UIInput theCurrentInput;
	public UnlockedScreen copyBar;
	
	public EditorControl ec;
	
	public GameObject loadButton;
	public MenuControl mc;
	public string myString;
	
	private int styleIs;
	
	private bool allowEdit = true;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void createBitly(){
		
		shortenLink(initialText);
		
	}
	
	
	public void writeLong(){
		string theURL = string.Empty;
		
		// The host check decides which of the two long-link bases receives the level code.
		if(isRALRENOR()){
			theURL = "http://www.gamestudio.example/bondbreaker.html?lvl=" + initialText;
		}else{
			theURL = "http://www.learninglab.example/games/bondbreaker?lvl=" + initialText;
		}
		
		initialLink = theURL;
		
		bitlyLabel.text = theURL;
		
		bitlyInput.value = theURL;
	}
	
	/// <summary>
	/// Returns false outside the web player. Inside it, returns true only when the lowercased
	/// player source equals the one exact path.
	/// </summary>
	private bool isRALRENOR(){
		
		if(!Application.isWebPlayer){
			return false;
		}
		
		string theURL = Application.absoluteURL.ToLower();
		
		string theSrc = Application.srcValue.ToLower();
		
		if(theSrc == "gamefiles/bondbreaker.unity3d"){
			return true;
		}
	
		return false;
	}
	
	/// <summary>
	/// Style 0 hides the load button and 1 shows it; other values leave it as it is.
	/// </summary>
	public void setStyle(int newStyle){
		
		styleIs = newStyle;
		if(styleIs == 0){
			
			loadButton.SetActive(false);
			
		}else if(styleIs == 1){
			
			loadButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Rewrites the code field from initialText, undoing any user edit.
	/// </summary>
	public void editLong(){
		
		if(!allowEdit)
			return;
		
		allowEdit = false;
		
		theCurrentLevel.text = "[Bond Breaker: " + initialText + "]";
		theCurrentInput.value = "[Bond Breaker: " + initialText + "]";
		allowEdit = true;
		
	}
	
	public void editLink(){
		
		if(!allowEdit)
			return;
		
		allowEdit = false;
		bitlyInput.value = initialLink;
		bitlyLabel.text = initialLink;
		allowEdit = true;
	}
	
	/// <summary>
	/// A throwaway TextEditor holding the text, with SelectAll and Copy, puts that text on the
	/// system clipboard. This copies the bracketed label, not the bare code.
	/// </summary>
	public void copyLong(){
		
		TextEditor te = new TextEditor();
       	te.content = new GUIContent(theCurrentLevel.text);
        te.SelectAll();
        te.Copy();
		
		copyBar.showMe();
	}
	
	public void copyLink(){
		
		TextEditor te = new TextEditor();
       	te.content = new GUIContent(bitlyLabel.text);
        te.SelectAll();
        te.Copy();
		
		copyBar.showMe();
	}
	
	
	//let's try twitter
	
	public void twitterHit(){
		
		string thisTitle = mc.gl.ld.lm.getTitleMade();
		
		// Example: title Maze gives "Maze" - Betcha can't beat my level in #BondBreaker: followed
		// by the current link.
		ShareToTwitter("\"" + thisTitle +"\""+" - Betcha can't beat my level in #BondBreaker: " + initialLink);
	}
	
	private void ShareToTwitter(string textToDisplay)
        {
            var twitterUrl = "http://twitter.com/intent/tweet";
            var locale = "en";
			
            // A desktop build opens the URL directly. The web player runs window.open through the
            // page's JavaScript so the share opens in a new tab. Text and locale are URL-escaped
            // in both cases.
            if (!Application.isWebPlayer)
            {
                
				Application.OpenURL(twitterUrl + 
                                    "?text=" + WWW.EscapeURL(textToDisplay) +
                                    "&lang=" + WWW.EscapeURL(locale));
                
            }
            else
            {
				Application.ExternalEval("window.open('" + twitterUrl + 
                                    "?text=" + WWW.EscapeURL(textToDisplay) +
                                    "&lang=" + WWW.EscapeURL(locale)+
					   "','_blank')");
                
            }
        }
	
	public void facebookHit(){
		
		string thisTitle = mc.gl.ld.lm.getTitleMade();
		
		
		string theDescription = "I made a level in Bond Breaker";
		
		theDescription += ": \"" + thisTitle +"\"";
		
		theDescription += " -- try it out!";
		ShareToFacebook(initialLink, "Bond Breaker Challenge", "Can you beat my level?",
				theDescription,
			    "http://www.gamestudio.example/press/bond_breaker/images/landscapePoster.png",
			    "http://www.facebook.com");
		
	}
	
	private void ShareToFacebook(string linkParameter, string nameParameter,  string captionParameter,  string descriptionParameter, string pictureParameter, string redirectParameter)
        {
            var fbUrl = "http://www.facebook.com/dialog/feed";
            string fbAppId = "YOUR_FACEBOOK_APP_ID";
			
			if(!Application.isWebPlayer){ 
                Application.OpenURL(fbUrl + 
                                    "?app_id=" + fbAppId +
                                    "&link=" + WWW.EscapeURL(linkParameter) +
                                    "&name=" + WWW.EscapeURL(nameParameter) + 
                                    "&caption=" + WWW.EscapeURL(captionParameter)+ 
                                    "&description=" + WWW.EscapeURL(descriptionParameter)+
                                    "&picture=" + WWW.EscapeURL(pictureParameter) +
                                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
            }else{
				Application.ExternalEval("window.open('" + fbUrl +
                                    "?app_id=" + fbAppId +
                                    "&link=" + WWW.EscapeURL(linkParameter) +
                                    "&name=" + WWW.EscapeURL(nameParameter) + 
                                    "&caption=" + WWW.EscapeURL(captionParameter)+ 
                                    "&description=" + WWW.EscapeURL(descriptionParameter)+
                                    "&picture=" + WWW.EscapeURL(pictureParameter) +
                                    "&redirect_uri=" + WWW.EscapeURL(redirectParameter) +
					   "','_blank')");
			}
			
		}
	
	
	
	
	public void forumsPressed(){
		
		if(!Application.isWebPlayer){
			Application.OpenURL("http://gamestudio.example/forums/viewforum.php?f=11");
		}else{
			Application.ExternalEval("window.open('http://gamestudio.example/forums/viewforum.php?f=11','_blank')");
		}
	}
	
	public void showShare(string withNow, int newStyle){
		
		setStyle(newStyle);
		initialText = withNow;
		
		theCurrentLevel.text = "[Bond Breaker: " + withNow + "]";
		theCurrentInput.value = "[Bond Breaker: " + withNow + "]";
		
		allowEdit = false;
		allowEdit = true;
		
		writeLong();
	}
	
	private IEnumerator WaitForBitly(WWW www)
    {
        yield return www;
		
		// check for errors
        if (www.error == null)
        {
			// Writes the raw response body to the label unchanged.
			bitlyLabel.text = www.text;
			
        } else {
			bitlyLabel.text = "error";
		}    
    }
	
	public void loadHit(){
		
		// Passes the bracketed label text, together with the style set by setStyle.
		ec.loadHit(theCurrentLevel.text, styleIs);
	}
	
	public void loadTextEdited(string newValue){
		
		// Shows the load button only for text longer than 10 characters, e.g. 11 characters shows
		// it and 10 hides it.
		if(newValue.Length > 10){
			loadButton.SetActive(true);
		}else{
			loadButton.SetActive(false);
		}
	}
	
	public void shortenLink(string originalLink){
		
		string theURL = string.Empty;
		
		if(isRALRENOR()){
			// The long link inside the request is already percent-encoded, and the level code is
			// appended to its end, using the same host choice as writeLong.
			theURL = "https://api-ssl.bitly.com/v3/shorten?access_token=YOUR_BITLY_ACCESS_TOKEN&longUrl=http%3A%2F%2Fwww.gamestudio.example%2Fbondbreaker.html%3Flvl%3D"+originalLink;
		}else{
			theURL = "https://api-ssl.bitly.com/v3/shorten?access_token=YOUR_BITLY_ACCESS_TOKEN&longUrl=http%3A%2F%2Fwww.learninglab.example%2Fgames%2Fbondbreaker%3Flvl%3D"+originalLink;
		}
		
		WWW www = new WWW(theURL);
		
		StartCoroutine(WaitForBitly2(www));
	}
	
	private IEnumerator WaitForBitly2(WWW www)
    {
        yield return www;
		
		// check for errors
        if (www.error == null)
        {
			string thePage = www.text;
			
			
			// Splitting on double quotes, index 15 is taken as the short link, so the response
			// must yield at least 16 pieces.
			string[] parts = thePage.Split("\""[0]);
			
			string realPart = parts[15];
			
			string[] removeBack = realPart.Split("\\"[0]);
			
			string letsGo = string.Empty;
			
			int i = 0;
			for(i = 0; i < removeBack.Length; i++){
				letsGo += removeBack[i];
			}
			
			initialLink = letsGo;
			
			allowEdit = false;
			bitlyLabel.text = letsGo;
			bitlyInput.value = letsGo;
			allowEdit = true;
			
			
        } else {
			bitlyLabel.text = "error";
			
			bitlyInput.value = "error";
			
		}    
    }
	
	
}
