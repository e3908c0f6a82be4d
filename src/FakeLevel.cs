/*
 * Holds a level's title, content, hint and author as inspector fields.
 */
using UnityEngine;

public class FakeLevel : MonoBehaviour {

  public string title;
  public string content;
  public string hint;
  public string author;
}
