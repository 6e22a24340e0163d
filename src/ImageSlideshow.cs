/*
 * Start schedules texture swaps to Images[1], [2] and [3] at delays shoowimg[1..3]. Index 0 of
 * either array is not read, so both need at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSlideshow : MonoBehaviour {
	public RawImage SlideImage;
	public Texture[]Images;
	public float[] shoowimg;
	public int[] ImageIndices;
	// Use this for initialization
	void Start () {
		Invoke ("simg1",shoowimg[1]);
		Invoke ("simg2",shoowimg[2]);
		Invoke ("simg3",shoowimg[3]);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void simg1(){
		SlideImage.texture=Images[1];
	}
	public void simg2(){
		SlideImage.texture=Images[2];
	}
	public void simg3(){
		SlideImage.texture=Images[3];
	}
}
