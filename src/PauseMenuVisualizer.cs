/*
 * Pulses pause-menu shapes to the music. Each frame it reads 1024 spectrum bins from this object's
 * audio and sums four contiguous bands. Each sum is scaled by factorM and grows every object with
 * the matching Visualizer tag evenly in x and y. The tagged objects are collected once in Start.
 */
using UnityEngine;

public class PauseMenuVisualizer : MonoBehaviour {

	float[] spectrum;
	GameObject[] type1; 
	GameObject[] type2;
	GameObject[] type3; 
	GameObject[] type4;

	public int factorM = 5;
	// Use this for initialization
	void Start () {
		// GetSpectrumData requires a power-of-two length from 64 to 8192.
		spectrum = new float[1024];
		type1 = GameObject.FindGameObjectsWithTag("Visualizer1");
		type2 = GameObject.FindGameObjectsWithTag("Visualizer2");
		type3 = GameObject.FindGameObjectsWithTag("Visualizer3");
		type4 = GameObject.FindGameObjectsWithTag("Visualizer4");
	}
	
	// Update is called once per frame
	void Update () {
		audio.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);
		// The index carries over between loops, giving bands 1–31, 32–127, 128–511 and 512–1022
		// with no overlap.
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

		// For example, a band sum of 0.2 times factorM 5 is 1.0.
		spectrumValue1 *= factorM;
		spectrumValue2 *= factorM;
		spectrumValue3 *= factorM;
		spectrumValue4 *= factorM;

		for (int i = 0; i < type1.Length; i++) {
			// Scale is value+1 on x and y, so silence keeps size 1 and a value of 1.0 doubles it;
			// z stays 1.
			type1[i].transform.localScale = new Vector3(spectrumValue1 + 1, spectrumValue1 + 1, 1);
		}

		for (int i = 0; i < type2.Length; i++) {
			type2[i].transform.localScale = new Vector3(spectrumValue2 + 1, spectrumValue2 + 1, 1);
		}

		for (int i = 0; i < type3.Length; i++) {
			type3[i].transform.localScale = new Vector3(spectrumValue3 + 1, spectrumValue3 + 1, 1);
		}

		for (int i = 0; i < type4.Length; i++) {
			type4[i].transform.localScale = new Vector3(spectrumValue4 + 1, spectrumValue4 + 1, 1);
		}
	}
}
