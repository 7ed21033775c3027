/*
 * Scrolls the main texture vertically; the offset is elapsed game time times speed.
 */
using UnityEngine;

public class scrollingTexture : MonoBehaviour {
  
  public float speed;
  
 	void Update () {
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0,Time.time*speed);
  }
}
