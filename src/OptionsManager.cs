/*
 * Drives an options panel. It shows the GPU name, GPU memory and a smoothed frame rate, sets
 * Unity's target frame rate, and reports the socket client's connection state. It also resets the
 * intensity sliders to values read from TextureManager. On each enable, IntensityEnabled runs
 * before IntensityCanceled, because the second restores the values the first captures.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class OptionsManager : MonoBehaviour
{

	[SerializeField]
	public int Fps = 20;

	public SocketClient client;
	public Text Connection;
	public Text adresseIp;
	public GameObject prefabAdresseIp;
	public Slider qualite;
	public Text texteGPU,textMemory;
	public Text textFPS;
	public float fpsReel;
	
	float deltaTime;

	public Dropdown comboFps;

	public float sliderAmbiantDepart,sliderGlobaleDepart,sliderSpotDepart,sliderWashDepart,sliderLedDepart,sliderLaserDepart;
	public float sliderSpotDepartLong, sliderWashDepartLong, sliderLedDepartLong, sliderLaserDepartLong;
	
	public Slider sliderAmbiant,sliderGlobale,sliderSpot,sliderWash,sliderLed,sliderLaser;
	public Slider sliderSpotLong, sliderWashLong, sliderLedLong, sliderLaserLong;

	void Start()
	{
		// Refresh needs client assigned; when the client reports no connection, adresseIp keeps
		// whatever text it already had.
		Refresh();
		texteGPU.text = "GPU: " + SystemInfo.graphicsDeviceName;
		textMemory.text = "Memory: "+SystemInfo.graphicsMemorySize +"Mo";
		textFPS.text = "FPS : " +Fps;
		// Start applies the serialized Fps, so a value set in the inspector overrides the default
		// of 20.
		Application.targetFrameRate = Fps;
	}

	void Update()
	{
		// Exponential moving average of the unscaled frame time, so Time.timeScale does not affect
		// the reading. Each frame moves 10% toward the new sample: going from 20 to 40 FPS takes
		// about 22 frames to close 90% of the gap. Because deltaTime starts at 0, early readings
		// run high; a first 0.05 s frame gives 0.005 s, shown as 200.
		deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
		textFPS.text = "FPS :                    reel : " + fps;
	}

	public void SetFps(int fps)
	{
		Fps = fps;
		Application.targetFrameRate = Fps;
		// Unlike ChangeFPS, this also writes the new value into the dropdown caption, without
		// changing the dropdown's selected index.
		comboFps.captionText.text = Fps.ToString();
	}

	public void ChangeFPS(int indice)
	{
		// Maps dropdown indices 0 to 3 to 20, 25, 30 and 40 FPS; any other index leaves Fps and
		// the target frame rate untouched.
		switch (indice)
		{
			case (0):
					Fps = 20; 
					Application.targetFrameRate = Fps;
					break;
			case (1):
					Fps = 25; 
					Application.targetFrameRate = Fps;
					break;
			case (2):
					Fps = 30; 
					Application.targetFrameRate = Fps;
					break;
			case (3):
					Fps = 40; 
					Application.targetFrameRate = Fps;
					break;
			default : break;
		}
	}

	public void Refresh()
	{
		// The label uses Unity rich-text color tags, so the Connection text needs rich text
		// enabled to show the colors.
		if(client.IPLogiciel)
		{
			Connection.text = "Commnication :<color=#00ff00> On </color>";
			adresseIp.text = client.AdresseIPLogiciel;
		}
		else
		{
			Connection.text = "Commnication :<color=#ff0000> Off </color>";
		}
	}

	public void testerConnexion()
	{
		// Only asks the client to broadcast; the label is not updated here, so Refresh must be
		// called afterwards to show the result.
		client.broadcast();
	}

	public void AfficherAdresseIpDisponible()
	{
		
		// Writes each known address to the Unity console only; no UI element is touched.
		foreach(string adr in client.listeAdresseIp)
		{
			print(" adresse ip : "+adr);
		}
	}

	public void RefreshAdresseIP()
	{
		
	}

	void OnEnable()
	{
		// The flag is cleared while the sliders are reset below, then set to true afterwards, even
		// if it was false before.
		TextureManager.refreshValueGraphique = false;
		IntensityEnabled();
		IntensityCanceled();
		TextureManager.refreshValueGraphique = true;	//Pour eviter d'actualiser le shader via le texture manager
	}

	public void IntensityEnabled()
	{
		// Intensity coefficients are scaled by 100 into slider units, so 0.75 becomes 75; the
		// ambient value is copied unscaled.
		sliderAmbiantDepart = TextureManager.coefAmbiantIntensity;
		sliderGlobaleDepart = TextureManager.coefGlobalIntensity*100;
		sliderSpotDepart = TextureManager.coefGlobalIntensitySpot*100;
		sliderWashDepart = TextureManager.coefGlobalIntensityWash*100;
		sliderLedDepart = TextureManager.coefGlobalIntensityLed*100;
		sliderLaserDepart = TextureManager.coefGlobalIntensityLaser*100;

		sliderSpotDepartLong = TextureManager.coefGlobalLongSpot;
		sliderWashDepartLong= TextureManager.coefGlobalLongWash;
		// Only the LED length is scaled, by 1000, so 0.002 becomes 2; the spot, wash and laser
		// lengths are copied as they are.
		sliderLedDepartLong= TextureManager.coefGlobalLongLed*1000;
		sliderLaserDepartLong= TextureManager.coefGlobalLongLaser;
	}

	public void IntensityCanceled()
	{
		// Restores each slider to the value captured by IntensityEnabled; called without that
		// capture first, the start fields are still 0 and the sliders go to 0 or to their minimum.
		if(sliderAmbiant.value != sliderAmbiantDepart)
		{
			sliderAmbiant.value = sliderAmbiantDepart;
		}
		if(sliderGlobale.value != sliderGlobaleDepart)
		{
			sliderGlobale.value = sliderGlobaleDepart;
		}
		if(sliderSpot.value != sliderSpotDepart)
		{
			sliderSpot.value = sliderSpotDepart;
		}
		if(sliderWash.value != sliderWashDepart)
		{
			sliderWash.value = sliderWashDepart;
		}
		if(sliderLed.value != sliderLedDepart)
		{
			sliderLed.value = sliderLedDepart;
		}
		if(sliderLaser.value != sliderLaserDepart)
		{
			sliderLaser.value = sliderLaserDepart;
		}

		if(sliderSpotLong.value != sliderSpotDepartLong)
		{
			sliderSpotLong.value = sliderSpotDepartLong;
		}
		if(sliderWashLong.value != sliderWashDepartLong)
		{
			sliderWashLong.value = sliderWashDepartLong;
		}
		if(sliderLedLong.value != sliderLedDepartLong)
		{
			sliderLedLong.value = sliderLedDepartLong;
		}
		if(sliderLaserLong.value != sliderLaserDepartLong)
		{
			sliderLaserLong.value = sliderLaserDepartLong;
		}
	}

	public void IntensityValidated()
	{
		
	}

}
