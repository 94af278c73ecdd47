/*
 * Pulses the alpha of this object's GUIText and GUITexture up and down by 0.1 between 0 and 0.6.
 * glow reschedules itself every 0.05 s for 26 steps. enableGlowTut starts the pulse and increments
 * glowTutCounter in PlayerPrefs.
 */
using UnityEngine;

public class glowGuide : MonoBehaviour {

  private int glowCounter;
  private bool glowIncrease = true;

  public void enableGlowTut()
  {
    int timesGone = PlayerPrefs.GetInt("glowTutCounter");
    glow();
    timesGone++;
    PlayerPrefs.SetInt("glowTutCounter", timesGone);
  }

  public void glow() {

    Color currAlpha = this.GetComponent<GUIText>().color;

    // The direction flips at 0.6 and at 0, so alpha runs 0 → 0.6 → 0 over about 12 steps.
    if (currAlpha.a >= 0.6) {
      Debug.Log("YOYOOYOYOY");
      glowIncrease = false;
    } else if (currAlpha.a <= 0) {
      glowIncrease = true;
    }

    if (glowIncrease) {
      currAlpha.a += 0.1f;
    } else {
      currAlpha.a -= 0.1f;
    }

      this.GetComponent<GUIText>().color = currAlpha;
      this.GetComponent<GUITexture>().color = currAlpha;
      glowCounter++;

      // glowCounter is never reset, so after the first 26 steps each later call makes a single
      // step.
      if (glowCounter < 26) {
        
        Invoke("glow", 0.05f);
      }      
  }


}
