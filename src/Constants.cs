/*
 * Converts positions between world, screen and tile coordinates for a 20 by 15 board of 32-pixel
 * tiles, centred horizontally on screen. World conversions go through Camera.main, and tile
 * conversions apply the centring offset plus the board and screen minimum offsets, which must be
 * set beforehand. screenToTile and tileToScreen undo each other.
 */
using UnityEngine;

public static class Constants
{
  public static float kMinXBoard, kMinYBoard;
  public static float kMinXScreen, kMinYScreen;

  public const int kWidth = 20;
  public const int kHeight = 15;


  public static float sWidth;
  public static float sHeight;

  public static int tileSize = 32;

  public static Vector2 screenToWorld(Vector2 theV)
  {
    return Camera.main.ScreenToWorldPoint(theV);
  }

  public static Vector2 worldToTile(Vector2 theV)
  {
    return screenToTile(worldToScreen(theV));
  }

  public static Vector2 screenToTile(Vector2 theV)
  {
    // With an 800-pixel-wide screen: (800 - 640) * 0.5 = 80 pixels of margin on each side.
    float realXOffset = (Screen.width - kWidth * tileSize) * 0.5f;
    // The result is not floored, so callers get fractional tile coordinates.
    float xx = (theV.x - realXOffset + kMinXScreen - kMinXBoard) / tileSize;
    float yy = (theV.y + kMinYScreen - kMinYBoard) / tileSize;
    return new Vector2(xx, yy);
  }

  public static Vector2 tileToWorld(Vector2 theV)
  {
    return screenToWorld(tileToScreen(theV));
  }

  public static Vector2 worldToScreen(Vector2 theV)
  {
    return Camera.main.WorldToScreenPoint(theV);
  }

  public static Vector2 tileToScreen(Vector2 theV)
  {
    float realXOffset = (Screen.width - kWidth * tileSize) * 0.5f;
    float xx = theV.x * tileSize + realXOffset - kMinXScreen + kMinXBoard;
    float yy = theV.y * tileSize - kMinYScreen + kMinYBoard;
    return new Vector2(xx, yy);
  }

}
