/*
 * Fades a logo's mesh material in from transparent, plays a clip once the fade begins, and after
 * the fade ends waits again before loading the "Home" scene. Start clears the alpha and schedules
 * fadeLogo, which raises alpha each call until opaque, then stops itself and starts loadHome.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class FadeLoog : MonoBehaviour
{
    public float delay = 3;
    private MeshRenderer LogoRenderer;
    public Material shaderLogo;
    public AudioClip djingle;

    public IEnumerator Start()
    {
        LogoRenderer = (MeshRenderer)gameObject.GetComponent(typeof(MeshRenderer));

        float alfa = 0;
        Color objectColor = LogoRenderer.material.color;
        objectColor.a = alfa;
        LogoRenderer.material.color = objectColor;

        // Starting at alpha 0 with 0.01 per call, full opacity takes about 100 calls after the
        // first delay.
        InvokeRepeating("fadeLogo", delay, 0.01f);
        
        yield return new WaitForSeconds(delay);

        // Both waits last delay seconds, so the clip plays as the fade begins.
        AudioSource.PlayClipAtPoint(djingle, new Vector3(0, 0, 0));
    }

    public void fadeLogo()
    {
        if (LogoRenderer.material.color.a < 1)
        {
            float alfa = LogoRenderer.material.color.a + 0.01f;

            Color objectColor = LogoRenderer.material.color;
            objectColor.a = alfa;

            LogoRenderer.material.color = objectColor;
        }
        else
        {
            // Cancelling first keeps later calls from starting loadHome again.
            CancelInvoke("fadeLogo");
            StartCoroutine(loadHome());
        }
    }


    public IEnumerator loadHome()
    {
        yield return new WaitForSeconds(delay);

        Debug.Log ("Load Home Page");

        Application.LoadLevel("Home");
    }
}
