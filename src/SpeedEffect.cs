/*
 * Drives a speed-streak particle effect that runs only while the game is playing and unpaused, and
 * removes itself at quality levels below 3.
 */
using UnityEngine;

public class SpeedEffect : MonoBehaviour
{
    private ParticleSystem particle;
    public float startfromspeed = 150f;
    public float particlesinitialspeed = 50f;

    private void Awake()
    {
        particle = GetComponent<ParticleSystem>();
        if (QualitySettings.GetQualityLevel() < 3)
        {
            Destroy(this.gameObject);
        }
    }

    private void Update()
    {
        if (!Master.Paused && (Master.GameState == eGameState.PLAYING))
        {
            if (!particle.isPlaying)
            {
                particle.Play();
            }
            // With the defaults, t climbs from 0 at speed 150 to 1 at speed 350; at speed 250, t
            // is 0.5, giving alpha 0.2 and start speed 150.
            float t = Mathf.Clamp01((StateManager.ActiveStateManager.Speed - startfromspeed) / 200f);
            particle.startColor = new Color(1f, 1f, 1f, t * 0.4f);
            particle.startSpeed = particlesinitialspeed + (t * 200f);
        }
        else if (particle.isPlaying)
        {
            particle.Stop();
        }
    }
}
