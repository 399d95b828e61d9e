/*
 * Covers the screen with a texture whose alpha moves by fadeDir times fadeSpeed per second,
 * clamped to 0..1. It stops drawing once alpha reaches 0; the A key plays a short flash, and
 * loading a level fades toward clear.
 */
using UnityEngine;
using System.Collections;

public class Fading : MonoBehaviour
{
    public Texture2D fadeOutTexture;
    public float fadeSpeed = 2f;

    private int drawDepth = -1000;
    private float alpha = 1f;
    private int fadeDir = -1;

    private bool isActive = true;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            BeginFadeInScene();
        }
    }

    private void OnGUI()
    {
        if (isActive)
        {
            // At fadeSpeed 2, a full fade from 1 down to 0 takes half a second.
            alpha += fadeDir * fadeSpeed * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture);
        }
        if (alpha == 0)
            isActive = false;
    }

    public void BeginFadeInScene()
    {
        isActive = true;
        StartCoroutine("FadeInScene");
    }

    private IEnumerator FadeInScene()
    {
        isActive = true;
        fadeSpeed = 2.0f;
        fadeDir = 1;
        // At speed 2, alpha rises by at most 0.5 in these 0.25 seconds before it falls again.
        yield return new WaitForSeconds(0.25f);
        fadeSpeed = 2.0f;
        fadeDir = -1;
    }

    public float BeginFade(int direction)
    {
        isActive = true;
        fadeDir = direction;
        return 0.8f;
    }

    void OnLevelWasLoaded()
    {
        BeginFade(-1);
    }

}
