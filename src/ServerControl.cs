/*
 * Downloads a level list as JSON from a fixed address and sends each level to the editor screen.
 * EnforceStart clears the server levels, shows the loading screen and starts WaitForRequest, which
 * waits for the download to finish. On success the text is parsed and walked by accessData:
 * objects are searched recursively and every array element is read as one level. After the walk
 * the server menu is shown. On a failed request the error screen appears; retryIt repeats the
 * whole fetch and cancelIt returns to the title.
 */
using UnityEngine;
using System.Collections;

public class ServerControl : MonoBehaviour {
	
	public TextAsset fakeJSON;
	
	public GameLoop gl;
	public GameObject loadingScreen;
	public GameObject errorScreen;
	
	
	public void EnforceStart(){
		
		gl.ld.lm.clearServerLevels();
		
		loadingScreen.SetActive(true);
		errorScreen.SetActive(false);
		
		string theURL = "http://www.gamestudio.example/gamefiles/bondbreaker.json";
		
		WWW www = new WWW(theURL);
		
		StartCoroutine(WaitForRequest(www));
	}
	
	private IEnumerator WaitForRequest(WWW www)
    {
        // Yielding the WWW suspends the coroutine until the download ends; a null error marks
        // success.
        yield return www;
		
		// check for errors
        if (www.error == null)
        {
			string thePage = www.text;
			
			JSONObject j = new JSONObject(thePage, false);
       		accessData(j);
			
			gl.menuC.showMinServerFirst();
        }else {
			showErrorPage();
		}    
    }
	
	private void showErrorPage(){
		
		loadingScreen.SetActive(false);
		errorScreen.SetActive(true);
		
	}
	
	public void cancelIt(){
		gl.menuC.showTitle();
	}
	
	public void retryIt(){
		EnforceStart();
	}
		
	/// <summary>
	/// Example: {"levels":[{..},{..}]} is an object whose one member is an array, so
	/// accessDataLevel runs twice. Strings, numbers, bools and nulls outside arrays are skipped.
	/// </summary>
	private void accessData(JSONObject obj){
		switch(obj.type){
        	case JSONObject.Type.OBJECT:
            	for(int i = 0; i < obj.list.Count; i++){
            	    JSONObject j = obj.list[i];
            	    accessData(j);
            	}
            	break;
        	case JSONObject.Type.ARRAY:
            	foreach(JSONObject j in obj.list){
            	    accessDataLevel(j);
            	}
            	break;
    		case JSONObject.Type.STRING:
            	break;
        	case JSONObject.Type.NUMBER:
            	break;
        	case JSONObject.Type.BOOL:
            	break;
        	case JSONObject.Type.NULL:
            	break;

    	}
	}
	
	private void accessDataLevel(JSONObject obj){
		
		// Members fill the four slots by position: title, content, hint, author. Unfilled slots
		// stay null, and a non-object element passes four nulls. A level object is expected to
		// have at most four members, since index i writes straight into this array.
		string[] myData = new string[4];
		
		switch(obj.type){
        	case JSONObject.Type.OBJECT:
            	for(int i = 0; i < obj.list.Count; i++){
					
            	    JSONObject j = obj.list[i];
					
					
					myData[i] = accessDataTerm(j);
            	}
            	break;
        	default:
				break;
		}
		
		addLevel(myData[0],myData[1],myData[2],myData[3]);
	}
	
	private string accessDataTerm(JSONObject obj){
		switch(obj.type){
    		case JSONObject.Type.STRING:
        		return obj.str;
            case JSONObject.Type.NUMBER:
            	// Concatenating with an empty string turns the number into text, e.g. 3 becomes
            	// "3".
            	return string.Empty + obj.n;
        	default:
				return string.Empty;
		}
	}
	
	/// <summary>
	/// Only the content string reaches the editor, always with style 2.
	/// </summary>
	private void addLevel(string theTitle, string theContent, string theHint, string theAuthor){
		
		gl.menuC.editorScreen.loadHit(theContent, 2);
	}
}
