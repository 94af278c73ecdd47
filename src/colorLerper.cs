/*
 * Cycles this sprite's color through six colors. The lerp factor rises by 0.01 per frame, so each
 * leg takes about 100 frames. When a leg ends, the color just reached is matched against color1 to
 * color5 to choose the next pair; anything else leads from color6 back to color1.
 */
using UnityEngine;

public class colorLerper : MonoBehaviour {

  public Color color1 = new Color(1, 0, 0, 1);
  public Color color2 = new Color(1, 0, 0, 1);
  public Color color3 = new Color(1, 0, 0, 1);
  public Color color4 = new Color(1, 0, 0, 1);
  public Color color5 = new Color(1, 0, 0, 1);
  public Color color6 = new Color(1, 0, 0, 1);

  private Color currentColor;
  private Color nextColor;
  private float counter = 0.01f;

	// Use this for initialization
	void Start () {
    currentColor = color1;
    nextColor = color2;

	}

	// Update is called once per frame
	void Update ()
  {
    // Lerp clamps its factor to 0..1, so once counter reaches 1 newColor equals nextColor exactly
    // and the matches below can succeed.
    Color newColor = Color.Lerp(currentColor, nextColor, counter);
    this.GetComponent< SpriteRenderer >().color = newColor;
    if (counter >= 1.0f) {
      // The first equal color wins. With all six left at the default red, this branch always
      // matches and only color1 to color2 ever plays.
      if (newColor == color1) {
        currentColor = color1;
        nextColor = color2;
      }
      else if (newColor == color2) {
        currentColor = color2;
        nextColor = color3;
      }
      else if (newColor == color3) {
        currentColor = color3;
        nextColor = color4;
      }
      else if (newColor == color4) {
        currentColor = color4;
        nextColor = color5;
      }
      else if (newColor == color5) {
        currentColor = color5;
        nextColor = color6;
      }
      else {
        currentColor = color6;
        nextColor = color1;
      }
      counter = 0.01f;
    }
    else {
      counter += 0.01f;
    }

	}
}
