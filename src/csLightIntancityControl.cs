/*
 * After Delay seconds, lowers _light's intensity by Down per second until it reaches zero. For
 * example, intensity 2 with Down 1 reaches zero two seconds after the delay.
 */
using UnityEngine;

public class csLightIntancityControl : MonoBehaviour
{
    public Light _light;
    private float _time;
    public float Delay = 0.5f;
    public float Down = 1f;

    // Update is called once per frame
    void Update()
    {
        _time += Time.deltaTime;
        if (_time > Delay)
        {
            if (_light.intensity >0)
            {
                _light.intensity -= Time.deltaTime*Down;
            }
            if (_light.intensity <= 0)
            {
                _light.intensity = 0;
            }
        }
    }
}
