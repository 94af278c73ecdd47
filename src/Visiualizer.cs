/*
 * Scales audio-visualizer objects to the music. Each frame it takes 1024 spectrum bins with a
 * Hamming window and sums four contiguous bands. Every object with the matching Visualizer tag is
 * scaled evenly on all three axes to band sum + 1, so silence leaves size 1. The tagged objects
 * are collected once in Start.
 */
using UnityEngine;

public class Visiualizer : MonoBehaviour {

	float[] spectrum = new float[1024];
	GameObject[] type1; 
	GameObject[] type2;
	GameObject[] type3; 
	GameObject[] type4;


	// Use this for initialization
	void Start () {
		type1 = GameObject.FindGameObjectsWithTag("Visualizer1");
		type2 = GameObject.FindGameObjectsWithTag("Visualizer2");
		type3 = GameObject.FindGameObjectsWithTag("Visualizer3");
		type4 = GameObject.FindGameObjectsWithTag("Visualizer4");
	}
	
	// Update is called once per frame
	void Update () {
		audio.GetSpectrumData(spectrum, 0, FFTWindow.Hamming);
		// The shared index makes the bands bins 1–31, 32–127, 128–511 and 512–1022.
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

		for (int i = 0; i < type1.Length; i++) {
			// No multiplier is applied here, so a raw sum of 0.3 gives scale 1.3 on every axis.
			type1[i].transform.localScale = new Vector3(spectrumValue1 + 1, spectrumValue1 + 1, spectrumValue1 + 1);
		}

		for (int i = 0; i < type2.Length; i++) {
			type2[i].transform.localScale = new Vector3(spectrumValue2 + 1, spectrumValue2 + 1, spectrumValue2 + 1);
		}

		for (int i = 0; i < type3.Length; i++) {
			type3[i].transform.localScale = new Vector3(spectrumValue3 + 1, spectrumValue3 + 1, spectrumValue3 + 1);
		}

		for (int i = 0; i < type4.Length; i++) {
			type4[i].transform.localScale = new Vector3(spectrumValue4 + 1, spectrumValue4 + 1, spectrumValue4 + 1);
		}
	}
}
