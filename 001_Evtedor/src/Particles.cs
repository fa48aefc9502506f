/*
 * On every frame, copies the first particle of p_System into a one-element buffer and logs its
 * position.
 */
using UnityEngine;

public class particles : MonoBehaviour
{
    public ParticleSystem p_System;
    ParticleSystem.Particle[] _partilce = new ParticleSystem.Particle[1];


    public particles() { }

    private void Update()
    {
        p_System.GetParticles(_partilce);
        Debug.Log(_partilce[0].position);
    }
}
