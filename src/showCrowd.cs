/*
 * Shows or hides both crowd objects together with one shared flag.
 */
using UnityEngine;

public class showCrowd : MonoBehaviour {

	public GameObject crowd1;
	public GameObject crowd2;

	public void crowdToggle(bool switchOnOff)
	{
		crowd1.SetActive (switchOnOff);
		crowd2.SetActive (switchOnOff);
	}
}
