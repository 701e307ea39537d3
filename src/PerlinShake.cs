/*
 * Shakes the main camera by offsetting its x and y with noise for a set duration, then puts it
 * back. PlayShake stops any running shake, snaps the camera to the saved origin, and starts a new
 * Shake coroutine; ticking test in the inspector fires it once.
 */
using UnityEngine;
using System.Collections;
using Util;

public class PerlinShake : MonoBehaviour 
{
    public float duration = 0.5f;
    public float speed = 1.0f;
    public float magnitude = 0.1f;
    public bool test = false;
    private bool isShaking = false;
    private Vector3 shakeOrigin;

    public void PlayShake()
    {
        // Stopping first keeps two Shake coroutines from moving the camera at the same time.
        StopAllCoroutines();
        if (isShaking)
        {
            Camera.main.transform.position = shakeOrigin;
            isShaking = false;
        }
        StartCoroutine("Shake");
    }

    void Update()
    {
        if (test)
        {
            test = false;
            PlayShake();
        }

    }
  
    IEnumerator Shake()
    {
        float elapsed = 0.0f;

        Vector3 originalCamPos = Camera.main.transform.position;
        shakeOrigin = originalCamPos;
        isShaking = true;

        // A random start makes each shake sample a different stretch of the noise.
        float randomStart = UnityEngine.Random.Range(-1000.0f, 1000.0f);

        while (elapsed < duration) 
        {

            elapsed += Time.deltaTime;         
            float percentComplete = elapsed / duration;         
            // Damper stays at 1 for the first half, then falls linearly to 0; at 75% complete,
            // 2*0.75-1 = 0.5, so damper is 0.5.
            float damper = 1.0f - Mathf.Clamp(2.0f * percentComplete - 1.0f, 0.0f, 1.0f);

            float alpha = randomStart + speed * percentComplete;

            float x = Noise.GetNoise(alpha, 0, 0) * 2.0f - 1.0f;
            float y = Noise.GetNoise(0, alpha, 0) * 2.0f - 1.0f;
            x *= magnitude * damper;
            y *= magnitude * damper;
            Camera.main.transform.position = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);    
            yield return null;
        }
        Camera.main.transform.position = originalCamPos;
        isShaking = false;
    }
} 
