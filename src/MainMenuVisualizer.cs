/*
 * Drives main-menu bars from this object's audio. Each frame it reads 1024 spectrum bins, sums
 * four contiguous bands, scales each sum by factorM and stretches every bar with the matching
 * Visualizer tag vertically. The tagged bars are gathered once in Start, so bars created later are
 * not driven.
 */
using UnityEngine;

public class MainMenuVisualizer : MonoBehaviour {

	float[] spectrum;
	GameObject[] type1; 
	GameObject[] type2;
	GameObject[] type3; 
	GameObject[] type4;
	public int factorM = 5;

	// Use this for initialization
	void Start () {
		// GetSpectrumData needs a power-of-two length between 64 and 8192; 1024 fits.
		spectrum = new float[1024];
		type1 = GameObject.FindGameObjectsWithTag("Visualizer1");
		type2 = GameObject.FindGameObjectsWithTag("Visualizer2");
		type3 = GameObject.FindGameObjectsWithTag("Visualizer3");
		type4 = GameObject.FindGameObjectsWithTag("Visualizer4");
	}
	
	// Update is called once per frame
	void Update () {
		audio.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);
		// One index walks all four loops in turn, so the bands are bins 1–31, 32–127, 128–511 and
		// 512–1022. Bins 0 and 1023 are left out.
		int type1Start = 1;
		int type1End = 32;
		int type2End = 128;
		int type3End = 512;
		int type4End = 1023;

		float spectrumValue1 = 0;
		float spectrumValue2 = 0;
		float spectrumValue3 = 0;
		float spectrumValue4 = 0;

		for (; type1Start < type1End; type1Start++) {
			spectrumValue1 = spectrumValue1 + spectrum[type1Start];
		}
		for (; type1Start < type2End; type1Start++) {
			spectrumValue2 = spectrumValue2 + spectrum[type1Start];
		}
		for (; type1Start < type3End; type1Start++) {
			spectrumValue3 = spectrumValue3 + spectrum[type1Start];
		}
		for (; type1Start < type4End; type1Start++) {
			spectrumValue4 = spectrumValue4 + spectrum[type1Start];
		}

		// A band sum of 0.1 with factorM 5 becomes 0.5.
		spectrumValue1 *= factorM;
		spectrumValue2 *= factorM;
		spectrumValue3 *= factorM;
		spectrumValue4 *= factorM;

		for (int i = 0; i < type1.Length; i++) {
			// Height is 2·value+1, so silence leaves scale 1 and a value of 0.5 gives 2.
			type1[i].transform.localScale = new Vector3(1, spectrumValue1 * 2 + 1, 1);
		}

		for (int i = 0; i < type2.Length; i++) {
			type2[i].transform.localScale = new Vector3(1, spectrumValue2 * 2 + 1, 1);
		}

		for (int i = 0; i < type3.Length; i++) {
			type3[i].transform.localScale = new Vector3(1, spectrumValue3 * 2 + 1, 1);
		}

		for (int i = 0; i < type4.Length; i++) {
			type4[i].transform.localScale = new Vector3(1, spectrumValue4 * 2 + 1, 1);
		}
	}
}
